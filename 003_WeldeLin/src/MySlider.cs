/*
 * A vertical slider control maps Value between MinimumY, at the bottom of its track, and MaximumY,
 * at the top, to a button position, on a linear or a log scale. Setting Value, the range or the
 * size calls PlaceButton, which turns Fraction into a pixel position, rebuilds the track and
 * button points in SetPoints, rebuilds the paths and regions in MakeBitmap, and repaints. Dragging
 * runs the other way: the mouse handlers call MoveButtons, which clamps the y, shifts the button,
 * works Value back out of the pixel and raises YValueChanged. Two text boxes on the parent let the
 * user type the range, checked against MinMin and MaxMax, and one static timer, shared by every
 * instance, repeats moves while a press is held in an end zone.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	public enum ticks
	{
		linear,
		log
	}

	public enum ticks2
	{
		left,
		right,
		both,
		none
	}
	public enum MySliderStyle
	{
		Default
	}

	[Category("RequiresMouseEvents")]
	public class MySlider : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The setter raises XValueChanged; InitialXValue writes the same field without raising it.
		/// </summary>
		public double XPosition
		{ 
			get { return centerfreq; }
			set { centerfreq = value; OnXValueChanged(); }
		}

		public double HorizontalIncrement 
		{ 
			get { return increment; }
			set { increment = value; }
		}

		public double MinimumX
		{ 
			get { return minimumfreq; }
			set { minimumfreq = value; }
		}

		public double MaximumX
		{ 
			get { return maximumfreq; }
			set { maximumfreq = value; }
		} 

		public double InitialXValue
		{ 
			get { return centerfreq; }
			set { centerfreq = value; }
		}

		public int Resolution
		{ 
			get { return resolution; }
			set { resolution = value; }
		}

		/// <summary>
		/// Value is left as it is, so a new range moves the button while Value stays the same;
		/// MinChanged is raised after the button is placed.
		/// </summary>
		public double MinimumY
		{ 
			get { return minimum; }
			set { minimum = value; mintext.Text = minimum.ToString(); PlaceButton(); OnMinChanged(); }
		}

		public double MaximumY
		{ 
			get { return maximum; }
			set { maximum = value; maxtext.Text = maximum.ToString(); PlaceButton(); OnMaxChanged(); }
		}

		/// <summary>
		/// Value is not clamped: a value outside the range pins the button to an end of the track
		/// while Value keeps what was set.
		/// </summary>
		public double Value
		{ 
			get { return boostval; }
			set { boostval = value; PlaceButton(); OnYValueChanged(); }
		}

		// Names the callers use for XPosition, Value and the range properties.
		public double XValue
		{
			get { return XPosition; }
			set { XPosition = value; }
		}

		public double YValue
		{
			get { return Value; }
			set { Value = value; }
		}

		public double MinXValue
		{
			get { return MinimumX; }
			set { MinimumX = value; }
		}

		public double MaxXValue
		{
			get { return MaximumX; }
			set { MaximumX = value; }
		}

		public double MinYValue
		{
			get { return MinimumY; }
			set { MinimumY = value; }
		}

		public double MaxYValue
		{
			get { return MaximumY; }
			set { MaximumY = value; }
		}

		/// <summary>
		/// From and To are further aliases of MinimumY and MaximumY.
		/// </summary>
		public double From
		{
			get { return MinimumY; }
			set { MinimumY = value; }
		}

		public double To
		{
			get { return MaximumY; }
			set { MaximumY = value; }
		}

		/// <summary>
		/// Shows MyLabel with the value.
		/// </summary>
		public bool ShowValue
		{
			get { return showvalue; }
			set { showvalue = value; MyLabel.Visible = value; }
		}

		/// <summary>
		/// MyLabel follows the value while the button is dragged, not only when Value is set.
		/// </summary>
		public bool ShowDynamicChange
		{
			get { return showdynamicchange; }
			set { showdynamicchange = value; }
		}

		public bool ShowTicks
		{
			get { return showticks; }
			set { showticks = value; Invalidate(); }
		}

		public bool EdgeRounded
		{
			get { return edgerounded; }
			set { edgerounded = value; PlaceButton(); }
		}

		/// <summary>
		/// Swaps the two track colours.
		/// </summary>
		public bool AlterTrackColors
		{
			get { return altertrackcolors; }
			set { altertrackcolors = value; PlaceButton(); }
		}

		public MySliderStyle SliderStyle
		{
			get { return sliderstyle; }
			set { sliderstyle = value; Invalidate(); }
		}

		/// <summary>
		/// Width of the button in pixels; 0 keeps the width worked out from the size.
		/// </summary>
		public int ThumbWidth
		{
			get { return thumbwidth; }
			set { thumbwidth = value; Invalidate(); }
		}

		/// <summary>
		/// Level shown as a bar along the track, in percent (0..100).
		/// </summary>
		public double LevelIndicatorPercent
		{
			get { return levelpercent; }
			set { levelpercent = value; Invalidate(); }
		}

		public Size MyLabelSize
		{
			get { return MyLabel.Size; }
			set { MyLabel.Size = value; }
		}

		/// <summary>
		/// PlaceButton resets the label's location and size on every call, so a size set through
		/// MyLabelSize lasts only until the next call.
		/// </summary>
		public Label MyLabel;
		protected Bitmap mybitmap;
		/// <summary>
		/// PlaceButton passes these to MakeBitmap: the s colours make the horizontal gradient of
		/// the track background, the c colours the vertical gradient of the button.
		/// </summary>
		protected Color scolor1 = Color.FromArgb(150,243,145,60), scolor2 = Color.FromArgb(150,146,87,36);
		protected Color ccolor1 = Color.FromArgb(220,250,250,250), ccolor2 = Color.FromArgb(220,150,150,150);
		protected Color arrowcolor = Color.FromArgb(150,97,71,39);
		protected float sblockwidth, sblockheight, chl, cwl;
		private bool showvalue = true, showdynamicchange = true, showticks = true, edgerounded = false, altertrackcolors = false;
		private MySliderStyle sliderstyle = MySliderStyle.Default;
		private int thumbwidth = 0;
		private double levelpercent = 0;

		/// <summary>
		/// Maps value from the range inmin..inmax onto outmin..outmax.
		/// </summary>
		protected float ScaleRange(float value, float inmin, float inmax, float outmin, float outmax)
		{
			// Equal input bounds return outmin, which avoids dividing by zero. Example:
			// ScaleRange(5, 0, 10, 100, 200) = 100 + 5*100/10 = 150.
			if(inmax == inmin) return outmin;
			return outmin + (value - inmin)*(outmax - outmin)/(inmax - inmin);
		}

		/// <summary>
		/// Where Value lies from MinimumY (0) to MaximumY (1), on a log scale when TickStyle1 is
		/// log and all three are positive; 0 for an empty range. Not clamped.
		/// </summary>
		protected double Fraction()
		{
			// Example, linear, range -10..10, Value 5: (5+10)/20 = 0.75. Log, range 1..100, Value
			// 10: log 10 / log 100 = 0.5. If any of the three is not positive, the linear formula
			// is used even with TickStyle1 set to log.
			if(maximum == minimum)
				return 0;
			if(this.tickstyle == ticks.log && minimum > 0 && maximum > 0 && boostval > 0)
				return Math.Log(boostval/minimum)/Math.Log(maximum/minimum);
			return (boostval - minimum)/(maximum - minimum);
		}

		/// <summary>
		/// Puts the button where Value lies between MinimumY (bottom) and MaximumY (top), the
		/// inverse of MoveButtons, and rebuilds the paths and regions without changing Value.
		/// </summary>
		protected virtual void PlaceButton()
		{
			// The track runs from toppad down to Height - btmpad. Example: Height 200 gives
			// 200-5-38 = 157 px, and a fraction of 0.75 gives round(162 - 117.75) = 44.
			double track = this.Height - toppad - btmpad;
			// With no track or an empty range, position keeps its previous pixel.
			if(track > 0 && maximum != minimum)
			{
				position = (int)Math.Round(this.Height - btmpad - Fraction()*track);
				if(position <= toppad)
					position = toppad;
				else if(position >= this.Height - btmpad)
					position = this.Height - btmpad;
			}
			// Creating a Bitmap with a zero dimension throws, so paths are only rebuilt once the
			// control has a size.
			if(this.Width > 0 && this.Height > 0)
			{
				// SetPoints must run first, since MakeBitmap builds every path from points1 and
				// points2.
				SetPoints();
				mybitmap = new Bitmap(this.Width, this.Height);
				MakeBitmap(mybitmap, scolor1, scolor2, ccolor1, ccolor2, arrowcolor);
			}
			// The label sits in the bottom margin, 18 px above the bottom edge and inside the
			// btmpad area.
			MyLabel.Location = new Point(0, this.Height - 18);
			MyLabel.Size = new Size(this.Width, 16);
			MyLabel.Text = Math.Round(boostval, 2).ToString();
			this.Invalidate();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// base.OnSizeChanged raises SizeChanged, so myslider_Resize runs before PlaceButton
			// and still sees the old button points.
			base.OnSizeChanged(e);
			PlaceButton();
		}

		/// <summary>
		/// The min and max boxes sit beside the slider (at the top and bottom of its track), so
		/// they go on the parent.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if(this.Parent != null)
			{
				// Positions are in the parent's coordinates: 5 px right of the slider, with max
				// near the top of the track and min near its bottom.
				maxtext.Location = new Point(this.Left + this.Width + 5, this.Top + this.toppad - 1);
				mintext.Location = new Point(this.Left + this.Width + 5, this.Top + this.Height - toppad - this.btmpad + 6);
				this.Parent.Controls.Add(maxtext);
				this.Parent.Controls.Add(mintext);
			}
		}

		/// <summary>
		/// Setting this only changes the stored pixel, which SetPoints reads on the next
		/// PlaceButton; it does not move the button or change Value.
		/// </summary>
		public int YPosition
		{ 
			get { return position; }
			set { position = value; }
		}

		/// <summary>
		/// When true, PaintLine draws the shadow from the points array as it stands instead of
		/// refreshing it from points1.
		/// </summary>
		public bool FreqLock
		{ 
			get { return freqlock; }
			set { freqlock = value; }
		}

		/// <summary>
		/// These flags take effect in SetPoints, which sets Enabled to false on each box whose flag
		/// is off and never sets Enabled to true.
		/// </summary>
		public bool CanEdit
		{ 
			get { return canedit; }
			set { canedit = value; }
		}

		public bool CanEditMin
		{ 
			get { return caneditmin; }
			set { caneditmin = value; }
		}

		public bool CanEditMax
		{ 
			get { return caneditmax; }
			set { caneditmax = value; }
		}

		public bool CanEditRes
		{ 
			get { return caneditres; }
			set { caneditres = value; }
		} 

		public System.Windows.Forms.TextBox maxtext;
		public System.Windows.Forms.TextBox mintext;

		/// <summary>
		/// Built once, in InitializeComponent, from the boxes' bounds at that moment; they are not
		/// rebuilt when the boxes move.
		/// </summary>
		protected Region maxregion;
		protected Region minregion;

		private System.ComponentModel.Container components = null;

		public event System.EventHandler YValueChanged;

		protected virtual void OnYValueChanged()
		{
			// The label follows the value here only when ShowDynamicChange is on; PlaceButton sets
			// it in any case. The event is raised with null arguments.
			if (showdynamicchange) MyLabel.Text = Math.Round(boostval, 2).ToString();
			if (YValueChanged != null)
				YValueChanged(this, null);
		}

		public event System.EventHandler XValueChanged;

		protected virtual void OnXValueChanged()
		{
			if (XValueChanged != null)
				XValueChanged(this, null);
		}

		/// <summary>
		/// Log changes the mapping in Fraction, MoveButtons and UpdateParams; the setter neither
		/// repaints nor re-places the button.
		/// </summary>
		public ticks TickStyle1
		{
			get { return tickstyle; }
			set { tickstyle = value; }
		}

		/// <summary>
		/// Picks the sides of the track on which ticks are drawn; none skips them after
		/// UpdateParams has run.
		/// </summary>
		public ticks2 TickStyle2
		{
			get { return tickstyle2; }
			set { tickstyle2 = value; }
		}

		public bool MajorTicks
		{
			get { return majorticks; }
			set { majorticks = value; }
		}

		public bool MinorTicks
		{
			get { return minorticks; }
			set { minorticks = value; }
		}

		public bool ShowLabels
		{
			get { return showlabels; }
			set { showlabels = value; }
		}

		/// <summary>
		/// Step in value units between major ticks, counted up from MinimumY.
		/// </summary>
		public double MajorTickFrequency
		{
			get { return tickinterval; }
			set { tickinterval = value; }
		}

		/// <summary>
		/// Number of gaps each major interval is split into: 5 gives 4 minor ticks per interval,
		/// and 1 or less gives none.
		/// </summary>
		public int MinorTickDivisions
		{
			get { return minortickfreq; }
			set { minortickfreq = value; }
		}

		/// <summary>
		/// UpdateParams clears and refills these lists on every paint of ticks, so values assigned
		/// from outside are replaced.
		/// </summary>
		public ArrayList MajorTickPositions
		{
			get { return tickposarray; }
			set { tickposarray = value; }
		}

		public ArrayList MajorTickValues
		{
			get { return tickposvalue; }
			set { tickposvalue = value; }
		}

		public ArrayList MinorTickPositions
		{
			get { return minortickpos; }
			set { minortickpos = value; }
		}

		public Region SideRegion
		{
			get { return sideregion; }
			set { sideregion = value; }
		}

		public Region CenterRegion
		{
			get { return centerregion; }
			set { centerregion = value; }
		}

		public Region All
		{
			get { return all; }
			set { all = value; }
		}

		public Brush ArrowBrush
		{
			get { return arrowbrush; }
			set { arrowbrush = value; }
		}

		private Color colorShadowLight = Color.FromArgb(1,48,71);
		private Color colorShadowDark = Color.FromArgb(1,243,230);

		protected Point hitpoint = new Point(0,0);
		/// <summary>
		/// Integer copy of points1 used for the shadow outline; SetShadow offsets it while drawing
		/// and then refreshes it.
		/// </summary>
		protected Point[] points = new Point[10];

		private double centerfreq = 0.0008;
		private double increment = 0.0001;
		private double minimumfreq = 0.0;
		private double maximumfreq = 0.01;
		protected double scale = 0.0;
		private int resolution = 2;
		private double minimum = 0.0;
		private double maximum = 0.1;
		protected int sheight = 0;
		private double boostval = 0;
		/// <summary>
		/// Pixel y of the button tip, kept between toppad and Height - btmpad.
		/// </summary>
		private int position = 25;

		private bool freqlock = false;
		private bool canedit = false;
		private bool caneditmin = false;
		private bool caneditmax = false;
		private bool caneditres = false;

		//tickstyle values
		private ticks tickstyle = new ticks();
		/* linear = 0
		 * log = 1 */

		private ticks2 tickstyle2 = new ticks2();
		/*left = 0;
		  right = 1;
		  both = 2;
		  none = 3; */

		private bool majorticks = false;
		private bool minorticks = false;
		private bool showlabels = false;

		private double tickinterval = 0.0001;
		private int minortickfreq = 5;

		private ArrayList tickposarray = new ArrayList();
		private ArrayList tickposvalue = new ArrayList();
		private ArrayList minortickpos = new ArrayList();

		protected LinearGradientBrush slgb;
		protected LinearGradientBrush clgb;
		protected GraphicsPath sides;
		private Region sideregion;
		protected GraphicsPath arrows;
		protected GraphicsPath center;
		private Region centerregion;
		protected GraphicsPath everything;
		private Region all;

		private Brush arrowbrush;
		public PointF TPos = new PointF();

		/// <summary>
		/// points1 is the track outline: SetPoints fills entries 0 to 4 and the rest keep their
		/// default (0,0). points2 is the ten-point button outline centred on position.
		/// </summary>
		protected PointF[] points1 = new PointF[10], points2 = new PointF[10];

		protected float xblock = 0.0f,yblock = 0.0f;
		protected Point clickpoint = new Point(0,0);

		/// <summary>
		/// Filled in on a press in an end zone: plusminus gives the zone and range the distance,
		/// both read by TimerEventProcessor1.
		/// </summary>
		protected bool plusminus = false;
		protected int range = 0;
		protected Point hrznhitpoint = new Point(0,0);

		/// <summary>
		/// Static, so every slider shares one timer; the -= before each += keeps this instance's
		/// handler from being subscribed twice.
		/// </summary>
		private static System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
		protected bool exitflag1 = false;

		public System.Windows.Forms.TextBox textbox1;

		/// <summary>
		/// xdist is the width of the rounded background, toppad the margin above the track and
		/// btmpad the space below it, which also holds the label.
		/// </summary>
		protected int xdist = 40;
		protected int toppad = 5;
		protected int btmpad = 38;

		/// <summary>
		/// Set by mouse down and cleared by mouse up; MouseMove drags only while one of them is
		/// set.
		/// </summary>
		protected bool centerclicked = false, sidesclicked = false;
		protected bool overcenter = false, oversides = false;

		protected Bitmap b1, b2, b3, b4, BackGround;

		protected double pixperpos = 3;
        /// <summary>
        /// Limits for typed range values. Both start at 0, so until they are set the max box
        /// accepts no typed value above 0.
        /// </summary>
        private double maxmax;
        private double minmin;
		
		public event System.EventHandler MaxChanged;

		protected virtual void OnMaxChanged()
		{
			if (MaxChanged != null)
				MaxChanged(this, null);
		}

		public event System.EventHandler MinChanged;

		protected virtual void OnMinChanged()
		{
			if (MinChanged != null)
				MinChanged(this, null);
		}

		public event System.EventHandler ResolutionChanged;

		protected virtual void OnResolutionChanged()
		{
			if (ResolutionChanged != null)
				ResolutionChanged(this, null);
		}

		public double MaxMax 
		{
            get { return maxmax; }
            set { maxmax = value; }
		}
        public double MinMin 
		{
            get { return minmin; }
            set { minmin = value; }
		}

		public MySlider()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// InitializeComponent creates the text boxes that the MinimumY and MaximumY setters
			// and PlaceButton write to.
			InitializeComponent();

			// The label must exist before PlaceButton, which sets its location and text.
			this.MyLabel = new Label();
			this.MyLabel.BackColor = Color.Transparent;
			this.MyLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.Controls.Add(this.MyLabel);
			// The mouse handlers use sides, center and arrows, which stay null until MakeBitmap
			// has run with a positive size.
			PlaceButton();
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
			this.maxtext = new System.Windows.Forms.TextBox();
			this.mintext = new System.Windows.Forms.TextBox();
			this.textbox1 = new System.Windows.Forms.TextBox();
			
			this.SuspendLayout();			

			//this
			this.BackColor = System.Drawing.Color.Transparent; 
			this.SizeChanged += new System.EventHandler(this.myslider_Resize);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.myslider_MouseMove);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.myslider_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myslider_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.myslider_MouseUp);	
	
			//MaximumTextBox
			this.maxtext.Size = new System.Drawing.Size(35,17);
			this.maxtext.Location = new Point(this.Width + 5, this.toppad - 1);
			this.maxtext.BackColor = (System.Drawing.Color.FromArgb(210,150,75));
			this.maxregion = new Region(maxtext.Bounds);
			this.maxtext.Font = new Font("Matura MT Script Capitals", 9, FontStyle.Bold);
			this.maxtext.BorderStyle = BorderStyle.None;
			this.maxtext.Text = this.MaximumY.ToString();
			this.maxtext.TabIndex = 3;
			this.maxtext.TextAlign = HorizontalAlignment.Center;
			if(this.Parent != null)
				this.Parent.Controls.Add(maxtext);
			this.maxtext.CreateControl();
			this.maxtext.KeyDown += new KeyEventHandler(this.maxtext_KeyDown);
			this.maxtext.LostFocus += new EventHandler(this.maxtext_LostFocus);
			this.maxtext.MouseLeave += new EventHandler(this.maxtext_MouseLeave);
			this.maxtext.BringToFront();

			//MinimumTextBox
			this.mintext.Size = new System.Drawing.Size(35,17);
			this.mintext.Location = new Point(this.Width + 5, this.Height - toppad - this.btmpad + 6);
			this.mintext.BackColor = (System.Drawing.Color.FromArgb(210,150,75));
			this.minregion = new Region(mintext.Bounds); 
			this.mintext.Font = new Font("Matura MT Script Capitals", 9, FontStyle.Bold);
			this.mintext.BorderStyle = BorderStyle.None;
			this.mintext.Text = this.MinimumY.ToString();
			this.mintext.TabIndex = 2;
			this.mintext.TextAlign = HorizontalAlignment.Center;
			if(this.Parent != null)
				this.Parent.Controls.Add(mintext);
			this.mintext.CreateControl();
		
			this.mintext.KeyDown += new KeyEventHandler(this.mintext_KeyDown);
			this.mintext.LostFocus += new EventHandler(this.mintext_LostFocus);
			this.mintext.MouseLeave += new EventHandler(this.mintext_MouseLeave);
			this.mintext.BringToFront();

			if(this.canedit == false)
			{
				this.maxtext.Enabled = false;
				this.mintext.Enabled = false;
			}
			else
			{
				if(this.caneditmin == false)
					this.mintext.Enabled = false;
				if(this.caneditmax == false)
					this.maxtext.Enabled = false;
				if(this.caneditres == false)
					this.textbox1.Enabled = false;
			}

			this.ResumeLayout(false);

		}


		#endregion

		/// <summary>
		/// Hit tests run in a fixed order: the max and min text regions first, then the track
		/// sides where the button does not cover them, the button and the arrows. A point inside
		/// several shapes is handled by the first match only.
		/// </summary>
		protected virtual void myslider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// clickpoint is kept for the timer and for side drags, which later move the button to
			// this press point.
			hitpoint = new Point(e.X, e.Y);
			clickpoint.X = e.X;
			clickpoint.Y = e.Y;

			// A press on a box region only acts when that box may be edited; with CanEdit off it
			// just clears the box.
			if(maxregion.IsVisible(e.X,e.Y) && caneditmax)
			{
				if(this.canedit)
				{
					maxtext.Clear();
					maxtext.Text = MaximumY.ToString();
					maxtext.BringToFront();
					textbox1.BringToFront();
					maxtext.Focus();
					maxtext.SelectAll();
				}
				else
				{
					maxtext.Clear();
				}
			}
			else if(minregion.IsVisible(e.X,e.Y) && caneditmin)
			{
				if(this.canedit)
				{
					mintext.Clear();
					mintext.Text = MinimumY.ToString();
					mintext.BringToFront();
					textbox1.BringToFront();
					mintext.Focus();
					mintext.SelectAll();
				}
				else
				{
					mintext.Clear();
				}
			}
			else if(sides.IsVisible(e.X,e.Y) && !center.IsVisible(e.X, e.Y))
			{
				sidesclicked = true;
				// End zones lie within btmpad of the top or of the bottom (sheight is set in
				// myslider_Resize) or at X <= 0. Example, height 200: Y <= 38 or Y >= 162.
				if((e.Y <= btmpad) || (e.Y >= (sheight - btmpad)) || (e.X <= 0))
				{
					// Top zone: plusminus false and range is the distance from the top. Bottom
					// zone: plusminus true and range is the distance from the bottom.
					if(e.Y <= btmpad)
					{
						plusminus = false;
						range = e.Y;
					}
					else if(e.Y >= (sheight - btmpad))
					{
						plusminus = true;
						range = sheight - e.Y;
					}
					else if(e.X <= 0)
					{
						plusminus = true;
						range = e.X*(-1);
					}

					myTimer.Tick -= new EventHandler(TimerEventProcessor1);
					myTimer.Tick += new EventHandler(TimerEventProcessor1);
					myTimer.Enabled = true;
				}
				else
				{
					// A press on the middle of the track jumps the button straight to the press
					// point.
					myTimer.Enabled = false;
					MoveButtons(clickpoint);
				}
			}
			else if(center.IsVisible(e.X, e.Y))
			{
				myTimer.Enabled = false;
				centerclicked = true;
				hrznhitpoint.X = e.X;
				// Only the y counts in MoveButtons, so the button tip jumps to the pointer's
				// height.
				MoveButtons(new PointF(points2[4].X, e.Y));
			}
			else if(arrows.IsVisible(e.X, e.Y))
			{
				myTimer.Enabled = false;
				centerclicked = true;
				hrznhitpoint.X = e.X;
				MoveButtons(new PointF(points2[4].X, e.Y));
			}
		}

		protected virtual void myslider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// With one static timer, a mouse up on any slider stops repeats for all of them.
			centerclicked = false;
			sidesclicked = false;
			myTimer.Enabled = false;
			myTimer.Tick -= new EventHandler(TimerEventProcessor1);
		}

		protected virtual void myslider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			hitpoint.Y = e.Y;
			hitpoint.X = e.X;

			if(centerclicked)
			{
				// While dragging the button, it follows the pointer's y on every move.
				PointF p = new PointF(points2[4].X,hitpoint.Y);
				MoveButtons(p);
				hrznhitpoint.X = hitpoint.X;
			}

			if(sidesclicked)
			{
				// Once the pointer leaves the end zones, the repeats stop and the button moves to
				// the original press point, not to the pointer.
				if((e.Y > btmpad) && (e.Y < (sheight - btmpad)) && (e.X > 0))
				{
					myTimer.Enabled = false;
					MoveButtons(clickpoint);
				}
			}

			// Hover state is only updated when no drag or repeat is running.
			if(!centerclicked && !sidesclicked && !myTimer.Enabled)
			{
				oversides = false;
				overcenter = false;
				overcenter = center.IsVisible(hitpoint);
				oversides = sides.IsVisible(hitpoint);
			}

			this.Invalidate();
		}

		/// <summary>
		/// Inverse of PlaceButton. Example, height 200, range -10..10, p.Y 44: fraction
		/// (162-44)/157 = 0.7516, so Value = -10 + 0.7516*20 = 5.03. Whole pixels make the value
		/// differ a little from the 5 that placed it.
		/// </summary>
		protected virtual void MoveButtons(PointF p)
		{
			position = (int)p.Y;
			if(position <= toppad)
				position = toppad;
			else if(position >= this.Height - btmpad)
				position = this.Height - btmpad;

			//xblock represents the change in y position of the center button in terms of pixels
			//yblock represents the change in x position of the center arrows in terms of pixels	
			xblock = (position - points2[3].Y);
			yblock = (p.X - points2[4].X);

			// Moving all ten points keeps points2 in step with the center path, which is
			// translated by the same amount below.
			for(int i = 0; i < 10; i++)
				points2[i].Y += xblock;

			Matrix shift = new Matrix();
			shift.Translate(0, xblock);
			// Only center moves; sides keeps the outline MakeBitmap built, and sideregion is
			// rebuilt from it unchanged.
			center.Transform(shift);
			shift.Dispose();

			//value of the button between the minimum at the bottom and the maximum at the top
			double track = this.Height - toppad - btmpad;
			if(track > 0)
			{
				double fraction = (this.Height - btmpad - position)/track;
				// Inverse of the log fraction: value = min*(max/min)^fraction. Example, range
				// 1..100 with fraction 0.5 gives 10.
				if(this.tickstyle == ticks.log && minimum > 0 && maximum > 0)
					boostval = minimum*Math.Pow(maximum/minimum, fraction);
				else
					boostval = minimum + fraction*(maximum - minimum);
			}
			maxtext.Text = MaximumY.ToString();
			mintext.Text = MinimumY.ToString();

			// The old regions are disposed and everything is rebuilt from sides plus the moved
			// center, so the hit regions follow the button.
			everything.Reset();
			centerregion.Dispose();
			sideregion.Dispose();
			all.Dispose();

			everything.AddPath(sides, false);
			everything.AddPath(center, false);

			//define Region
			sideregion = new Region(sides);
			centerregion = new Region(center);

			all = new Region(everything);

			// Raised on every call, even when the value did not change.
			OnYValueChanged();
			this.Invalidate();
		}


		/// <summary>
		/// With xdist 40 the track runs through (60,H-38), (42,H-35), (49,H-35), (49,8) and (20,8);
		/// the button spans x 20 to 53 and y position±6, with its tip at (53, position).
		/// </summary>
		protected virtual void SetPoints()
		{
			/* This funtion is used to initialize the points of the track (points1)
			 * and of the movable button (points2) */

			//If user has not selected the edit option, set the textboxes disabled
			if(this.canedit == false)
			{
				this.maxtext.Enabled = false;
				this.mintext.Enabled = false;
			}
			else
			{
				if(this.caneditmin == false)
					this.mintext.Enabled = false;
				if(this.caneditmax == false)
					this.maxtext.Enabled = false;
				if(this.caneditres == false)
					this.textbox1.Enabled = false;
			}

			//initialize the track
			points1[0] = new PointF(this.xdist+20, Height - this.btmpad); 
			points1[1] = new PointF(this.xdist	+ 2, Height - (this.btmpad - 3));
			points1[2] = new PointF(this.xdist	+ 9, Height - (this.btmpad - 3));
			points1[3] = new PointF(this.xdist + 9,  this.toppad + 3);
			points1[4] = new PointF(20, this.toppad + 3);

			//initialize the button around the current position
			float x = points1[4].X;
			float y = position;
			points2[0] = new PointF(x + 7, y - 6);
			points2[1] = new PointF(x + 26, y - 6);
			points2[2] = new PointF(x + 29, y - 3);
			points2[3] = new PointF(x + 33, y);
			points2[4] = new PointF(x + 29, y + 3);
			points2[5] = new PointF(x + 26, y + 6);
			points2[6] = new PointF(x + 7, y + 6);
			points2[7] = new PointF(x + 4, y + 3);
			points2[8] = new PointF(x, y);
			points2[9] = new PointF(x + 4, y - 3);
		}

		protected virtual void PaintLine(Graphics g)
		{
			// Without the lock, points is refreshed from points1 before each shadow.
			if(freqlock == true)	
				SetShadow(points,g);
			else
			{
				for(int i = 0; i < 10; i++)
					points[i] = Point.Round(points1[i]);
				SetShadow(points,g);
			}
		}

		protected virtual void SetShadow(Point[] points, Graphics g)
		{
			Pen p1 = new Pen(Color.FromArgb(73,202,202), 0);
			Pen p2 = new Pen(Color.FromArgb(15,96,96), 0);

			// The points are shifted in place by 2 px to draw the shadow offset, which is why the
			// loop at the end restores them from points1.
			for(int i = 0; i < 10; i++)
				points[i] = new Point(points[i].X+2, points[i].Y+2);

			g.DrawLine(p1, points[1], points[2]);

			g.DrawArc(p1, points[2].X - 2, points[2].Y - 1, 5, 2, 180, 180);

			g.DrawLine(p1, points[3], points[4]);

			g.DrawLine(p1, points[4], points[5]);

			g.DrawLine(p1, points[7], points[8]);

			g.DrawArc(p1, points[8].X - 2, points[8].Y , 5, 2, 180, -180);

			g.DrawLine(p2, points[0], points[1]);

			g.DrawLine(p2, points[2], points[3]);

			g.DrawLine(p2, points[5], points[6]);
			
			g.DrawLine(p2, points[6], points[7]);

			for(int i = 0; i < 10; i++)
				points[i] = Point.Round(points1[i]);
			
		}

		protected virtual void myslider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			
			// Ticks are drawn at x = points1[0].X (60 with xdist 40), right of the 40 px
			// background, so drawing the background afterwards does not cover them.
			PaintLine(g);
			if(showticks)
				PaintTicks(g);

			RectangleF rseg = new RectangleF(0, 0, xdist, Height);
			//This is used to create the rectangle that will hold the buttons when they are not moving

			//Draw the rounded rectangle
			g.FillPath(slgb, GetRoundRect(rseg, 5)); 
			g.DrawPath(new Pen(Color.FromArgb(150,97,71,39), 0), GetRoundRect(rseg, 5));

			g.FillPath(clgb, center);
			g.DrawPath(new Pen(Color.FromArgb(150,97,71,39), 0), center);

		}

		protected virtual void PaintTicks(Graphics g)
		{
			// Tick positions are worked out again on every paint, so they follow any change of
			// range, interval or height.
			UpdateParams();

			Color dark = Color.FromArgb(150,243,145,60);
			Color light = Color.FromArgb(150,146,87,36);
			Pen p1 = new Pen(dark,1);
			Pen p2 = new Pen(light,1);
			Pen p3 = new Pen(Color.FromArgb(150,148,163,181), 1);

			p1.DashStyle = DashStyle.Dot;
			p2.DashStyle = DashStyle.Dot;
			p3.DashStyle = DashStyle.Dot;

			if(tickstyle2 == ticks2.none)
				return;

			bool left = (tickstyle2 == ticks2.left || tickstyle2 == ticks2.both);
			bool right = (tickstyle2 == ticks2.right || tickstyle2 == ticks2.both);
			float x = points1[0].X;

			if(majorticks == true)
			{
				for(int i = 0; i < tickposarray.Count; i++)
				{
					float y = (float)tickposarray[i];
					//the zero value is drawn in the lighter color
					Pen p = ((double)tickposvalue[i] != 0.0) ? p1 : p2;

					if(left)
						g.DrawLine(p, x - 5, y, x, y);
					if(right)
						g.DrawLine(p, x, y, x + 5, y);
				}
			}

			if(minorticks == true)
			{
				for(int i = 0; i < minortickpos.Count; i++)
				{
					float y = (float)minortickpos[i];

					if(left)
						g.DrawLine(p3, x - 4, y, x - 2, y);
					if(right)
						g.DrawLine(p3, x + 2, y, x + 4, y);
				}
			}

			//show labels on ticks
			if(showlabels == true)
			{
				for(int i = 0; i < tickposarray.Count; i++)
				{
					// Labels are drawn at x 50, 6 px above each tick, in the min box's font.
					g.DrawString(Math.Round((double)tickposvalue[i],2).ToString(), mintext.Font, new SolidBrush(Color.Black),
						new PointF(50, (float)tickposarray[i] - 6));
				}
			}
		}

		protected virtual void UpdateParams()
		{
			tickposarray.Clear();
			tickposvalue.Clear();
			minortickpos.Clear();

			// Example, range -10..10, interval 5, height 200: count 4, ticks -10, -5, 0, 5 and 10
			// at y 162, 122.75, 83.5, 44.25 and 5.
			double span = maximum - minimum;
			double track = this.Height - toppad - btmpad;
			// No ticks when there would be more intervals than track pixels: the defaults 0..0.1
			// with a step of 0.0001 give 1000 intervals on 157 px, so nothing is drawn.
			if(span <= 0 || tickinterval <= 0 || track <= 0 || span/tickinterval > track)
				return;

			// The small epsilon keeps a quotient such as 2.9999999999999996 from flooring to one
			// tick fewer.
			int count = (int)Math.Floor(span/tickinterval + 1e-9);
			for(int i = 0; i <= count; i++)
			{
				double tickvalue = minimum + i*tickinterval;
				double fraction = (tickvalue - minimum)/span;
				// span > 0 makes maximum/minimum greater than 1, and the first tick gives log 1 =
				// 0.
				if(tickstyle == ticks.log && minimum > 0)
					fraction = Math.Log(tickvalue/minimum)/Math.Log(maximum/minimum);

				tickposvalue.Add(tickvalue);
				tickposarray.Add((float)(this.Height - btmpad - fraction*track));
			}

			// Minor ticks are spaced evenly in pixels between neighbouring majors, on a log scale
			// too. Example: majors at 162 and 122.75 with 5 divisions give 154.15, 146.3, 138.45
			// and 130.6.
			if(minortickfreq > 1)
			{
				for(int i = 0; i < tickposarray.Count - 1; i++)
				{
					float start = (float)tickposarray[i];
					float step = ((float)tickposarray[i+1] - start)/minortickfreq;
					for(int k = 1; k < minortickfreq; k++)
						minortickpos.Add(start + k*step);
				}
			}
		}

		protected virtual void myslider_Resize(object sender, System.EventArgs e)
		{ 
			// sheight feeds the end-zone tests in the mouse handlers.
			sheight = this.Height;

			// A box is moved only when the button's top edge sits at y 0, or at Height - (btmpad +
			// 8).
			if(Math.Round(points2[0].Y,0) == 0)
			{
				maxtext.Location = new Point(this.Width + 5, toppad - 1);
			}
			else if(Math.Round(points2[0].Y,0) == (Height-(btmpad+8)))
			{
				mintext.Location = new Point(this.Width + 5, Height - toppad - this.btmpad + 6);
			}
		}

		/// <summary>
		/// Horizontal counterpart of the drag: the button keeps its y and follows the pointer's x.
		/// </summary>
		protected virtual void horizontal_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(centerclicked)
			{
				PointF p = new PointF(hitpoint.X,points2[4].Y);
				MoveButtons(p);
				hrznhitpoint.Y = hitpoint.Y;
			}
		}
		protected virtual void horizontal_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			hitpoint = new Point(e.X, e.Y);
			clickpoint.X = e.X;
			clickpoint.Y = e.Y;

			if(maxregion.IsVisible(e.X,e.Y))
			{
				maxtext.Clear();
				maxtext.Text = MaximumY.ToString();
				maxtext.Focus();
				maxtext.SelectAll();
			}
			else if(minregion.IsVisible(e.X,e.Y))
			{
				mintext.Clear();
				mintext.Text = MinimumY.ToString();
				mintext.Focus();
				mintext.SelectAll();
			}
			else if(sides.IsVisible(e.X,e.Y))
			{
				sidesclicked = true;
				// End zones here are measured along X against Width, and the box regions are
				// checked without the edit flags.
				if((e.X <= btmpad) || (e.X >= (Width - btmpad)) || (e.Y <= 0))
				{
					if(e.X <= btmpad)
					{
						plusminus = false;
						range = e.X;
					}
					else if(e.X >= (Width - btmpad))
					{
						plusminus = true;
						range = Width - e.X;
					}
					else if(e.Y <= 0)
					{
						plusminus = true;
						range = e.Y*(-1);
					}

					myTimer.Tick -= new EventHandler(TimerEventProcessor1);
					myTimer.Tick += new EventHandler(TimerEventProcessor1);
					myTimer.Enabled = true;
				}
				else
				{
					myTimer.Enabled = false;
					MoveButtons(clickpoint);

				}
			}
			else if(center.IsVisible(e.X, e.Y))
			{
				myTimer.Enabled = false;
				centerclicked = true;
				hrznhitpoint.Y = e.Y;
				MoveButtons(new PointF(e.X, points2[4].Y));
			}
		}

		protected virtual void horizontal_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			centerclicked = false;
			sidesclicked = false;
			myTimer.Enabled = false;
			myTimer.Tick -= new EventHandler(TimerEventProcessor1);
		}

		protected virtual void TimerEventProcessor1(Object myObject, EventArgs myEventArgs)
		{
			// Top zone: a range of btmpad-2 (36) or more sends the button to Height/2, otherwise
			// to toppad, the maximum. Bottom zone: a range from -36 to 0 gives Height/2, otherwise
			// y = btmpad - 1. Example, height 200, press at Y 190: range 10, so the button goes to
			// y 37.
			if(plusminus == false)
			{
				if(range >= btmpad-2)
					MoveButtons(new PointF(clickpoint.X,(Height/2)));
				else
					MoveButtons(new PointF(clickpoint.X,toppad));
			}
			else
			{
				if((range >= -(btmpad - 2)) && (range <= 0))
					MoveButtons(new PointF(clickpoint.X,Height/2));
				else
					MoveButtons(new PointF(clickpoint.X,btmpad - 1));
			}
		}


		/// <summary>
		/// sides holds both the track and the button polygons, which is why mouse down tests
		/// !center to tell them apart; arrows is an open line through both, and everything joins
		/// them for the all region.
		/// </summary>
		protected virtual void MakeBitmap(Bitmap bmp,
			Color scolor1, Color scolor2, Color ccolor1, Color ccolor2, Color arrowcolor)
		{
			Graphics g = Graphics.FromImage(bmp);

			g.FillRectangle(new SolidBrush(Color.Transparent), Bounds);
			g.SmoothingMode = SmoothingMode.AntiAlias;

			slgb = new LinearGradientBrush(this.ClientRectangle, scolor1, scolor2,
				LinearGradientMode.Horizontal);
			clgb = new LinearGradientBrush(this.ClientRectangle, ccolor1, ccolor2,
				LinearGradientMode.Vertical);

			sides = new GraphicsPath();
			arrows = new GraphicsPath();
			center = new GraphicsPath();
			everything = new GraphicsPath();

			//define path for sides
			sides.AddPolygon(points1);
			sides.AddPolygon(points2);

			everything.AddPolygon(sides.PathPoints);

			//define region for sides
			sideregion = new Region(sides);

			//define path for arrows
			arrowbrush = new SolidBrush(arrowcolor);

			arrows.AddLines(points1);
			arrows.AddLines(points2);

			everything.AddLines(arrows.PathPoints);

			//define path for center
			for(int i = 0; i < 10; i++)
				points[i] = Point.Round(points1[i]);

			center.AddLines(points2);

			//define region for center
			centerregion = new Region(center);

			//all
			all = new Region(everything);

			// BackGround is a prerendered copy of the rounded background with the button.
			BackGround = new Bitmap(Width,Height);
			g = Graphics.FromImage(BackGround);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.FillPath(slgb, GetRoundRect(new Rectangle(0,0,xdist,Height), 5));
			g.DrawPath(new Pen(Color.White, 0.0f), GetRoundRect(new Rectangle(0,0,xdist,Height), 5));

			g.FillPath(clgb, center);
			g.DrawPath(Pens.White, center);	

			g.Dispose();
		}


		/// <summary>
		/// Example: radius 5 on a 40x200 rectangle gives 10x10 corner arcs, added clockwise from
		/// the top left. A zero radius or an empty rectangle gives a plain rectangle.
		/// </summary>
		protected GraphicsPath GetRoundRect(RectangleF rect, float radius)   
		{   
			GraphicsPath path = new GraphicsPath();   
			if (radius <= 0.0F || rect.Width <= 0 || rect.Height <= 0)   
			{   
				path.AddRectangle(rect);   
				path.CloseFigure();   
			}   
			else   
			{   
				//a radius of half the smaller side or more gives a capsule
				float diameter = Math.Min(2.0f * radius, Math.Min(rect.Width, rect.Height));   
				SizeF sizeF = new SizeF(diameter, diameter);   
				RectangleF arc = new RectangleF(rect.Location, sizeF);   

				path.StartFigure();   
				path.AddArc(arc, 180, 90);   
				arc.X = rect.Right - diameter;   
				path.AddArc(arc, 270, 90);   
				arc.Y = rect.Bottom - diameter;   
				path.AddArc(arc, 0, 90);   
				arc.X = rect.Left;   
				path.AddArc(arc, 90, 90);   
				path.CloseFigure();   
			}   

			return path;   
		}   

