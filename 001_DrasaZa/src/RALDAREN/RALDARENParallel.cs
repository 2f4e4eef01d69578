/*
 * Drives an AD1940 board over a PC parallel port, sending and reading bytes at numbered addresses
 * through a CAD1940Class object that ThreadInit must create before any read or write. Single
 * writes are sent by address range, either straight to the address or as a safeload: values go
 * into the data slots at 2624-2628, target addresses into the slots at 2629-2633, and a write to
 * 2642 fires the transfer. Reads of register and program memory are wrapped in Halt calls. The
 * protected Write and Read helpers are virtual, so the I2C subclass reroutes the transfers that go
 * through them.
 */
using System;
using System.Collections.Specialized;
using Analog.BaseLib.Channel;
using Analog.BaseLib.IC;
using RALDARENLowLevelComms;

namespace DrasaZa.RALDAREN
{
    /// <summary>
    /// ErrorString gathers a trail of "section N ok" markers as calls succeed, and is never cleared
    /// here. controlReg is one shared buffer that serves register numbers 0 and 1 alike.
    /// </summary>
    [PartNumber("AD1940")]
	[PCprotocol("Parallel")]
	[PartProtocol("SPI")]
	public class AD1940EB_Parallel:BaseHWdriver
	{
		public string ErrorString=null;

		protected CAD1940Class lowLevelCom;

		private byte[] controlReg = new byte[2];

		#region Comm initializers

