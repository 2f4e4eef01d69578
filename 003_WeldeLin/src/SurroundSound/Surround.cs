using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using WeldeLin.SurroundSound;

namespace WeldeLin.SurroundSound
{
    /// <summary>
    /// User control that shows the listener's head and the sound sources around it
    /// </summary>
	[CategoryAttribute("RequiresMouseEvents")]
	public class Surround : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private System.Drawing.Drawing2D.GraphicsPath gp;
		private System.Drawing.Drawing2D.PathGradientBrush pgb1;
		private ArrayList sourcelist;
		private Head head1;	//have a head bitmap object
		
		#region mouse movement variables
		private Point hitpoint;			//a point to use when dragging
		#endregion mouse movement variables

		#region rotary knob
		private newknob knob1;						
		#endregion rotary knob

		private int coormode;

		#region variables for bitmap manipulation
		
		private System.Drawing.Size roomsize;	//size of the room; 
		private Rectangle ActiveView;			//rectangle that store the size of the drawing window
		#endregion variables for bitmap manipulation
		
		#region context menu
		private ContextMenu contextMenu1;
		private MenuItem menuItem1;
		private Dimensions roomdim;
		#endregion context menu

		private System.Windows.Forms.ToolTip t1;

		///<summary>Overloaded constructor that initializes a default Dimensions
		///width=1,length=2,units=meters</summary>
		public Surround()
		{
			// This call is required by the Windows.Forms Designer.
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			InitializeComponent();						
			// Subscribed before any knob change can raise PositionChange.
			this.PositionChange += new EventHandler(this.KnobChange);
			gp=new System.Drawing.Drawing2D.GraphicsPath();
			// A gradient brush needs a path with a figure; an empty one throws OutOfMemory.
			gp.AddRectangle(this.ClientRectangle);
			pgb1=new System.Drawing.Drawing2D.PathGradientBrush(gp);
			sourcelist=new ArrayList();
			roomdim=new Dimensions(1,2,Units.Meters);
			
			this.head1=new Head(new Size(15,15),new PointF(0,0));
			this.head1.PolarLocation=new PolarPoint(0,0);
			this.hitpoint=new Point();

			
			// This uses the size at construction time, before layout. The first MouseDown or hover
			// overwrites it.
			this.hitpoint=new Point(this.Size.Width/2,this.Size.Height/2);
		}