//doubletextbox procedures
protected virtual void EnterTextBox(object sender, System.Windows.Forms.KeyEventArgs e)
{
	// Enter in the max box: the value must parse, be at most MaxMax, at least max(0, MinMin) and
	// above the current minimum. It is written to the field, not through MaximumY, so the button
	// is not re-placed and MaxChanged is not raised.
	double inputvalue;

	if(e.KeyCode == Keys.Enter)
	{
		if(sender == maxtext)
		{
			if(((double.TryParse(maxtext.Text, out inputvalue)) && (inputvalue <= MaxMax) && (inputvalue >= Math.Max(0, MinMin) && (inputvalue > minimum))))
				maximum = inputvalue;												
			else
			{
				MessageBox.Show("Input value must be a numeric value between " + Math.Max(0,MinMin) + " and " + MaxMax );
				maxtext.Text = MaximumY.ToString();
			}
		}
		else if(sender == mintext)
		{
			// A minimum equal to the maximum is accepted here; a rejected entry restores the old
			// text.
			if(((double.TryParse(mintext.Text, out inputvalue)) && (inputvalue <= MaximumY) && (inputvalue >= MinMin))) 
				minimum = inputvalue;												
			else
			{
				MessageBox.Show("Input value must be a numeric value between " + MinMin + " and " + MaximumY);
				mintext.Text = minimum.ToString();
			}
		}
	}
}
//toplevel
private void	mintext_MouseLeave(object sender, System.EventArgs e)
{
	double inputvalue;
	double current;
	// Only text that fails to parse, or differs from the minimum rounded to one decimal, is
	// checked. Example: minimum -10 with text "-10" does nothing, while "-12" is checked and
	// stored if within bounds.
	if(!double.TryParse(mintext.Text, out current) || (Math.Round(minimum,1) != current))
	{
		if(((double.TryParse(mintext.Text, out inputvalue)) && (inputvalue <= MaximumY) && (inputvalue >= MinMin))) 
			minimum = inputvalue;												
		else
		{
			MessageBox.Show("Input value must be a numeric value");
			mintext.Text = minimum.ToString();
		}
	}
}

