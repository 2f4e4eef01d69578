namespace WeldeLin
{
	/// <summary>
	/// Shared 81 x 81 occupancy mask that RatioView paints: a cell is 1 where a visible child
	/// control covers it and 0 where the background grid shows.
	/// </summary>
	public class Envelope
	{
		public static int[,] allzero = new int[81,81];
	}
}
