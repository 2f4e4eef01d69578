using System;
using Analog.BaseLib.IC;
using Analog.BaseLib.Channel;
using RALDARENLowLevelComms;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// RALDAREN BaseHWdriver for Parallel port comms to the AD1953 or AD1954 evaluation boards
	/// </summary>
	[PCprotocol ("Parallel"), PartProtocol ("SPI"), PartNumber ("AD1953")]
	public class AD1953EB_Parallel : BaseHWdriver
	{
		protected CAD1953_54Class lowLevelCom;
		#region comms init
		/// <summary>
		/// Do communication initialization
		/// </summary>
		/// <returns>Indicates success</returns>
		public override bool DoCommunicationInit()
		{
            try
            {
                // Succeeds only if port I/O can be granted; any exception means the board cannot
                // be used.
                CUtilitiesClass test = new CUtilitiesClass();
                test.AllowIO();
                return true;
            }
            catch
            {
                return false;
            }

		}

		/// <summary>
		/// Init any threadsafe objects
		/// </summary>
		/// <remarks>
		/// <para>Always call this method to get around the issues of objects that will not work over a thread boundary</para>
		/// <para>Overide for custom versions, must call base class version first as this checks for permissions etc</para></remarks>
		public override bool ThreadInit()
		{
            try
            {
                CUtilitiesClass test = new CUtilitiesClass();
                test.AllowIO();

                // The port object is built on the thread that will use it, with the clock, latch,
                // data and output bit positions on the port.
                lowLevelCom = new CAD1953_54Class();
                lowLevelCom.SetPortAddress((ushort)portAddress);
                lowLevelCom.SetCCLKPosition(0);
                lowLevelCom.SetCLATCHPosition(1);
                lowLevelCom.SetCDATAPosition(2);
                lowLevelCom.SetSDOUTPosition(4);
                return true;
            }
            catch
            {
                return false;
            }
		}
		#endregion

		#region IBaseHWcomms methods

		/// <summary>
		/// Allows retrieval of platorms internal control registers, RALDAREN use only
		/// </summary>
		/// <param name="registerNum">4RALDAREN use only</param>
		/// <returns></returns>
		public override byte[] GetControlReg(Int32 registerNum)
		{
			throw (new Exception("Not implemented yet"));

		}

		/// <summary>
		/// Allows setup of platorms internal control registers, RALDAREN use only
		/// </summary>
		/// <param name="registerNum">4RALDAREN use only</param>
		/// <param name="val">4RALDAREN use only</param>
		public override void SetControlReg(Int32 registerNum,params byte[] val)
		{
			throw (new Exception("Not implemented yet"));
		}

		/// <summary>
		/// Write to any register in DSP or serial port, single pack version
		/// </summary>
		/// <param name="pack"><see cref="Package"/></param>
		public override bool Write(Package pack)
		{
			this.SetPackPartProtocol(pack);
			// Addresses up to 255 are parameter memory; 256 and 257 are the 2-byte control
			// registers, and 274 to 278 are the safeload slots.
			if ((pack.address<=255))
			{
				if (pack.mode==Package.DIRECT)
					lowLevelCom.WriteSPI((ushort)pack.address,ref pack.values[0],pack.values.Length);

				if (pack.mode==Package.SAFELOAD)
					SafeLoad(pack);

			}
			else
			{
				if (pack.address==256 | pack.address==257)
					lowLevelCom.WriteSPI((ushort)pack.address,ref pack.values[0],2);

				if ((pack.address>=258)&(pack.address<=265))
				{
					lowLevelCom.WriteSPI((ushort)pack.address,ref pack.values[0],3);
				}

				if ((pack.address>=266)&(pack.address<=273))
				{
					lowLevelCom.WriteSPI((ushort)pack.address,ref pack.values[0],2);
				}

				if ((pack.address>=274)&(pack.address<=278))
				{
				}

				if ((pack.address>=512)&(pack.address<=1024))
				{
					        lowLevelCom.WriteSPI((ushort)pack.address,ref pack.values[0],pack.values.Length);
				}
			}
			return true;
		}

		/// <summary>
		/// Write to any register in DSP or serial port, multi pack version
		/// </summary>
		/// <param name="packs"><see cref="Package"/></param>
		public override bool Write(Package [] packs)
		{
			SetPackPartProtocol(packs);
			if (packs[0].mode == Package.SAFELOAD)
			{
				if (packs.Length<=5)
				{
					for (int i = 0;i<packs.Length;i++)
					{
						// Each slot takes 4 bytes: a 1-byte target address and a 3-byte value, so
						// addresses above 255 are truncated.
						byte[] temp={((byte)packs[i].address),packs[i].values[0],packs[i].values[1],packs[i].values[2]};
						lowLevelCom.WriteSPI((ushort)(274 + i),ref temp[0],4);
					}
					byte[] st={2,0};

					// Writing 2 to control register 256 commits all loaded slots at once.
					lowLevelCom.WriteSPI((ushort)(256),ref st[0],2);

				}
				else
				{
					int ss=packs.Length/5;
					int extra=packs.Length%5;
					
					for(int i=0;i<ss;i++)
					{
						for(int j=0;j<5;j++)
						{
							byte[] temp={((byte)packs[i*5+j].address),packs[(i*5+j)].values[0],packs[(i*5+j)].values[1],packs[(i*5+j)].values[2]};
							lowLevelCom.WriteSPI((ushort)(274 + j),ref temp[0],4);


						}
						byte[] temp2={2,0};
						lowLevelCom.WriteSPI((ushort)256,ref temp2[0],2);
						byte b=0;
						// Polls register 256 up to 100 times for 1 before reusing the slots; the
						// loop stops either way, so a missed flag is not reported.
						for (int w=0;((w<100) && (b!=0x01)) ;w++)
							lowLevelCom.ReadSPI((ushort)256, ref b, 1);
					}

					for(int i=0;i<extra;i++)
					{
						byte[] temp={((byte)packs[ss*5+i].address),packs[(ss*5+i)].values[0],packs[(ss*5+i)].values[1],packs[(ss*5+i)].values[2]};
						lowLevelCom.WriteSPI((ushort)(274 + i),ref temp[0],4);
						
					}
					byte[] st={2,0};
					lowLevelCom.WriteSPI((ushort)256,ref st[0],2);
				}
			}
			else
			{
				foreach (Package p in packs)
				{
					Write(p);
				}
			}
			return true;

		}

		
		/// <summary>
		/// Read any register in DSP or serial port, single pack version
		/// </summary>
		/// <param name="pack"><see cref="Package"/></param>
		/// <returns>Always null, read values are placed in the pack</returns>
		public override PackageReturn Read(Package pack)
		{
			this.SetPackPartProtocol(pack);

			if ((pack.address<=255))
			{
				Halt(true);
				// The core is halted around memory reads, as in the USB driver.
				lowLevelCom.ReadSPI((ushort)(pack.address),ref pack.values[0],pack.values.Length);
				Halt(false);
			}
			else
			{
				if (pack.address==256 | pack.address==257)
					lowLevelCom.ReadSPI((ushort)pack.address,ref pack.values[0],1);

				if ((pack.address>=258)&(pack.address<=265))
				{
				}

				if ((pack.address>=266)&(pack.address<=273))
				{
					lowLevelCom.ReadSPI((ushort)pack.address,ref pack.values[0],3);
				}

				if ((pack.address>=274)&(pack.address<=278))
				{
				}

				if ((pack.address>=512)&(pack.address<=1024))
				{
					         Halt(true);
					        lowLevelCom.ReadSPI((ushort)pack.address,ref pack.values[0],pack.values.Length);
					         Halt(false);
				}
			}
			// Read values are placed in the pack itself, so null is returned.
			return null;
		}

		/// <summary>
		/// Read any number of registers from any address in ADSP, multi pack version
		/// </summary>
		/// <param name="packs"></param>
		/// <returns></returns>
		public override PackageReturn Read(Package[] packs)
		{
			SetPackPartProtocol(packs);
			foreach (Package p in packs)
			{ 
				Read(p);
			}
			return null;
		}
		#endregion

		#region Protected stuff
		#region Utilities
		protected void SafeLoad(Package pack)
		{
			SetPackPartProtocol(pack);
			// Fifteen bytes is five 3-byte words, the most one commit can carry; trailing bytes
			// short of a full word are not written.
			if (pack.values.Length<=15)
			{
				byte[] temp={0,0,0,0};

				for(int i=0;i<(pack.values.Length/3);i++)
				{
					temp[0]=((byte)((byte)pack.address+i));
					temp[1]=pack.values[3*i+0];
					temp[2]=pack.values[3*i+1];
					temp[3]=pack.values[3*i+2];
					lowLevelCom.WriteSPI((ushort)(274+i),ref temp[0],4);
					
				}
				// close safeloader sequence;
				byte[] st={2,0};
				lowLevelCom.WriteSPI((ushort)256,ref st[0],2);
			}
			else
			{
				// For example 40 bytes give 2 full groups and 10 extra bytes, of which 3 whole
				// words are loaded.
				int ss=pack.values.Length/15;
				int extra=pack.values.Length%15;

				byte[] signaltowriten={2,0};
				byte[] temp=new byte[4];

				for(int i=0;i<ss;i++)
				{
					for(int j=0;j<5;j++)
					{
						temp[0]=(byte)(pack.address+i*5+j);
						temp[1]=pack.values[3*j+15*i];
						temp[2]=pack.values[1+3*j+15*i];
						temp[3]=pack.values[2+3*j+15*i];
						lowLevelCom.WriteSPI((ushort)(274+j),ref temp[0],4);
					}

					lowLevelCom.WriteSPI((ushort)256,ref signaltowriten[0],2);
					//wait for softlock
					byte b=0;
					for (int w=0;((w<100) && (b!=0x01)) ;w++)
						lowLevelCom.ReadSPI((ushort)256, ref b, 1);
				}

				for(int i=0;i<extra/3;i++)
				{
					temp[0]=(byte)(pack.address+ss*5+i);
					temp[1]=pack.values[15*ss+3*i];
					temp[2]=pack.values[1+15*ss+3*i];
					temp[3]=pack.values[2+15*ss+3*i];
					lowLevelCom.WriteSPI((ushort)(274+i),ref temp[0],4);
				}

				// close safeloader sequence;
				lowLevelCom.WriteSPI((ushort)256,ref signaltowriten[0],2);
			}
		}

		public override void Halt(bool OnOff)
		{
			int t=0;
			byte[] st1={4,0};
			byte[] st={0,0};
			if (OnOff)
			{
				// Writing 4 to register 256 requests a halt; the status is polled up to 1000 times
				// for 2 to confirm the core stopped.
				lowLevelCom.WriteSPI((ushort)256,ref st1[0],2);
				byte v=0;
				for (t=0;((t<1000) && (v!=0x02)) ;t++)
					lowLevelCom.ReadSPI((ushort)256, ref v, 1);
			}
			else
			{
				lowLevelCom.WriteSPI((ushort)256,ref st[0],2);
			}

		}
		#endregion

		#endregion
	}
}
