using System;
using System.ComponentModel;
using System.Drawing;

namespace WeldeLin
{
	/// <summary>
	/// Base of the equalizer sliders: a MySlider that also keeps the hit region of its arrows and
	/// gives the ends of the dB grid lines drawn across the track.
	/// </summary>
	[Category("RequiresMouseEvents")]
	public class MySliderEQ : MySlider
	{
		protected Region arrowregion;

		public MySliderEQ() : base()
		{
		}

		/// <summary>
		/// End of the dB line for major tick i at the x of track point a (points1[a]). The far end
		/// (end = true) is one pixel further right, so a line between two points at the same x
		/// still shows.
		/// </summary>
		protected PointF useDBDBs(int i, int a, bool end)
		{
			float y = (float)MajorTickPositions[i];
			return new PointF(points1[a].X + (end ? 1 : 0), y);
		}
	}
}
