using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

namespace WeldeLin
{
	/// <summary>
	/// Knob drawn on a circle; angles run from 45 to 315 degrees measured from straight up, and
	/// tick labels come from MajorTickPositions filled during painting.
	/// </summary>
	[CategoryAttribute("RequiresMouseEvents")]
	public class newknob : System.Windows.Forms.UserControl
	{
		#region Variables

		private System.ComponentModel.Container components = null;

		//Owner drawn efficiency stuff
		PathGradientBrush pgb;
		LinearGradientBrush lgb;
		LinearGradientBrush lgb2;
		GraphicsPath gp, gp2;

		System.Collections.ArrayList tickposarray = new System.Collections.ArrayList();	// major tick array list
		System.Collections.ArrayList tickposvalue = new System.Collections.ArrayList(); //  major tick value array list
		System.Collections.ArrayList minortickpos = new System.Collections.ArrayList(); // minor tick array list

		PointF xypos;
		int diffx,diffy;//distance from center, used for angle calc
		int centerpoint;
		int scalefactor;
		public double range;
		private bool exitflag=false;
		public double relpos; // relative position of the click control
		private int currentpos =0, gotopos =0, blink =0;//for ball animation.
		private double degperpos;
		Color savecolor;
		Graphics paintgraphics; // graphics of the paint in progress, used by DrawTicks

		/// <summary>
		/// Fires when value changes.
		/// </summary>
		public event EventHandler ValueChanged;

		#region declare parameters for the knob

		public System.Collections.ArrayList MajorTickPositions{
			get{	return tickposarray;	}
			set{	tickposarray = value;}
		}

		public System.Collections.ArrayList MajorTickValues{
			get{	return tickposvalue;	}
			set{	tickposvalue = value;}
		}

		public System.Collections.ArrayList MinorTickPositions{
			get{	return minortickpos;	}
			set{	minortickpos = value;}
		}

		private int width; // controlled internally, is 2*padding + region width of thumb
		private Region thumbregion;
		private int thumbwidth;
		private double thumbwidthfactor;
		public double ThumbWidthFactor{
			get{ return thumbwidthfactor;	}
			set{
				// Values outside the open range 0 to 10 are ignored silently and the old factor
				// stays.
				if (value>0 && value<10){
					thumbwidthfactor = value;
					UpdateRegion();
					Invalidate();
				}
			}
		}

		private int tradius; // thumb radius
		private double tradiusfactor;
		public double ThumbRadiusFactor{
			get{ return tradiusfactor;	}
			set{
				if (value>0 && value<10){
					tradiusfactor = value;
					UpdateRegion();
					Invalidate();
				}
			}
		}
		private int padding;
		public int Padding{
			get{ return padding;	}
			set{
				if (value>=0){
					padding = value;
					UpdateRegion();
					Invalidate();
				}
			}
		}
		private	bool clicked;

		public bool Clicked{
			get{ return clicked;}
		}

		// bitmaps for double buffered graphics
		Bitmap b1;
		Bitmap b2;

		public enum ticks{
			linear, arbitrary
		};
		private ticks tickstyle;
		public ticks TickStyle{
			get{ return tickstyle;}
			set{tickstyle = value;	Invalidate();}
		}

		private double minimum;
		private double maximum;
		public double Minimum{
			get{return minimum;}
			set{
				minimum = value;
				UpdateParams();
			}
		}
		public double Maximum{
			get{return maximum;}
			set{
				maximum = value;
				UpdateParams();
			}
		}

		private bool majorticks;
		private bool minorticks;
		private bool showlabels;

		public bool MajorTicks{
			get{ return majorticks;}
			set{ majorticks = value;	Invalidate();}
		}
		public bool MinorTicks{
			get{ return minorticks;}
			set{ minorticks = value;	Invalidate();}
		}
		public bool ShowLabels{
			get{ return showlabels;}
			set{ showlabels = value;	Invalidate();}
		}

		private Color thmbcolor;
		private Color activecolor;
		private Color inactivecolor;
		private double tickinterval;
		private int tickratio;
		private int minortickfreq;
		private int resolution;
		private bool canedit,caneditmin,caneditmax,caneditres;

