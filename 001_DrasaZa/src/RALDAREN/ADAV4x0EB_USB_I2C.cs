/*
 * Drives a USB-attached board through the FT_* entry points in AID.dll, speaking I2C to the part.
 * Requests are queued, and FlushBuffer sends the queued bytes from databuffer in one FtWrite call.
 * Reads then poll FtGetStatus until the expected count of bytes is waiting, and fetch those bytes
 * with FtRead. The package address decides how many bytes each write carries. Safeload data is
 * spread over slots 4160 to 4164, with companion bytes at 4165 to 4169 and a closing write to
 * 4178.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

using Analog.BaseLib;
using Analog.BaseLib.Channel;
using Analog.BaseLib.DataManager;
using Analog.BaseLib.IC;


namespace DrasaZa.RALDAREN
{
	[PartNumber("ADAV4x0")]
	[PCprotocol("USB")]
	[PartProtocol("I2C")]
	public partial class ADAV4x0EB_USB_I2C : BaseHWdriver
	{
		#region structs and variables
		protected BitVector32 length;
		/// <summary>
		/// Holds boxed entries. FlushBuffer casts each entry back to byte, so only byte values may
		/// be added.
		/// </summary>
		protected ArrayList databuffer = new ArrayList();
		protected BitVector32 address;
		private BitVector32 control;
		/// <summary>
		/// The low section covers bits 0 to 7 and the high section, chained after it, covers bits 8
		/// to 15. Mask 32767 gives a 15-bit section at bits 0 to 14.
		/// </summary>
		private static BitVector32.Section lowByteSection = BitVector32.CreateSection(255);
		private static BitVector32.Section highByteSection = BitVector32.CreateSection(255, lowByteSection);
		private static BitVector32.Section wordValueSection = BitVector32.CreateSection(32767);
		#endregion

		#region DLLImports
		/// <summary>
		/// The result of FtListDevices is used as a device count. For FtOpen, a result of 0 is
		/// treated as success.
		/// </summary>
		[DllImport("AID.dll", EntryPoint="FT_ListDevices")]
		static extern uint FtListDevices();

		[DllImport("AID.dll", EntryPoint="FT_Open")]
		static extern uint FtOpen();

		[DllImport("AID.dll", EntryPoint="FT_Close")]
		static extern uint FtClose();

		[DllImport("AID.dll", EntryPoint="FT_Write")]
		static extern uint FtWrite([MarshalAs(UnmanagedType.LPArray)] byte[] buffer, ulong length);

		/// <summary>
		/// Fills rxBytes with the count of received bytes waiting, which the read loops compare
		/// against.
		/// </summary>
		[DllImport("AID.dll", EntryPoint="FT_GetStatus")]
		static extern uint FtGetStatus(ref ulong rxBytes, ref ulong txBytes);

		[DllImport("AID.dll", EntryPoint="FT_SetBitMode")]
		static extern uint FtSetBitMode(byte mask, byte enable);

		[DllImport("AID.dll", EntryPoint="FT_Read")]
		static extern uint FtRead([MarshalAs(UnmanagedType.LPArray)] byte[] buffer, ulong length);

		[DllImport("AID.dll", EntryPoint="FT_PurgeRX")]
		static extern uint FtPurgeRX();

		[DllImport("AID.dll", EntryPoint="FT_PurgeTX")]
		static extern uint FtPurgeTX();
		#endregion

		#region	implements 
		/// <summary>
		/// Returns false when no device is listed. If the first open returns 1, the device is
		/// closed and opened again, and true is returned without checking the second status. Any
		/// other nonzero status returns false, and 0 returns true.
		/// </summary>
		public override bool DoCommunicationInit()
		{
			var numDevs = FtListDevices();
			var status = 0u;
			if (numDevs > 0u)
			{
				status = FtOpen();
				if (status == 1u)
				{
					Close();
					status = FtOpen();
					return true;
				}
				if (status > 0u)
				{
					return false;
				}
				// status can only be 0 here, since every nonzero value has already returned.
				if (status == 0u)
				{
					return true;
				}
			}
			return false;
		}


		public override byte[] GetControlReg(int registerNum)
		{
			throw new System.Exception("Not implemented yet");
		}


		public override void SetControlReg(int registerNum, params byte[] val)
		{
			throw new System.Exception("Not implemented yet");
		}


		/// <summary>
		/// Picks the byte count by address. Direct writes at 4096 to 4159, and all writes at 4160
		/// to 4164, carry 5 bytes. Addresses 4165 to 4197 and 4362 to 4371 carry 2, and 4352 to
		/// 4361 carry 1. Lower addresses carry the whole array. For example, address 4170 with four
		/// values queues only 2 of them.
		/// </summary>
		public override bool Write(Package pack)
		{
			SetPackPartProtocol(pack);
            if (pack.address <= 1023)
			{
			    // Below 1024, a mode other than DIRECT or SAFELOAD queues nothing.
			    if (pack.mode == Package.DIRECT)
			    {
                    	  QueueWrite((ushort)pack.address, pack.values, pack.values.Length);
			    }
			    if (pack.mode == Package.SAFELOAD)
			    {
			        	WriteBlock(pack);
			    }
			}
            else if (pack.address >= 1024 & pack.address <= 4095)
			{
				QueueWrite((ushort)pack.address, pack.values, pack.values.Length);
			}
			else if (pack.address >= 4096 & pack.address <= 4159)
			{
			    if (pack.mode == Package.DIRECT)
			    {
			        	QueueWrite((ushort)pack.address, pack.values, 5);
			    }
			    if (pack.mode == Package.SAFELOAD)
			    {
			        	WriteBlock(pack);
			    }
			}
			else if (pack.address >= 4160 & pack.address <= 4164)
			{
				QueueWrite((ushort)pack.address, pack.values, 5);
			}
			else if (pack.address >= 4165 & pack.address <= 4169)
			{
				QueueWrite((ushort)pack.address, pack.values, 2);
			}
			else if (pack.address >= 4170 & pack.address <= 4175)
			{
				QueueWrite((ushort)pack.address, pack.values, 2);
			}
			else if (pack.address >= 4176 & pack.address <= 4177)
			{
				QueueWrite((ushort)pack.address, pack.values, 2);
			}
			else if (pack.address >= 4178 & pack.address <= 4197)
			{
				QueueWrite((ushort)pack.address, pack.values, 2);
			}
			else if (pack.address >= 4352 & pack.address <= 4361)
			{
				QueueWrite((ushort)pack.address, pack.values, 1);
			}
			else if (pack.address >= 4362 & pack.address <= 4371)
			{
				QueueWrite((ushort)pack.address, pack.values, 2);
			}
			// Addresses 4198 to 4351 and those above 4371 queue nothing, yet the flush still
			// happens and true is still returned.
			FlushBuffer();
			return true;
		}


		public override bool Write(Package[] packs)
		{
			SetPackPartProtocol(packs);
			// One companion buffer, built from packs[0] and the package count, serves every
			// package. Package n takes two bytes at offset 2n, which is 10 per full group plus 2
			// per slot. An empty array throws at packs[0].
			var buf = BuildLengthBuffer(packs[0], packs.Length);
			byte[] len_even = { 2, 16 };

			// Mode 1 goes through the safeload slots; packs in any other mode go one by one
			// through the single-package Write.
			if (packs[0].mode == Package.SAFELOAD)
			{
				if (packs.Length <= 5)
				{
					for (int k = 0; k < packs.Length; k++)
					{
						// Four-byte values are widened to five bytes with a leading zero byte.
						// Values of other lengths go out unchanged.
						if (packs[k].values.Length == 4)
						{
							var len_write = new byte[5];
							len_write[0] = 0x00;
							len_write[1] = packs[k].values[0];
							len_write[2] = packs[k].values[1];
							len_write[3] = packs[k].values[2];
							len_write[4] = packs[k].values[3];
							QueueWrite((ushort)(4160 + k), len_write, 5);
							QueueWrite((ushort)(4165 + k), SubArray(buf, k * 2, buf.Length), 2);

						}
						else
						{
							QueueWrite((ushort)(4160 + k), packs[k].values, packs[k].values.Length);
							QueueWrite((ushort)(4165 + k), SubArray(buf, k * 2, buf.Length), 2);
						}
					}
					QueueWrite(4178, len_even, 2);
				}
				else
				{
					// Splits the packages into groups of five plus a remainder. For 12 packages
					// there are 2 full groups and 2 extra, so package 11 goes to slot 4161 and
					// takes companion bytes from offset 22.
					var fullGroups = packs.Length / 5;
					var extra = packs.Length % 5;
					for (int j = 0; j < fullGroups; j++)
					{
						for (int k = 0; k < 5; k++)
						{
							if (packs[j * 5 + k].values.Length == 4)
							{
								var buf4 = new byte[5];
								buf4[0] = 0x00;
								buf4[1] = packs[j * 5 + k].values[0];
								buf4[2] = packs[j * 5 + k].values[1];
								buf4[3] = packs[j * 5 + k].values[2];
								buf4[4] = packs[j * 5 + k].values[3];
								QueueWrite((ushort)(4160 + k), buf4, 5);
								QueueWrite((ushort)(4165 + k), SubArray(buf, j * 10 + k * 2, buf.Length), 2);
							}
							else
							{
								QueueWrite((ushort)(4160 + k), packs[j * 5 + k].values, packs[j * 5 + k].values.Length);
								QueueWrite((ushort)(4165 + k), SubArray(buf, j * 10 + k * 2, buf.Length), 2);
							}
						}
						QueueWrite(4178, len_even, 2);
						// Each full group ends with command 255. The remainder group gets only the
						// 4178 write, which is still queued when the remainder is empty, as with
						// 10 packages.
						QueueCommand(255);
					}
					for (int k = 0; k < extra; k++)
					{
						if (packs[fullGroups * 5 + k].values.Length == 4)
						{
							var buf5 = new byte[5];
							buf5[0] = 0x00;
							buf5[1] = packs[fullGroups * 5 + k].values[0];
							buf5[2] = packs[fullGroups * 5 + k].values[1];
							buf5[3] = packs[fullGroups * 5 + k].values[2];
							buf5[4] = packs[fullGroups * 5 + k].values[3];
							QueueWrite((ushort)(4160 + k), buf5, 5);
							QueueWrite((ushort)(4165 + k), SubArray(buf, fullGroups * 10 + k * 2, buf.Length), 2);
						}
						else
						{
							QueueWrite((ushort)(4160 + k), packs[fullGroups * 5 + k].values, packs[fullGroups * 5 + k].values.Length);
							QueueWrite((ushort)(4165 + k), SubArray(buf, fullGroups * 10 + k * 2, buf.Length), 2);
						}
					}
					QueueWrite(4178, len_even, 2);
				}
			}
			else
			{
				// Each single-package Write flushes its own bytes.
				foreach (Package pack in packs)
					Write(pack);
			}
			FlushBuffer();
			return true;
		}


		/// <summary>
		/// The read request is flushed, and then the driver busy-waits until exactly values.Length
		/// bytes are queued. After 50000 status polls without them (a short or long reply) it gives
		/// up and returns null.
		/// </summary>
		public override PackageReturn Read(Package pack)
		{
			SetPackPartProtocol(pack);
			// All three branches queue the same read, so the address does not change the request.
			if ((pack.address <= 1023))
			{
				QueueRead((ushort)pack.address, pack.values.Length);
			}
			else if (pack.address >= 1024 & pack.address <= 4095)
			{
				QueueRead((ushort)pack.address, pack.values.Length);
			}
			else
			{
				QueueRead((ushort)pack.address, pack.values.Length);
			}
			FlushBuffer();
			ulong rxBytes = 0;
			ulong txBytes = 0;
			FtGetStatus(ref rxBytes, ref txBytes);
			var expected = pack.values.Length;
			var polls = 0;
			while ((long)rxBytes != expected)
			{
				FtGetStatus(ref rxBytes, ref txBytes);
				if (++polls > 50000)
					return null;
			}
			var rtnpack = new PackageReturn();
			rtnpack.Name = pack.parameterName;
			// At this point rxBytes equals expected. A zero-length request skips FtRead, and the
			// result then carries only Name.
			var buf = new byte[rxBytes];
			if (rxBytes > 0)
			{
				FtRead(buf, rxBytes);
				// The exact type test sends subclasses of FixInt32Package down the raw-bytes
				// branch.
				if (pack.GetType() == typeof(FixInt32Package))
				{
					((FixInt32Package)pack).Values = buf;
					rtnpack.ReturnData = new double[1];
					rtnpack.ReturnData.SetValue(((FixInt32Package)pack).TruncatedValue, 0);
				}
				else
				{
					pack.values = buf;
					// The new array is replaced at once by buf, so ReturnData and pack.values hold
					// the same received array.
					rtnpack.ReturnData = new Byte[expected];
					rtnpack.ReturnData = buf;
				}
			}
			return rtnpack;
		}


		/// <summary>
		/// Returns null without queuing, sending or reading anything.
		/// </summary>
		public override PackageReturn Read(Package[] packs)
		{
			return null;
		}


		public override PackageReturn ReadWrite(Package[] packs)
		{
			int expected = 0;
			SetPackPartProtocol(packs);
			// Packages are queued in array order. Each read adds its length to expected, each
			// write queues its full values, and one flush sends it all.
			foreach (var package in packs)
			{
				if (package.read)
				{
					QueueRead((ushort)package.address, package.values.Length);
					expected += package.values.Length;
				}
				else
				{
					QueueWrite((ushort)package.address, package.values, package.values.Length);
				}
			}
			FlushBuffer();
			ulong rxBytes = 0;
			ulong txBytes = 0;
			FtGetStatus(ref rxBytes, ref txBytes);
			// The wait is the sum of all read lengths. With no reads it exits only once the
			// receive queue is empty. As in Read, it gives null after 50000 polls.
			var polls = 0;
			while ((long)rxBytes != expected)
			{
				FtGetStatus(ref rxBytes, ref txBytes);
				if (++polls > 50000)
					return null;
			}
			var rtnpack = new PackageReturn();
			// The result holds one slot per three packages (a last triple may be shorter). Package
			// j fills slot j/3, so a later package in a triple overwrites an earlier one.
			rtnpack.ReturnData = new double[(packs.Length + 2) / 3];
			rtnpack.ReturnBytes = new object[(packs.Length + 2) / 3];
			rtnpack.Name = packs[0].parameterName;
			var buf = new byte[rxBytes];
			// offset walks through the received bytes in package order, and only read packages use
			// them up. For example, with reads of 4 and 2 bytes around a write, the first read
			// gets bytes 0 to 3 and the third package gets bytes 4 and 5.
			var offset = 0;
			if (rxBytes > 0)
			{
				FtRead(buf, rxBytes);
				for (int j = 0; j < packs.Length; j++)
				{
					if (packs[j].read)
					{
						// This test also accepts subclasses, but the result slots below take only
						// the exact type. Those slots include write packages of that type, which
						// report the values they were given.
						if (packs[j] is FixInt32Package)
							((FixInt32Package)packs[j]).Values = SubArray(buf, offset, (offset + packs[j].values.Length));
						else
							packs[j].values = SubArray(buf, offset, (offset + packs[j].values.Length));
						offset += packs[j].values.Length;
					}
					if (packs[j].GetType() == typeof(FixInt32Package))
					{
						rtnpack.ReturnData.SetValue(((FixInt32Package)packs[j]).TruncatedValue, j / 3);
						rtnpack.ReturnBytes.SetValue(packs[j].values, j / 3);
					}
				}
			}
			return rtnpack;
		}


		/// <summary>
		/// Addresses up to 1023 put 4 bytes per slot behind a zero byte and send 16 as the second
		/// 4178 byte. Other addresses put 5 bytes per slot and send 32. Write calls this only for
		/// addresses up to 1023 or 4096 to 4159, the two cases the slot-filling branches handle.
		/// </summary>
		private void WriteBlock(Package pack)
		{
			var index = 0;
			byte[] len_even = { 2, 16 };
			SetPackPartProtocol(pack);
			if (pack.address <= 1023)
			{
				index = 4;
				len_even[1] = 16;
			}
			else
			{
				index = 5;
				len_even[1] = 32;
			}
			// A short block is rounded up to whole slots. For example, 13 bytes at index 4 need 4
			// slots, and the last slot is filled out with zeros.
			if (pack.values.Length <= 5 * index)
			{
				var lenway = pack.values.Length / index;
				if ((pack.values.Length % index) != 0)
				{
					lenway++;
				}
				var buf = BuildLengthBuffer(pack, lenway);
				// Array.Resize pads a zero-filled copy, which leaves pack.values at its original
				// length.
				var values = pack.values;
				Array.Resize(ref values, lenway * index);
				for (int j = 0; j < lenway; j++)
				{
					var len_write = new byte[5];
					if (pack.address <= 1023)
					{
						len_write[0] = 0x00;
						len_write[1] = values[j * index];
						len_write[2] = values[j * index + 1];
						len_write[3] = values[j * index + 2];
						len_write[4] = values[j * index + 3];
					}
					else if (pack.address >= 4096 & pack.address <= 4159)
					{
						len_write[0] = values[j * index];
						len_write[1] = values[j * index + 1];
						len_write[2] = values[j * index + 2];
						len_write[3] = values[j * index + 3];
						len_write[4] = values[j * index + 4];
					}
					QueueWrite((ushort)(4160 + j), len_write, 5);
				}
				// In this path the whole companion buffer goes out as one write starting at 4165.
				QueueWrite(4165, buf, buf.Length);
				QueueWrite(4178, len_even, 2);
				return;
			}
			// For example, 48 bytes at index 4 give chunkSize 20, seq 2 and extra 8. That makes
			// two full groups and then two slots, with companion bytes built for 12 slots.
			var chunkSize = 5 * index;
			var seq = pack.values.Length / chunkSize;
			var extra = pack.values.Length % chunkSize;
			var buf1 = BuildLengthBuffer(pack, (pack.values.Length / index));
			for (int k = 0; k < seq; k++)
			{
				for (int j = 0; j < 5; j++)
				{
					var len_write = new byte[5];
					if (pack.address <= 1023)
					{
						len_write[0] = 0x00;
						len_write[1] = pack.values[j * index + k * chunkSize];
						len_write[2] = pack.values[j * index + k * chunkSize + 1];
						len_write[3] = pack.values[j * index + k * chunkSize + 2];
						len_write[4] = pack.values[j * index + k * chunkSize + 3];
					}
					else if (pack.address >= 4096 & pack.address <= 4159)
					{
						len_write[0] = pack.values[j * index + k * chunkSize];
						len_write[1] = pack.values[j * index + k * chunkSize + 1];
						len_write[2] = pack.values[j * index + k * chunkSize + 2];
						len_write[3] = pack.values[j * index + k * chunkSize + 3];
						len_write[4] = pack.values[j * index + k * chunkSize + 4];
					}
					QueueWrite((ushort)(4160 + j), len_write, 5);
					// Slot j of group k takes its companion bytes from offset k*10 + j*2.
					QueueWrite((ushort)(4165 + j), SubArray(buf1, j * 2 + k * 10, buf1.Length), 2);
				}
				QueueWrite(4178, len_even, 2);
				// Each full group ends with command 20.
				QueueCommand(20);
			}
			if (extra > 0)
			{
				// The remainder fills extra / index slots, starting again at 4160.
				for (int k = 0; k < extra / index; k++)
				{
					var buf3 = new byte[5];
					if (pack.address <= 1023)
					{
						buf3[0] = 0x00;
						buf3[1] = pack.values[k * index + seq * chunkSize];
						buf3[2] = pack.values[k * index + seq * chunkSize + 1];
						buf3[3] = pack.values[k * index + seq * chunkSize + 2];
						buf3[4] = pack.values[k * index + seq * chunkSize + 3];
					}
					else if (pack.address >= 4096 & pack.address <= 4159)
					{
						buf3[0] = pack.values[k * index + seq * chunkSize];
						buf3[1] = pack.values[k * index + seq * chunkSize + 1];
						buf3[2] = pack.values[k * index + seq * chunkSize + 2];
						buf3[3] = pack.values[k * index + seq * chunkSize + 3];
						buf3[4] = pack.values[k * index + seq * chunkSize + 4];
					}
					QueueWrite((ushort)(4160 + k), buf3, 5);
					QueueWrite((ushort)(4165 + k), SubArray(buf1, k * 2 + seq * 10, buf1.Length), 2);
				}
				QueueWrite(4178, len_even, 2);
			}
		}


		/// <summary>
		/// Queues 0x11 0xC0 at 4178 when OnOff is true, and 0x02 0x00 otherwise. Nothing is sent
		/// until the next FlushBuffer.
		/// </summary>
		public override void Halt(bool OnOff)
		{
			if (OnOff)
			{
				byte[] value = {0x11, 0xC0};
				QueueWrite(4178, value, 2);
			}
			else
			{
				byte[] value = {0x02, 0x00};
				QueueWrite(4178, value, 2);
			}
		}
		#endregion


		#region private methods
		/// <summary>
		/// An empty queue still leads to a zero-length FtWrite. The queue is cleared whatever
		/// FtWrite returns.
		/// </summary>
		void FlushBuffer()
		{
			var buffer = new byte[databuffer.Count];
			for (int i = 0; i < databuffer.Count; i++)
			{
				buffer[i] = (byte)databuffer[i];
			}
			FtWrite(buffer, (ulong)databuffer.Count);
			databuffer.Clear();
		}


		/// <summary>
		/// Queues the byte 4 followed by the command byte.
		/// </summary>
		void QueueCommand(byte command)
		{
			databuffer.Add((byte)4);
			databuffer.Add(command);
		}
		#endregion


		public void Close()
		{
			FtClose();
		}

		/// <summary>
		/// Copies from start up to but not including end. Callers pass source.Length as end and
		/// then use only the first two bytes. If end is below start, the negative size throws
		/// OverflowException.
		/// </summary>
		byte[] SubArray(byte[] source, int start, int end)
		{
			var buffer = new byte[end - start];
			var length = buffer.Length;
			for (int i = 0; i < length; i++)
			{
				buffer[i] = source[start + i];
			}
			return buffer;
		}
	}
}
