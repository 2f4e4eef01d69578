using System;
using System.Collections;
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
			QueueSpiWrite(databuffer,_chipAddress,addr,values,length);
		}

		/// <summary>
		/// The SPI write command of the USB boards (AD1940, AD1953, AD71027), queued in buffer.
		/// </summary>
		internal static void QueueSpiWrite(ArrayList buffer,int chip,ushort addr,byte[] values,int length)
		{
			buffer.Add(SPI_WRITE);
			buffer.Add((byte)chip);
			buffer.Add((byte)2);
			buffer.Add((byte)(length>>8));
			buffer.Add((byte)length);
			buffer.Add((byte)(addr>>8));
			buffer.Add((byte)addr);
			for (int i=0;i<length;i++)
				buffer.Add(values[i]);
		}

		/// <summary>
		/// Queues an SPI read of length bytes from addr: opcode 2, the chip address, the address
		/// width 2, the length high and low, a dummy 0 byte, then the address high and low. The
		/// board answers with length bytes.
		/// </summary>
		protected void ReadData(ushort addr,int length)
		{
			QueueSpiRead(databuffer,_chipAddress,addr,length);
		}

		/// <summary>
		/// The SPI read command of the USB boards (AD1940, AD1953, AD71027), queued in buffer.
		/// </summary>
		internal static void QueueSpiRead(ArrayList buffer,int chip,ushort addr,int length)
		{
			buffer.Add(SPI_READ);
			buffer.Add((byte)chip);
			buffer.Add((byte)2);
			buffer.Add((byte)(length>>8));
			buffer.Add((byte)length);
			buffer.Add((byte)0);
			buffer.Add((byte)(addr>>8));
			buffer.Add((byte)addr);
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
