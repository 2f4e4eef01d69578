/*
 * Drives the AD71027 evaluation board over USB through the AID.dll functions, with no address
 * routing. Each Write sends the pack at its own address and length, then flushes databuffer in one
 * FT_Write. Read requests values.Length bytes and polls FT_GetStatus over up to ten 1 ms sleeps.
 * On a timeout it shows an error dialog and returns null; otherwise it returns the bytes under the
 * pack's name.
 */
using System;
using System.Windows.Forms;
using Analog.BaseLib.Channel;
using Analog.BaseLib.IC;

using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Collections;

namespace DrasaZa.RALDAREN
{
	/// <summary>
	/// Summary description for AD71027EB_USB_LowLevel.
	/// </summary>
	[PartNumberAttribute("AD71027")]
	[PartProtocolAttribute("SPI")]
	[PCprotocolAttribute("USB")]
	public partial class AD71027EB_USB : BaseHWdriver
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
		#endregion

		protected BitVector32 length;
		protected BitVector32 address;
		/// <summary>
		/// Entries are stored boxed as byte, and process_buffer unboxes each one as byte, so only
		/// byte values may be added.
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
			if(DevNum>0)
			{
				// A result of 1 closes and reopens, then reports success. A result of 0 succeeds,
				// and any other value or a zero device count fails.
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
			write((ushort)pack.address,pack.values,pack.values.Length);
			process_buffer();
			return true;
		}

		public override bool Write(Package[] packs)
		{
			// Each pack goes through the single-pack Write, so each pack gets its own FT_Write.
			foreach (Package pack in packs)
				Write(pack);
			return true;
		}

		public override PackageReturn Read(Package pack)
		{
			base.SetPackPartProtocol(pack);
			read((ushort)pack.address,pack.values.Length);
			process_buffer();

			int numRegs = pack.values.Length;
			ulong RxBytes = 0, TxBytes = 0;
			// i counts polls. The check at the top of the loop stops it after ten sleeps of about
			// 1 ms, and i>=10 below marks the timeout.
			int i=0;
			while((long)RxBytes != numRegs)
			{
				if(i>=10)
					break;
				System.Threading.Thread.Sleep(1);
				FT_GetStatus (ref RxBytes, ref TxBytes);
				i++;
			}

			// Whatever has arrived is read before the timeout check, so on a timeout those bytes
			// are taken and then dropped with the null return.
			byte[] tmpResult = new byte[RxBytes];
			if(RxBytes>0)	
				FT_Read(tmpResult, RxBytes); 
	
			PackageReturn ret = new PackageReturn(pack.parameterName,tmpResult);

			if(i>=10)
			{
				// MessageBox.Show blocks the calling thread until the user dismisses the dialog.
				MessageBox.Show("Couldn't read back.  The slave device will not acknowledge.","Communications Error");
				return null;
			}
			
			return ret;
		}
		
		
		public override PackageReturn Read(Package[] packs)
		{
			return null;
		}

		#endregion

		
		private void process_buffer()
		{
			byte[] tmpbuff = new byte[databuffer.Count];
			for(int i=0;i<databuffer.Count;i++)
			{
				tmpbuff[i] = (byte)databuffer[i];
			}
			FT_Write(tmpbuff, (ulong)databuffer.Count);
			databuffer.Clear();

		}

		private void addSingleByteToDatabuffer(byte Input)
		{
			databuffer.Add((byte)4);
			databuffer.Add(Input);
		}

		public void Close()
		{
			FT_Close();
		}
	}
}