		private Color ThumbColor{
			get{ return thmbcolor;}
			set{ thmbcolor = value; Invalidate();}
		}
		public Color ActiveColor{
			get{ return activecolor;}
			set{ activecolor = value;	Invalidate();}
		}
		public Color InactiveColor{
			get{ return inactivecolor;}
			set{ inactivecolor = value;	Invalidate();}
		}

		public double MajorTickFrequency{
			get{ return tickinterval;}
			// Clearing the positions only matters until the next paint, because DrawTicks rebuilds
			// the list.
			set{ tickinterval = value; tickposarray.Clear();Invalidate();}
		}
		public int TickLengthRatio{
			get{ return tickratio;}
			set{ tickratio = value; Invalidate();}
		}

		public int MinorTickDivisions{ // number of divisions per tick
			get{ return minortickfreq;}
			set{ minortickfreq = value; Invalidate();}
		}

		public int Resolution{ 
			get{ return resolution;}
			set{
				// Resolution sets how many steps the 315 degree sweep is split into; values
				// outside 1 to 49 are ignored.
				if(value > 0 && value < 50)
				{
					resolution=value;
					Invalidate();
				}
			}
		}
		public bool CanEdit{
			get{ return canedit;}
			set{ canedit = value;	Invalidate();}
		}
		public bool CanEditMin{
			get{ return caneditmin;}
			set{ caneditmin = value;	Invalidate();}
		}
		public bool CanEditMax{
			get{ return caneditmax;}
			set{ caneditmax = value;	Invalidate();}
		}
		public bool CanEditRes{
			get{ return caneditres;}
			set{ caneditres = value;	Invalidate();}
		}
		#endregion
		#endregion

		#region Constructors and setup

