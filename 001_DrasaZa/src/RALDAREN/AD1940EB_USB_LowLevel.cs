using System;
using Analog.BaseLib.IC;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// Command framing of the AD1940EB_USB driver: each write or read is queued in databuffer as
	/// one adapter command and sent by Flush.
	/// </summary>
	public partial class AD1940EB_USB
	{
		#region Byte codes
		// one byte codes for instructions
		private const byte
			SPI_WRITE	= 0x01,
			SPI_READ	= 0x02;
		#endregion

		/// <summary>
		/// Queues an SPI write of length bytes of values to the 2-byte address addr: opcode 1, the
		/// chip address, the address width 2, the length high and low, the address high and low,
		/// then the data.
		/// </summary>
		protected void WriteData(ushort addr,byte[] values,int length)
		{
			databuffer.Add(SPI_WRITE);
			databuffer.Add((byte)_chipAddress);
			databuffer.Add((byte)2);
			databuffer.Add((byte)(length>>8));
			databuffer.Add((byte)length);
			databuffer.Add((byte)(addr>>8));
			databuffer.Add((byte)addr);
			for (int i=0;i<length;i++)
				databuffer.Add(values[i]);
		}

		/// <summary>
		/// Queues an SPI read of length bytes from addr: opcode 2, the chip address, the address
		/// width 2, the length high and low, no dummy byte, then the address high and low. The
		/// board answers with length bytes.
		/// </summary>
		protected void ReadData(ushort addr,int length)
		{
			databuffer.Add(SPI_READ);
			databuffer.Add((byte)_chipAddress);
			databuffer.Add((byte)2);
			databuffer.Add((byte)(length>>8));
			databuffer.Add((byte)length);
			databuffer.Add((byte)0);
			databuffer.Add((byte)(addr>>8));
			databuffer.Add((byte)addr);
		}

		/// <summary>
		/// The safeload target addresses: numRegs consecutive addresses from pack.address, two
		/// bytes each, high byte first.
		/// </summary>
		protected byte[] GetAddresses(Package pack,int numRegs)
		{
			return AD1940EB_Parallel.GetReturnDMaddr(pack,numRegs);
		}
	}
}
