using System.Drawing;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Images of the grid's function cells (11x11). The original pictures are not in the project,
	/// so each is a blank placeholder.
	/// </summary>
	internal class Resource1
	{
		internal static Bitmap error
		{
			get { return Blank(); }
		}
		internal static Bitmap verified
		{
			get { return Blank(); }
		}
		internal static Bitmap copy
		{
			get { return Blank(); }
		}
		private static Bitmap Blank()
		{
			return new Bitmap(11, 11);
		}
	}
}
