/*
 * A ComboBox whose two-tone border is drawn over the native one after every WM_PAINT. It also
 * draws RightText onto its parent by handling the parent's Paint event. OnParentChanged moves that
 * handler when the combo is re-parented, so only the current parent draws the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// A ComboBox with a two-tone border (BrightBorderColor top/left, DarkBorderColor
	/// bottom/right) and an optional RightText drawn right of the box.
	/// </summary>
	public class MyCombo : ComboBox
	{
		private const int WM_PAINT = 0x000F;
		private Color brightbordercolor = Color.White;
		private Color darkbordercolor = Color.Gray;
		private string righttext = "";
		private Control painted;

		public MyCombo()
		{
		}

		public Color BrightBorderColor
		{
			get{return brightbordercolor;}
			set{brightbordercolor = value; Invalidate();}
		}

		public Color DarkBorderColor
		{
			get{return darkbordercolor;}
			set{darkbordercolor = value; Invalidate();}
		}

		/// <summary>
		/// Text drawn on the parent just right of the box, e.g. a unit.
		/// </summary>
		public string RightText
		{
			get{return righttext;}
			set
			{
				righttext = value;
				// Invalidates the strip from the box's right edge to the parent's right edge, so
				// old text is erased before the new text is drawn.
				if(Parent != null) Parent.Invalidate(new Rectangle(Right, Top, Parent.Width - Right, Height));
			}
		}

		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged(e);
			// Detaching from the former parent first stops it from drawing this combo's text.
			if(painted != null) painted.Paint -= new PaintEventHandler(Parent_Paint);
			painted = Parent;
			if(painted != null) painted.Paint += new PaintEventHandler(Parent_Paint);
		}

		private void Parent_Paint(object sender, PaintEventArgs e)
		{
			// A hidden combo leaves no text on its parent.
			if(righttext != null && righttext.Length > 0 && Visible)
				e.Graphics.DrawString(righttext, Font, new SolidBrush(ForeColor), Right + 2, Top + 2);
		}

		protected override void WndProc(ref Message m)
		{
			// The base paints first, so the lines below land on top of the native border. Width-1
			// and Height-1 keep them inside the client area.
			base.WndProc(ref m);
			if(m.Msg == WM_PAINT)
			{
				using(Graphics g = CreateGraphics())
				{
					Pen bright = new Pen(brightbordercolor);
					Pen dark = new Pen(darkbordercolor);
					g.DrawLine(bright, 0, 0, Width - 1, 0);
					g.DrawLine(bright, 0, 0, 0, Height - 1);
					g.DrawLine(dark, 0, Height - 1, Width - 1, Height - 1);
					g.DrawLine(dark, Width - 1, 0, Width - 1, Height - 1);
					bright.Dispose();
					dark.Dispose();
				}
			}
		}
	}
}