		public newknob()
		{
			InitializeComponent();

			//parameters of the knob
			MajorTicks= true;
			ShowLabels = true;
			MinorTicks = true;
			TickStyle = ticks.linear;
			Minimum = 0;
			Maximum = 100;
			// Setting properties here triggers UpdateParams and UpdateRegion before tradius is
			// set, so the figures get recomputed later when the control is resized.
			TickLengthRatio = 12;//longest minor ticks/length of thumb
			ThumbWidthFactor = 0.5;
			ThumbRadiusFactor = 1.0;
			Padding = 5;//white space around control to allow for labels
			InactiveColor = Color.DarkRed;
			ActiveColor = Color.Red;
			ResetBackColor();
			Resolution = 20;
			tradius = 40;
			thumbwidth = 30;
			DoubleBuffered = true;

			xypos.X = 0; xypos.Y = -tradius; // initial position
			savecolor = ActiveColor;

			// The default is 100 - 0 over 10, which gives 10.
			MajorTickFrequency = (Maximum-Minimum)/10.0;
			MinorTickDivisions = 2;

			//set up thumb of knob
			thumbregion = new Region(new Rectangle(-thumbwidth/2,-tradius-thumbwidth/2,thumbwidth,thumbwidth));
			// With thumbwidth 30 and padding 5 the width comes to 2*(5+15) = 40.
			width = 2*(padding+thumbwidth/2);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// widgets
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(234)), ((System.Byte)(234)));
			this.Name = "widgets";
			this.Resize += new System.EventHandler(this.newknob_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.newknob_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.newknob_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.newknob_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.newknob_MouseUp);
			this.EnabledChanged += new EventHandler(newknob_EnabledChanged);
		}
		#endregion
		#endregion
		
		#region Drawing and redrawing main uns
		private void newknob_Resize(object sender, System.EventArgs e)
		{	
			// to be safe
			UpdateParams();
			// If the control is smaller than the thumb box, the center moves outside it to width*2
			// and the knob is not centered.
			if (width>Width || width>Height) centerpoint = width*2;
			else centerpoint = Width/2;
			Invalidate();
		}
		
		private void newknob_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.FillRectangle(new SolidBrush(BackColor),ClientRectangle);// always draw back
			// From here on, every drawing coordinate is relative to the knob center.
			e.Graphics.Transform = new Matrix(1,0,0,1,centerpoint,centerpoint);//set origin to desired center
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

			// draw boundary circle:
			double boundw = (1.0 + ThumbWidthFactor + 2.0*ThumbRadiusFactor);
			double rangew = (1.0  - boundw);
			pgb = new PathGradientBrush(new PointF[] { 
														 new PointF((float)(-tradius*boundw),(float)(-tradius*boundw)),
														 new PointF((float)( tradius*boundw),(float)(-tradius*boundw)),
						   								 new PointF((float)( tradius*boundw),(float)( tradius*boundw)),
														 new PointF((float)(-tradius*boundw),(float)( tradius*boundw))});
														
			ColorBlend rangeblend = new ColorBlend(3);
			rangeblend.Colors = new Color[]{Color.Black,InactiveColor,Color.Black};
			rangeblend.Positions = new float[]{0.0f,1.0f-(float)rangew,1};
			pgb.InterpolationColors = rangeblend;
			e.Graphics.FillEllipse(pgb,new RectangleF((float)(-tradius*boundw), (float)(-tradius*boundw), (float)(2.0f*tradius*boundw), (float)(2.0f*tradius*boundw)));

			// draw ticks
			paintgraphics = e.Graphics;
			if(MajorTicks || MinorTicks)DrawTicks();
			paintgraphics = null;

			//draw in knob thumb
			//pgb sets fill color, interpolation colors control fade
			//Blend for non triangle shaped brushes, should be done via matrix transform, but fails by making fill and path graph disjoint
			Blend blend = new Blend();
			blend.Factors = new float[]{0.0f,0.2f,0.5f,1.0f};
			blend.Positions = new float[]{0.0f,0.9f,0.9f,1.0f};
			pgb.Blend = blend;
			
			GraphicsPath gp = new GraphicsPath();
			gp.AddEllipse(-thumbwidth/2,-thumbwidth/2,thumbwidth,thumbwidth);

			GraphicsPath newpath;
			newpath = (GraphicsPath)gp.Clone();
			Matrix transformation = new Matrix();

			transformation.Translate(xypos.X, xypos.Y);
			newpath.Transform(transformation);


			pgb.CenterColor = ThumbColor;
			pgb.SurroundColors = new Color[]{Color.FromArgb(0,InactiveColor)};

			Brush brush1 =new SolidBrush(Color.FromArgb(128,Color.Black));//for watermark brush
			e.Graphics.FillRectangle(brush1,0,0,width,width);

			switch (TickStyle)
			{
				case ticks.linear:
					// draw thumb shadow and then thumb
					e.Graphics.DrawPath(new Pen(Color.FromArgb(255,Color.Black),2),newpath);
					e.Graphics.FillPath(pgb,newpath);

					break;
			}

			if (ShowLabels){
				//DRAW TICK MARK LABELS
				bool flag;
				gp = new GraphicsPath();
				double adjust;
				int xadj = 0, yadj = 0;

				string s;
				GraphicsPath ggp;
				foreach(double th in MajorTickPositions){
					// Tick angles above 312 or below 48 are mirrored so their labels stay outside
					// the dial; adjust never drops below 43.3.
					flag = (th>312 || th<48); //reverse adjustment
					if(flag){
						adjust = 270-369+th;
						if( adjust < 43.3) adjust = 43.3;
					}
					else {
						adjust = 270-th;
						if( adjust < 43.3) adjust = 43.3;
					}

					xadj= (int)(0.85*tradius*Math.Cos(Math.PI* adjust /180));
					yadj= (int)(0.85*tradius*Math.Sin(Math.PI* adjust /180));

					switch (TickStyle){
						case ticks.linear:
							ggp = new GraphicsPath();
							PointF point3 = new PointF(xadj*1.35f, yadj*1.35f);
							// The label index counts quarters of the 90 degree span from 225, so the label value
							// is Minimum + index * range/4.
							double tickpos = (th-225)/90*4;
							if (flag) s = (Minimum +tickpos * (Maximum-Minimum)/4).ToString();
							else s = (Minimum +tickpos * (Maximum-Minimum)/4).ToString();
							ggp.AddString(s, new FontFamily("Verdana"), (int)FontStyle.Regular,0.11f*Width,point3, StringFormat.GenericTypographic);
							e.Graphics.FillPath(new SolidBrush(Color.FromArgb(255,ActiveColor)),ggp);
							break;
						}
				}
			}

			//draw bounding circle
			// draw shadow
			boundw = (1.0 + ThumbWidthFactor + 2.0*ThumbRadiusFactor);
			rangew = (1.0 - boundw);
			pgb = new PathGradientBrush(new PointF[] { 
														 new PointF((float)(-tradius*boundw),(float)(-tradius*boundw)),
														 new PointF((float)( tradius*boundw),(float)(-tradius*boundw)),
														 new PointF((float)( tradius*boundw),(float)( tradius*boundw)),
														 new PointF((float)(-tradius*boundw),(float)( tradius*boundw))});
														
			ColorBlend shadowblend = new ColorBlend(6);
			shadowblend.Colors = new Color[6];
			shadowblend.Colors[0] = InactiveColor;
			shadowblend.Colors[1] = Color.FromArgb(128,Color.Black);
			shadowblend.Colors[2] = Color.Black;
			shadowblend.Colors[3] = Color.Black;
			shadowblend.Colors[4] = InactiveColor;
			shadowblend.Colors[5] = InactiveColor;
			shadowblend.Positions = new float[6];
			shadowblend.Positions[0] = 0.0f;
			shadowblend.Positions[1] = 0.7f;
			shadowblend.Positions[2] = 0.8f;
			shadowblend.Positions[3] = 0.95f;
			shadowblend.Positions[4] = (float)(1.0f-rangew);
			shadowblend.Positions[5] = 1f;
			pgb.InterpolationColors = shadowblend;

			e.Graphics.FillEllipse(pgb,new RectangleF((float)(-tradius*boundw), (float)(-tradius*boundw), (float)(2.0f*tradius*boundw), (float)(2.0f*tradius*boundw)));
		}
		#endregion

		#region Animation for what happens when clicked
		/// <summary>
		/// The timer is static, so every knob shares it; the handler is removed before it is added
		/// so a knob never gets two subscriptions.
		/// </summary>
		private static Timer myTimer = new Timer();

		private void TimerEventProcessor(Object myObject, EventArgs myEventArgs) {
			blink = (blink==0) ? 100 : 0;

			ThumbColor = Color.FromArgb(blink, this.ActiveColor);
			// Each tick moves the ball a tenth of the way toward gotopos, and at least one
			// degree.
			int step = (gotopos-currentpos)/10;
			if (step == 0) step = Math.Sign(gotopos-currentpos);
			currentpos = currentpos + step;

			// animate knob
			double cosx = Math.Cos(Math.PI*currentpos/180);
			double siny = Math.Sin(Math.PI*currentpos/180);
			xypos = new PointF((int)((tradius-0)*-(siny-0)),(int)((tradius-0)*-(cosx+1)/2));

			relpos = (gotopos-currentpos)/(360.0);
			if (relpos>1) relpos = 1;
			else if (relpos<-1) relpos = -1;

			Refresh();

			// The animation stops within 2 degrees of the target and snaps to it exactly.
			if ( gotopos >= currentpos-2 && gotopos <= currentpos+2) {
				myTimer.Enabled = false;
				ThumbColor = ActiveColor;
				currentpos = gotopos;
				Refresh();
			}
		}
		#endregion

		#region Mouse Event Handlers
		
		private void newknob_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Enabled){
				int diffx = e.X-Width/2; 
				int diffy = e.Y-Height/2; 
				// When diffx is 0 the division gives infinity or NaN; the quadrant fixes below
				// turn the angle into a 0 to 360 value measured from the top.
				double ang = 180.0/Math.PI * Math.Atan(1.0*diffy/diffx);
				if (diffx<0 && diffy<0) ang = ang+180;//statement works
				else if (diffx<0 && diffy>0) ang = ang+180;//works
				else if (diffx>0 && diffy<0) ang = ang+360; 
				ang = ang - 90;
				if (ang<0) ang=360+ang;
				// The angle is clamped to the dial's dead zone limits of 45 and 315.
				if (ang<45) ang = 45;
				if (ang>315) ang=315;//make sure ok
				relpos = (Value-Minimum)/range;
				int newpos = (int)(ang);
				degperpos = (double)newpos/(double)Resolution;
				gotopos = (int)((int)Math.Round(newpos/315.0 * Resolution)/(double)Resolution*315+5);
				clicked = true;
				myTimer.Tick -=new EventHandler(TimerEventProcessor);
				myTimer.Tick +=new EventHandler(TimerEventProcessor);
				myTimer.Interval = 3;
				myTimer.Enabled = true;
				// The value snaps to Resolution steps: with an angle of 157, Resolution 20 and
				// range 100, it becomes round(9.97)=10 steps, so 50.
				Value = Minimum + (int)Math.Round(newpos/315.0 * Resolution)/(double)Resolution*range;
			}
			
			Capture = true;
		}
		
		
		private void newknob_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{	
			if (Capture && Enabled)  
			{
				int diffx = e.X-Width/2; 
				int diffy = e.Y-Height/2; 
				double ang = 180.0/Math.PI * Math.Atan(1.0*diffy/diffx);
				if (diffx<0 && diffy<0) ang = ang+180;//statement works
				else if (diffx<0 && diffy>0) ang = ang+180;//works
				else if (diffx>0 && diffy<0) ang = ang+360; 
				ang = ang - 90;
				if (ang<0) ang=360+ang;
				if (ang<45) ang = 45;
				if (ang>315) ang=315;//make sure ok
				relpos = (Value-Minimum)/range;
				int newpos = (int)(ang);
				degperpos = (double)newpos/(double)Resolution;
				gotopos = (int)((Value-Minimum)/range*315+5);
				// These bound checks add the step offset to Minimum, as the assigned
				// value is measured from Minimum.
				if (Minimum + (int)Math.Round(newpos/315.0 * Resolution)/(double)Resolution*range<Minimum) Value = Minimum;
				else if (Minimum + (int)Math.Round(newpos/315.0 * Resolution)/(double)Resolution*range>Maximum) Value = Maximum;
				else Value = Minimum + (int)Math.Round(newpos/315.0 * Resolution)/(double)Resolution*range;
				Refresh();
			}

			if (Capture) 
			{this.Cursor = Cursor.Current;}
			else this.Cursor = Cursor.Current;
		}
		
		private void newknob_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Enabled)  
			{
				clicked = false;// sets bool for animations
				int diffx = e.X-Width/2; 
				int diffy = e.Y-Height/2; 
				double ang = 180.0/Math.PI * Math.Atan(1.0*diffy/diffx);
				if (diffx<0 && diffy<0) ang = ang+180;//statement works
				else if (diffx<0 && diffy>0) ang = ang+180;//works
				else if (diffx>0 && diffy<0) ang = ang+360; 
				ang = ang - 90;
				if (ang<0) ang=360+ang;
				if (ang<45) ang = 45;
				if (ang>315) ang=315;
				// The bound checks use degperpos from the last down or move, while the assigned
				// value comes from the release angle.
				if (Value + (int)Math.Round(degperpos/315.0 * Resolution)/(double)Resolution*range<Minimum) Value = Minimum;
				else if (Value + (int)Math.Round(degperpos/315.0 * Resolution)/(double)Resolution*range>Maximum) Value = Maximum;
				else Value = Minimum + (int)Math.Round(ang/315.0 * Resolution)/(double)Resolution*range;
				Refresh();
		
			}

			Capture = false;
		}
		#endregion

		#region declare parameters for knob, private data and access methods

		public int Position
		{
			get {return 0;}
			set {
			}
		}

		/// <summary>
		/// current value of the knob
		/// </summary>
		/// <value>control value</value>
		public double Value
		{
			get
			{
				return tempresult;
			}

			set
				{
				// Every assignment repaints synchronously and raises ValueChanged, even when the
				// value is unchanged.
				tempresult = value;
				Refresh();
				OnValueChanged();
				}

		}

		private double tempresult;
		public double relvalue;

		/// <summary>
		/// Value as a whole number.
		/// </summary>
		public int IValue
		{
			get{return (int)Math.Round(Value);}
			set{Value = value;}
		}

		/// <summary>
		/// Value as a whole number of degrees, for callers that use the knob as an angle offset.
		/// </summary>
		public long KnobValue
		{
			get{return (long)Math.Round(Value);}
			set{Value = value;}
		}

		/// <summary>
		/// Position of the animated ball in degrees (currentpos); setting it stops the animation
		/// there.
		/// </summary>
		public int CurValue
		{
			get{return currentpos;}
			set
			{
				currentpos = value;
				gotopos = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Same as CanEdit.
		/// </summary>
		public bool UserMode
		{
			get{return CanEdit;}
			set{CanEdit = value;}
		}

		/// <summary>
		/// Same as ValueChanged.
		/// </summary>
		public event EventHandler IValueChanged
		{
			add{ValueChanged += value;}
			remove{ValueChanged -= value;}
		}

		#endregion

		#region declare some private methods

		private void UpdateRegion()
		{
			// careful with rounding - small differences in double cascade
			thumbwidth = (int) (2.0 * thumbwidthfactor * tradius);
			thumbregion = new Region(new Rectangle(-thumbwidth/2,-tradius-thumbwidth/2,thumbwidth,thumbwidth));
			width = 2*(padding+thumbwidth/2);
		}

		private void UpdateParams()
		{
			// to be safe
			if (this.Width>this.Height){
				// Size changes rescale the dial so that its radius is 35% of the shorter side.
				scalefactor = (int)(Height/80.0);
				centerpoint = Height/2;
				tradius = (int)(Height*0.7/2);
			}
			else{
				centerpoint = Width/2;
				tradius = (int)(Width*0.7/2);
			}
			xypos.X = 0; xypos.Y = -tradius;
			range = Maximum - Minimum;
			UpdateRegion();
		}

		private void DrawTicks()
		{
			// Ticks are drawn into the paint graphics while painting, and the
			// three tick lists are rebuilt on each call.
			Graphics g = paintgraphics ?? CreateGraphics();
			g.Transform = new Matrix(1,0,0,1,centerpoint,centerpoint);
			g.SmoothingMode = SmoothingMode.HighQuality;
			MajorTickPositions.Clear();
			MajorTickValues.Clear();
			MinorTickPositions.Clear();
			int tickspacing = 12;
			// The 0.833333/10 factor keeps minor ticks in proportion to the thumb, not to the
			// control height.
			int minorticklength = (int)(TickLengthRatio*ThumbWidthFactor*tradius * 0.833333/10);//mult by ! to always make minor tick length proportional to thumb size rather than height
			int majoticklength = (int)(minorticklength*TickLengthRatio*0.75);
			// Ticks span 225 to 315 degrees in 12 degree steps, with the last at 309, giving 8
			// major ticks.
			for(double th=225;th<=315;th=th+tickspacing){
				if(MajorTicks){
					Pen majorticks = new Pen(Color.FromArgb(255,ActiveColor));
					float xstart = ((float)((tradius-majoticklength)*Math.Cos(Math.PI* (th-270) /180)));
					float ystart = ((float)((tradius-majoticklength)*Math.Sin(Math.PI* (th-270) /180)));
					float xend = ((float)((tradius+minorticklength*0.75)*Math.Cos(Math.PI* (th-270) /180)));
					float yend = ((float)((tradius+minorticklength*0.75)*Math.Sin(Math.PI* (th-270) /180)));
					MajorTickPositions.Add(th);
					MajorTickValues.Add((th-225)/90.0*range + Minimum);
					g.DrawLine(majorticks,xstart,ystart,xend,yend);
				}
				if(MinorTicks){
					Single x1,y1;
					Pen minorticks = new Pen(Color.FromArgb(155,ActiveColor));

					for (int i = 1; i<MinorTickDivisions; i++)//draw minor ticks
					{
						// The integer division means a 12 degree spacing with 3 divisions places
						// minor ticks at 4 and 8 degrees.
						x1 = ((float)((tradius-minorticklength)*Math.Cos(Math.PI* (th - 270 + i*tickspacing/MinorTickDivisions) /180)));//angle position of minor tick
						y1 = ((float)((tradius-minorticklength)*Math.Sin(Math.PI* (th - 270 + i*tickspacing/MinorTickDivisions) /180)));
						float xend1 = ((float)((tradius+minorticklength*0.75)*Math.Cos(Math.PI* (th - 270 + i*tickspacing/MinorTickDivisions) /180)));
						float yend1 = ((float)((tradius+minorticklength*0.75)*Math.Sin(Math.PI* (th - 270 + i*tickspacing/MinorTickDivisions) /180)));

						MinorTickPositions.Add(th + i*tickspacing/MinorTickDivisions);
						g.DrawLine(minorticks,x1,y1,xend1,yend1);//minor tick halfway to major tick
					}
				}
			}
			if (g != paintgraphics) g.Dispose();
		}


		#endregion

		#region overloaded and self defined event handlers

		private void newknob_EnabledChanged(object sender, System.EventArgs e)
		{
			this.Refresh();
		}

		public event EventHandler MaxChanged;
		protected virtual void OnMaxChanged()
		{
			if (MaxChanged != null)
			{MaxChanged(this, null);}
		}

		public event EventHandler MinChanged;
		protected virtual void OnMinChanged()
		{
			if (MinChanged != null)
			{MinChanged(this, null);}
		}

		public event EventHandler ResolutionChanged;
		protected virtual void OnResolutionChanged()
		{
			if (ResolutionChanged != null)
			{ResolutionChanged(this, null);}
		}

		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
			{ValueChanged(this, null);}
		}

		#endregion
	}

	/// <summary>
	/// The outer knob is this control itself and newknob1 sits inside it; InnerValueChanged and
	/// OuterValueChanged are its handlers, and both knobs' ValueChanged go to the latter.
	/// </summary>
	public class DoubleKnob : newknob
	{
		public newknob newknob1;
		private System.ComponentModel.IContainer components;
		private double sum;

		public DoubleKnob()
		{InitializeComponent();}

		// Clean up any resources being used.

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) {components.Dispose();}
			}
			base.Dispose( disposing );
		}

		#region Initialize

		private void InitializeComponent()
		{
			// 
			// newknob1
			// 
			this.newknob1 = new newknob();
			this.newknob1.Enabled = true;
			this.newknob1.Location = new System.Drawing.Point(20, 10);
			this.newknob1.MajorTickFrequency = 5;
			this.newknob1.MajorTicks = true;
			this.newknob1.MinorTickDivisions = 2;
			this.newknob1.MinorTicks = true;
			this.newknob1.Name = "newknob2";
			this.newknob1.Size = new System.Drawing.Size(100, 100);
			this.newknob1.CanEdit = false;
			this.newknob1.Maximum = 100;
			this.newknob1.ValueChanged += new System.EventHandler(this.OuterValueChanged);
			this.ValueChanged += new System.EventHandler(this.OuterValueChanged);
			// 
			// DoubleKnob
			// 
			this.Controls.Add(this.newknob1);
			this.Name = "DoubleKnob";
			this.Resize += new System.EventHandler(this.DoubleKnob_Resize);

		}
		private void DoubleKnob_Resize(object sender, System.EventArgs e)
		{
			// The inner knob takes half of the dial and sits on its centre, inside the ring the
			// outer thumb runs on (0.35 of the smaller side).
			int side = Math.Min(Width, Height)/2;
			newknob1.Size = new System.Drawing.Size(side, side);
			newknob1.Location = new System.Drawing.Point(Math.Min(Width, Height)/2 - side/2, Math.Min(Width, Height)/2 - side/2);
		}
		#endregion
		#region Value handling
		private void InnerValueChanged(object sender, System.EventArgs e)
		{this.Value = newknob1.Value + Minimum*newknob1.Value + this.Value*newknob1.Value;}


		private void OuterValueChanged(object sender, System.EventArgs e)
		{
			// At full outer value the inner knob's maximum drops to 100 minus that value, and the
			// result is truncated to an int.
			if (this.Value == this.Maximum) {newknob1.Maximum =100 - (int)this.Value;}
			else {newknob1.Maximum = 100;}
			// With Minimum 0, inner 40 and outer 50, sum = 40*(1+0) + 50*40/100 = 60.
			sum = (int)(newknob1.Value*(1+(Minimum/100))+this.Value*newknob1.Value/100);
			OnDoubleValueChanged();

		}

		/// <summary>
		/// combined value of both knobs
		/// </summary>
		/// <value>control value</value>
		public double SumValue
		{
			get	{return (sum);}
			// The setter ignores the value it is given and only raises DoubleValueChanged.
			set{OnDoubleValueChanged();}
		}

		/// <summary>
		/// The outer knob's position, 0 at Minimum to 1 at Maximum.
		/// </summary>
		public double DoubleValue
		{
			get{return (Value-Minimum)/range;}
			set{Value = Minimum + value*range;}
		}

		/// <summary>
		/// Same as DoubleValue.
		/// </summary>
		public double DValue
		{
			get{return DoubleValue;}
			set{DoubleValue = value;}
		}

		// fires when value changes
		public event EventHandler DoubleValueChanged;

		protected virtual void OnDoubleValueChanged()
		{
			if (DoubleValueChanged != null){DoubleValueChanged(this, null);}
		}
	#endregion
	}
}
