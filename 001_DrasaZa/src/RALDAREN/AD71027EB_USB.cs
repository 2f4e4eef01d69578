using System;
using Analog.BaseLib.IC;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// Command framing of the AD71027EB_USB driver: each write or read is queued in databuffer as
	/// one adapter command and sent by process_buffer.
	/// </summary>
	public partial class AD71027EB_USB
	{
		#region Unit operation

		/// <summary>
		/// Queues an SPI write of numBytes bytes of data to the 2-byte address addr: opcode 1, the
		/// chip address, the address width 2, the length high and low, the address, then the data.
		/// </summary>
		private void write(ushort addr, byte[] data, int numBytes)
		{
			AD1940EB_USB.QueueSpiWrite(databuffer, _chipAddress, addr, data, numBytes);
		}

		/// <summary>
		/// Queues an SPI read of numBytes bytes from addr: opcode 2, the chip address, the address
		/// width 2, the length high and low, a dummy 0 byte, then the address.
		/// </summary>
		private void read(ushort addr, int numBytes)
		{
			AD1940EB_USB.QueueSpiRead(databuffer, _chipAddress, addr, numBytes);
		}

		#endregion
	}
}
