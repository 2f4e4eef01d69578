using System;
using System.Threading;

namespace DrasaZa
{
	/// <summary>
	/// Flash page program and read commands of USBConverterBoard_Flash.
	/// </summary>
	public partial class USBConverterBoard_Flash
	{
		/// <summary>
		/// Queues a page program of length bytes of data at the 3-byte flash address: sync write,
		/// control, 4 command bytes (0x02 and the address), the length high and low, then the data.
		/// Nothing is sent until Do_Sync_Mode.
		/// </summary>
		private void Send_Flash_Data(int address, byte[] data, int length)
		{
			databuffer.Add((byte)0x10); //Sync Writing (Tx)
			databuffer.Add((byte)0x02); //control,command register (LSB)
			databuffer.Add((byte)0x04); //command and address bytes
			databuffer.Add((byte)(length >> 8));
			databuffer.Add((byte)length);
			databuffer.Add((byte)0x02); //command (PAGE-PROGRAM)
			databuffer.Add((byte)(address >> 16));
			databuffer.Add((byte)(address >> 8));
			databuffer.Add((byte)address);
			for (int i = 0; i < length; i++)
				databuffer.Add(data[i]);
		}

		/// <summary>
		/// Queues a read of length bytes from the 3-byte flash address: sync read, control, 4
		/// command bytes (0x03 and the address), the length high and low, a dummy 0 byte. Nothing is
		/// sent until Do_Sync_Mode.
		/// </summary>
		private void Send_Flash_Data(int address, int length)
		{
			databuffer.Add((byte)0x20); //Sync Mode (Rx)
			databuffer.Add((byte)0x02); //control,command register (LSB)
			databuffer.Add((byte)0x04); //command and address bytes
			databuffer.Add((byte)(length >> 8));
			databuffer.Add((byte)length);
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x03); //command (READ)
			databuffer.Add((byte)(address >> 16));
			databuffer.Add((byte)(address >> 8));
			databuffer.Add((byte)address);
		}

		/// <summary>
		/// Reads length bytes of flash from address. Polls up to 10 times at 1 ms intervals for the
		/// whole block, then returns whatever arrived.
		/// </summary>
		private byte[] ReadDataBlock(int address, int length)
		{
			Send_Flash_Data(address, length);
			Do_Sync_Mode();

			ulong received = 0;
			ulong txBuffer = 0;

			int i = 0;
			while((long)received != length)
			{
				if(i >= 10) break;
				Thread.Sleep(1);
				FT_GetStatus(ref received, ref txBuffer);
				i++;
			}

			byte[] buffer = new byte[received];
			if(received > 0)
			{
				FT_Read(buffer, received);
			}
			return buffer;
		}
	}
}
