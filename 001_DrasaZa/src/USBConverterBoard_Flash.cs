/*
 * Drives a USB adapter board through a native library to read and rewrite a flash memory in
 * 256-byte pages. Command bytes are queued in the shared databuffer list, and Do_Sync_Mode sends
 * them in one write and then empties the list, so anything queued goes out with the next flush. A
 * page write is a command, an address-and-data send, a flush and a pause. WriteToFlash checks a
 * status byte before writing pages into one of four 0x8000-byte regions. WriteToFlash2 reads back
 * a whole 0x6000-byte region, overlays the new data in memory and writes all 96 pages back.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;

namespace DrasaZa
{
	/// <summary>
	/// Summary description for USBConverterBoard_Flash.
	/// </summary>
	public partial class  USBConverterBoard_Flash
	{
		/// <summary>
		/// Native entry points. DoCommunicationInit uses the result of FT_ListDevices as a device
		/// count and treats FT_Open's result as a status code, where 0 means success.
		/// </summary>
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_ListDevices();
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_Open(); 
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_Close();
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_Write([MarshalAs (UnmanagedType.LPArray)] byte[] buff, UInt64 length);
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_GetStatus(ref UInt64 received, ref UInt64 txBuffer);
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_SetBitMode(byte mask, byte enable);
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_Read([MarshalAs (UnmanagedType.LPArray)] byte[] buff, UInt64 length);
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_PurgeRX();
		[DllImport("AID.dll")] 
		private static extern UInt32 FT_PurgeTX();

		/// <summary>
		/// Shared queue of boxed command bytes. The Send_ methods and Set_Temporary_InitBoard
		/// append to it, and only Do_Sync_Mode empties it.
		/// </summary>
		protected ArrayList databuffer = new ArrayList();
		System.Collections.Specialized.BitVector32.Section msb;
		System.Collections.Specialized.BitVector32.Section mid;
		System.Collections.Specialized.BitVector32.Section lsb;
		System.Collections.Specialized.BitVector32 sect;
		System.Collections.Specialized.BitVector32 addr;

		/// <summary>
		/// Chains three 8-bit sections: msb covers bits 0–7, mid covers bits 8–15 and lsb covers
		/// bits 16–23 of a BitVector32.
		/// </summary>
		public USBConverterBoard_Flash()
		{
					msb = System.Collections.Specialized.BitVector32.CreateSection(0xff);
					mid = System.Collections.Specialized.BitVector32.CreateSection(0xff, msb);
					lsb = System.Collections.Specialized.BitVector32.CreateSection(0xff, mid);
		}

		public void DoCommunicationInit()
		{
			uint numofDevice;
			uint rtn = 0;
			// When no device is listed, the method returns without opening anything and shows no
			// message.
			numofDevice = FT_ListDevices();

			if (numofDevice != 0)
			{
				rtn = FT_Open();
				// A result of 1 gets one retry; any nonzero result after that is reported to the
				// user together with its code.
				if (rtn == 1)
				{
					rtn = FT_Open();
				}

				if (rtn != 0)
				{
					System.Windows.Forms.MessageBox.Show("Could not open USB port, reset adapter board and try again \n" +
					 "Error code " + rtn.ToString());
				}
			}
		}

		/// <summary>
		/// Only queues bytes and sends nothing; the caller must call Do_Sync_Mode afterwards, as
		/// Read_Flash_status does.
		/// </summary>
		private void Set_Temporary_InitBoard()
		{
			databuffer.Add((byte)0x20); //Sync Mode
			databuffer.Add((byte)0x02); //control,
			databuffer.Add((byte)0x01); //BIT 0 => SCLK ( 1 = HIGH, 0 = LOW)
			databuffer.Add((byte)0x00); //BIT 1 => MOSI ( 1 = HIGH, 0 = LOW)
			databuffer.Add((byte)0x01); //TFT CLK
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x05);
		}


		private void Do_Sync_Mode()
		{
			// Unboxes each queued object into a plain byte array, which is what the native write
			// takes.
			byte[] out_command = new byte[databuffer.Count];
			for (int i = 0; i < databuffer.Count;i++)
			{
				out_command[i] = (byte)databuffer[i];
			}
			FT_Write(out_command, Convert.ToUInt64(databuffer.Count));
			// Clearing here keeps one command's bytes from being resent with the next.
			databuffer.Clear();
		}

		private void Send_Flash_Wr()
		{

			databuffer.Add((byte)0x10); //Sync Writing (Tx)
			databuffer.Add((byte)0x02); //control,command register (LSB)
			databuffer.Add((byte)0x01); //TFT data, data register (MSB)
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x06); //command (WRITE)
			Do_Sync_Mode();
		}

		/// <summary>
		/// Builds the same header as Send_Flash_Wr and differs only in the final command byte.
		/// </summary>
		private void Send_Flash_Wr_Done()
		{

			databuffer.Add((byte)0x10); //Sync Writing (Tx)
			databuffer.Add((byte)0x02); //control,command register (LSB)
			databuffer.Add((byte)0x01); //TFT data, data register (MSB)
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x04); //command (WRITE)
			Do_Sync_Mode();
		}


		/// <summary>
		/// Sends ten fixed bytes from the 256-byte buffer, using address argument 0, and then
		/// flushes.
		/// </summary>
		private void Flash_Reset(object sender, EventArgs e)
		{
			byte[] data_buffer = new byte[256];

			data_buffer[0]=0x24;
			data_buffer[1]=0xA4;
			data_buffer[2]=0x13;
			data_buffer[3]=0xB0;
			data_buffer[4]=0x11;
			data_buffer[5]=0x44;
			data_buffer[6]=0x0F;
			data_buffer[7]=0x93;
			data_buffer[8]=0x30;
			data_buffer[9]=0x24;
			Send_Flash_Data(0, data_buffer, 10); //targetdata
			Do_Sync_Mode();
		}

		private void Read_Flash(int page_num, int length)
		{
			
			Send_Flash_Data(0, 10); //targetdata
			Do_Sync_Mode();

			int gotbytes = 1;
			ulong received = 0;
			ulong txBuffer = 0;

			int i = 0;
			// Polls the receive count up to 10 times, 1 ms apart, and stops early only when
			// exactly one byte is waiting. Whatever count the last poll gives is then read.
			while((long)received != gotbytes)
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
		}


		private byte Read_Flash_status()
		{
			// The init bytes are queued first and then flushed after a 10 ms pause.
			Set_Temporary_InitBoard();
			Thread.Sleep(10);
			Do_Sync_Mode();

			int gotbytes = 1;
			ulong received = 0;
			ulong txBuffer = 0;

			int i = 0;
			// Same bounded poll as Read_Flash. If two or more bytes arrive, it runs all 10 rounds
			// and only the first byte is returned.
			while((long)received != gotbytes)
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

			// Returns 0xFF when nothing was received, so a silent board never reads as a zero status.
			if (buffer.Length >= 1)
			{
				return buffer[0];
			}
			else
			{
				return 0xFF;
			}
		}

		private void Send_Flash_Wr_Enable()
		{

			databuffer.Add((byte)0x10); //Sync Writing (Tx)
			databuffer.Add((byte)0x02); //control,command register (LSB)
			databuffer.Add((byte)0x01); //TFT data, data register (MSB)
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x62); //command (WRITE-ENABLE)
			Do_Sync_Mode();
		}

		private void Send_Flash_Data(int block)
		{

			databuffer.Add((byte)0x10); //Sync Writing (Tx)
			databuffer.Add((byte)0x02); //control,command register (LSB)
			databuffer.Add((byte)0x04); //TFT data, data register (MSB)
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x00);
			databuffer.Add((byte)0x52); //command (WRITE-DATA)

			// Blocks 1–4 append three bytes that match, high byte first, the bases 0x000000,
			// 0x008000, 0x010000 and 0x018000 that WriteToFlash2 rewrites. Any other value sends
			// just the six-byte header.
			switch (block)
			{
				case 0x01: // target data
					databuffer.Add((byte)0x00);
					databuffer.Add((byte)0x00);
					databuffer.Add((byte)0x00); 
					break;
				case 0x02: // SPU A \ DAC A data
					databuffer.Add((byte)0x00);
					databuffer.Add((byte)0x80);
					databuffer.Add((byte)0x00);
					break;
				case 0x03: // SPU B  
					databuffer.Add((byte)0x01);
					databuffer.Add((byte)0x00);
					databuffer.Add((byte)0x00); 
					break;
				case 0x04: // DAC  B data
					databuffer.Add((byte)0x01);
					databuffer.Add((byte)0x80);
					databuffer.Add((byte)0x00);
					break;
			}

			Do_Sync_Mode();
		}

		public void WriteToFlash(byte[] program_data, byte[] param_data, byte[] target_data, int sector)
		{
			// Clamps the sector into 1–4, so 0 acts as 1 and 9 acts as 4.
			if(sector<1) sector = 1;
			if(sector>4) sector = 4;

			Send_Flash_Wr();
			Send_Flash_Data(sector);
			// Waits 1100 ms after the block command before the status read.
			Sleep(1100);
			// A status byte of 0 allows the page writes. Read_Flash_status returns 0xFF when no
			// byte arrives, so a silent board does not let the writes go ahead.
			if(Read_Flash_status() == 0x00)
			{
				if(program_data != null)
				{
					for (int i=0; i<30; i++)
					{
						Send_Flash_Wr();
						// Thirty pages of 0x100 bytes fill offsets 0x0000–0x1DFF of the sector.
						// For example, sector 2 and i = 3 give address 0x300 + 0x8000 = 0x8300.
						Send_Flash_Data(i*0x100 + 0x8000*(sector-1), Word_Address(program_data, i*0x100, i*0x100 + 0x100), 0x100); // program data
						Do_Sync_Mode();
						Sleep(10*6);
					}
				}

				if(param_data != null)
				{
					for (int i=0; i<16; i++)
					{
						Send_Flash_Wr();
						// The parameter pages start at 7680 (0x1E00), right after the program
						// pages. Sixteen pages reach 0x2DFF.
						Send_Flash_Data(i*0x100 + 7680 + 0x8000*(sector-1), Word_Address(param_data, i*0x100, i*0x100 + 0x100), 0x100); // parameter data
						Do_Sync_Mode();
						Sleep(10*6);
					}
				}

				if(target_data != null)
				{
					Send_Flash_Wr();
					// The first 0x100 bytes of target_data go to 0x2E00, and the next 0x100 bytes
					// go to 0x2F00.
					Send_Flash_Data(0x2e00 + 0x8000*(sector-1), Word_Address(target_data, 0, 0x100), 0x100); // SPU A dac data A
					Do_Sync_Mode();
					Sleep(10*6);
	
					Send_Flash_Wr();
					Send_Flash_Data(0x2f00 + 0x8000*(sector-1), Word_Address(target_data, 0x100, 0x200), 0x100); // SPU B dac data B
					Do_Sync_Mode();
					Sleep(10*6);
				}
			}
		}

		public void WriteToFlash2(byte[] program_data, byte[] param_data, byte[] target_data, int sector, System.Windows.Forms.ProgressBar pb)
		{
			// Staging image of one 0x6000-byte region, that is, 96 pages of 0x100 bytes.
			byte[] buffer = new byte[6*0x1000];

			// Sectors come in pairs that share a region: the odd sector uses the lower half at
			// 0x0000 and the even sector uses the upper half at 0x3000. A sector outside 1–8
			// matches no branch, and nothing is sent.
			if (sector == 1 | sector == 2)
			{
				// Reads the current region back in six 0x1000-byte blocks, so that the half not
				// being replaced is written back unchanged.
				buffer = Word_Address(buffer, 0x0000, ReadDataBlock(0x0000, 0x1000)); 
				buffer = Word_Address(buffer, 0x1000, ReadDataBlock(0x1000, 0x1000)); 
				buffer = Word_Address(buffer, 0x2000, ReadDataBlock(0x2000, 0x1000)); 
				buffer = Word_Address(buffer, 0x3000, ReadDataBlock(0x3000, 0x1000)); 
				buffer = Word_Address(buffer, 0x4000, ReadDataBlock(0x4000, 0x1000)); 
				buffer = Word_Address(buffer, 0x5000, ReadDataBlock(0x5000, 0x1000)); 
				pb.Value = 2;			

				if (sector==1)
				{
					buffer = Word_Address(buffer, 0x0000, program_data); 
					buffer = Word_Address(buffer, 0x1e00, param_data); 
					buffer = Word_Address(buffer, 0x2e00, target_data); 
				}

				if (sector==2)
				{
					buffer = Word_Address(buffer, 0x3000, program_data); 
					buffer = Word_Address(buffer, 0x4e00, param_data); 
					buffer = Word_Address(buffer, 0x5e00, target_data); 
				}

				// Block number 1 matches flash base 0x0000, and the wait before the page writes is
				// 1100 ms.
				Send_Flash_Wr();
				Send_Flash_Data(1);
				Sleep(1100);
				pb.Value = 4;			
	
				// The progress bar is set to 2 after the read-back and to 4 after the block
				// command, then steps once per page, so it ends at 4 + 96 = 100. This branch waits
				// 70 ms per page; the other three wait 60 ms.
				for(int i=0; i<96; i++)
				{
					Send_Flash_Wr();
					Send_Flash_Data(i*0x100, Word_Address(buffer, i*0x100, i*0x100+0x100), 0x100);
					Do_Sync_Mode();
					Sleep(10*7);
					pb.Value = pb.Value+1;			
				}
			}

			if (sector == 3 | sector == 4)
			{
				// Same read-modify-write as sectors 1 and 2, using base 0x8000 and block 2.
				buffer = Word_Address(buffer, 0x0000, ReadDataBlock(0x8000, 0x1000)); 
				buffer = Word_Address(buffer, 0x1000, ReadDataBlock(0x9000, 0x1000)); 
				buffer = Word_Address(buffer, 0x2000, ReadDataBlock(0xa000, 0x1000));
				buffer = Word_Address(buffer, 0x3000, ReadDataBlock(0xb000, 0x1000)); 
				buffer = Word_Address(buffer, 0x4000, ReadDataBlock(0xc000, 0x1000)); 
				buffer = Word_Address(buffer, 0x5000, ReadDataBlock(0xd000, 0x1000)); 
				pb.Value = 2;			


				if (sector==3)
				{
					buffer = Word_Address(buffer, 0x0000, program_data); 
					buffer = Word_Address(buffer, 0x1e00, param_data); 
					buffer = Word_Address(buffer, 0x2e00, target_data); 
				}

				if (sector==4)
				{
					buffer = Word_Address(buffer, 0x3000, program_data); 
					buffer = Word_Address(buffer, 0x4e00, param_data); 
					buffer = Word_Address(buffer, 0x5e00, target_data); 
				}

				Send_Flash_Wr();
				Send_Flash_Data(2);
				Sleep(1100);
				pb.Value = 4;			
	
				for(int i=0; i<96; i++)
				{
					Send_Flash_Wr();
					Send_Flash_Data(0x8000+i*0x100, Word_Address(buffer, i*0x100, i*0x100+0x100), 0x100);
					Do_Sync_Mode();
					Sleep(10*6);
					pb.Value = pb.Value+1;			
				}
			}

			if (sector == 5 | sector == 6)
			{
				// Same read-modify-write using base 0x10000 and block 3.
				buffer = Word_Address(buffer, 0x0000, ReadDataBlock(0x10000, 0x1000)); 
				buffer = Word_Address(buffer, 0x1000, ReadDataBlock(0x11000, 0x1000)); 
				buffer = Word_Address(buffer, 0x2000, ReadDataBlock(0x12000, 0x1000));
				buffer = Word_Address(buffer, 0x3000, ReadDataBlock(0x13000, 0x1000)); 
				buffer = Word_Address(buffer, 0x4000, ReadDataBlock(0x14000, 0x1000)); 
				buffer = Word_Address(buffer, 0x5000, ReadDataBlock(0x15000, 0x1000)); 
				pb.Value = 2;			


				if (sector==5)
				{
					buffer = Word_Address(buffer, 0x0000, program_data); 
					buffer = Word_Address(buffer, 0x1e00, param_data); 
					buffer = Word_Address(buffer, 0x2e00, target_data); 
				}

				if (sector==6)
				{
					buffer = Word_Address(buffer, 0x3000, program_data); 
					buffer = Word_Address(buffer, 0x4e00, param_data); 
					buffer = Word_Address(buffer, 0x5e00, target_data); 
				}

				Send_Flash_Wr();
				Send_Flash_Data(3);
				Sleep(1100);
				pb.Value = 4;			
	
				for(int i=0; i<96; i++)
				{
					Send_Flash_Wr();
					Send_Flash_Data(0x10000+i*0x100, Word_Address(buffer, i*0x100, i*0x100+0x100), 0x100);
					Do_Sync_Mode();
					Sleep(10*6);
					pb.Value = pb.Value+1;			
				}
			}

			if (sector == 7 | sector == 8)
			{
				// Same read-modify-write using base 0x18000 and block 4.
				buffer = Word_Address(buffer, 0x0000, ReadDataBlock(0x18000, 0x1000)); 
				buffer = Word_Address(buffer, 0x1000, ReadDataBlock(0x19000, 0x1000)); 
				buffer = Word_Address(buffer, 0x2000, ReadDataBlock(0x1a000, 0x1000));
				buffer = Word_Address(buffer, 0x3000, ReadDataBlock(0x1b000, 0x1000)); 
				buffer = Word_Address(buffer, 0x4000, ReadDataBlock(0x1c000, 0x1000)); 
				buffer = Word_Address(buffer, 0x5000, ReadDataBlock(0x1d000, 0x1000)); 
				pb.Value = 2;			


				if (sector==7)
				{
					buffer = Word_Address(buffer, 0x0000, program_data); 
					buffer = Word_Address(buffer, 0x1e00, param_data); 
					buffer = Word_Address(buffer, 0x2e00, target_data); 
				}

				if (sector==8)
				{
					buffer = Word_Address(buffer, 0x3000, program_data); 
					buffer = Word_Address(buffer, 0x4e00, param_data); 
					buffer = Word_Address(buffer, 0x5e00, target_data); 
				}

				Send_Flash_Wr();
				Send_Flash_Data(4);
				Sleep(1100);
				pb.Value = 4;			
	
				for(int i=0; i<96; i++)
				{
					Send_Flash_Wr();
					Send_Flash_Data(0x18000+i*0x100, Word_Address(buffer, i*0x100, i*0x100+0x100), 0x100);
					Do_Sync_Mode();
					Sleep(10*6);
					pb.Value = pb.Value+1;			
				}
			}
		}

		private void Sleep(int time)
		{
			Thread.Sleep(time);
		}

		/// <summary>
		/// Returns a new array holding buffer[first] up to buffer[last-1]. For example, first 0x100
		/// and last 0x200 give 256 bytes. The source must hold at least last bytes, or the indexing
		/// throws.
		/// </summary>
		private byte[] Word_Address(byte[] buffer, int first, int last)
		{
			byte[] tempo = new byte[last-first];
			for (int i=0; i<tempo.Length; i++)
				tempo[i] = buffer[first+i];
			return tempo;
		}

		/// <summary>
		/// Copies copyfrom_buffer into original_buffer in place, starting at first, and returns the
		/// same array. The target must have room for the whole source.
		/// </summary>
		private byte[] Word_Address(byte[] original_buffer, int first, byte[] copyfrom_buffer)
		{
			for (int i=0; i<copyfrom_buffer.Length; i++)
				original_buffer[first+i] = copyfrom_buffer[i];
			return original_buffer;
		}
	}
}
