namespace WeldeLin
{
	/// <summary>
	/// Settings shared by the filter panels. samplerate is the sampling rate in Hz the panels
	/// design their coefficients for; the host may change it before a panel updates.
	/// </summary>
	public class Enums
	{
		public static int samplerate = 48000;
	}
}
