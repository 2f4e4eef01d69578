using System.Drawing;

namespace WeldeLin.SurroundSound
{
	/// <summary>
	/// Selector of the sound sources; holds the colour the head and the sources are drawn in.
	/// </summary>
	public class SourceSelectableCtrl : System.Windows.Forms.UserControl
	{
		private static Color basecolor = Color.SteelBlue;

		public static Color BaseColor
		{
			get { return basecolor; }
			set { basecolor = value; }
		}
	}
}
