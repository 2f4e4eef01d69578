/*
 * A TextField that always paints its text in gray with the inherited centred format. Unlike
 * TextField.Paint, it paints whether or not the edit box is shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	public class TitleField : TextField
	{
		public TitleField(Field owner, int width, string text, bool read) : base(owner, width, text, read) {}
		public override void Paint(PaintEventArgs e)
		{
			if(base.BackColor == System.Drawing.Color.Transparent) 
				e.Graphics.FillRectangle(new SolidBrush(this.Parent.Parent.Parent.BackColor), this.ClientRectangle);
			else e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
			e.Graphics.DrawString(this.Text, this.Font, Brushes.Gray, this.ClientRectangle, base.sf);
		}
	}
}
