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
			set { percent = value; this.Refresh(); }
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
			this.Size = new System.Drawing.Size(width, this.Font.Height+4);
			this.Resize += new EventHandler(PercentField_Resize);
			this.LocationChanged += new EventHandler(PercentField_LocationChanged);
		}
		#endregion

		#region Paint Methods
		public override void Paint(PaintEventArgs e)
		{
			// With a transparent BackColor the parent's colour is painted first so the gradient
			// layers below have a solid base; Parent must be set before painting.
			e.Graphics.FillRectangle(this.BackColor == Color.Transparent?new SolidBrush(this.Parent.BackColor):new SolidBrush(this.BackColor), this.rect);
			e.Graphics.FillRectangle(lgb, this.rect);
			e.Graphics.FillPath(lgb2, gp);
			e.Graphics.FillPath(lgb3, gp2);
			// The label goes on last so it sits above every fill, e.g. Percent 42 is drawn as "42
			// %".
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
			// rect is kept in canvas coordinates: the location is translated by Canvas, then
			// shifted right by leftPad.
			this.rect.X = this.Canvas.Translate(this.Location).X + this.leftPad;

			this.rect.Width -= this.leftPad + this.rightPad;
		} 
		#endregion

		#region Utilities
		private void UpdateParams()
		{
		}
		#endregion
	}
}