		///<summary>
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The path and brush are owned only by this control, so they are released here and
				// not by components.
				gp.Dispose();			
				pgb1.Dispose();			
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		///<summary>
		///Required method for Designer support - do not modify
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.t1 = new System.Windows.Forms.ToolTip(this.components);
			this.knob1 = new WeldeLin.newknob();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// knob1
			// 
			this.knob1.KnobValue = ((long)(0));
			this.knob1.Location = new System.Drawing.Point(184, 8);
			this.knob1.Name = "knob1";
			this.knob1.Size = new System.Drawing.Size(44, 45);
			this.knob1.TabIndex = 0;
			this.t1.SetToolTip(this.knob1, "AvtivView");
			this.knob1.MouseHover += new System.EventHandler(this.knob1_MouseHover);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Pos. Window";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// Surround
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.ContextMenu = this.contextMenu1;
			this.Controls.Add(this.knob1);
			this.Name = "Surround";
			this.Resize += new System.EventHandler(this.Surround_Resize);
			this.Size = new System.Drawing.Size(232, 56);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Surround_MouseUp);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Surround_MouseDown);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Surround_Paint);
			this.DoubleClick += new System.EventHandler(this.Surround_DoubleClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Surround_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties of this user control
		///<summary>Gets the arraylist of soundsources created</summary>	
		public ArrayList SourceList{get{return this.sourcelist;}}
		///<summary>Gets the head of the listener</summary>	
		public Head Head1{get{return this.head1;}set{this.head1=value;}}
		///<summary>Gets a pointer to the knob user control</summary>	
		public newknob Knob{get{return this.knob1;}}
		///<summary>Determines the coordinate mode. This determins whether coordinates
		///are in polar form or cartesian form</summary>
		public int CoorMode
		{get{return coormode;}set{coormode=value;}}

			///<summary>Purging this from source</summary>	
		public Size RoomSize{get{return this.roomsize;}set{this.roomsize=value;}}
		///<summary>property to store dimensions of the room</summary>
		public Dimensions RoomDim{get{return this.roomdim;}set{this.roomdim=value;}}
		///<summary>property to access units for display</summary>
		public Units RoomUnits{get{return Units.Meters;}set{this.RoomDim.RoomUnits=value;}}	//purging this from source
		#endregion Properties of this user control
		

		///<summary>Main code to re-draw all the speaker locations in the window
		///based on the head location, source location, and source sizes</summary>
		private void Surround_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;			
			// The head is drawn first, then the grid, then the sources, so sources paint over
			// both.
			FitToBounds(head1);
			head1.DrawHead(g);	//have the graphics object and invoke the draw method of the Head
			DrawGrid(g);
			
			// Sorting before drawing lets closer sources overlap farther ones. It also decides
			// which letter each source gets.
			SourceList.Sort(new SourceComparer());//sort by closeness
			int i=0;
			foreach(Source src in SourceList)
			{
				src.DrawSource(g,i);
				// Clamping happens after drawing, so a source dragged out of bounds shows at its
				// clamped spot only on the next paint.
				FitToBounds(src);
				i++;
				
			}			
			CalculateGain();
			
			// The knob is a child control. It is refreshed so the room drawing does not leave it
			// stale.
			knob1.Refresh();
			
					
		}
		///<summary>Draws the grid lines and the indicator of the active view</summary>		
		private void DrawGrid(Graphics g)
		{			

			g.DrawLine(new Pen(Color.Gray,2),new Point(0,40),new Point(180,40));
			g.DrawLine(new Pen(Color.Gray,3),new Point(180,10),new Point(180,40));
			float width=this.ActiveView.Width;
			// The indicator half-width scales with the active view. For example a width of 163
			// gives about 1.52.
			float dtohalfangle= width/107.55f;			

			g.FillPolygon(new SolidBrush(Color.White),new Point[]
				{new Point((int)(50+dtohalfangle),10),new Point((int)(50+dtohalfangle),40),new Point(58,40),new Point(62,30),
					new Point((int)(50-dtohalfangle),30),new Point((int)(50-dtohalfangle),40),new Point(42,40),
					new Point((int)(50-dtohalfangle),10)});

		}
		///<summary>Method applies to the head object</summary>
		private void FitToBounds(Head h1)
		{
			// TrueLocation is stored relative to the control centre. Location is the on-screen
			// point.
			h1.Location=new PointF(h1.TrueLocation.X+this.Width/2,h1.TrueLocation.Y+this.Height/2);
			// The tooltip shows the polar value from before it is recalculated below.
			this.t1.SetToolTip(this.knob1, h1.PolarLocation.ToString());
			h1.PolarLocation = PolarPoint.GetPolarPoint(new PointF(
				h1.Location.X-this.Width/2,h1.Location.Y-this.Height/2));
			// Adding 360 and taking the remainder maps (-180, 180] onto [0, 360). For example -135
			// becomes 225.
			h1.PolarLocation.Angle = (h1.PolarLocation.Angle + 360) % 360;
			// The knob offset is added after wrapping, so the angle can exceed 360.
			h1.PolarLocation.Angle += this.knob1.KnobValue;
			
			//if the location of the source is out of bounds, pull it back, into bounds,
			//while simulaneously reconcentrating the angle and distance
			if(h1.Location.X<this.ActiveView.X)
			{
				h1.Location=
					new PointF(this.ActiveView.X,h1.Location.Y);
			}
			if(h1.Location.X>this.ActiveView.Right)			
				h1.Location=new PointF(this.Width/2+this.ActiveView.Width/2,h1.Location.Y);
			
			if(h1.Location.Y<this.ActiveView.Y)
			{
				h1.Location=new PointF(h1.Location.X,this.Height/2-this.ActiveView.Height/2);
			}
			if(h1.Location.Y>this.ActiveView.Bottom)			
				h1.Location=new PointF(h1.Location.X,this.Height/2+this.ActiveView.Height/2);

			// TrueLocation is recalculated from the clamped point so both coordinates stay in
			// step.
			h1.TrueLocation=new PointF(h1.Location.X-this.Width/2,h1.Location.Y-this.Height/2);
		}
		///<summary>Method applies to the source hlisting</summary>
		private void FitToBounds(Source src1)
		{
			// Same conversion as for the head, but without the knob offset.
			src1.Location=new PointF(src1.TrueLocation.X+this.Width/2,src1.TrueLocation.Y+this.Height/2);
			
			src1.PolarLocation = PolarPoint.GetPolarPoint(new PointF(
				src1.Location.X-this.Width/2,src1.Location.Y-this.Height/2));
			
			src1.PolarLocation.Angle = (src1.PolarLocation.Angle + 360) % 360;

			//if the location of the source is out of bounds, pull it back, into bounds,
			//while simulaneously reconcentrating the angle and distance
			if(src1.Location.X<this.ActiveView.X)
			{
				src1.Location=
					new PointF((this.ActiveView.X-this.Width/2)+this.Width/2,src1.Location.Y);
			}
			if(src1.Location.X>this.ActiveView.Right)			
				src1.Location=new PointF((this.ActiveView.Right-this.Width/2)+this.Width/2,src1.Location.Y);
			
			if(src1.Location.Y<this.ActiveView.Y)
			{
				src1.Location=new PointF(src1.Location.X,(this.ActiveView.Y-this.Height/2)+this.Height/2);
			}
			if(src1.Location.Y>this.ActiveView.Bottom)			
				src1.Location=new PointF(src1.Location.X,(this.ActiveView.Bottom-this.Height/2)+this.Height/2);

			
			// Drags set Location directly, and the next FitToBounds restores it from this value.
			// This line is what keeps a drag.
			src1.TrueLocation=new PointF(src1.Location.X-this.Width/2,src1.Location.Y-this.Height/2);
		}

		///<summary>Method called when the control is resized to recalculate the active view</summary>
		private void Surround_Resize(object sender, System.EventArgs e)
		{
			// Side margins are a fixed fraction of the width. For a width of 232: X = 34, Width =
			// (int)(232 - 68.74) = 163, Height = Height - 10 = 46.
			ActiveView.X = (int)(this.Width / 6.75);
			ActiveView.Y = 10;
			ActiveView.Width = (int)(this.Width - 2 * (this.Width / 6.75));
			ActiveView.Height = this.Height - 10;
		}

		///<summary>Move the head or the speakers through this function based on which source/head was clicked</summary>
		private void Surround_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(DesignMode)
				return;
			
			//hitpoints just previous to these
			int prevx; int prevy;	//temp variables
			
			// The hitpoint starts at the press point and follows the cursor during a drag. Every
			// source that contains it follows the cursor.
			prevx=hitpoint.X;
			prevy=hitpoint.Y;

			if(e.Button == MouseButtons.Left) 
			{ 
				if(this.head1.Clicked==true)	//moving the head
				{
										
					this.head1.Location=new PointF(
						e.X,e.Y);
					this.head1.TrueLocation=new PointF(e.X-this.Width/2,e.Y-this.Height/2);
					
					
					
				}
				foreach (Source src in SourceList)
				{
					// The region is drawn from the marker's corner, half its size above and left of
					// Location.
					if (src.SourceRegion.IsVisible(prevx-src.Location.X+src.SourceSize.Width/2, prevy-src.Location.Y+src.SourceSize.Height/2))
					{
						src.Location = new PointF((float)(e.X), (float)(e.Y));
						src.TrueLocation = new PointF(e.X-this.Width/2,e.Y-this.Height/2);
					}

				}
				hitpoint.X=e.X;hitpoint.Y=e.Y;
				
			}
			else
			{
				// Tracking the hover point without a button lets the next drag start from where
				// the cursor actually was.
				hitpoint.X=e.X;hitpoint.Y=e.Y;
			}
			Invalidate();
		}

		///<summary>Mouse down event handler that simply sets the hitpoint to
		///the location of the mouse</summary>
		private void Surround_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			hitpoint.X=e.X;hitpoint.Y=e.Y;
		}

		///<summary>Handles the mouse up event and checks to see if the source was clicked</summary>
		private void Surround_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(DesignMode)
				return;
			hitpoint.X=e.X;hitpoint.Y=e.Y;	//when mouse-up, store the values of this click
			// The head's Clicked flag is only set on mouse up, so the head can be dragged only
			// after it has been clicked once.
			if(head1.HeadRegion.IsVisible(hitpoint.X-head1.Location.X+head1.HeadSize.Width/2, hitpoint.Y-head1.Location.Y+head1.HeadSize.Height/2))
				head1.Clicked=true;		//this is for keep dragging while LMB is down
			else 
				head1.Clicked=false;	//else don't drag


			foreach (Source src in SourceList)
			{
				// Selection is exclusive. A hit clears every source, then reselects itself. If
				// regions overlap, the last hit in list order stays selected.
				if(src.SourceRegion.IsVisible(e.X-src.Location.X+src.SourceSize.Width/2, e.Y-src.Location.Y+src.SourceSize.Height/2))
				{
					src.Clicked=true;	
				
					foreach(Source src2 in SourceList)
						src2.Clicked=false;
					src.Clicked=true;					
				}
				else
					src.Clicked=false;
			}

			Invalidate();
		}

		///<summary> The logic for double-clicking is that we need to find a new spot for the head/source to go.
		///To achieve this, we must SUBTRACT the angle that the knob is at from the angle. This will put things
		///into "absolute" angles that are relative to the screen not to the head. However, we need to wrap any
		///angles that are out of the range of 0-360. Then, an increment of the angle translates into a logical
		///unit in the polar coordinate system</summary>
		private void Surround_DoubleClick(object sender, System.EventArgs e)
		{
			// Only acts when the head is selected and at least one source exists.
			if(head1.Clicked && sourcelist.Count!=0)
			{
				
				foreach (Source src in SourceList)
				{
					//this gets the angle of the head (this is always in degrees)

					//these are replaced with the centers x,y plus the radius*cos( (angle + knob)) (and sine)
					float a = (float)(Math.Atan2((src.Location.Y - head1.Location.Y), (src.Location.X - head1.Location.X)));
					// The knob value is in degrees and is converted to radians before it is added
					// to the atan2 angle.
					float x = head1.Location.X + src.PolarLocation.Radius * (float)(Math.Cos((a + knob1.KnobValue * 2 * Math.PI / 360)));
					float y = head1.Location.Y + src.PolarLocation.Radius * (float)(Math.Sin((a + knob1.KnobValue * 2 * Math.PI / 360)));
					

					src.Location = new PointF(x, y);

				}
			}
			this.Invalidate();
		}
		///<summary>The method we use to add a source to the source list. This stores
		///the source in an array list. Check SourceSelectableCtrl.cs to see what I mean</summary>
		public void AddSource()
		{
			//This is the routine to add a source
			using(Graphics g = this.CreateGraphics())
			{
				// 011 is decimal 11 in C#, so the marker is 11 by 11.
				Source src=new Source(new Size(11,011),new PointF(0,0));				
				// The index is the current count, so the new source is labelled with the next
				// letter.
				src.DrawSource(g,this.sourcelist.Count);
				// The room dimensions are shared by reference, so later changes to roomdim reach
				// every source and the head.
				src.RoomDim=this.roomdim;
				this.head1.RoomDim=this.roomdim;
				FitToBounds(src);
				this.sourcelist.Add(src);
				if(pw!=null)
					pw.RefreshList();
			}
			this.Invalidate();
		}
		///<summary>The method that is called to remove the currently
		///clicked source from the source list</summary>
		public void RemoveSource()
		{
			if(sourcelist.Count>0)
			{				
				// The last source is the default, so something is always removed when the list is
				// not empty. Any selected source is removed instead.
				Source tempsrc=(Source)sourcelist[sourcelist.Count-1];
				foreach(Source src in sourcelist)
					if(src.Clicked)
						tempsrc=src;
				this.sourcelist.Remove(tempsrc);
			}
			else
				MessageBox.Show("Can't remove any more sound sources");
			if(pw!=null)
				pw.RefreshList();
			this.Invalidate();
		}
		
		///<summary>method to calculate the gain of a speaker relative to the head</summary>
		private void CalculateGain()
		{
			//Gain calcuations are all in polar form
			foreach(Source src in sourcelist)
			{
				// Gain is 0.004 divided by the distance. For example a distance of 50 gives
				// 0.00008. A distance of 0 gives positive infinity.
				src.Gain=.004/
					(GetDistance(src));
			}
		}

		///<summary> get the relative distance from the source to the listener for pw calculation</summary>
		private double GetDistance(Source src)
		{
			PolarPoint sourcepp=src.PolarLocation;
			double headangle=this.head1.PolarLocation.Angle;

			int rel;
			double dist;
			double radius=src.PolarLocation.Radius;
			//getting the left(alternatively can use CCW)/right(alternatively use CW) relative angle
			rel =(int)Math.Abs(sourcepp.Angle-headangle);
			if(rel > 180 && rel>0) 
				rel= 360-rel;

			//similar triangles
			dist = Math.Sqrt(Math.Pow(50,2)+Math.Pow(radius,2)-2*50*(radius)*Math.Cos(
				rel*2*Math.PI/360.0)); //I know it's an extra multiplication, but...
			return dist;
		}

		///<summary>Eventhandler that is called when the position changes</summary><param name="sender"></param>
		///<param name="e"></param>
		private void KnobChange(object sender, System.EventArgs e)
		{
		}
		


		
		#region launching of PositionWindow

		private EventHandler positionChange;	//eventhandler of SurroundSound control
		private PositionWindow pw;
		/// <summary>Event that is called if the SourceSelectableCtrl selects a different source</summary>
		public event System.EventHandler PositionChange
		{
			// Explicit accessors store the handlers in positionChange, which OnPositionChanged raises.
			add {positionChange+=value;}
			remove {positionChange-=value;}
		}
		/// <summary>Method that calls the changeselected eventhandler every time a selection is made</summary>
		///<remarks>The events allow the SourceSelectableCtrl to pass values to
		///the SurrroundSoundCtrl. So when a button is pressed in the first, someone can
		///tell the SurroundSoundCtrl about it.
		/// </remarks>
		protected virtual void OnPositionChanged()
		{
			if(positionChange!=null)
			{
				//sender, nothing to pass along with eventargs
				positionChange(this,new EventArgs());
			}
		}
		/// <summary>property to hold a pointer to the PositionWindow</summary>
		public PositionWindow PW{get{return this.pw;}set{this.pw=value;}}

		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// An open window is reused. Once it is disposed, PW_Disposed has cleared pw, so a new
			// one is created.
			if(this.pw is PositionWindow && this.pw.IsDisposed==false && this.pw!=null)
				this.pw.Visible=true;
			else
			{										
				
				pw=new PositionWindow();

				this.pw.Disposed += new EventHandler(PW_Disposed);
				this.pw.Surround=this;
				
				this.pw.Visible=true;
				// The window title includes the assembly version.
				this.pw.Text="Source Positioning Window, "+
					Assembly.GetExecutingAssembly().GetName().Version;
				this.pw.RefreshList();
			}
		}

		private void PW_Disposed(object sender, System.EventArgs e)
		{
			// Clearing the reference lets the menu create a new window, and AddSource and
			// RemoveSource skip refreshing a closed one.
			this.pw=null;
		}

		private void knob1_MouseHover(object sender, System.EventArgs e)
		{

			
		}
	}
}
