/*
 * Drives the AD1954 evaluation board through the parallel port. Each register transfer is handed
 * to a CAD1953_54Class object as an SPI write or read, given a register address, a reference to
 * the first data byte and a byte count. DoCommunicationInit only enables port I/O; ThreadInit also
 * creates and configures lowLevelCom, so it must run before Write, Read or Halt. Safeload entries
 * are staged at addresses 265 to 269. After each full batch of five, the code polls address 256 up
 * to 100 times for the value 1 before continuing.
 */
using System;
using RALDARENLowLevelComms;
using Analog.BaseLib.Channel;
using Analog.BaseLib.IC;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// Summary description for AD1954EB_Parallel.
	/// </summary>
	[PartNumberAttribute("AD1954")]
	[PCprotocolAttribute("Parallel")]
	[PartProtocolAttribute("SPI")]
	public class AD1954EB_Parallel : BaseHWdriver
	{
		/// <summary>
		/// Null until ThreadInit succeeds, and every transfer method and Halt dereference it.
		/// </summary>
		private CAD1953_54Class lowLevelCom;

		#region Base Class Overrides
		//==========================================================
		//OpenComms
		//Open the port and associated Com parameters
		public override bool DoCommunicationInit() 
		{
			//Call external function to communicate with Parallel port
			try
			{
				CUtilitiesClass utils = new CUtilitiesClass();
				utils.AllowIO();
				return true;
			}
			catch{return false;}
		}

		public override bool ThreadInit()
		{
			// Any exception, including one from AllowIO or the setters, makes ThreadInit return
			// false.
			try
			{
				CUtilitiesClass utils = new CUtilitiesClass();
				utils.AllowIO();
				lowLevelCom = new CAD1953_54Class();
				lowLevelCom.SetPortAddress((ushort)portAddress);
	            // The pin positions 0, 1, 2 and 4 are assigned to CCLK, CLATCH, CDATA and SDOUT.
	            lowLevelCom.SetCCLKPosition(0);
				lowLevelCom.SetCLATCHPosition(1);
				lowLevelCom.SetCDATAPosition(2);
				lowLevelCom.SetSDOUTPosition(4);
				return true;
			}
			catch{return false;}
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

			// Every branch passes ref pack.values[0], so values must hold at least one element.
			// 258 to 260 send three bytes, 256/257 and 261 to 264 two, and 265 to 269 nothing. 0
			// to 255 direct and 512 to 1024 send the full length.
			if(pack.address <= 255)
			{
				if(pack.mode==Package.DIRECT)
				{
					lowLevelCom.WriteSPI((ushort)pack.address, ref(pack.values[0]), pack.values.Length);
				}
				if(pack.mode==Package.SAFELOAD)
				{
					send_eeprom(pack);
				}	
			}
			else if(pack.address==256 | pack.address==257)
			{
				lowLevelCom.WriteSPI((ushort)pack.address, ref(pack.values[0]), 2);
			}
			else if((pack.address>=258)&(pack.address<=260))
			{
				lowLevelCom.WriteSPI((ushort)pack.address, ref(pack.values[0]), 3);
			}
			else if((pack.address>=261)&(pack.address<=264))
			{
				lowLevelCom.WriteSPI((ushort)pack.address, ref(pack.values[0]), 2);
			}
			else if((pack.address>=265)&(pack.address<=269))
			{
			}
			else if ((pack.address>=512)&(pack.address<=1024))
			{
				lowLevelCom.WriteSPI((ushort)pack.address, ref(pack.values[0]), pack.values.Length);
			}
			return true;
		}

		public override bool Write(Package[] packs)
		{
			base.SetPackPartProtocol(packs);

			// Uses the same batching as send_eeprom but with one entry per pack. The first pack's
			// mode applies to all, and each pack supplies its address plus values[0..2], five per
			// batch at 265 to 269, then {2,0} to 256.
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
						lowLevelCom.WriteSPI((ushort)(265+i),ref(tmp[0]),4);
					}
					byte[] control={2,0};
					lowLevelCom.WriteSPI((ushort)256,ref(control[0]),2);

				}
				else
				{
					int LoopCount=packs.Length/5;
					int Remainder=packs.Length%5;
					for (int i=0; i<LoopCount; i++)
					{
						for (int j=0; j<5; j++)
						{
							byte[] tmp=new byte[4];
							tmp[0]=(byte)packs[i*5+j].address;
							tmp[1]=packs[i*5+j].values[0];
							tmp[2]=packs[i*5+j].values[1];
							tmp[3]=packs[i*5+j].values[2];
							lowLevelCom.WriteSPI((ushort)(265+j),ref(tmp[0]),4);
						}
						byte[] control={2,0};
						lowLevelCom.WriteSPI((ushort)256,ref(control[0]),2);		
						// Reads one byte from 256 up to 100 times and stops early when it is 1.
						// After 100 misses it moves on without error.
						byte eeprom_done=0;
						for (int j=0;j<100;j++)
						{
							lowLevelCom.ReadSPI((ushort)256,ref eeprom_done,1);
							if(eeprom_done==1)
								break;
						}
					}
					// The last partial batch and the final trigger are not followed by a poll.
					for (int i=0;i<Remainder;i++)
					{
						byte[] tmp=new byte[4];
						tmp[0]=(byte)packs[LoopCount*5+i].address;
						tmp[1]=packs[LoopCount*5+i].values[0];
						tmp[2]=packs[LoopCount*5+i].values[1];
						tmp[3]=packs[LoopCount*5+i].values[2];
						lowLevelCom.WriteSPI((ushort)(265+i),ref(tmp[0]),4);
					}
					byte[] controlEnd={2,0};
					lowLevelCom.WriteSPI((ushort)256,ref(controlEnd[0]),2);
				}

			}
			else
			{
				// Other modes fall back to one single-pack Write per pack, so each pack gets that
				// overload's address routing.
				foreach(Package pack in packs)
					Write(pack);
			}
			return true;
		}

		public override PackageReturn Read(Package pack)
		{
			base.SetPackPartProtocol(pack);

			// Reads of 0 to 255 and 512 to 1024 are bracketed by Halt(true) and Halt(false).
			// 256/257 read one byte, 261 to 264 three, and 258 to 260 and 265 to 269 read nothing.
			if(pack.address <= 255)
			{
				Halt(true);
				lowLevelCom.ReadSPI((ushort)pack.address,ref(pack.values[0]), pack.values.Length);
				Halt(false);
			}
			else if (pack.address==256 |pack.address==257)
			{
				lowLevelCom.ReadSPI((ushort)pack.address, ref(pack.values[0]), 1);
			}
			else if((pack.address>=258)&(pack.address<=260))
			{
			}
			else if((pack.address>=261)&(pack.address<=264))
			{
				lowLevelCom.ReadSPI((ushort)pack.address, ref(pack.values[0]), 3);
			}
			else if((pack.address>=265)&(pack.address<=269))
			{
			}
			else if ((pack.address>=512)&(pack.address<=1024))
			{
				Halt(true);
				lowLevelCom.ReadSPI((ushort)pack.address,ref(pack.values[0]),pack.values.Length);
				Halt(false);
			}
			// Returns null in every case, so callers get nothing back through a PackageReturn.
			return null;
		}


		public override PackageReturn Read(Package[] packs)
		{
			base.SetPackPartProtocol(packs);

			// Each pack goes through the single-pack Read, with its own Halt pair where its range
			// calls for one.
			foreach(Package pack in packs)
				Read(pack);
			return null;
		}

		#endregion
		private void send_eeprom(Package pack)
		{
			base.SetPackPartProtocol(pack);

			if (pack.values.Length<=15)
			{
				byte[] tmp=new byte[4];
				for (int i=0; i<(pack.values.Length/3);i++)
				{
					tmp[0]=(byte)((int)pack.address+i);
					tmp[1]=pack.values[3*i];
					tmp[2]=pack.values[1+3*i];
					tmp[3]=pack.values[2+3*i];
					lowLevelCom.WriteSPI((ushort)(265+i),ref (tmp[0]),4);
				}
				byte[] control={2,0};
				lowLevelCom.WriteSPI((ushort)256,ref(control[0]),2);
			}
			else
			{
				// Example: 18 values give LoopCount 1 and Remainder 3. Values 0 to 14 fill 265 to
				// 269 as addresses +0 to +4, and the 100-try poll runs. Values 15 to 17 then go to
				// 265 as address +5 before the final {2,0}.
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
						lowLevelCom.WriteSPI((ushort)(265+j),ref (tmp[0]),4);
					}
					byte[] control={2,0};
					lowLevelCom.WriteSPI((ushort)256,ref(control[0]),2);
					byte eeprom_done=0;
					for (int j=0;j<100;j++)
					{
						lowLevelCom.ReadSPI((ushort)256,ref eeprom_done,1);
						if(eeprom_done==1)
							break;
					}

				}
				for (int i=0;i<Remainder/3;i++)
				{
					tmp[0]=(byte)((int)pack.address+LoopCount*5+i);
					tmp[1]=pack.values[15*LoopCount+i*3];
					tmp[2]=pack.values[1+15*LoopCount+i*3];
					tmp[3]=pack.values[2+15*LoopCount+i*3];
					lowLevelCom.WriteSPI((ushort)(265+i),ref (tmp[0]),4);
				}
				byte[] controlEnd={2,0};
				lowLevelCom.WriteSPI((ushort)256,ref(controlEnd[0]),2);

			}
		}

		/// <summary>
		/// Halt(true) writes {4,0} to 256, then polls a one-byte read of 256 up to 1000 times until
		/// it returns 2. After 1000 misses it returns without error. Halt(false) writes {0,0} with
		/// no check.
		/// </summary>
		public override void Halt(bool OnOff)
		{
			int tries=0;
			if(OnOff)
			{
				byte[] control_reg_tmp={4,0};
				byte control_reg_check=0;
				lowLevelCom.WriteSPI((ushort)256,ref(control_reg_tmp[0]),2);
				for (int i=0;i<1000;i++)
				{
					tries=i;
					lowLevelCom.ReadSPI((ushort)256,ref control_reg_check,1);
					if(control_reg_check==2)
						break;
				}
			}
			else
			{
				byte[] control_reg_tmp={0,0};
				lowLevelCom.WriteSPI((ushort)256,ref(control_reg_tmp[0]),2);
			}
		}
	}
}
