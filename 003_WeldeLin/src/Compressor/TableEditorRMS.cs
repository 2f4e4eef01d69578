using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Raised by a table editor with the values it was closed with.
	/// </summary>
	public delegate void TableEditorChanged(object sender, double[] values);
}

namespace WeldeLin.Compressor
{
	/// <summary>
	/// The RMS table's editor: a TableEditor whose values must lie between the minimum and maximum
	/// given, handing the table back with itself as sender.
	/// </summary>
	public class TableEditorRMS : TableEditor
	{
		public TableEditorRMS(double[] values, int min, int max, int x, int y, string cell)
		{
			minimum = min;
			maximum = max;
			ownerctrl = this;
			this.Location = new Point(x, y);
			this.Text = "RMS Table " + cell;
			Values = values;
		}
	}
}
