using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvviNex
{


	/// <summary>
	/// Summary description for SpeedControl.
	/// </summary>
	public partial class MySpinText : System.Windows.Forms.UserControl
	{
    #region Componentcode
    private System.ComponentModel.Container components = null;

    // Component is shown with its left arrow on the left. Arrows inc and dec
    // the value, one at a time
    // Right mouse button increments by one tenth, left mouse button by one
    public enum ButtonPos
    {
      left,
      right
    }
    public enum Directions
      { // Directions
      updown,
      leftright // Left arrow moves toward increment
      } // Directions enum

		private System.Drawing.PointF [] MyArrowdown;
		private float Mxpos1;
		private float Mypos1;
		private float MRadius;
		private  System.Drawing.Drawing2D.GraphicsPath MyGPath;
		private System.Drawing.Region MyRegio;
		private bool MouseIsInControl;
    private System.Drawing.Point windowPos;
		private int size;
		private int leje;
    private System.Drawing.Drawing2D.LinearGradientBrush ButtonColor2;
    private System.Drawing.Drawing2D.LinearGradientBrush ButtonColor1;
    /// <summary>
    /// One timer is shared by every instance; Stop only stops it.
    /// </summary>
    static private System.Windows.Forms.Timer Button_timer; 

    private bool hitvariable;
    private System.Windows.Forms.TextBox larry;
    private Directions currentDirection;
    private double curValue;

    // Speed to use when left mouse button is selected
    private int stepSpeedLeftButton;
    // Speed to use when right mouse button is selected
    private int stepSpeedRightButton;
    // Speed currently in use
    private int currentSpeedInTicks;
    // Interval of timer in seconds
    // WARNING: interval is quantized in entire integer multiples of a tick Generally, 1 Tick=50 mS
    private double intTimerInterval; 
    // Current step increment
    private int speedInTicks;


    // Properties
    // Set the smallest possible value for a variable
    public double SetMin
    { // SetMinValue
      set
      { // set
        myMinValue = value;
        } // set
      get
      { // get
        return(myMinValue);
        } // get
      } // property SetMinValue

    // Set the largest possible value for a variable
    public double SetMax
    { // MaxMin
      set
      { // set
        myMaxValue = value;
        } // set
      get
      { // get
        return(myMaxValue);
        } // get
      } // property SetMax

    public int SetSpeed
    { // SetSpeed 
      set
      { // set
        // The sign of the value decides which button counts up. The getter returns the
        // right-button speed, whose sign equals the value that was set.
        if (value < 0) // negative: left button is speed; right button is negative speed
        { // negative
          stepSpeedLeftButton = value;
          stepSpeedRightButton = -value;
          } // negative
        else if (value > 0) // positive: left button is negative speed; right button is positive speed
        { // positive
          stepSpeedLeftButton = -value;
          stepSpeedRightButton = value;
          } // positive
        else
        { // zero: nothing happens; but just in case
          stepSpeedLeftButton = 0;
          stepSpeedRightButton = 0;
          } // zero 

        // Duration of clock to use = 50 Milliseconds by default
        counttime = 50;
        // counttime is a double, so 50 / 1000 gives 0.05 and not integer zero. Example: speed 40
        // gives speedInTicks = round(40 * 0.05) = 2.
        intTimerInterval = counttime / 1000;

        speedInTicks = (int)Math.Round(value * intTimerInterval);
        } // set
      get
      { // get
        return(stepSpeedRightButton);
        } // get
      } // property SetSpeed

    // The value of a clock tick
    public double Increment	
    { // getandset
      set
      { // set
        indvalue = value;
        } // set
      get
      { // get
        return(indvalue);
        } // get
      } // Increment

    // Number of decimals
    public int Decimals
    { // getandset 
      set
      { // set
        valDigits = value;
        } // set
      get
      { // get
        return(valDigits);
        } // get
      } // property getandset valdigits

    // Current value of the component
    public double CurrentValue
    { // CurrentValue
      set
      { // set
        curValue = value;

        // The text box moves left as the number gets wider: x 3 for |v| >= 100, x 7 for |v| >= 10,
        // otherwise x 11.
        if (curValue >= 100 || curValue <= -100)
          larry.Location = new Point(3,17);
        else if (curValue >= 10 || curValue <= -10)
          larry.Location = new Point(7,17); // causes a flicker
        else
          larry.Location = new Point(11,17);
        // The value is always shown with one decimal, whatever Decimals is.
        larry.Text = String.Format("{0:0.0}" , value);

        // ValueChanged fires on every set, even when the value is unchanged.
        OnValueChanged();

        } // set
      get
      { // get
        return(curValue);
        } // get
      } // CurrentValue

    // Set initial value of the component
    public double SetInitialValue	
    { // SetInitialValue
      set
      { // set
        larry.Location = new Point(11,17); // causes a flicker
        // ReadOnly is lifted only while writing and restored at the end.
        larry.ReadOnly = false;
				if (tablemode)
				{ 
					larry.Text = (value).ToString();
				}
				else
				{ 
					// With zero decimals the value is rounded before display, e.g. 2.6 shows as
					// "3".
					if (valDigits==0)
					{
  					larry.Text = Convert.ToString(Math.Round(value,valDigits));
					}
					else
					{
						larry.Text = Convert.ToString(Math.Round(value,valDigits));
						larry.Text = (Convert.ToDouble(value)).ToString();
 					}
				}
        larry.ReadOnly = true;
        } // set
      get
      { // get
				// Text typed into the unlocked box that is no number reads as an empty box.
				double typed;
				if (tablemode)
				{ 
					if (larry.Text == "" || !Double.TryParse(larry.Text, out typed))
						return(0);
					else
					return(typed);
				}
				else
				{
					if (larry.Text == "" || !Double.TryParse(larry.Text, out typed))
						return(0);
					else
					    return(Math.Round(typed,valDigits));
				}
        } // get
      } // SetInitialValue

    // Set the color of the component's arrow keys
	  public Color SetButtonColor
    { // SetButtonColor
      set
      { // set
        buttoncolor = new System.Drawing.SolidBrush(value);
        // The control repaints at once with the new brush. The paint routine uses its own
        // Graphics, so a null PaintEventArgs is fine.
        this.OnPaint_main(this, null);
        } // set
      get
      { // get
        return(buttoncolor.Color);
        } // get
      } // property buttoncolor

    // Set the color of the component's arrows when clicked
	  public Color SetSelectColor
    { // SetButtonColor
      set
      { // set
        selectcolor = new System.Drawing.SolidBrush(value);
        } // set
      get
      { // get
        return(selectcolor.Color);
        } // get
      } // property selectcolor

    // Arrow direction: up-down or left-right
    public Directions SetArrowDirection	
    { // getandset
      set
      { // set
        currentDirection = value ;
        } // set
      get
      { // get
        return(currentDirection);
        } // get
      } // SetArrowDirection
    // Set the position of the left arrow
	  public ButtonPos ButtonPosition
    { // ButtonPosition
      set
      { // set
        if (value == ButtonPos.left)
        { // leftButton
          CurrentPos = ButtonPos.left;

          larry.Location = new Point(11,17);
          leje = 3;

          // set the speed to the default speed
          stepSpeedLeftButton = stepSpeedRightButton;
          // The old right speed becomes the left speed, and the right speed becomes twice the tick
          // step. Example: speedInTicks 2 gives 4.
          stepSpeedRightButton = speedInTicks * 2;

		        MyArrowdown = new PointF [] {new PointF(size/5,size-10), new PointF(size/4 - size ,65 - size), new PointF(size/3,65 - size), new PointF(size/3,size - size), new PointF(size, size - size),new PointF(size,10 + size), new PointF(size/3,10 + size), new PointF(size/3,25 + size), new PointF(size/5,25 +size)};
		            
            GraphicsPath MyGPath = new GraphicsPath();    
            MyGPath.AddLines(MyArrowdown);
            MyGPath.CloseFigure();
             
            RectangleF MyPath = MyGPath.GetBounds();
         
            float Xphath = MyPath.X;
            float YPath = MyPath.Y;

            MyGPath.AddEllipse(Xphath,YPath,size,size);

			    Mxpos1 = MyPath.X; 
			    Mypos1 = YPath; 
			    // size / 10 is integer division, e.g. size 25 gives a radius of 2.
			    MRadius = size/10;

			    MyRegio = new Region(MyGPath);
			    // MakeInfinite turns the region into the whole plane, so IsVisible hit tests
			    // against it succeed for every point.
			    MyRegio.MakeInfinite();
				
            larry.TextAlign = HorizontalAlignment.Center;  //BIJ LINKS	
          
        } // leftButton
        else if (value == ButtonPos.right)
        { // rightButton
          CurrentPos = ButtonPos.right;

          larry.Location = new Point(3,17);
          leje = 13;

          // set the speed to the default speed
          stepSpeedLeftButton = stepSpeedRightButton;
          stepSpeedRightButton = speedInTicks * 2;

            MyArrowdown = new PointF [] {new PointF(size + size,10), new PointF(size + size,size - 10), new PointF(size * 5/3,size - size/3), new PointF(size*5/3,size+10),new PointF(size/2,size + 10), new PointF(size/2, size - size/3), new PointF(0,52),new PointF(size/2, 10*2), new PointF(size/2, 25)};
						
	          GraphicsPath MyGPath = new GraphicsPath();    
	          MyGPath.AddLines(MyArrowdown);
	          MyGPath.CloseFigure();

	          RectangleF MyPath = MyGPath.GetBounds();
         
	          float Xphath = MyPath.X;
	          float YPath = MyPath.Y;

	          MyGPath.AddEllipse(Xphath,YPath,size,size);

	          Mxpos1 = MyPath.X;
	          Mypos1 = YPath;
	          MRadius = size/10;

	          MyRegio = new Region(MyGPath);	
	          MyRegio.MakeInfinite();

						
            larry.TextAlign = HorizontalAlignment.Center;		
        } // rightButton
        else
        { // someOtherButton
        } // someOtherButton

      } // set
      get
      { //
       return(CurrentPos);
        } // get
      } // property buttonpos
     
    #endregion Componentcode


    #region runtime

    static MySpinText()
    { // static constructor
      // The static constructor creates the shared timer once per type.
      Button_timer = new System.Windows.Forms.Timer();
    } // static constructor

		public MySpinText()
		{ // constructor
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			HookHandlers();
		} // constructor


		protected override void Dispose( bool disposing )
		{ // Dispose
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		} // Dispose




    #region ComponentDesignerGeneratedCode
    private void InitializeComponent()
    { // InitializeComponent
      this.components = new System.ComponentModel.Container();
      this.larry = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // larry
      // 
      this.larry.Location = new System.Drawing.Point(11, 17);
      this.larry.Name = "larry";
      this.larry.ReadOnly = true;
      this.larry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.larry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.larry_KeyDown);
      // 
      // MySpinText
      // 
      this.Controls.Add(this.larry);
      this.Name = "MySpinText";
      this.Size = new System.Drawing.Size(80, 60);
      this.ResumeLayout(false);
    } // InitializeComponent
    #endregion



    #region OnPaint

    private void OnPaint_main(object sender, System.Windows.Forms.PaintEventArgs e)
    { // OnPaint
		PaintSpeedControl();
    } // OnPaint

		void PaintSpeedControl()
		{ // paint
		var g = this.CreateGraphics();
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      
		  var p = new Pen(buttoncolor, 2);
			g.DrawPolygon(p,MyArrowdown);
			g.FillRegion(buttoncolor, MyRegio);
			g.DrawEllipse(p,Mxpos1,Mypos1, MRadius*2, MRadius*2);
		} // paint

    #endregion OnPaint
    #endregion


    #region EventHandling

    #region Global

    // OnMouseMove

    // Component events
    void enterEvent(System.Object sender, System.EventArgs e) 
    { // enterEvent
    } // enterEvent

    void componentMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    { // OnMouseDown
			// The test uses screen coordinates based on windowPos, which is refreshed in
			// OnMouseDown and in OnMouseMove while a button is held.
			if (Cursor.Position.X < (windowPos.X + size) && Cursor.Position.X > windowPos.X && Cursor.Position.Y < (windowPos.Y + size) && Cursor.Position.Y > (windowPos.Y) &&  hitvariable == false )
      { // location testout 
        ValsMin();
        } // location testout
      } // OnMouseDown

    void OnMouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
    { // OnMouseMove
      Cursor = Cursors.WaitCursor;
      if ( MyRegio.IsVisible( new PointF( e.X , e.Y ) ) ) // replacement for grafischepath.Contains
      { // visible - callback is "HitTest"
        MouseIsInControl = true;
        Parent.Cursor = Cursors.Default;       // pijltje
				Cursor = Cursors.Hand;		 //	handje			
				if (hitvariable == true)
				{
					// While held, the interval is counttime / 10 * 2, e.g. 50 gives 10 ms.
					Button_timer.Interval = (int)(counttime/10*2);			
					windowPos = this.PointToScreen(new Point(0,0));	

					// The left quarter of size is the left arrow. The matching right zone runs
					// from size * 3 / 4 up to size.
					if (Cursor.Position.X < (windowPos.X + size/4) && Cursor.Position.X > windowPos.X && Cursor.Position.Y < (windowPos.Y + size) && Cursor.Position.Y > (windowPos.Y))
					{
						if (currentDirection == Directions.leftright)
            { // left - goes toward increment
              currentSpeedInTicks = -this.stepSpeedLeftButton;
              ValsMin();
              }    // left - goes toward increment
						else
            { // down - goes toward increment
                currentSpeedInTicks = this.stepSpeedLeftButton;
                MinPlus_1(Button_timer);
              } // down
						
					}
					else if (Cursor.Position.X < (windowPos.X + size) && Cursor.Position.X > (windowPos.X + (size - size/4)) && Cursor.Position.Y < (windowPos.Y + size) && Cursor.Position.Y > (windowPos.Y))
					{
						if (currentDirection == Directions.leftright)
              { // right - goes toward decrement
              currentSpeedInTicks = this.stepSpeedRightButton;
              MinPlus_1(Button_timer);
              } // right - goes toward decrement
						else
            { // up - goes toward decrement
                currentSpeedInTicks = -this.stepSpeedRightButton;
                ValsMin();
              } // up
						
						
					}
				}	
      } // visible
      else
      { // invisible
        if (MouseIsInControl == true)
        { // location second testout
				Cursor = Cursors.Default;
          if (Cursor.Position.X < (windowPos.X + size) && Cursor.Position.X > windowPos.X && Cursor.Position.Y < (windowPos.Y + size) && Cursor.Position.Y > (windowPos.Y) &&  hitvariable == false )
          { // location testout 
            ValsMin();
            } // location testout
          MouseIsInControl = false;
          } // location second testout
      } // invisible

      Cursor = Cursors.Default;
      } // OnMouseMove

    void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    { // OnMouseDown
      windowPos = this.PointToScreen(new Point(0,0));
			// The right quarter steps with the right speed, the middle half runs HitTest, and
			// anything else steps with the left speed.
			if (Cursor.Position.X < (windowPos.X + size) && Cursor.Position.X > (windowPos.X + (size - size/4)) && Cursor.Position.Y < (windowPos.Y + size) && Cursor.Position.Y > (windowPos.Y))
      { // right
        currentSpeedInTicks = stepSpeedRightButton;
        MinPlus_1(Button_timer);
        } // right
      else if (Cursor.Position.X >= (windowPos.X + size/4) && Cursor.Position.X <= (windowPos.X + (size - size/4)) && Cursor.Position.Y>=windowPos.Y && Cursor.Position.Y<=(windowPos.Y+size))
      { // middle
        HitTest();
        } // middle
      else
      { // Default
					currentSpeedInTicks = stepSpeedLeftButton;
					ValsMin();
      } // Default
      } // OnMouseDown

    void OnMouseEnter(object sender, System.EventArgs e)
    { // OnMouseEnter
      Cursor = Cursors.Hand;
      MouseIsInControl = true;
      } // OnMouseEnter

    void OnMouseLeave(object sender, System.EventArgs e)
    { // OnMouseLeave
      Cursor = Cursors.Hand;
      } // OnMouseLeave // HitTest

    void larry_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    { // OnKeyDown
      larry.ReadOnly = false;
      } // OnKeyDown
    // Stop the hold timer
    public void Stop()
    { // Stop
			// The timer is shared by every instance, so it is only stopped.
			Button_timer.Stop();
      } // Stop

    #region HitTest

    void HitTest()
    { // HitTest
			if (MyRegio.IsVisible(new PointF(Cursor.Position.X-windowPos.X,Cursor.Position.Y-windowPos.Y)))
				{
					
					hitvariable = true;
					// One Tick subscription per control, however many hit tests succeed.
					Button_timer.Tick -= new System.EventHandler(b_Tick);
					Button_timer.Tick += new System.EventHandler(b_Tick);
					if (Cursor.Position.X < (windowPos.X + size/4) && Cursor.Position.X > windowPos.X && Cursor.Position.Y < (windowPos.Y + size) && Cursor.Position.Y > (windowPos.Y))
					{
						currentSpeedInTicks = -stepSpeedLeftButton;
						if (currentDirection == Directions.leftright)
							ValsMin();
						else
							MinPlus_1(Button_timer);
						
					}
					else if (Cursor.Position.X < (windowPos.X + size) && Cursor.Position.X > (windowPos.X + (size - size/4)) && Cursor.Position.Y < (windowPos.Y + size) && Cursor.Position.Y > (windowPos.Y))
					{
						currentSpeedInTicks = stepSpeedRightButton;
						if (currentDirection == Directions.leftright)
            {
              MinPlus_1(Button_timer);
            }
            else
              ValsMin();
						
						
					}
					else
					{
						
					}
				}
				else
				{
					// Outside the region, the timer goes back to the base interval.
					Button_timer.Interval = (int)counttime; 					
					hitvariable = false;
				}
      } // HitTest
    #endregion

		#region SuperSpeed
    public event EventHandler ValueChanged;
 
    protected virtual void OnValueChanged()
    { // OnValueChanged
     if (ValueChanged != null)
      ValueChanged(this, new EventArgs());
    } // OnValueChanged

    private void b_Tick(object sender, System.EventArgs e)
    { // b_Tick
			SuperSpeed(sender, e);
      } // b_Tick
		
		#endregion
		
		#region Min_Plus
    private void MinPlus_1(object sender)
    { // MinPlus_1
      var controlTimer = (Timer)sender;
      // One step is Increment times the current speed, e.g. 0.1 * 4 = 0.4.
      curValue += indvalue * currentSpeedInTicks;

      if (larry.Text == "")
        larry.Text = "0";	
      larry.Text = String.Format("{0:0.0}" , curValue);
						
      // The value is clamped at either limit and the timer stops there. ValueChanged is raised
      // only when clamping, not on ordinary steps.
      if (curValue >= myMaxValue)
      { // max signal
        curValue = myMaxValue;
        controlTimer.Stop();
        larry.Text = String.Format("{0:0.0}" , curValue);
        OnValueChanged();
      } // max signal
      else if (curValue <= myMinValue) 
      { // min signal
        curValue = myMinValue;
        larry.Text = String.Format("{0:0.0}" , curValue);
        OnValueChanged();
        controlTimer.Stop();
      } // min signal

      } // MinPlus_1

		void ValsMin()
		{ // ValsMin
       MinPlus_1(Button_timer);
		} // ValsMin
    #endregion

		#endregion Global

		#endregion EventHandling
		#region variables
		
    // myMinValue: smallest possible value, set in setmin
    // myMaxValue: largest possible value, set in setmax
    
		// saving speed for static use
		double myMinValue;
    double myMaxValue;
		/// <summary>
		/// This stays 0 until SetSpeed is called.
		/// </summary>
		double counttime;
		double indvalue;
		int speed;
    int valDigits;

		public System.Drawing.SolidBrush buttoncolor;
		public System.Drawing.SolidBrush selectcolor;
		public ButtonPos CurrentPos;

		bool tablemode;
		#endregion
	} // class SpeedControl
} // namespace EvviNex
