/*
 * Driver for the AD1953 part, using RS232 from the PC and SPI to the part. As in the AD1940
 * driver, array writes combine the single-package results, array reads return null, and the other
 * overrides throw. WaitForAck polls the port one byte at a time for an acknowledgement byte of 1.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

using RALDARENLowLevelComms;
using Analog.BaseLib;
using Analog.BaseLib.Channel;
using Analog.BaseLib.DataManager;
using Analog.BaseLib.IC;


namespace DrasaZa.Quararen
{
	[PartNumber("AD1953")]
	[PCprotocol("RS232")]
	[PartProtocol("SPI")]
	public partial class AD1953_RS232 : BaseHWdriver
	{
		#region structs and variables
		FileStream port;
		CUtilitiesClass utilities;
		private BitVector32 length;
		private BitVector32.Section lengthSection;
		private BitVector32.Section lowSection;
		private BitVector32.Section midSection;
		private BitVector32.Section highSection;
		private BitVector32 address;
		#endregion

		#region implements
		public override bool DoCommunicationInit()
		{
			throw new System.Exception("Not implemented yet");
		}
		public override byte[] GetControlReg(int registerNum)
		{
			throw new System.Exception("Not implemented yet");
		}
		public override void SetControlReg(int registerNum,params byte[] val)
		{
			throw new System.Exception("Not implemented yet");
		}
		public override bool Write(Package[] packs)
		{
			bool ok = true;
			foreach (var Pack in packs)
			{
				ok &= Write(Pack);
			}
			return ok;
		}
		public override PackageReturn Read(Package[] packs)
		{
			foreach (var Pack in packs)
			{
				Read(Pack);
			}
			return null;
		}
		#endregion


		#region private methods
		/// <summary>
		/// Reads single bytes until one equals 1 or 10000 reads have been made. At end of stream
		/// ReadByte gives -1, which the cast turns into 255, so the loop runs on to the limit.
		/// </summary>
		bool WaitForAck()
		{
			byte reply = 0;
			var tries = 0;
			while (((reply != 1) & (tries < 10000)))
			{
				reply = (byte)port.ReadByte();
				tries++;
			}
			// A 1 that arrives before the limit ends the loop early. For example, a 1 on the third
			// read leaves tries at 3, and the method returns true.
			if (tries == 10000)
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
