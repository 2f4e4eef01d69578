using System.Collections;

namespace WeldeLin.SurroundSound
{
	/// <summary>
	/// Orders sources from far to near (by the radius of their polar location), so that nearer
	/// sources are drawn last, over farther ones.
	/// </summary>
	public class SourceComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((Source)y).PolarLocation.Radius.CompareTo(((Source)x).PolarLocation.Radius);
		}
	}
}