private void maxtext_MouseLeave(object sender, System.EventArgs e)
{
	double inputvalue;
	double current;
	// Same check for the max box, using the rules of the Enter path.
	if(!double.TryParse(maxtext.Text, out current) || (Math.Round(maximum,1) != current))
	{
		if((double.TryParse(maxtext.Text, out inputvalue)) && (inputvalue <= MaxMax && (inputvalue >= Math.Max(0,MinMin)) && (inputvalue > minimum)))
			maximum = inputvalue;												
		else
		{
			MessageBox.Show("Input value must be a numeric value");
			maxtext.Text = maximum.ToString();
		}
	}
}

private void mintext_LostFocus(object sender, System.EventArgs e)
{
	double inputvalue;
	double current;
	// Same rules as leaving the box with the mouse, run when it loses focus.
	if(!double.TryParse(mintext.Text, out current) || (Math.Round(minimum,1) != current))
	{
		if(((double.TryParse(mintext.Text, out inputvalue)) && (inputvalue <= MaximumY) && (inputvalue >= MinMin))) 
			minimum = inputvalue;												
		else
		{
			MessageBox.Show("Input value must be a numeric value");
			mintext.Text = minimum.ToString();
		}
	}
}

private void maxtext_LostFocus(object sender, System.EventArgs e)
{
	double inputvalue;
	double current;
	if(!double.TryParse(maxtext.Text, out current) || (Math.Round(maximum,1) != current))
	{
		// Here the lower bound is MinMin itself rather than max(0, MinMin).
		if((double.TryParse(maxtext.Text, out inputvalue)) && (inputvalue <= MaxMax && (inputvalue >= MinMin) && (inputvalue > minimum)))
			maximum = inputvalue;												
		else
		{
			MessageBox.Show("Input value must be a numeric value");
			maxtext.Text = maximum.ToString();
		}
	}
}

