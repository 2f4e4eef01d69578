/*
 * A grid field that draws a percentage bar with the value centred over it, for example "42 %".
 * UpdateParams builds the drawing rectangle, the gradient brushes and the bar paths from the size,
 * the pads and the percentage. Paint only draws these prepared objects. The constructor and the
 * Percent setter call UpdateParams directly, and the Resize handler calls it whenever the size
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Summary description for PercentField.
	/// </summary>
	public class PercentField : Field
	{
		#region Variables
		private Rectangle		rect;
		private LinearGradientBrush	lgb;
		private LinearGradientBrush	lgb2;
		private LinearGradientBrush	lgb3;
		private StringFormat		sf;
		private GraphicsPath	gp;
		private GraphicsPath	gp2;
		private int			percent;
		#endregion

		#region Control Parameters
		public int Percent {
			get { return percent; }
			// The shapes are rebuilt before Refresh, so the repaint draws the new bar length.
			set { percent = value; UpdateParams(); this.Refresh(); }
		}
		#endregion

		#region Constructors
		public PercentField(Field owner, int width)
		{
			Owner = owner;
			sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.NoWrap;
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			// The height is the font height plus 4. The Resize handler is attached after this
			// assignment, so the call below builds the first brushes and paths.
			this.Size = new System.Drawing.Size(width, this.Font.Height+4);
			this.Resize += new EventHandler(PercentField_Resize);
			this.LocationChanged += new EventHandler(PercentField_LocationChanged);
			UpdateParams();
		}
		#endregion

		#region Paint Methods
		public override void Paint(PaintEventArgs e)
		{
			// A transparent field is filled with its parent's back colour, so a Parent must
			// already be set before painting.
			e.Graphics.FillRectangle(this.BackColor == Color.Transparent?new SolidBrush(this.Parent.BackColor):new SolidBrush(this.BackColor), this.rect);
			// The drawing order gives the layers: the background gradient, then the steel-blue
			// bar, then the translucent gloss over it, then the text on top.
			e.Graphics.FillRectangle(lgb, this.rect);
			e.Graphics.FillPath(lgb2, gp);
			e.Graphics.FillPath(lgb3, gp2);
			e.Graphics.DrawString(this.percent.ToString()+" %", this.Font, Brushes.Black, this.rect, sf);
		} 
		#endregion

		#region HControl Event Handlers
		private void PercentField_Resize(object sender, EventArgs e)
		{
			UpdateParams();
		}

		private void PercentField_LocationChanged(object sender, EventArgs e)
		{
		} 
		#endregion

		#region Utilities
		/// <summary>
		/// Builds the background gradient (lgb), the bar filled to Percent of the width (gp, lgb2)
		/// and the gloss on its upper half (gp2, lgb3).
		/// </summary>
		private void UpdateParams()
		{
			// Width and height are kept at least 1 because a LinearGradientBrush cannot be built
			// on a rectangle with zero width or height.
			this.rect = new Rectangle(this.leftPad, 0, Math.Max(1, this.Width - this.leftPad - this.rightPad), Math.Max(1, this.Height));
			// The value is clamped to 0..100 and multiplied before dividing, which keeps integer
			// precision. With a width of 200, 42 gives 200*42/100 = 84 pixels; 150 gives 200, and
			// -5 gives 0.
			Rectangle bar = new Rectangle(rect.X, rect.Y, rect.Width * Math.Max(0, Math.Min(100, percent)) / 100, rect.Height);
			lgb = new LinearGradientBrush(rect, Color.White, Color.Gainsboro, 90f);
			lgb2 = new LinearGradientBrush(rect, Color.LightSteelBlue, Color.SteelBlue, 90f);
			// At 90 degrees the gradient runs downward, from half-transparent white at the top to
			// fully transparent.
			lgb3 = new LinearGradientBrush(rect, Color.FromArgb(128, Color.White), Color.FromArgb(0, Color.White), 90f);
			gp = new GraphicsPath();
			gp.AddRectangle(bar);
			gp2 = new GraphicsPath();
			// The gloss covers the top half of the bar, rounded down: a bar 17 pixels high gets a
			// gloss 8 pixels high.
			gp2.AddRectangle(new Rectangle(bar.X, bar.Y, bar.Width, bar.Height / 2));
		}
		#endregion
	}
}
