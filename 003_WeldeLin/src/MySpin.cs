using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace WeldeLin
{
	/// <summary>
	/// Summary description for Spin.
	/// </summary>
	[Category("RequiresMouseEvents")] 
	public class MySpin : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The four corners of the square button outline.
		/// </summary>
		private PointF[] points=new PointF[4];//holds some points for drawing lines etc.
		private float xblock=0; 
		private float yblock=0;
		private GraphicsPath gp=new GraphicsPath();
		private Region reg=new Region();
		private bool buttondown=false;
		private Point hitpoint=new Point();
		private int xdist,ydist;
		private MySpinText.Directions CurrentArrowDir;
		private double minval;
		private double maxval;
		private int speed;
		private double increment=1;
		private int decimals;
		private double currentval=0;
		private System.Drawing.Drawing2D.LinearGradientBrush lgb1;
		private System.Drawing.Drawing2D.LinearGradientBrush lgb2;
		private System.Windows.Forms.Timer myTimer;
		private bool exitflag1=false;
		public SolidBrush buttoncolor=new SolidBrush(Color.Magenta);
	
		public SolidBrush selectcolor=new SolidBrush(Color.Gold);
		private System.Windows.Forms.ToolTip toolTip1;
		
		/// <summary>
		/// Backing delegate for ValueChanged. It stays null until a handler is added, which
		/// OnValueChanged checks for.
		/// </summary>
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

		public MySpinText.Directions SetArrowDirection {
			get {
				return(CurrentArrowDir);}
			set {
				CurrentArrowDir = value;
				SetArrowDir();
				// A new arrow direction rebuilds the button geometry right away, then repaints.
				MySpin_Resize(this,new EventArgs());
				Invalidate();
			}
		}

		public double SetMin{//Sets the minimum value
			get{return(minval);}
			set
			{
				minval=value;
		
				// Setting a minimum above the maximum drags the maximum up with it, so min <= max
				// always holds afterwards.
				if(minval>maxval)maxval=minval;
				int n,p;
				// Speed comes from how wide the range is and where it sits. For 0..100: n = 20-20
				// = 0, raised to 1, p = 0, so speed = 1. For 50..100: n = 10, p = 5, so speed =
				// 15.
				n=(int)(20-(maxval-minval)/maxval*20);//update button speed
				if(n==0)n=1;
				p=(int)(minval/maxval*n);
				speed=n+p;
			
			}
		}

		public double SetMax
		{//Sets the maximum value
			get{return(maxval);}
			set
			{
				maxval=value;
				// Setting a maximum below the minimum drags the minimum down with it.
				if(minval>maxval)minval=maxval;
				int n,p;
				n=(int)(20-(maxval-minval)/maxval*20);//update button speed
				if(n==0)n=1;
				p=(int)(minval/maxval*n);
				speed=n+p;
			}
		}

		public int SetSpeed
		{//Sets the speed of button switching
			get{return(speed);}
			set{speed=value;}
		}

		public double Increment
		{//sets the increment or unit of a timer tick
			get{return(increment);}
			set{increment=value;}
		}

		public int Decimals
		{//Sets the number of decimal places in textbox

			get{return(decimals);}
			set{decimals=value;}
		}

		public double CurrentValue
		{//Sets the current value of the textboxes
				get{return(currentval);}
				set
				{
					// The value is rounded to Decimals when it is set, so change Decimals before
					// setting a value it must apply to.
					currentval=Math.Round(value,decimals);
					OnValueChanged();
				}
		}

		/// <summary>
		/// Same rounding as CurrentValue, but it raises no ValueChanged event, so it suits the
		/// first value set during setup.
		/// </summary>
		public double SetInitialValue
		{
			get{return(currentval);}
			set{currentval=Math.Round(value,decimals);}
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

		public MySpin()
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
		protected override void Dispose( bool disposing ) {
			if( disposing )
			 {if(components != null)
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.myTimer = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			// 
			// MySpin
			// 
			this.Name = "MySpin";
			this.BackColor = Color.FromArgb(0x433F399);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MySpin_Paint);
			this.Resize += new System.EventHandler(this.MySpin_Resize);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MySpin_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MySpin_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MySpin_MouseMove);
			this.Size = new System.Drawing.Size(25, 25);
		}
		#endregion

		private void MySpin_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		  e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
		  e.Graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
		  e.Graphics.FillPath(lgb1, gp);
		  e.Graphics.FillPath(lgb2, gp);
		  e.Graphics.DrawPath(new Pen(Color.FromArgb(140,140,140),1),gp);
		}

		private void MySpin_Resize(object sender, System.EventArgs e)
		{	
			// xblock is 0.75 of the shorter side and is used as the half-width of the square. The
			// square is therefore 1.5 times the shorter side and runs past the client area: at
			// 25x25 it spans -12.25 to 31.25.
			if(this.ClientSize.Width>this.ClientSize.Height)xblock=(float)this.ClientSize.Height*(float)0.75;
			else xblock=(float)this.ClientSize.Width*(float)0.75;
			points[0]=new PointF((float)this.ClientSize.Width/2f-xblock, (float)this.ClientSize.Height/2f-xblock);
			points[1]=new PointF((float)this.ClientSize.Width/2f+xblock, (float)this.ClientSize.Height/2f-xblock);
			points[2]=new PointF((float)this.ClientSize.Width/2f+xblock,(float)this.ClientSize.Height/2f+xblock);
			points[3]=new PointF((float)this.ClientSize.Width/2f-xblock, (float)this.ClientSize.Height/2f+xblock);
			gp=new GraphicsPath();
			gp.AddPolygon(points);
			reg=new Region(gp);
			// The top and bottom halves each get their own translucent gradient, and Paint lays
			// both over the same path to give a bevelled look.
			lgb1=new LinearGradientBrush(new PointF(0, 0), new PointF((float)this.ClientSize.Width, (float)this.ClientSize.Height/2),
				Color.FromArgb(30,0,0,0),  Color.FromArgb(20,255,255,255));
			lgb2=new LinearGradientBrush(new PointF(0, (float)this.ClientSize.Height/2), new PointF((float)this.ClientSize.Width, (float)this.ClientSize.Height),
				Color.FromArgb(30,255,255,255),  Color.FromArgb(20,0,0,0));
			// A resize always stops any repeat timer that is running.
			myTimer.Enabled=false;
		}

		private void SetArrowDir()
		{

		}

		/// <summary>
		/// A press starts the timer: a release before its first tick is a click and steps once,
		/// holding repeats the step, and dragging while held picks the direction.
		/// </summary>
		private void MySpin_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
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

		private void MySpin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			myTimer.Enabled=false;
			if(buttondown && !exitflag1)Spin(PressDirection()*increment);//a click steps once
			buttondown=false;
			exitflag1=false;
			Invalidate();
		}

		private void MySpin_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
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
			int dist=(CurrentArrowDir==MySpinText.Directions.updown)?ydist:xdist;
			if(dist==0)Spin(PressDirection()*increment);
			else Spin(Math.Sign(dist)*increment);
		}

		/// <summary>
		/// +1 for a press on the upper (updown) or right (leftright) half, else -1.
		/// </summary>
		private int PressDirection()
		{
			if(CurrentArrowDir==MySpinText.Directions.updown)
				return (hitpoint.Y<this.ClientSize.Height/2)?1:-1;
			return (hitpoint.X>this.ClientSize.Width/2)?1:-1;
		}

		//moves the value by delta, stopping at the limits
		private void Spin(double delta)
		{
			double v=currentval+delta;
			if(v>maxval)v=maxval;
			else if(v<minval)v=minval;
			CurrentValue=v;
		}

		/// <summary>
		/// The value as text, with Decimals places and a trailing "*": AllPass shows it in its
		/// read-only box and takes the F1-F6 nudges only on a text with the "*".
		/// </summary>
		public string ValueString
		{
			get{return currentval.ToString("F"+decimals)+"*";}
		}

		/// <summary>
		/// Applies a change asked for from outside: the value (or, when Relative, the value added
		/// to the current one) within the limits, raising ValueChanged.
		/// </summary>
		public void value_ChangeRequest(Value_ChangeRequestEventArgs e)
		{
			if(e.Param!=MyChangeParam.Value)return;
			double v=e.Relative?currentval+e.Value:e.Value;
			if(v>maxval)v=maxval;
			else if(v<minval)v=minval;
			CurrentValue=v;
		}
	}
}
