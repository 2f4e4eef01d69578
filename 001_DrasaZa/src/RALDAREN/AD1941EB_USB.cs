using Analog.BaseLib.IC;
using Analog.BaseLib.Channel;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// BaseHWdriver for USB comms to the AD1941 evaluation board.
	/// </summary>
	[PCprotocol ("USB"),PartProtocol ("I2C"),PartNumber ("AD1941")]
	public class AD1941EB_USB : DrasaZa.RALDAREN.AD1940EB_USB
	{
		/// <summary>
		/// Uses the AD1940 USB driver unchanged; only the attributes mark the I2C part.
		/// </summary>
		public AD1941EB_USB()
		{
		}
	}
}
