/*
 * Drives a board through the FT_ functions exported by AID.dll. Each public write or read builds
 * its commands and ends with Flush, which sends everything held in databuffer in one FT_Write
 * call. Reads then poll FT_GetStatus until the expected number of reply bytes is waiting, and
 * fetch them with FT_Read. Write picks a fixed byte count from the target address range. Safeload
 * writes fill up to five data slots at SAF_LS_0 and their address slots at SAF_LSL_0, then write a
 * control word to SP0SR0_0 that has the controlRegs bytes ORed in. DoCommunicationInit has to
 * succeed before any of this can reach the device.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Analog.BaseLib.IC;
using Analog.BaseLib.Channel;

namespace DrasaZa.RALDAREN
{
    /// <summary>
    /// RALDAREN BaseHWdriver for USB comms to the AD1940EB evelopment board.
    /// </summary>
    [PartProtocol ("SPI"), PartNumber ("AD1940"), PCprotocol ("USB")]
	public partial class AD1940EB_USB : BaseHWdriver
	{
		/// <summary>
		/// Holds the two bytes ORed into the SP0SR0 control word on every safeload and multi-pack
		/// write; both are 0 until set through SetControlReg.
		/// </summary>
		byte[] controlRegs = new byte[2];
		protected BitVector32 length;
		protected BitVector32 address;
		private BitVector32 statusBits;

		#region EntryPoints into DLL
		[DllImport("AID.dll")]
		private static extern uint FT_ListDevices();

		[DllImport("AID.dll")]
		private static extern uint FT_Open();

	
		[DllImport("AID.dll")]
		private static extern uint FT_Close();


		[DllImport("AID.dll")]
		private static extern uint FT_Write
			( 
			[MarshalAs(UnmanagedType.LPArray)]byte[] buffer,ulong length
			);

			
		[DllImport("AID.dll")]
		private static extern uint FT_GetStatus(ref ulong rxBytes,ref ulong txBytes);



		[DllImport("AID.dll")]
		private static extern uint FT_SetBitMode(byte mask,byte enable);


		[DllImport("AID.dll")]
		private static extern uint FT_Read(
			[MarshalAs(UnmanagedType.LPArray)]byte[] buffer,ulong length);


		[DllImport("AID.dll")]
		private static extern uint FT_PurgeRX();

		[DllImport("AID.dll")]
		private static extern uint FT_PurgeTX();


		#endregion

		public AD1940EB_USB()
		{
		}


		/// <summary>
		/// Opens the device only if FT_ListDevices reports at least one. An open status of 0 gives
		/// true, 1 leads to a close and a second open followed by true, and any other status gives
		/// false.
		/// </summary>
		public override bool DoCommunicationInit()
		{
			uint numDevs=FT_ListDevices();
			uint	status=0;
			
			if (numDevs>0)
			{
				status=FT_Open();
				if (status==0x01)
				{

					this.Close ();
					status=FT_Open();
					return true;
				}
				else if (status>0)
					return false;
				else if (status==0)
					return true;
			}
			return false;
		}

		#region IBaseHWcomms methods

	
		/// <summary>
		/// Any registerNum up to 1, including negative numbers, returns the same two-byte array;
		/// only numbers above 1 throw.
		/// </summary>
		public override byte[] GetControlReg(Int32 registerNum)
		{
			if (registerNum>1)
				throw (new Exception("Not supported"));
			else
				return this.controlRegs;

		}

		/// <summary>
		/// Replaces the whole array rather than one byte. Write(Package[]) and SafeLoad later index
		/// [0] and [1], so val needs at least two bytes.
		/// </summary>
		public override void SetControlReg(Int32 registerNum,params byte[] val)
		{
			if (registerNum>1)
				throw (new Exception("Not supported"));
			else
				controlRegs=val;
		}

		/// <summary>
		/// Both DIRECT and SAFELOAD packs addressed from 1024 to 2559 take the same full-length
		/// write. Addresses above 2646 queue nothing, but Flush still runs.
		/// </summary>
		public override bool Write(Package pack)
		{
			this.SetPackPartProtocol(pack);
			if (pack.address<=1023)
			{
				if (pack.mode==Package.DIRECT)
					WriteData((ushort) pack.address,pack.values,pack.values.Length);

				if (pack.mode==Package.SAFELOAD)
					SafeLoad(pack);

			}
			else
				if ((pack.address>=1024)&(pack.address<=2559))
			{
				WriteData((ushort) pack.address,pack.values,pack.values.Length);
			}
			else
				if ((pack.address>=2560)&(pack.address<=2623))
			{

				// A direct write here always sends 5 bytes, whatever the length of values.
				if (pack.mode==Package.DIRECT)
					WriteData((ushort)pack.address,pack.values,5);

				if (pack.mode==Package.SAFELOAD)
					SafeLoad(pack);
			}
			else
				if ((pack.address>=2624)&(pack.address<=2628))
			{

				// These ranges are the safeload data slots (SAF_LS_0, 5 bytes each), the safeload
				// address slots (SAF_LSL_0, 2 bytes each) and the control words from SP0SR0_0 (2
				// bytes).
				WriteData((ushort) pack.address,pack.values,5);
			}
			else
				if ((pack.address>=2629)&(pack.address<=2633))
			{
				WriteData((ushort)pack.address,pack.values,2);
			}
			else
				if ((pack.address>=2634)&(pack.address<=2639))
			{
				WriteData((ushort)pack.address,pack.values,2);
			}
			else
				if ((pack.address>=2640)&(pack.address<=2641))
			{
				WriteData((ushort)pack.address,pack.values,2);
			}
			else
				if ((pack.address>=2642)&(pack.address<=2645))
			{
				WriteData((ushort)pack.address,pack.values,2);
			}
			else
				if ((pack.address==2646))
			{
				WriteData((ushort)pack.address,pack.values,1);
			}

			Flush();
			return true;
		}

		/// <summary>
		/// Only packs[0].mode decides the path, so the mode of every other pack is ignored.
		/// GetAddresses is expected to supply two address bytes per pack, and pack i's pair starts
		/// at offset i*2.
		/// </summary>
		public override bool Write(Package[] packs)
		{
			SetPackPartProtocol(packs);
			byte[] addresses=GetAddresses(packs[0],packs.Length);

			// The first control byte carries the gate bit and the second carries the loop bit,
			// each ORed with the matching controlRegs byte.
			byte[] st={(byte)(SPORT0_GATE_B|controlRegs[0]),(byte)(SPORT0_LOOP_B|controlRegs[1])};
			if (packs[0].mode==Package.SAFELOAD)
			{
				if (packs.Length<=5)
				{
					for(int i=0;i<packs.Length;i++)
					{
						// A 4-byte value gets a leading zero byte so that it fills the 5-byte
						// slot.
						if (packs[i].values.Length==4)
						{
							// take first byte of long word and discard
							byte[] temp={0,packs[i].values[0],packs[i].values[1],packs[i].values[2],packs[i].values[3]};
							WriteData((ushort)(SAF_LS_0+i),temp,5);
							WriteData((ushort)(SAF_LSL_0+i),SubByteArray(addresses,i*2,addresses.Length),2);
						}
						else
						{
							WriteData((ushort)(SAF_LS_0+i),packs[i].values,packs[i].values.Length);
							WriteData((ushort)(SAF_LSL_0+i),SubByteArray(addresses,i*2,addresses.Length),2);
						}
						
						
					}
					WriteData(SP0SR0_0,st,2);
				}
				else
				{
					// Example: 12 packs give ss=2 and extra=2. Packs 0–4 and 5–9 each fill slots
					// 0–4 and are triggered, with address offsets 0 and 10. Packs 10 and 11 then
					// go to slots 0 and 1 at offsets 20 and 22.
					int ss=packs.Length/5;
					int extra=packs.Length%5;
					
					
					for(int ii=0;ii<ss;ii++)
					{
						for(int i=0;i<5;i++)
						{
							if (packs[ii*5+i].values.Length==4)
							{
								// take first byte of long word and discard
								byte[] temp={0,packs[ii*5+i].values[0],packs[ii*5+i].values[1],packs[ii*5+i].values[2],packs[ii*5+i].values[3]};
								WriteData((ushort)(SAF_LS_0+i),temp,5);
								WriteData((ushort)(SAF_LSL_0+i),SubByteArray(addresses,ii*10+i*2,addresses.Length),2);
							}
							else
							{
								WriteData((ushort)(SAF_LS_0+i),packs[ii*5+i].values,packs[ii*5+i].values.Length);
								WriteData((ushort)(SAF_LSL_0+i),SubByteArray(addresses,ii*10+i*2,addresses.Length),2);
							}
						}
						WriteData(SP0SR0_0,st,2);
						// A wait code follows each full group so that the next group's slot writes
						// come after the triggered load.
						WriteWait(255);
					}
					
					for(int i=0;i<extra;i++)
					{
						if (packs[ss*5+i].values.Length==4)
						{
							// take first byte of long word and discard
							byte[] temp={0,packs[ss*5+i].values[0],packs[ss*5+i].values[1],packs[ss*5+i].values[2],packs[ss*5+i].values[3]};
							WriteData((ushort)(SAF_LS_0+i),temp,5);
							WriteData((ushort)(SAF_LSL_0+i),SubByteArray(addresses,ss*10+i*2,addresses.Length),2);
						}
						else
						{
							WriteData((ushort)(SAF_LS_0+i),packs[ss*5+i].values,packs[ss*5+i].values.Length);
							WriteData((ushort)(SAF_LSL_0+i),SubByteArray(addresses,ss*10+i*2,addresses.Length),2);
						}
					}
					// This final trigger is queued even when extra is 0.
					WriteData(SP0SR0_0,st,2);
				}
			}
			else
			{
				// Every Write(pack) flushes on its own, so the Flush below finds databuffer
				// already emptied by them.
				foreach (Package pack in packs)
					Write(pack);
			}
			Flush();
			return true;
		}

		
		/// <summary>
		/// Read registers from any address in ADSP, single pack version
		/// </summary>
		public override PackageReturn Read(Package pack)
		{
			this.SetPackPartProtocol(pack);
			// DSP memory ranges are read between Halt(true) and Halt(false). Both halt commands
			// are queued and sent by the single Flush below, together with the read request.
			if (pack.address<=1023)
			{
				Halt(true);
				ReadData((System.UInt16)pack.address,pack.values.Length);
				Halt(false);
			}
			else
				if ((pack.address>=1024)&(pack.address<=2559))
			{
				Halt(true);
				ReadData((System.UInt16)pack.address,pack.values.Length);
				Halt(false);
			}
			else
				if ((pack.address>=2560)&(pack.address<=2623))
			{
			}
			else
				if ((pack.address>=2624)&(pack.address<=2628))
			{
			}
			else
				if ((pack.address>=2629)&(pack.address<=2633))
			{
			}
			else
				if ((pack.address>=2634)&(pack.address<=2639))
			{
				// Several ranges queue no read at all. If pack.values is not empty, the poll below
				// then times out and the method returns null.
				ReadData((System.UInt16)pack.address,pack.values.Length);
			}
			else
				if ((pack.address>=2640)&(pack.address<=2641))
			{
			}
			else
				if ((pack.address>=2642)&(pack.address<=2645))
			{
				ReadData((System.UInt16)pack.address,pack.values.Length);
			}
			else
				if ((pack.address==2646))
			{
				ReadData((System.UInt16)pack.address,1);
			}
			Flush();
			ulong rxBytes=0;
			ulong txBytes=0;
			
			// Polls until the receive queue holds exactly the expected byte count. After 50000
			// status polls without it (no read was queued, or the reply is short or long) the read
			// gives up and returns null.
			FT_GetStatus(ref rxBytes,ref txBytes);

			// The expected count comes from values.Length and not from the count that was
			// requested. For address 2646, one byte is requested, so values should hold exactly
			// one byte.
			int expected=pack.values.Length;
			int polls=0;
			while ((long)rxBytes!=expected)
			{
				FT_GetStatus(ref rxBytes,ref txBytes);
				if (++polls>50000)
					return null;
			}

			PackageReturn r=new PackageReturn();
			r.Name =pack.parameterName;
			byte[] temp=new byte[rxBytes];
			if (rxBytes>0)
			{
				FT_Read(temp,rxBytes);

				// Test if FixInt then convert
				if (pack.GetType() == typeof (FixInt32Package))
				{
					((FixInt32Package) pack).Values = temp;
					r.ReturnData=new double[1];
					r.ReturnData.SetValue(((FixInt32Package) pack).TruncatedValue,0);
					r.ReturnBytes=new object[1];
					r.ReturnBytes.SetValue(temp,0);
				}
				else
				{
					pack.values=temp;
					r.ReturnData =temp;
					r.ReturnBytes=temp;
				}
			}
		
			return r;
		}

		
		/// <summary>
		/// Multi pack read is not supported by this board
		/// </summary>
		/// <param name="packs"></param>
		/// <returns>Always null</returns>
		public override PackageReturn Read(Package[] packs)
		{
			return null;
		}

		/// <summary>
		/// Write to and Read from any number of registers from any address in ADSP, multi pack version
		/// </summary>
		/// <param name="packs"></param>
		/// <returns><see cref="PackageReturn"/></returns>
		public override PackageReturn ReadWrite(Package[] packs)
		{
			SetPackPartProtocol(packs);
			int expected=0;
			// Reads and writes are queued in pack order. expected adds up only the lengths of the
			// read packs, because writes produce no reply bytes.
			foreach (Package p in packs)
			{ 
				if (p.read)
				{
					ReadData((System.UInt16)p.address,p.values.Length);
					expected+=p.values.Length ;
				}
				else
					WriteData((System.UInt16)p.address,p.values,p.values.Length);                  
			}
			Flush();

			ulong rxBytes=0;
			ulong txBytes=0;
			
			// As in Read, a reply that never reaches the expected count gives null after 50000 polls.
			FT_GetStatus(ref rxBytes,ref txBytes);
			int polls=0;
			while  ((long)rxBytes!=expected)
			{
				FT_GetStatus(ref rxBytes,ref txBytes);
				if (++polls>50000)
					return null;
			}

			PackageReturn r=new PackageReturn();
			// One result is kept per three packs (a last group may be shorter); the value of pack i
			// goes to slot i/3, so later packs in a group overwrite earlier ones.
			r.ReturnData=new double[(packs.Length+2)/3];
			r.ReturnBytes=new object[(packs.Length+2)/3];
			r.Name =packs[0].parameterName;
			byte[] temp=new byte[rxBytes];
			int counter=0;
			if (rxBytes>0)
			{
				FT_Read(temp,rxBytes);
				// The reply is split in pack order, and counter moves on by each read pack's
				// length. Only packs whose exact type is FixInt32Package write into the result
				// arrays, so other slots keep their default values.
				for (int i=0;i<packs.Length;i++)
				{
					if (packs[i].read)
					{
						if (packs[i] is FixInt32Package)
							((FixInt32Package) packs[i]).Values = SubByteArray(temp,counter,counter+packs[i].values.Length);
						else
							packs[i].values = SubByteArray(temp,counter,counter+packs[i].values.Length);
						counter +=packs[i].values.Length;
					}

					if (packs[i].GetType() == typeof (FixInt32Package))
					{
						r.ReturnData.SetValue(((FixInt32Package)packs[i]).TruncatedValue,i/3);
						r.ReturnBytes.SetValue(packs[i].values,i/3);
					}
				}
			}

			
			return r;
		}
		#endregion

		#region Protected stuff
		/// <summary>
		/// Write calls this only for addresses up to 1023 or from 2560 to 2623. For any other
		/// address, ps stays all zeros.
		/// </summary>
		protected virtual void SafeLoad(Package pack)
		{
			SetPackPartProtocol(pack);
			int bytesPerAddress=0;

			byte[] st={(byte)(SPORT0_GATE_B|controlRegs[0]),controlRegs[1]};

			// Words at addresses up to 1023 are 4 bytes, are padded to 5 and use the loop bit. All
			// other words are 5 bytes and use the astrobe bit.
			if (pack.address<=1023)
			{
				bytesPerAddress=4;
				st[1]=(byte)(SPORT0_LOOP_B|st[1]);
			}
			else
			{
				bytesPerAddress=5;
				st[1]=(byte)(SPORT0_ASTROBE_B|st[1]);
			}

			if (pack.values.Length<=5*bytesPerAddress)
			{
				// padc is the word count rounded up. Example: 8 bytes at address 100 give padc=2,
				// so slot 0 gets {0,b0,b1,b2,b3} and slot 1 gets {0,b4,b5,b6,b7}.
				int padc=pack.values.Length/bytesPerAddress;
				if ((pack.values.Length%bytesPerAddress)!=0)
					padc++;
				
				byte[] paddress=GetAddresses(pack,padc);
				for(int i=0;i<padc;i++)
				{
					byte[] ps=new byte[5];
					//change for 5 byte regs
					if (pack.address<=1023)
					{
						ps[0]=0x00;
						ps[1]=pack.values[i*bytesPerAddress]; 
						ps[2]=pack.values[i*bytesPerAddress+1]; 
						ps[3]=pack.values[i*bytesPerAddress+2]; 
						ps[4]=pack.values[i*bytesPerAddress+3]; 
					}
					else
						if ((pack.address>=2560)&(pack.address<=2623))
					{
						ps[0]=pack.values[i*bytesPerAddress]; 
						ps[1]=pack.values[i*bytesPerAddress+1]; 
						ps[2]=pack.values[i*bytesPerAddress+2]; 
						ps[3]=pack.values[i*bytesPerAddress+3]; 
						ps[4]=pack.values[i*bytesPerAddress+4]; 
					}
					// append ps to the end of data even if not full

					WriteData((ushort)(SAF_LS_0+i),ps,5);
				}
				// copy address bytes
				WriteData(SAF_LSL_0,paddress,paddress.Length);

				//Write proper control word
				WriteData(SP0SR0_0,st,2);
			}
			else
			{
				// Each group holds five words. Example: 48 bytes at address 0 give groups of 20
				// bytes, ss=2 and extra=8. Two full groups are sent, then 2 remainder words take
				// slots 0 and 1, whose address pairs start at offsets 20 and 22 in paddress.
				int intermediateflushpoints=5*bytesPerAddress;
				int ss=pack.values.Length/intermediateflushpoints;
				int extra=pack.values.Length%intermediateflushpoints;

				byte[] paddress=GetAddresses(pack,pack.values.Length/bytesPerAddress);
				for(int i=0;i<ss;i++)
				{
					for(int j=0;j<5;j++)
					{
						byte[] ps=new byte[5];
						//change for 5 byte regs
						if (pack.address<=1023)
						{
							ps[0]=0x00;
							ps[1]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints]; 
							ps[2]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints+1]; 
							ps[3]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints+2]; 
							ps[4]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints+3]; 
						}
						else
							if ((pack.address>=2560)&(pack.address<=2623))
						{
							ps[0]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints]; 
							ps[1]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints+1]; 
							ps[2]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints+2]; 
							ps[3]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints+3]; 
							ps[4]=pack.values[(j)*bytesPerAddress+i*intermediateflushpoints+4]; 
						}
						WriteData((ushort)(SAF_LS_0+j),ps,5);
						WriteData((ushort)(SAF_LSL_0+j),SubByteArray(paddress,(j*2+i*10),paddress.Length),2);
					}
					//Write proper control word
					//Timer ensures command is not sent too fast
					WriteData(SP0SR0_0,st,2);
					WriteWait(20);
				}
				// A final trigger is queued only when leftover bytes exist, unlike the multi-pack
				// Write.
				if (extra>0)
				{
					for(int i=0;i<extra/bytesPerAddress;i++)
					{
						byte[] ps=new byte[5];
						//change for 5 byte regs
						if (pack.address<=1023)
						{
							ps[0]=0x00;
							ps[1]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints]; 
							ps[2]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints+1]; 
							ps[3]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints+2]; 
							ps[4]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints+3]; 
						}
						else
							if ((pack.address>=2560)&(pack.address<=2623))
						{
							ps[0]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints]; 
							ps[1]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints+1]; 
							ps[2]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints+2]; 
							ps[3]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints+3]; 
							ps[4]=pack.values[(i)*bytesPerAddress+ss*intermediateflushpoints+4]; 
						}
						WriteData((ushort)(SAF_LS_0+i),ps,5);
						WriteData((ushort)(SAF_LSL_0+i),SubByteArray(paddress,(i*2+ss*10),paddress.Length),2);
					}
					WriteData(SP0SR0_0,st,2);
				}
				
			}
		}

		/// <summary>
		/// Neither control word here includes controlRegs. Both are queued only and are sent by the
		/// caller's Flush.
		/// </summary>
		public override void Halt(bool OnOff)
		{
			if (OnOff)
			{
				WriteData(SP0SR0_0,new byte[]{0x11,0xC0},2);
			}
			else
			{
				//SPORT gate on, loop off, astrobe off
				WriteData(SP0SR0_0,new byte[]{SPORT0_GATE_B,0x00},2);
			}

		}

		/// <summary>
		/// Each item is unboxed with a (byte) cast. An item stored as a boxed int would throw
		/// InvalidCastException, so databuffer must hold only boxed bytes.
		/// </summary>
		protected void Flush()
		{
			byte[] temp = new byte[databuffer.Count];
			for (int i=0;i<databuffer.Count;i++)
				temp[i]=(byte) databuffer[i];
			FT_Write(temp, (uint) databuffer.Count);
			databuffer.Clear();
		}

		#region Utilities

		/// <summary>
		/// Queues the WAIT code followed by its one-byte argument, so the wait lands between the
		/// commands around it in the stream that Flush sends.
		/// </summary>
		protected void WriteWait(byte microseconds)
		{
			databuffer.Add(WAIT	);      
			databuffer.Add(microseconds	);      
			
		}

		
		public void Close()
		{
			FT_Close();
		}
		/// <summary>
		/// Copies source[start] up to but not including source[end]. Example: start 2 and end 6
		/// give 4 bytes. An end smaller than start throws on the negative array size.
		/// </summary>
		private byte[] SubByteArray(byte[] source,int start,int end)
		{
			byte[] result =new byte[end-start];
			for(int i=0;i<result.Length;i++)
				result[i]=source[start+i];
			return result;
		}

		protected ArrayList databuffer=new ArrayList();
		#endregion

		#region Byte codes
		// one byte codes for instructions
		private const byte WAIT = 0x04;

		#region SPORT port bits
		private const byte
			SPORT0_ASTROBE_B= 0x20,
			SPORT0_LOOP_B	= 0x10,
			SPORT0_GATE_B	= 0x02;
		#endregion
		#endregion

		#region BitVectors

		// dspMode
		private static BitVector32.Section dspcountersClear = BitVector32.CreateSection(0xff);
		/// <summary>
		/// This section is chained after dspcountersClear, so it takes bits 8–15 while
		/// dspcountersClear takes bits 0–7. addrincr starts a new 15-bit section at bit 0.
		/// </summary>
		private static BitVector32.Section sportwordwidth = BitVector32.CreateSection(0xff,dspcountersClear);
		private static BitVector32.Section addrincr = BitVector32.CreateSection(0x7fff);
		
		#endregion

   		/// <summary>
   		/// Five data slots start at 2624 and five address slots at 2629. These match the 5-byte and
   		/// 2-byte write ranges in Write.
   		/// </summary>
   		private const ushort  
			SAF_LS_0=2624,
			SAF_LSL_0=2629,
			SP0SR0_0=2642;
			
		#endregion
	}
}