		/// <summary>
		/// Only enables port I/O and reports success. No communication object is built here, so
		/// ThreadInit must still run before any transfer.
		/// </summary>
		public override bool DoCommunicationInit()
		{
			try
			{
				CUtilitiesClass utilityClass1=new CUtilitiesClass();
				utilityClass1.AllowIO();
				ErrorString+="section 1 ok\n";
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Builds the low-level object on portAddress and assigns bit positions 0, 1, 2 and 4 to
		/// the CCLK, CLATCH, CDATA and SDOUT lines. Any exception is swallowed and reported only as
		/// false.
		/// </summary>
		public override bool ThreadInit()
		{
			try
			{
				CUtilitiesClass utilityClass1=new CUtilitiesClass();
				utilityClass1.AllowIO();
				lowLevelCom=new CAD1940Class();
				lowLevelCom.SetPortAddress((ushort)portAddress);
				lowLevelCom.SetCCLKPosition((short)0);
				lowLevelCom.SetCLATCHPosition((short)1);
				lowLevelCom.SetCDATAPosition((short)2);
				lowLevelCom.SetSDOUTPosition((short)4);
				ErrorString+="section 1 ok\n";
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		#region Misc

		/// <summary>
		/// Register numbers above 1 throw, and numbers 0 and 1 both return the same array. The
		/// stored array itself is returned, so a caller that edits it changes the stored state.
		/// </summary>
		public override byte[] GetControlReg(int registerNum)
		{
			if (registerNum>1)
			{
				throw new Exception("Not supported");
			}
			return controlReg;
		}

		/// <summary>
		/// Stores the caller's array reference as the whole control register, whatever its length.
		/// </summary>
		public override void SetControlReg(int registerNum, params byte[] val)
		{
			if (registerNum>1)
			{
				throw new Exception("Not supported");
			}
			controlReg = val;
		}

		#endregion


		#region Write

		/// <summary>
		/// Chooses the byte count by address range. Register and program memory send all values.
		/// The data slots take 5 bytes, address slots and 2642-2645 take 2, and 2646 takes 1. In
		/// mode 1, registers and direct data memory go through SafeLoad instead. Addresses above
		/// 2646 send nothing but still return true.
		/// </summary>
		public override bool Write(Package pack)
		{	
			SetPackPartProtocol(pack);
			ErrorString+="section 2 ok\n";
			//Single Writes
			if (pack.address<=1023)//RegForm
			{
				if (pack.mode==0)//indirect write
				{
					Write((ushort) pack.address,ref pack.values[0],pack.values.Length);
				}
				else if (pack.mode==1)//direct write
				{
					SafeLoad(pack);
				}
			}
			else if (pack.address>=1024 && pack.address<=2559)//Program Memory
			{
				Write((ushort) pack.address,ref pack.values[0],pack.values.Length);
			}
			else if (pack.address>=2560 && pack.address<=2623)//DM Data Direct
			{
				if (pack.mode==0)//indirect write
				{
					Write((ushort) pack.address,ref pack.values[0],5);	
				}
				else if (pack.mode==1)//direct Write
				{
					SafeLoad(pack);
				}
			}
			else if (pack.address>=2624 && pack.address<=2628)//DM Data Indirect Addr w/Mod
			{
				Write((ushort) pack.address,ref pack.values[0],5);
			}
			else if (pack.address>=2629 && pack.address<=2633)//DM Data Indirect Addr w/o Mod
			{
				Write((ushort) pack.address,ref pack.values[0],2);
			}
			else if (pack.address>=2634 && pack.address<=2639)//DM Indirect Addr w/Mod
			{
				Write((ushort) pack.address,ref pack.values[0],2);
			}
			else if (pack.address>=2640 && pack.address<=2641)//DM Indirect Addr w/o Mod
			{	
				Write((ushort) pack.address,ref pack.values[0],2);
			}
			else if (pack.address==2642)//always direct write to burst
			{
				Write((ushort) pack.address,ref pack.values[0],2);
			}
			else if (pack.address>=2643 && pack.address<=2645)
			{
				Write((ushort) pack.address,ref pack.values[0],2);
			}
			else if (pack.address==2646)
			{
				Write((ushort) pack.address,ref pack.values[0],1);
			}
			
			return true;
		}

		/// <summary>
		/// Safe-loads one value per pack through the five data slots (2624-2628) and their five
		/// address slots (2629-2633), then fires the burst by writing to 2642. Packs in another
		/// mode go one by one through the single-package Write.
		/// With more than five packs the values go in groups of five. For example, 12 packs give
		/// parts 2 and rmPacks 2.
		/// </summary>
		public override bool Write(Package[] packs)
		{	
			SetPackPartProtocol(packs);
			
			// Builds one two-byte target address per pack, counting up from the first pack's
			// address. Pack i therefore lands at packs[0].address + i, whatever its own address
			// is.
			byte[] returnAddr = GetReturnDMaddr(packs[0],packs.Length);
			byte[] burstAddr = {2,0x10};
			
			if (packs[0].mode!=1)
			{
				foreach (Package pack in packs)
					Write(pack);
				return true;
			}
			
			if (packs.Length<=5)
			{
				for (int i=0;i<packs.Length;i++)
				{
					// A four-byte value gets a leading zero byte so that it fills the five-byte
					// data slot.
					if (packs[i].values.Length==4)
					{
						byte[] tempVals = new byte[5];
						tempVals[0]=0x00;
						tempVals[1]=packs[i].values[0];
						tempVals[2]=packs[i].values[1];
						tempVals[3]=packs[i].values[2];
						tempVals[4]=packs[i].values[3];

						Write((UInt16)(2624+i), ref tempVals[0], 5);
						Write((UInt16)(2629+i), ref returnAddr[i*2], 2);
					}
					else
					{
						Write((UInt16)(2624+i), ref packs[i].values[0], packs[i].values.Length);
						Write((UInt16)(2629+i), ref returnAddr[i*2], 2);
					}
				}
				Write((UInt16) 2642,ref burstAddr[0],2);
			}
			else
			{
				// For 12 packs, the first two full groups each end with a burst and a status poll.
				// The remaining 2 packs reuse slots 2624-2625 with target addresses from offset
				// parts*10 onward.
				int parts = packs.Length/5;
				int rmPacks = packs.Length%5;
				for (int j=0;j<parts;j++)
				{
					for (int i=0;i<5;i++)
					{
						if (packs[j*5+i].values.Length==4)
						{
							byte[] tempVals = new byte[5];
							tempVals[0]=0x00;
							tempVals[1]=packs[j*5+i].values[0];
							tempVals[2]=packs[j*5+i].values[1];
							tempVals[3]=packs[j*5+i].values[2];
							tempVals[4]=packs[j*5+i].values[3];

							Write((UInt16)(2624+i), ref tempVals[0], 5);
							Write((UInt16)(2629+i), ref returnAddr[j*10+i*2], 2);
						}
						else
						{
							Write((UInt16)(2624+i), ref packs[j*5+i].values[0], packs[j*5+i].values.Length);
							Write((UInt16)(2629+i), ref returnAddr[j*10+i*2], 2);
						}
					}
					Write((UInt16) 2642,ref burstAddr[0],2);
					WaitForFinish();
				}
				for (int i=0;i<rmPacks;i++)
				{
					if (packs[parts*5+i].values.Length==4)
					{
						byte[] tempVals = new byte[5];
						tempVals[0]=0x00;
						tempVals[1]=packs[parts*5+i].values[0];
						tempVals[2]=packs[parts*5+i].values[1];
						tempVals[3]=packs[parts*5+i].values[2];
						tempVals[4]=packs[parts*5+i].values[3];

						Write((UInt16)(2624+i), ref tempVals[0], 5);
						Write((UInt16)(2629+i), ref returnAddr[parts*10+i*2], 2);
					}
					else
					{
						Write((UInt16)(2624+i), ref packs[parts*5+i].values[0], packs[parts*5+i].values.Length);
						Write((UInt16)(2629+i), ref returnAddr[parts*10+i*2], 2);
					}
				}
				Write((UInt16) 2642,ref burstAddr[0],2);
			}
			return true;
		}

		/// <summary>
		/// Unlike Write(Package[]), this sends values unpadded, fires the burst with 0x20 in its
		/// second byte, and builds only five return addresses. More than five mode-1 packs send
		/// nothing.
		/// </summary>
		public bool Write2(Package[] packs)
		{	
			SetPackPartProtocol(packs);
			
			byte[] returnAddr = GetReturnDMaddr(packs[0],5);
			byte[] burstAddr = {2,0x20};
			
			if (packs[0].mode!=1)
			{
				foreach (Package pack in packs)
					Write(pack);
				return true;
			}
			
			if (packs.Length<=5)
			{
				for (int i=0;i<packs.Length;i++)
				{
					Write((UInt16)(2624+i), ref packs[i].values[0], packs[i].values.Length);
					Write((UInt16)(2629+i), ref returnAddr[i*2], 2);
				}
				Write((UInt16) 2642,ref burstAddr[0],2);
			}
			return true;
		}
		#endregion
		
		#region Read
		/// <summary>
		/// Register and program memory reads happen while the core is held by Halt(true) and
		/// released afterwards. For the data-memory ranges with empty branches, nothing is read and
		/// the caller's own bytes come back. A FixInt32Package has its Values refreshed and returns
		/// one truncated double, while other packages return the raw bytes.
		/// </summary>
		public override PackageReturn Read(Package pack)
		{			
			SetPackPartProtocol(pack);
			//Single Reads
			if (pack.address<=1023)//RegForm
			{
				Halt(true);
				Read((ushort) pack.address,ref pack.values[0],pack.values.Length);
				Halt(false);
			}
			else if (pack.address>=1024 && pack.address<=2559)//Program Memory
			{
				Halt(true);
				Read((ushort) pack.address,ref pack.values[0],pack.values.Length);
				Halt(false);
			}
			else if (pack.address>=2560 && pack.address<=2623)//DM Data Direct
			{
			}
			else if (pack.address>=2624 && pack.address<=2628)//DM Data Indirect Addr w/Mod
			{
			}
			else if (pack.address>=2629 && pack.address<=2633)//DM Data Indirect Addr w/o Mod
			{
			}
			else if (pack.address>=2634 && pack.address<=2639)//DM Indirect Addr w/Mod
			{
				Read((ushort) pack.address,ref pack.values[0],pack.values.Length);
			}
			else if (pack.address>=2640 && pack.address<=2641)//DM Indirect Addr w/o Mod
			{	
			}
			else if (pack.address>=2642 && pack.address<=2645)
			{
				Read((ushort) pack.address,ref pack.values[0],pack.values.Length);
			}
			else if (pack.address==2646)
			{
				Read((ushort) pack.address,ref pack.values[0],1);
			}
			
			PackageReturn returnpack = new PackageReturn();
			if (pack.GetType()==typeof(FixInt32Package))
			{
				((FixInt32Package)pack).Values = pack.values;
				returnpack.Name = pack.parameterName;
				returnpack.ReturnData = new double[] {((FixInt32Package)pack).TruncatedValue};
			}
			else
			{
				returnpack.Name = pack.parameterName;
				returnpack.ReturnData = pack.values;
			}
			return returnpack;
		}//end Read(Package Pack)

		/// <summary>
		/// Each pack is read in place into its own values array, and the results are left there.
		/// </summary>
		public override PackageReturn Read(Package[] packs)
		{
			SetPackPartProtocol(packs);
			foreach (Package p in packs)
				Read(p);
			return null;
		}

		/// <summary>
		/// Each pack is read or written straight at its address and length, with no halt and no
		/// safeload. Results are grouped three packs per slot. For example, 7 packs give (7+2)/3 =
		/// 3 slots, and packs 6, 7 and 8 would map to slot 2. A later FixInt32Package in a group
		/// overwrites an earlier one's entry.
		/// </summary>
		public override PackageReturn ReadWrite(Package[] packs)
		{
			SetPackPartProtocol(packs);
			foreach (Package thisPack in packs)
			{
				if (thisPack.read)
				{
					Read((ushort) thisPack.address,ref thisPack.values[0],thisPack.values.Length);
					if (thisPack.GetType()==typeof(FixInt32Package))
					{
						((FixInt32Package)thisPack).Values = thisPack.values;
					}
				}
				else
				{
					Write((ushort) thisPack.address,ref thisPack.values[0],thisPack.values.Length);
				}
			}

			PackageReturn returnpack = new PackageReturn();
			returnpack.Name = packs[0].parameterName;
			returnpack.ReturnData = new double[(packs.Length+2)/3];
			returnpack.ReturnBytes = new object[(packs.Length+2)/3];
			for (int i=0; i<packs.Length;i++)
			{
				if (packs[i].GetType()==typeof(FixInt32Package))
				{
					returnpack.ReturnData.SetValue(((FixInt32Package) packs[i]).TruncatedValue,i/3);
					returnpack.ReturnBytes.SetValue(packs[i].values,i/3);
				}
			}
			return returnpack;
		}//end ReadWrite(Package[] packs)

		#endregion

		#region SPI Utilitiy functions

		/// <summary>
		/// The single path through which the class-level transfers reach the wire. The subclass
		/// overrides it, but SafeLoad, Halt and WaitForFinish call WriteSPI and ReadSPI directly.
		/// </summary>
		protected virtual void Write(ushort adr, ref byte value, int length)
		{
			lowLevelCom.WriteSPI(adr, ref value, length);
			ErrorString+="section 4 ok\n";
		}

		protected virtual void Read(ushort adr, ref byte value, int length)
		{
			lowLevelCom.ReadSPI(adr, ref value, length);
		}

		/// <summary>
		/// Register targets (address 1023 or lower) use 4-byte values, a zero pad byte and burst
		/// byte 0x10. Other targets use 5-byte values and burst byte 0x20. Slot contents are filled
		/// only for addresses up to 1023 and for 2560-2623, and any other address sends zeros.
		/// </summary>
		protected void SafeLoad(Package pack)
		{
			SetPackPartProtocol(pack);
			int numBytes = 0;
			byte[] burstAddr = {2,0x00};
			if (pack.address<=1023)
			{
				numBytes=4;
				burstAddr[1]=0x10;
			}
			else
			{
				numBytes=5;
				burstAddr[1]=0x20;
			}

			// Short case, for at most five values. For address 10 with 8 bytes, parts = 2 and
			// raddr holds 4 bytes, written in one 4-byte transfer starting at 2629. For address
			// 2560 with 7 bytes, parts = 2 and vals is zero-padded to 10 bytes.
			if (pack.values.Length<=5*numBytes)
			{
				int parts = pack.values.Length/(numBytes);
				if ((pack.values.Length%(numBytes))!=0)
					parts++;
				byte[] vals = new byte[parts*numBytes];
				Array.Copy(pack.values, vals, pack.values.Length);
				byte[] raddr = GetReturnDMaddr(pack,parts);
				for (int i=0;i<parts;i++)
				{
					byte[] tValues = new byte[5];
					if (pack.address<=1023)
					{
						tValues[0]=0;
						tValues[1]=vals[i*numBytes];
						tValues[2]=vals[i*numBytes+1];
						tValues[3]=vals[i*numBytes+2];
						tValues[4]=vals[i*numBytes+3];
					}
					else if (pack.address>=2560 && pack.address<=2623)
					{
						tValues[0]=vals[i*numBytes];
						tValues[1]=vals[i*numBytes+1];
						tValues[2]=vals[i*numBytes+2];
						tValues[3]=vals[i*numBytes+3];
						tValues[4]=vals[i*numBytes+4];
					}
					lowLevelCom.WriteSPI((ushort)(2624+i), ref tValues[0], 5);
				}
				lowLevelCom.WriteSPI((ushort)(2629),ref raddr[0],raddr.Length);
				lowLevelCom.WriteSPI((UInt16) 2642,ref burstAddr[0],2);
				return;
			}

			// Long case. For address 10 with 24 bytes, blockSize = 20, blocks = 1 and rmBytes = 4.
			// One full block fires and is polled, then one leftover value goes to slot 2624 with
			// returnAddr[10]. Leftover bytes short of a whole value are dropped by
			// rmBytes/numBytes.
			int blockSize = 5*numBytes;
			int blocks = pack.values.Length/blockSize;
			int rmBytes = pack.values.Length%blockSize;
			byte[] returnAddr = GetReturnDMaddr(pack,pack.values.Length/numBytes);
			for (int j=0;j<blocks;j++)
			{
				for (int i=0;i<5;i++)
				{
					int offset = i*numBytes+j*blockSize;
					byte[] tValues = new byte[5];
					if (pack.address<=1023)
					{
						tValues[0]=0;
						tValues[1]=pack.values[offset];
						tValues[2]=pack.values[offset+1];
						tValues[3]=pack.values[offset+2];
						tValues[4]=pack.values[offset+3];
					}
					else if (pack.address>=2560 && pack.address<=2623)
					{
						tValues[0]=pack.values[offset];
						tValues[1]=pack.values[offset+1];
						tValues[2]=pack.values[offset+2];
						tValues[3]=pack.values[offset+3];
						tValues[4]=pack.values[offset+4];
					}
					lowLevelCom.WriteSPI((ushort)(2624+i), ref tValues[0], 5);
					lowLevelCom.WriteSPI((ushort)(2629+i), ref returnAddr[i*2+j*10], 2);
				}
				lowLevelCom.WriteSPI((UInt16) 2642,ref burstAddr[0],2);
				WaitForFinish();
			}
			if (rmBytes>0)
			{
				for (int i=0;i<rmBytes/numBytes;i++)
				{
					int offset = i*numBytes+blocks*blockSize;
					byte[] tValues = new byte[5];
					if (pack.address<=1023)
					{
						tValues[0]=0;
						tValues[1]=pack.values[offset];
						tValues[2]=pack.values[offset+1];
						tValues[3]=pack.values[offset+2];
						tValues[4]=pack.values[offset+3];
					}
					else if (pack.address>=2560 && pack.address<=2623)
					{
						tValues[0]=pack.values[offset];
						tValues[1]=pack.values[offset+1];
						tValues[2]=pack.values[offset+2];
						tValues[3]=pack.values[offset+3];
						tValues[4]=pack.values[offset+4];
					}
					lowLevelCom.WriteSPI((ushort)(2624+i), ref tValues[0], 5);
					lowLevelCom.WriteSPI((ushort)(2629+i), ref returnAddr[i*2+blocks*10], 2);
				}
				lowLevelCom.WriteSPI((UInt16) 2642,ref burstAddr[0],2);
			}
		}

		/// <summary>
		/// Both states are set by writing two bytes to 2642, the same address that fires safeload
		/// bursts. Halt(false) writes 2,0x00.
		/// </summary>
		public override void Halt(bool OnOff)
		{
			if (OnOff)
			{
				byte[] converterHalt = {0x11,0xC0};
				lowLevelCom.WriteSPI((ushort) 2642,ref converterHalt[0],2);
				ErrorString+="section 3 ok\n";
			}
			else
			{
				byte[] converterReset = {2,0x00};
				lowLevelCom.WriteSPI((UInt16) 2642, ref converterReset[0], 2);
				ErrorString+="section 5 ok\n";
			}
		}

		/// <summary>
		/// Each entry is the address split high byte first. Setting the 15-bit section at bit 0 to
		/// Data + 1 advances the address by one per entry. For example, address 2560 gives
		/// 0x0A,0x00 then 0x0A,0x01.
		/// </summary>
		internal static byte[] GetReturnDMaddr(Package pack, int numRegs)
		{
			byte[] addrs = new byte[2*numRegs];
			BitVector32 vec = new BitVector32((int) pack.address);
			BitVector32.Section addr_low = BitVector32.CreateSection(255);
			BitVector32.Section addr_high = BitVector32.CreateSection(255,addr_low);
			BitVector32.Section chngCounter = BitVector32.CreateSection(32767);
			for (int i=0; i<addrs.Length;i+=2)
			{
				addrs[i]=(byte) vec[addr_high];
				addrs[i+1]=(byte) vec[addr_low];
				vec[chngCounter] = vec.Data + 1;
			}
			return addrs;
		}

		/// <summary>
		/// Reads 2642 up to 1000 times until bit 0x10 of the second byte clears. It returns false
		/// if that bit is still set after the last poll, and the callers here ignore the result.
		/// </summary>
		private bool WaitForFinish()
		{
			byte[]  DSPStatus = new byte[2];
			bool isFinished=false;
			for (int i=0;i<1000 && !isFinished;i++)
			{			
				lowLevelCom.ReadSPI(2642, ref DSPStatus[0], 2); // poll this bit
				byte status = (byte)(DSPStatus[1] & 0x10);
				if (status == 0x0)
					isFinished=true;
			}
			return isFinished;
		}


		#endregion
	}//end AD1940EB_Parallel class

	/// <summary>
	/// Sends the Write and Read helpers over I2C through the same low-level object. Every other
	/// behaviour is inherited unchanged.
	/// </summary>
	public class AD1940EB_Parallel_I2C:AD1940EB_Parallel
	{
		protected override void Write(ushort adr, ref byte value, int length)
		{
			lowLevelCom.WriteI2C(adr, ref value, length);
		}

		protected override void Read(ushort adr, ref byte value, int length)
		{
			lowLevelCom.ReadI2C(adr, ref value, length);
		}
	}

	
}//end namespace
