using System;
using Analog.BaseLib.IC;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// Command framing of the AD1953EB_USB driver: each write or read is queued in databuffer as
	/// one adapter command and sent by process_buffer.
	/// </summary>
	public partial class AD1953EB_USB
	{
		#region Unit operation

		/// <summary>
		/// Queues an SPI write of numBytes bytes of data to the 2-byte address addr: opcode 1, the
		/// chip address, the address width 2, the length high and low, the address, then the data.
		/// </summary>
		private void write(ushort addr, byte[] data, int numBytes)
		{
			databuffer.Add((byte)1);
			databuffer.Add((byte)_chipAddress);
			databuffer.Add((byte)2);
			databuffer.Add((byte)(numBytes>>8));
			databuffer.Add((byte)numBytes);
			databuffer.Add((byte)(addr>>8));
			databuffer.Add((byte)addr);
			for(int i=0; i<numBytes; i++)
			{
				databuffer.Add(data[i]);
			}
		}

		/// <summary>
		/// Queues an SPI read of numBytes bytes from addr: opcode 2, the chip address, the address
		/// width 2, the length high and low, no dummy byte, then the address.
		/// </summary>
		private void read(ushort addr, int numBytes)
		{
			databuffer.Add((byte)2);
			databuffer.Add((byte)_chipAddress);
			databuffer.Add((byte)2);
			databuffer.Add((byte)(numBytes>>8));
			databuffer.Add((byte)numBytes);
			databuffer.Add((byte)0);
			databuffer.Add((byte)(addr>>8));
			databuffer.Add((byte)addr);
		}

		#endregion
	}
}
