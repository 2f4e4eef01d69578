using System;
using Analog.BaseLib.IC;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// Command framing of the ADAV4x0EB_USB_I2C driver: each write or read is queued in
	/// databuffer as one adapter I2C command and sent by FlushBuffer.
	/// </summary>
	public partial class ADAV4x0EB_USB_I2C
	{
		/// <summary>
		/// Queues an I2C write of count bytes of values to the 2-byte subaddress address: opcode 9,
		/// the device address, the byte count (subaddress plus data) high and low, the subaddress,
		/// then the data.
		/// </summary>
		void QueueWrite(ushort address, byte[] values, int count)
		{
			databuffer.Add((byte)9);
			databuffer.Add((byte)_chipAddress);
			databuffer.Add((byte)((count + 2) >> 8));
			databuffer.Add((byte)(count + 2));
			databuffer.Add((byte)(address >> 8));
			databuffer.Add((byte)address);
			for (int i = 0; i < count; i++)
			{
				databuffer.Add(values[i]);
			}
		}

		/// <summary>
		/// Queues an I2C read of count bytes from the 2-byte subaddress address: opcode 10, the
		/// device address, the subaddress width 2, the count high and low, then the subaddress.
		/// </summary>
		void QueueRead(ushort address, int count)
		{
			databuffer.Add((byte)10);
			databuffer.Add((byte)_chipAddress);
			databuffer.Add((byte)2);
			databuffer.Add((byte)(count >> 8));
			databuffer.Add((byte)count);
			databuffer.Add((byte)(address >> 8));
			databuffer.Add((byte)address);
		}

		/// <summary>
		/// The safeload target addresses: count consecutive addresses from pack.address, two bytes
		/// each, high byte first.
		/// </summary>
		byte[] BuildLengthBuffer(Package pack, int count)
		{
			return AD1940EB_Parallel.GetReturnDMaddr(pack, count);
		}
	}
}
