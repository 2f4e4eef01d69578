/*
 * Drives the AD1953 evaluation board over USB through the functions imported from AID.dll, routing
 * each Package by its address to decide how many bytes to send or request. Bytes pending in
 * databuffer are sent by process_buffer in one FT_Write near the end of each Write, Read and
 * ReadWrite call. Reads of addresses up to 255 and 512 to 1024 are wrapped in a
 * Halt(true)/Halt(false) pair. Safeload data is staged five entries at a time in addresses 274 to
 * 278, each batch followed by a {2,0} write to address 256. Read and ReadWrite then poll
 * FT_GetStatus until the expected byte count is waiting and fetch it with FT_Read.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Collections;
using System.Windows.Forms;
using Analog.BaseLib.Channel;
using Analog.BaseLib.IC;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// Summary description for AD1953EB_USB_LowLevel.
	/// </summary>
	[PartNumberAttribute("AD1953")]
	[PCprotocolAttribute("USB")]
	[PartProtocolAttribute("SPI")]
	public partial class AD1953EB_USB : BaseHWdriver
	{
		#region  imported DLL commands
		[DllImport("AID.dll")]
		private static extern uint FT_ListDevices ();
		[DllImport("AID.dll")]
		private static extern uint FT_Open ();
		[DllImport("AID.dll")]
		private static extern uint FT_Close ();
		[DllImport("AID.dll")]
		private static extern uint FT_Write ([MarshalAs(UnmanagedType.LPArray)]byte[] Input, ulong ByteToWrite);
		[DllImport("AID.dll")]
		private static extern uint FT_GetStatus (ref ulong RxBytes, ref ulong TxBytes);
		[DllImport("AID.dll")]
		private static extern uint FT_SetBitMode (byte Mask, byte Enable);
		[DllImport("AID.dll")]
		private static extern uint FT_Read ([MarshalAs(UnmanagedType.LPArray)]byte[] Result, ulong Rx_buffSize);
		[DllImport("AID.dll")]
		private static extern uint FT_PurgeRX ();
		[DllImport("AID.dll")]
		private static extern uint FT_PurgeTX ();
		#endregion

		private BitVector32 control_reg;
		private BitVector32 regaddress;
		/// <summary>
		/// length is a 10-bit section (values 0 to 1023) and regAddress is a 1-bit section placed
		/// directly above it, at bit 10.
		/// </summary>
		private static BitVector32.Section length = BitVector32.CreateSection(1023);
		private static BitVector32.Section regAddress=BitVector32.CreateSection(1,length);
		/// <summary>
		/// Entries are stored boxed as byte, and process_buffer unboxes each one as byte, so only
		/// byte values may be added here; an int would throw on unboxing.
		/// </summary>
		protected ArrayList databuffer = new ArrayList();

		#region Base Class Overrides
		//==========================================================
		//OpenComms
		//Open the port and associated Com parameters

		public override bool DoCommunicationInit() 
		{
			//Call external function to communicate with USB
			uint DevNum=FT_ListDevices();
			uint success=0;
			// With no listed device it fails without opening. An FT_Open result of 1 leads to
			// Close and a second FT_Open, then returns true. A result of 0 succeeds, and any other
			// value fails.
			if(DevNum>0)
			{
				success=FT_Open();
				if(success==1)
				{
					Close();
					success=FT_Open();
					return true;
				}
				else if (success<0)
				{
					return false;
				}
				else if (success==0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		
		public override byte[] GetControlReg(int registerNum)
		{
			throw(new Exception("Not implemented yet"));
		}

		public override void SetControlReg(int registerNum, params byte[] val)
		{
			throw(new Exception("Not implemented yet"));
		}

		//Do a single write
		public override bool Write(Package pack)
		{
			base.SetPackPartProtocol(pack);

			// The address decides the byte count. Up to 255 is direct or safeload data, 256 to 257
			// send two bytes, 258 to 265 three, 266 to 273 two, and 274 to 278 nothing. 512 to
			// 1024 send the whole values array.
			if(pack.address <= 255)
			{
				if(pack.mode==Package.DIRECT)
				{
					write((ushort)pack.address, pack.values,pack.values.Length);
				}
				if(pack.mode==Package.SAFELOAD)
				{
					send_eeprom(pack);
				}
			}
			else if(pack.address==256 |pack.address==257)
			{
				write((ushort)pack.address, pack.values,2);
			}
			else if((pack.address>=258)&(pack.address<=265))
			{
				write((ushort)pack.address, pack.values,3);
			}
			else if((pack.address>=266)&(pack.address<=273))
			{
				write((ushort)pack.address, pack.values,2);
			}
			else if((pack.address>=274)&(pack.address<=278))
			{
			}
			else if ((pack.address>=512)&(pack.address<=1024))
			{
				write((ushort)pack.address, pack.values,pack.values.Length);
			}
			// Runs whether or not a branch matched, and the method returns true in every case.
			process_buffer();
			return true;
		}

		public override bool Write(Package[] packs)
		{
			base.SetPackPartProtocol(packs);

			// The first pack's mode decides for the whole array. In safeload mode every pack must
			// carry at least three values, since values[0..2] follow the address byte in each
			// 4-byte entry.
			if(packs[0].mode==Package.SAFELOAD)
			{
				if(packs.Length<=5)
				{
					for (int i=0; i<packs.Length;i++)
					{
						byte[] tmp=new byte[4];
						tmp[0]=(byte)packs[i].address;
						tmp[1]=packs[i].values[0];
						tmp[2]=packs[i].values[1];
						tmp[3]=packs[i].values[2];
						write((ushort)(274+i),tmp,4);
					}
					byte[] control={2,0};
					write((ushort)256,control,2);

				}
				else
				{
					// Example: 12 packs give LoopCount 2 and Remainder 2. Packs 0 to 4 and then 5
					// to 9 each fill slots 274 to 278, each batch followed by {2,0} to 256 and the
					// 4,0xFF pair. Packs 10 and 11 then go to 274 and 275 before the final {2,0}.
					int LoopCount=packs.Length/5;
					int Remainder=packs.Length%5;
					for (int i=0; i<LoopCount; i++)
					{
						for (int j=0; j<5; j++)
						{
							byte[] tmp=new byte[4];
							// Each pack's own address is sent; anything above 255 wraps when cast
							// to a byte.
							tmp[0]=(byte)packs[i*5+j].address;
							tmp[1]=packs[i*5+j].values[0];
							tmp[2]=packs[i*5+j].values[1];
							tmp[3]=packs[i*5+j].values[2];
							write((ushort)(274+j),tmp,4);
						}
						byte[] control={2,0};
						write((ushort)256,control,2);
						// Appends the bytes 4 and 0xFF after each full batch; the partial batch
						// after the loop gets none.
						addSingleByteToDatabuffer(0xFF);
					}
					for (int i=0;i<Remainder;i++)
					{
						byte[] tmp=new byte[4];
						tmp[0]=(byte)packs[LoopCount*5+i].address;
						tmp[1]=packs[LoopCount*5+i].values[0];
						tmp[2]=packs[LoopCount*5+i].values[1];
						tmp[3]=packs[LoopCount*5+i].values[2];
						write((ushort)(274+i),tmp,4);
					}
					byte[] controlEnd={2,0};
					write((ushort)256,controlEnd,2);

				}
			}
			else
			{
				// Outside safeload mode each pack is sent at its own address with its full length,
				// with no range routing and no Halt.
				for (int i=0; i<packs.Length; i++)
				{
					write((ushort)packs[i].address,packs[i].values,packs[i].values.Length);
				}
			}
			process_buffer();
			return true;
		}


		public override PackageReturn Read(Package pack)
		{
			base.SetPackPartProtocol(pack);

			// For 256/257 and 266 to 273 only 2 bytes are requested, while the wait below expects
			// pack.values.Length bytes, so values should hold 2 bytes for those addresses.
			if(pack.address <= 255)
			{
				Halt(true);
				read((ushort)pack.address,pack.values.Length);
				Halt(false);
			}
			else if (pack.address==256 |pack.address==257)
			{
				read((ushort)pack.address,2);
			}
			else if((pack.address>=258)&(pack.address<=265))
			{
				read((ushort)pack.address,pack.values.Length);
			}
			else if((pack.address>=266)&(pack.address<=273))
			{
				read((ushort)pack.address,2);
			}
			else if((pack.address>=274)&(pack.address<=278))
			{
				read((ushort)pack.address,pack.values.Length);
			}
			else if ((pack.address>=512)&(pack.address<=1024))
			{
				Halt(true);
				read((ushort)pack.address,pack.values.Length);
				Halt(false);
			}
			else
			{
				read((ushort)pack.address,pack.values.Length);
			}
			process_buffer();

			ulong RxBytes = 0;
			ulong TxBytes = 0;
			FT_GetStatus (ref RxBytes, ref TxBytes);
			// The caller states the reply size by sizing pack.values to the number of bytes
			// expected.
			int numRegs = pack.values.Length;
			// This polls until exactly the expected count arrives; a reply that is short or long
			// gives null after 50000 polls.
			int polls = 0;
			while ((long)RxBytes != numRegs)
			{
				FT_GetStatus (ref RxBytes, ref TxBytes);
				if (++polls > 50000)
					return null;
			}

			PackageReturn ret = new PackageReturn();
			ret.Name = pack.parameterName;
			// If the count is zero, FT_Read is skipped and the returned PackageReturn has only
			// Name set.
			byte[] tmpResult = new byte[RxBytes];
			if(RxBytes>0)
			{
				FT_Read(tmpResult, RxBytes); 
				// Only the exact FixInt32Package type is converted: its raw bytes go into Values
				// and the single returned double is its TruncatedValue. Any other type, subclasses
				// included, gets the raw bytes in both pack.values and ReturnData.
				if(pack.GetType()==typeof(FixInt32Package))
				{
					((FixInt32Package)pack).Values = tmpResult;
					ret.ReturnData = new double[1];
					ret.ReturnData.SetValue(((FixInt32Package)pack).TruncatedValue, 0);
				}
				else
				{
					pack.values = tmpResult;
					ret.ReturnData = new byte[numRegs];
					ret.ReturnData = tmpResult;
				}
			}
			return ret;
	
	
	}
		
		
		public override PackageReturn Read(Package[] packs)
		{
			return null;
		}

		public override PackageReturn ReadWrite(Package[] packs)
		{
			// Packs are issued in order, reads and writes mixed, and flushed together.
			// numReadBytes totals the lengths of the read packs so the reply can be split back in
			// that same order.
			int numReadBytes=0;
			base.SetPackPartProtocol(packs);

			foreach(Package pack in packs)
			{
				if(pack.read)
				{
					read((ushort)pack.address,pack.values.Length);
					numReadBytes+=pack.values.Length;
				}
				else
				{
					write((ushort)pack.address,pack.values,pack.values.Length);
				}
			}
			process_buffer();

			ulong RxBytes = 0;
			ulong TxBytes = 0;
			FT_GetStatus (ref RxBytes, ref TxBytes);
			// The expected count is the sum of every read package's length; as in Read, the loop
			// gives null after 50000 polls.
			int polls = 0;
			while ((long)RxBytes != numReadBytes)
			{
				FT_GetStatus (ref RxBytes, ref TxBytes);
				if (++polls > 50000)
					return null;
			}

			PackageReturn ret = new PackageReturn();
			// Results are stored two packages per slot at index i/2, so the packs are taken to
			// come in pairs (a last one may stand alone).
			ret.ReturnData = new double[(packs.Length+1)/2];
			ret.Name = packs[0].parameterName;
			byte[] tmpResult = new byte[RxBytes];
			// offset walks tmpResult in pack order. With read packs of 4 and 3 bytes, the first
			// gets bytes 0 to 3 and the second bytes 4 to 6; write packs do not move it.
			int offset=0;
			if(RxBytes>0)
			{
				FT_Read(tmpResult, RxBytes);
				for(int i=0; i<packs.Length; i++)
				{
					if(packs[i].read)
					{
						if(packs[i] is FixInt32Package)
							((FixInt32Package)packs[i]).Values = getBytes(tmpResult, offset, offset+packs[i].values.Length);
						else
							packs[i].values = getBytes(tmpResult, offset, offset+packs[i].values.Length);
						offset+=packs[i].values.Length;
					}
					// Written FixInt32Package packs report a TruncatedValue here too. When both
					// packs of a pair produce one, the later overwrites the earlier in slot i/2;
					// for example, packs 2 and 3 both land in slot 1.
					if(packs[i].GetType()==typeof(FixInt32Package))
					{
						ret.ReturnData.SetValue(((FixInt32Package)packs[i]).TruncatedValue, i/2);
					}
				}
			}
			return ret;
		}

		#endregion
		/// <summary>
		/// Splits one safeload package's values into 3-byte entries, each tagged with the low byte
		/// of pack.address plus the entry index. Values are consumed only in whole triples.
		/// </summary>
		private void send_eeprom(Package pack)
		{
			base.SetPackPartProtocol(pack);

			if (pack.values.Length<=15)
			{
				byte[] tmp=new byte[4];
				// Up to 15 values make at most five triples, which fill slots 274 to 278 in a
				// single batch.
				for (int i=0; i<(pack.values.Length/3);i++)
				{
					tmp[0]=(byte)((int)pack.address+i);
					tmp[1]=pack.values[3*i];
					tmp[2]=pack.values[1+3*i];
					tmp[3]=pack.values[2+3*i];
					write((ushort)(274+i),tmp,4);
				}
				byte[] control={2,0};
				write((ushort)256,control,2);
			}
			else
			{
				// Example: 20 values give LoopCount 1 and Remainder 5. Values 0 to 14 go out as
				// addresses +0 to +4 in slots 274 to 278, and one more entry from values 15 to 17
				// goes to slot 274 as address +5.
				int LoopCount=pack.values.Length/15;
				int Remainder=pack.values.Length%15;
				byte[] tmp=new byte[4];
				for (int i=0; i<LoopCount; i++)
				{
					for (int j=0; j<5; j++)
					{
						tmp[0]=(byte)((int)pack.address+i*5+j);
						tmp[1]=pack.values[3*j+15*i];
						tmp[2]=pack.values[1+3*j+15*i];
						tmp[3]=pack.values[2+3*j+15*i];
						write((ushort)(274+j),tmp,4);
					}
					byte[] control={2,0};
					write((ushort)256,control,2);
					addSingleByteToDatabuffer(0xFF);
				}
				for (int i=0;i<Remainder/3;i++)
				{
					tmp[0]=(byte)((int)pack.address+LoopCount*5+i);
					tmp[1]=pack.values[15*LoopCount+i*3];
					tmp[2]=pack.values[1+15*LoopCount+i*3];
					tmp[3]=pack.values[2+15*LoopCount+i*3];
					write((ushort)(274+i),tmp,4);
				}
				byte[] controlEnd={2,0};
				write((ushort)256,controlEnd,2);
			}
		}

		/// <summary>
		/// Halt(true) writes {4,0} to address 256 and appends the 4,0xFF pair; Halt(false) writes
		/// {0,0}. Neither calls process_buffer, so a caller must flush afterwards.
		/// </summary>
		public override void Halt(bool OnOff)
		{
			if(OnOff)
			{
				byte[] control_reg_tmp={4,0};
				write((ushort)256,control_reg_tmp,2);
				addSingleByteToDatabuffer(0xFF);	
			}
			else
			{
				byte[] control_reg_tmp={0,0};
				write((ushort)256,control_reg_tmp,2);
			}
		}

		private void process_buffer()
		{
			// Each queued entry is sent exactly once and the list is emptied. An empty buffer
			// still produces a zero-length FT_Write call.
			byte[] tmpbuff = new byte[databuffer.Count];
			for(int i=0;i<databuffer.Count;i++)
			{
				tmpbuff[i] = (byte)databuffer[i];
			}
			FT_Write(tmpbuff, (ulong)databuffer.Count);
			databuffer.Clear();

		}

		/// <summary>
		/// Queues a two-byte unit: the value 4 followed by Input.
		/// </summary>
		private void addSingleByteToDatabuffer(byte Input)
		{
			databuffer.Add((byte)4);
			databuffer.Add(Input);
		}

		public void Close()
		{
			FT_Close();
		}

		#region Unit operation

		/// <summary>
		/// endIndex is exclusive: (buf, 4, 7) returns the 3 bytes buf[4], buf[5] and buf[6].
		/// </summary>
		private byte[] getBytes(byte[] source, int startIndex, int endIndex)
		{
			byte[] tmp = new byte[endIndex-startIndex];
			for(int i=0; i<tmp.Length; i++)
			{
				tmp[i] = source[startIndex+i];
			}
			return tmp;
		}

		#endregion


	}
}
