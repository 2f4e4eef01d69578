using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for SpinText.
	/// </summary>
	[Category("RequiresMouseEvents")] 
	public class MySpinText : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private PointF[] points=new PointF[4];//holds points for drawing purposes
		private float xblock=0; 
		private float yblock=0;
		private float offset;
		/// <summary>
		/// The number display is a NumericTextBox. It is public so callers can set its Suffix,
		/// ShowAsRatio and limits directly.
		/// </summary>
		public NumericTextBox textbox1;
		private GraphicsPath gp=new GraphicsPath();
		private Region reg=new Region();
		private bool buttondown=false;
		private Point hitpoint=new Point();
		private int xdist,ydist;
		private Directions CurrentArrowDir;
		private double minval;
		private double maxval;
		private int speed;
		private double increment=1;
		private int decimals;
		private double currentval=0;
		private System.Drawing.Drawing2D.LinearGradientBrush lgb1;
		private System.Drawing.Drawing2D.LinearGradientBrush lgb2;
		private System.Windows.Forms.Timer myTimer;
		public SolidBrush buttoncolor=new SolidBrush(Color.Magenta);
		public SolidBrush selectcolor=new SolidBrush(Color.Gold);
		/// <summary>
		/// Decides whether MySpinText_Resize puts the button at the left or at the right end of the
		/// control.
		/// </summary>
		public ButtonPos CurrentPos;
		private bool exitflag1=false;
		private double defaultval=0;
		private bool defaultline=false;
		private bool wrap=false;
		private bool limitexceeded=false;

		EventHandler valueChanged; // Event

		public event EventHandler ValueChanged 
		{ 
			add 
			{ 
				valueChanged += value; 
			} 
			remove 
			{ 
				valueChanged -= value; 
			} 
		} 
		
		// Invoke the Event 
		protected virtual void OnValueChanged() 
		{ 
			if (valueChanged != null) { 
				valueChanged(this, new EventArgs()); 
			} 
		}

		public Directions SetArrowDirection
		{//Sets the arrow directions
			get{return(CurrentArrowDir);}
			set
			{
				CurrentArrowDir=value;
				SetArrowDir();
				MySpinText_Resize(this,new EventArgs());
				Invalidate();
			}
		}

		public double SetMin{//Sets the minimium value
			get{return(minval);}
			set
			{
				minval=value;
				
				if(minval>maxval)maxval=minval;
				int n,p;
				n=(int)(20-(maxval-minval)/maxval*20);//update button speed
				if(n==0)n=1;
				p=(int)(minval/maxval*n);
				speed=n+p;
			
			}
		}

		public double SetMax{//Sets the maximum value
			get{return(maxval);}
			set
			{
				maxval=value;
				if(minval>maxval)minval=maxval;
				int n,p;
				n=(int)(20-(maxval-minval)/maxval*20);//update button speed
				if(n==0)n=1;
				p=(int)(minval/maxval*n);
				speed=n+p;
			}
		}

		public int SetSpeed{//Sets the speed
			get{return(speed);}
			set{speed=value;}
		}

		public double Increment{//Sets increment or unit time
			get{return(increment);}
			set{increment=value;}
		}

		public int Decimals
		{//sets the number of decimal places to display
			get{return(decimals);}
			set{decimals=value;}
		}

		public double CurrentValue
		{//Sets the current value of the control
			get{return(currentval);}
			set
			{
				currentval=Math.Round(value,decimals);
                // Writing to textbox1 raises its ValueChanged event, which comes back into
                // textbox1_ValueChanged. The values now match, so that handler does not set
                // CurrentValue again.
                textbox1.Value = currentval;
				OnValueChanged();
			}
		}

		public double SetInitialValue
		{//Sets current value
			get{return(currentval);}
			set{currentval=Math.Round(value,decimals);}
		}

		/// <summary>
		/// Names the callers use for CurrentValue, SetInitialValue, SetMax, SetMin and Increment.
		/// </summary>
		public double Value
		{//a value equal to the current one is not set again, so handlers that write it back do not loop
			get{return CurrentValue;}
			set{if(Math.Round(value,decimals)!=currentval)CurrentValue=value;}
		}

		public double InternalValue
		{
			get{return SetInitialValue;}
			set{SetInitialValue=value;}
		}

		public double Maximum
		{
			get{return SetMax;}
			set{SetMax=value;}
		}

		public double MaximumValue
		{
			get{return SetMax;}
			set{SetMax=value;}
		}

		public double MaxAllowedValue
		{
			get{return SetMax;}
			set{SetMax=value;}
		}

		public double Minimum
		{
			get{return SetMin;}
			set{SetMin=value;}
		}

		public double MinimumValue
		{
			get{return SetMin;}
			set{SetMin=value;}
		}

		public double MinAllowedValue
		{
			get{return SetMin;}
			set{SetMin=value;}
		}

		public double Step
		{
			get{return Increment;}
			set{Increment=value;}
		}

		/// <summary>
		/// The value marked by the default-value line under the text.
		/// </summary>
		public double DefaultValue
		{
			get{return(defaultval);}
			set{defaultval=value;Invalidate();}
		}

		/// <summary>
		/// Draws a line under the text; callers show it while the value differs from DefaultValue.
		/// </summary>
		public bool DefaultValueLineVisible
		{
			get{return(defaultline);}
			set{defaultline=value;Invalidate();}
		}

		/// <summary>
		/// When true a spin step past one limit carries on from the other limit.
		/// </summary>
		public bool WrapAround
		{
			get{return(wrap);}
			set{wrap=value;}
		}

		/// <summary>
		/// Set when a spin step hit a limit (or wrapped); the caller may clear it.
		/// </summary>
		public bool LimitExceeded
		{
			get{return(limitexceeded);}
			set{limitexceeded=value;}
		}

		public Color SetButtonColor//sets the color of the buttons off
		{
			get{return(buttoncolor.Color);}
			set{buttoncolor.Color=value;}
		}

		public Color SetSelectColor//sets the color of the buttons on
		{
			get{return(selectcolor.Color);}
			set{selectcolor.Color=value;}
		}

		public ButtonPos ButtonPosition
		{//Sets the position of the buttons
			get{return(CurrentPos);}
			set{CurrentPos=value;}
		}

		public MySpinText()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			minval=0;
			maxval=100;
			speed=10;
			decimals=0;
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{//force cleanup
			if( disposing )
			{if(components != null)
			 {
				components.Dispose();
			 }
				// The text box and both brushes are disposed here directly. lgb1 and lgb2 are only
				// created in Resize.
				textbox1.Dispose();//actually dispose the controls in existence
				lgb1.Dispose();
				lgb2.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.textbox1 = new NumericTextBox();
			this.myTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// textbox1
			// 
			this.Controls.Add(this.textbox1);
			this.textbox1.ReadOnly=true;
			this.textbox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(205)), ((System.Byte)(76)), ((System.Byte)(85)), ((System.Byte)(152)));
			this.textbox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textbox1.ForeColor = System.Drawing.Color.OldLace;
			this.textbox1.Location = new System.Drawing.Point(14, 5);
			this.textbox1.Name = "textbox1";
			this.textbox1.Size = new System.Drawing.Size(158, 13);
			this.textbox1.TabIndex = 7;
			this.textbox1.Text = "0";
			this.textbox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textbox1.ValueChanged += new System.EventHandler(this.textbox1_ValueChanged);
			// 
			// MySpinText
			// 
			this.Name = "MySpinText";
			this.BackColor = Color.FromArgb(0x433F399);

			this.Resize += new System.EventHandler(this.MySpinText_Resize);
			this.EnabledChanged += new System.EventHandler(this.MySpinText_EnabledChanged);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MySpinText_Enter);
			this.Paint += new PaintEventHandler(MySpinText_Paint);
			this.ResumeLayout(false);
			this.PerformLayout();
			this.Size=new System.Drawing.Size(180, 25);
		}

		#endregion

		/// <summary>
		/// Both translucent gradients are drawn over the same square path, and then a grey outline
		/// is drawn around it.
		/// </summary>
		private void MySpinText_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{//handles paint, essentially just draw the buttons and experience antialiasing because they are round
			e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			e.Graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
			e.Graphics.FillPath(lgb1, gp);
			e.Graphics.FillPath(lgb2, gp);
			e.Graphics.DrawPath(new Pen(Color.FromArgb(140,140,140),1),gp);
			if(defaultline)//marks a value that is not the default
				e.Graphics.DrawLine(new Pen(selectcolor.Color,1),textbox1.Left,textbox1.Bottom+1,textbox1.Right,textbox1.Bottom+1);
		}

		private void MySpinText_Resize(object sender, System.EventArgs e)
		{	//resize and remake the points and regions
			
			// The square button side is Height-6 and it starts 2px in from the left. At Height 25:
			// xblock = 19, so the button spans x 2..21 and y 3..22.
			yblock=(float)(this.Height-3);
			offset=(float)2;
			xblock=(float)(this.Height-6);
			points[0]=new PointF(offset, (float)(this.Height)/2.0f-xblock/2);
			points[1]=new PointF(offset+xblock, (float)(this.Height)/2.0f-xblock/2);
			points[2]=new PointF(offset+xblock,(float)(this.Height)/2.0f+xblock/2);
			points[3]=new PointF(offset, (float)(this.Height)/2.0f+xblock/2);
			gp=new GraphicsPath();
			gp.AddPolygon(points);
			reg=new Region(gp);
			lgb1=new LinearGradientBrush(points[0], points[2],
				Color.FromArgb(30,0,0,0),  Color.FromArgb(20,255,255,255));
			lgb2=new LinearGradientBrush(points[0], points[2],
				Color.FromArgb(40,255,255,255),  Color.FromArgb(20,0,0,0));
			// For the right-hand position the square is moved over by Width-Height. At 180x25 it
			// spans x 157..176. The brushes are rebuilt so their gradients follow the moved
			// square.
			if(CurrentPos==ButtonPos.right)
			{
				points[0]=new PointF(offset+this.Width-Height, (float)(this.Height)/2.0f-xblock/2);
				points[1]=new PointF(offset+xblock+this.Width-Height, (float)(this.Height)/2.0f-xblock/2);
				points[2]=new PointF(offset+xblock+this.Width-Height,(float)(this.Height)/2.0f+xblock/2);
				points[3]=new PointF(offset+this.Width-Height, (float)(this.Height)/2.0f+xblock/2);
				gp=new GraphicsPath();
				gp.AddPolygon(points);
				reg=new Region(gp);
				lgb1=new LinearGradientBrush(points[0], points[2],
					Color.FromArgb(30,0,0,0),  Color.FromArgb(20,255,255,255));
				lgb2=new LinearGradientBrush(points[0], points[2],
					Color.FromArgb(40,255,255,255),  Color.FromArgb(20,0,0,0));

			}
		}

		private void SetArrowDir()
		{
			
		}


		/// <summary>
		/// A press on the button starts the timer: a release before its first tick is a click and
		/// steps once, holding it repeats the step, and dragging while held picks the direction.
		/// </summary>
		private void MySpinText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!Enabled || !reg.IsVisible(e.X,e.Y))return;
			buttondown=true;
			exitflag1=false;
			hitpoint=new Point(e.X,e.Y);
			xdist=0;
			ydist=0;
			myTimer.Tick-=new EventHandler(TimerEventProcessor2);
			myTimer.Tick-=new EventHandler(TimerEventProcessor1);
			myTimer.Tick+=new EventHandler(TimerEventProcessor1);
			myTimer.Interval=400;//delay before the repeat starts
			myTimer.Enabled=true;
			Invalidate();
		}

		private void MySpinText_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// When the button is released outside the client area, auto-repeat stops and nothing
			// else happens.
			if(e.X<0 || e.Y<0 || e.X>this.ClientSize.Width || e.Y>this.ClientSize.Height){myTimer.Enabled=false;return;}
			myTimer.Enabled=false;
			if(buttondown && !exitflag1)Spin(PressDirection()*increment);//a click steps once
			buttondown=false;
			exitflag1=false;
			Invalidate();
		}

		private void MySpinText_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!buttondown)return;
			xdist=e.X-hitpoint.X;//right is up
			ydist=hitpoint.Y-e.Y;//up is up
		}

		//first tick after the press: from now on the button repeats
		private void TimerEventProcessor1(Object myObject, EventArgs myEventArgs) 
		{
			myTimer.Tick-=new EventHandler(TimerEventProcessor1);
			myTimer.Tick+=new EventHandler(TimerEventProcessor2);
			myTimer.Interval=Math.Max(1,speed)*10;
			exitflag1=true;
			TimerEventProcessor2(myObject,myEventArgs);
		}

		//Event handler for Timer event, which happens ever 0.1 seconds
		private void TimerEventProcessor2(Object myObject, EventArgs myEventArgs) 
		{
			int dist=(CurrentArrowDir==Directions.updown)?ydist:xdist;
			if(dist==0)Spin(PressDirection()*increment);
			else Spin(Math.Sign(dist)*increment);
		}

		/// <summary>
		/// +1 for a press on the upper (updown) or right (leftright) half of the button, else -1.
		/// </summary>
		private int PressDirection()
		{
			if(CurrentArrowDir==Directions.updown)
				return (hitpoint.Y<(points[0].Y+points[2].Y)/2)?1:-1;
			return (hitpoint.X>(points[0].X+points[1].X)/2)?1:-1;
		}

		/// <summary>
		/// Moves the value by delta. Past a limit it stops at that limit, or carries on from the
		/// other one when WrapAround is set; either way LimitExceeded is set.
		/// </summary>
		private void Spin(double delta)
		{
			double v=currentval+delta;
			if(v>maxval){limitexceeded=true;v=wrap?minval:maxval;}
			else if(v<minval){limitexceeded=true;v=wrap?maxval:minval;}
			CurrentValue=v;
		}

		/// <summary>
		/// Runs on any KeyDown, not only Enter. An empty box is refilled with the current value
		/// instead of being parsed.
		/// </summary>
		private void MySpinText_Enter(object sender, System.Windows.Forms.KeyEventArgs k)
		{//event handler for when the user hits enter.
			if(textbox1.Text.Length==0){textbox1.Text=Convert.ToString(currentval);return;}
			double test=Convert.ToDouble(textbox1.Text);
			// The typed number is clamped to min..max before it is stored.
			if(test<minval)currentval=minval;
			else if(test>maxval)currentval=maxval;
			else currentval=test;
			// Setting CurrentValue already updates textbox1 and raises ValueChanged. The two lines
			// after it do both again.
			this.CurrentValue=Math.Round(currentval,this.Decimals);
			textbox1.Value=currentval;
			OnValueChanged();
			// Selecting all the text lets the next entry replace it completely.
			textbox1.SelectAll();//select the contents of the textbox.
		}

		private void UpdateControl()
		{//needs to call the entire controls paint method
			Invalidate();
		}

		public enum ButtonPos
		{//fixes size of pos
			left,//Positions
			right
		}

		public enum Directions
		{//fixes size of dir
			updown,//arrow directions
			leftright
		}

		private void MySpinText_EnabledChanged(object sender, System.EventArgs e)
		{
			if(Enabled)
			{//enables all the items
				
			}	
			else
			{//disables items
				myTimer.Enabled=false;
			}
		}

		private void textbox1_ValueChanged(object sender, System.EventArgs e)
		{//respond if the value changes
			// The inequality test stops this handler from looping with the CurrentValue setter,
			// which writes back into textbox1.
			if(textbox1.Value!=currentval)
				CurrentValue=textbox1.Value;
		}
	}
}