//point of where values would be accepted as valid inputs
private void	ValidateMinimum()	// lower
{
	double inputvalue;
    // The bounds are MinMin and MaxMax only; the current maximum is not compared.
    if((double.TryParse(mintext.Text, out inputvalue)) && (inputvalue <= MaxMax) && (inputvalue >= MinMin)){
		minimum = inputvalue;										
    }
	else
	{
		MessageBox.Show("Input value must be a numeric value between " + MinMin + " and " + MaxMax);

		mintext.Text = MinimumY.ToString();
	}
}
	
private void ValidateMaximum()   // upper
{
	double inputvalue;
    if((double.TryParse(maxtext.Text, out inputvalue)) && (inputvalue <= MaxMax && inputvalue >= MinMin))
	{
		maximum = inputvalue;	
	}
	else
	{
		MessageBox.Show("Input value must be a numeric value between " + MinMin + " and " + MaxMax);

			maxtext.Text = MaximumY.ToString();
	}
}

/// <summary>
/// Enter in the min box goes through ValidateMinimum, while Enter in the max box goes through
/// EnterTextBox, so the two boxes keep different rules.
/// </summary>
private void mintext_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
	if(e.KeyCode == Keys.Enter) 
	{
		ValidateMinimum();
	}
}

private void Rescale() // lower
{
	float _mintext;
	// Each box whose text does not parse, or differs from its field, is validated again.
	if(!(float.TryParse(mintext.Text, out _mintext)) || _mintext != minimum) 
		ValidateMinimum();
	float _maxtext;
	if(!(float.TryParse(maxtext.Text, out _maxtext)) || _maxtext != maximum) 
		ValidateMaximum();
}
//--end

private void maxtext_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
	EnterTextBox(sender, e);

}
//end doubletextbox procedures

private void textbox1_LostFocus(object sender, System.EventArgs e)
{
	// ResolutionChanged is raised when focus leaves; Resolution is not read from the box here.
	OnResolutionChanged();
}
}

}
