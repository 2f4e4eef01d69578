using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// The transparent background lets the parent's painting, such as a bitmap, show through behind
	/// the text.
	/// </summary>
	public class AlphaLabel : System.Windows.Forms.Label
	{
		private System.ComponentModel.Container components = null;
		public AlphaLabel()
		{
			InitializeComponent();
			this.BackColor = Color.Transparent;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public enum FontTypes
		{
			Normal,
			Bold
		}

		private float angle = 0;
		private Color fontcolor = Color.Empty;
		private int fontdescent = 0;
		private float fontsize = 0;
		private FontTypes fonttype = FontTypes.Normal;
		private int ballsize = 0;
		private bool onoff = false;
		private Color plantcolor = Color.Black;
		private string textshow;

		/// <summary>
		/// Angle in degrees, counter-clockwise, the text is drawn at (90 reads bottom to top).
		/// </summary>
		public float Angle
		{
			get{ return angle;}
			set{ angle = value; Invalidate();}
		}

		/// <summary>
		/// Colour of the drawn text; Empty uses ForeColor.
		/// </summary>
		public Color FontColor
		{
			get{ return fontcolor;}
			set{ fontcolor = value; Invalidate();}
		}

		/// <summary>
		/// Pixels the drawn text is moved down (before rotation).
		/// </summary>
		public int FontDescent
		{
			get{ return fontdescent;}
			set{ fontdescent = value; Invalidate();}
		}

		/// <summary>
		/// Size in points of the drawn text; 0 uses the size of Font.
		/// </summary>
		public float FontSize
		{
			get{ return fontsize;}
			set{ fontsize = value; Invalidate();}
		}

		public FontTypes FontType
		{
			get{ return fonttype;}
			set{ fonttype = value; Invalidate();}
		}

		/// <summary>
		/// Radius of the status ball drawn left of the text; 0 draws no ball.
		/// </summary>
		public int BallSize
		{
			get{ return ballsize;}
			set{ ballsize = value; Invalidate();}
		}

		/// <summary>
		/// The ball is filled with PlantColor when on and only outlined when off.
		/// </summary>
		public bool OnOff
		{
			get{ return onoff;}
			set{ onoff = value; Invalidate();}
		}

		public Color PlantColor
		{
			get{ return plantcolor;}
			set{ plantcolor = value; Invalidate();}
		}

		/// <summary>
		/// Text drawn instead of Text when set.
		/// </summary>
		public string TextShow
		{
			get{ return textshow;}
			set{ textshow = value; Invalidate();}
		}

		/// <summary>
		/// A plain label paints as usual; once a ball, an angle or any of the font members is set,
		/// the label draws the ball and the (rotated) text itself.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(ballsize == 0 && angle == 0 && textshow == null && fontsize == 0 && fontcolor.IsEmpty && fontdescent == 0 && fonttype == FontTypes.Normal)
			{
				base.OnPaint(e);
				return;
			}
			Graphics g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			float x = 0;
			if(ballsize > 0)
			{
				RectangleF ball = new RectangleF(1, Height/2f - ballsize, 2*ballsize, 2*ballsize);
				if(onoff) g.FillEllipse(new SolidBrush(plantcolor), ball);
				g.DrawEllipse(new Pen(plantcolor), ball);
				x = 2*ballsize + 4;
			}
			Font f = new Font(Font.FontFamily, fontsize > 0 ? fontsize : Font.Size, fonttype == FontTypes.Bold ? FontStyle.Bold : FontStyle.Regular);
			Brush b = new SolidBrush(fontcolor.IsEmpty ? ForeColor : fontcolor);
			string s = textshow != null ? textshow : Text;
			if(angle == 0)
				g.DrawString(s, f, b, x, fontdescent);
			else
			{
				// Rotate about the centre so the text stays inside the label.
				g.TranslateTransform(Width/2f, Height/2f);
				g.RotateTransform(-angle);
				SizeF sz = g.MeasureString(s, f);
				g.DrawString(s, f, b, -sz.Width/2f, -sz.Height/2f + fontdescent);
				g.ResetTransform();
			}
			f.Dispose();
			b.Dispose();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// AlphaLabel
			// 

		}
		#endregion
	}
}
