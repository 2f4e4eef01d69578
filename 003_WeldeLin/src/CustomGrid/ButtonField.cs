using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// An interactive button field.
	/// </summary>
	public class ButtonField : Field
	{
		
		/// <summary>
		/// Chooses which way the optional arrow points; no drawing code in this class reads it yet.
		/// </summary>
		public enum ArrowDirection {Up, Down}
		#region Variables
		private Color buttoncolor = Color.Beige;
		private Color buttondark = Color.Black;
		private ArrowDirection arrowupordown = ArrowDirection.Down;
		private bool showarrow = false;
		private bool showtext = true;
		private string text = "";
		private bool pressed = false;
		private bool _pushOnPushOff = false;
		private bool isOn = false;
		private StringFormat sf = new StringFormat();
		/// <summary>
		/// Width and height split into blocks of 4.5 and 3.5 parts; recomputed on every
		/// UpdateParams.
		/// </summary>
		private float xblock = 0f;
		private float yblock = 0f;
		private LinearGradientBrush lgb;
		private LinearGradientBrush lgb2;
		private LinearGradientBrush lgb3;
		private GraphicsPath gp;
		private PointF[] points;
		private GraphicsPath gp2;
		/// <summary>
		/// Public counter that nothing in this class reads or changes.
		/// </summary>
		public int count = 0;
		private Font font1;
		private Image image;
		#endregion

		#region Properties
		public Color ButtonColor
		{
			get
			{
				return buttoncolor;
			}
			set
			{
				buttoncolor = value;
			}
		}

		public Color ButtonDark
		{
			get
			{
				return buttondark;
			}
			set
			{
				buttondark = value;
			}
		}

		public ArrowDirection ArrowUpOrDown
		{
			get
			{
				return arrowupordown;
			}
			set
			{
				arrowupordown = value;
			}
		}

		public bool ShowArrow
		{
			get
			{
				return showarrow;
			}
			set
			{
				showarrow = value;
			}
		}

		public bool ShowText
		{
			get
			{
				return showtext;
			}
			set
			{
				showtext = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public bool Pressed
		{
			get
			{
				return pressed;
			}
			set
			{
				pressed = value;
			}
		}

		public bool PushOnPushOff
		{
			get
			{
				return _pushOnPushOff;
			}
			set
			{
				_pushOnPushOff = value;
			}
		}

		public bool IsOn
		{
			get
			{
				return isOn;
			}
			set
			{
				isOn = value;
			}
		}

		public Image Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for the button field.
		/// </summary>
		/// <param name="owner">The owning field (be sure to set this)</param>
		/// <param name="width">Field width (probably the default column width)</param>
		/// <param name="text">The button text</param>
		public ButtonField(Field owner, int width, string text)
		{
			this.ParentField = owner;
			this.Width = width;
			this.Text = text;
			UpdateParams();
			// Update button params when the size changes
			this.Resize += new EventHandler(NewButton_Resize);
			this.LocationChanged += new EventHandler(ButtonField_LocationChanged);
			this.MouseDown += new MouseEventHandler(ButtonField_MouseDown);
			this.MouseUp += new MouseEventHandler(ButtonField_MouseUp);
			this.MouseEnter += new EventHandler(ButtonField_MouseEnter);
			this.MouseLeave += new EventHandler(ButtonField_MouseLeave);
			this.Resize += new EventHandler(ButtonField_Resize);
		}
		#endregion

		#region Misc.
		/// <summary>
		/// Repaints the button.
		/// </summary>
		/// <param name="e">Paint parameters</param>
		public override void Paint(PaintEventArgs e)
		{
			e.Graphics.FillPath(lgb, gp);
			e.Graphics.FillPath(lgb3, gp);
			e.Graphics.DrawPath(new Pen(ButtonDark), gp);
			if(ShowText)
			{
				// Text is laid out in the field minus 8 pixels on the right, starting at the
				// top-left corner.
				e.Graphics.DrawString(Text, font1, new SolidBrush(Color.Black), new RectangleF(0,0,Width-8,Height));
			}
			e.Graphics.ResetClip();
		}
		#endregion

		#region Handle pressing
		/// <summary>
		/// Toggle the button when pressed
		/// </summary>
		private void ButtonField_MouseDown(object sender, MouseEventArgs e)
		{
			// Update params
			if(!PushOnPushOff)
			{
				Pressed = true;
			}
			else
			{
				// A toggle button that is both pressed and on is released here, then turned off on
				// mouse up.
				if(Pressed && IsOn)
				{
					Pressed = false;
				}
				// This check runs after the one above, so a button just released while still on
				// stays released.
				if(!Pressed && !IsOn)
				{
					Pressed = true;
				}
			}
			UpdateParams();
		}

		/// <summary>
		/// Fire the pressed event when released
		/// </summary>
		private void ButtonField_MouseUp(object sender, MouseEventArgs e)
		{
			if(Visible)
			{
				// A push button always returns to released and off, so only toggle buttons keep
				// IsOn between clicks.
				if(!PushOnPushOff)
				{
					Pressed = false;
					IsOn = false;
				}
				else
				{
					// Toggle mode flips IsOn once per release. With two releases, off goes to on
					// and back to off.
					IsOn = !IsOn;
				}

				// Update button params
				UpdateParams();

				// Fire the button pressed event
				OnButtonPressed();
			}
		}
		#endregion

		#region Gradients/Rounding
		/// <summary>
		/// Builds a rectangle with quarter-circle corners of the given radius. With radius 3 and
		/// width 89, the top edge runs from x=3 to x=83 before the first arc.
		/// </summary>
		private GraphicsPath GetRoundRect(RectangleF rect, float radius)
		{
			GraphicsPath gp;
			gp=new GraphicsPath();
			
			float rect_x=rect.X;
			float rect_y=rect.Y;
			float rect_width=rect.Width;
			float rect_height=rect.Height;
		
			gp.AddLine(rect_x+radius,rect_y,rect_x+rect_width-(radius*2),rect_y);
			gp.AddArc(rect_x+rect_width-radius*2,rect_y,radius*2,radius*2,270,90);
			gp.AddLine(rect_x+rect_width,rect_y+radius,rect_x+rect_width,rect_y+rect_height-(radius*2));
			gp.AddArc(rect_x+rect_width-radius*2,rect_y+rect_height-radius*2,radius*2,radius*2,0,90);
			gp.AddLine(rect_x+rect_width-(radius*2),rect_y+rect_height,rect_x+radius,rect_y+rect_height);
			gp.AddArc(rect_x,rect_y+rect_height-radius*2,radius*2,radius*2,90,90);
			gp.AddLine(rect_x,rect_y+rect_height-(radius*2),rect_x,rect_y+radius);
			gp.AddArc(rect_x,rect_y,radius*2,radius*2,180,90);
			gp.CloseFigure();
			return gp;
		}

		/// <summary>
		/// If the size changes, recalculate...
		/// </summary>
		private void NewButton_Resize(object sender, EventArgs e)
		{
			UpdateParams();
		}
		
		/// <summary>
		/// Recalculate button parameters.
		/// </summary>
		private void UpdateParams()
		{
			// For example, Width 90 gives xblock 20 and Height 21 gives yblock 6.
			xblock = (float)Width / 4.5f;
			yblock = (float)Height / 3.5f;
			// Both brushes are created together, so a non-null first one means the second exists
			// too; gp2 is never built.
			if(lgb != null)
			{
				lgb.Dispose(); lgb2.Dispose();
			}
			if(gp != null)
			{
				gp.Dispose();
			}
			if(points != null)
			{
				points = null;
			}
			// One pixel is taken off each side so the outline drawn by DrawPath stays inside the
			// client area.
			RectangleF r = new RectangleF(0, 0, this.Width-1, this.Height-1);
			gp = GetRoundRect(r, 3);
			// Pressed or on reverses the gradient, which makes the button look sunk in.
			if(Pressed || IsOn)
			{
				lgb = new LinearGradientBrush(r, Color.White, ButtonColor, 50f);
				lgb2 = new LinearGradientBrush(r, ButtonDark, Color.White, 0.0f);
			}
			else
			{
				lgb  = new LinearGradientBrush(r, ButtonColor, Color.White, 50f);
				lgb2 = new LinearGradientBrush(r, Color.White, ButtonDark, 0.0f);
			}
			lgb3 = new LinearGradientBrush(r, ButtonDark, ButtonDark, 0.0f, false);
			// lgb3 is the hover band drawn over lgb: ButtonDark at alpha 50 in the middle while the
			// mouse is over the button, fading to transparent at both edges.
			ColorBlend cb = new ColorBlend();
			cb.Positions = new float[] {0, .5F, 1};
			cb.Colors = new Color[] {Color.FromArgb(0, ButtonDark), Color.FromArgb(Hover ? 50 : 0, ButtonDark), Color.FromArgb(0, ButtonDark)};
			lgb3.InterpolationColors = cb;
			sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			if(font1 != null)
				font1.Dispose();
			// A new font is created on every recalculation, and the previous one is disposed
			// first.
			font1 = new Font("Microsoft Sans Serif", 8.25f);
		}
		#endregion

		#region Events
		/// <summary>
		/// Changes highlight when mouse enters/leaves the button.
		/// </summary>
		private void ButtonField_MouseEnter(object sender, EventArgs e)
		{
			// The blend UpdateParams gives while hovering: the middle band at alpha 50 shows the
			// hover highlight.
			ColorBlend cb = new ColorBlend();
			cb.Positions = new float[] {0, .5F, 1};
			cb.Colors = new Color[] {Color.FromArgb(0, ButtonDark), Color.FromArgb(50, ButtonDark), Color.FromArgb(0, ButtonDark)};
			lgb3.InterpolationColors = cb;
		}

		private void ButtonField_MouseLeave(object sender, EventArgs e)
		{
			// All three stops are transparent, which removes the hover band while the gradient
			// positions stay the same.
			ColorBlend cb = new ColorBlend();
			cb.Positions = new float[] {0, .5F, 1};
			cb.Colors = new Color[] {Color.FromArgb(0, ButtonDark), Color.FromArgb(0, ButtonDark), Color.FromArgb(0, ButtonDark)};
			lgb3.InterpolationColors = cb;
		}

		public event EventHandler ButtonPressed;
		/// <summary>
		/// Raised from MouseUp only. Setting Pressed or IsOn in code does not raise it.
		/// </summary>
		protected virtual void OnButtonPressed()
		{
			if(ButtonPressed != null)
				ButtonPressed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Fix button parameters on resizing/moving...
		/// </summary>
		private void ButtonField_LocationChanged(object sender, EventArgs e)
		{
			// Rebuilds on moves as well as resizes, so the cached brushes always match the current
			// bounds.
			UpdateParams();
		}

		private void ButtonField_Resize(object sender, EventArgs e)
		{
			UpdateParams();
		}
		#endregion
	}
}
