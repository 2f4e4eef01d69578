using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// The up-down box used by the EQ panels; it adds nothing to NumericUpDown.
	/// </summary>
	public class MyNumericUpDown : NumericUpDown
	{
		public MyNumericUpDown()
		{
		}
	}
}
