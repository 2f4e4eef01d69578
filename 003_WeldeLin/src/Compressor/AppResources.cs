using System.Drawing;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Images of the compressor panels. There are no image files: each image is a blank
	/// placeholder of its size.
	/// </summary>
	public class AppResources
	{
		private static Bitmap _3d_curve_small_image;

		/// <summary>
		/// Background of the RMS table button (40 x 48).
		/// </summary>
		public static Bitmap _3d_curve_small
		{
			get
			{
				if(_3d_curve_small_image == null)
					_3d_curve_small_image = new Bitmap(40, 48);
				return _3d_curve_small_image;
			}
		}
	}
}
