/*
 * Hardware driver for the AD1940 part, tagged by attributes as RS232 from the PC and SPI to the
 * part. The array forms of Write and Read loop over the single-package overloads. Initialisation
 * and control-register access throw on every call.
 */
using System;
using System.Collections.Specialized;
using System.IO;

using RALDARENLowLevelComms;
using Analog.BaseLib;
using Analog.BaseLib.Channel;
using Analog.BaseLib.DataManager;
using Analog.BaseLib.IC;


namespace DrasaZa.Quararen
{
	[PartNumber("AD1940")]
	[PCprotocol("RS232")]
	[PartProtocol("SPI")]
	public partial class AD1940_RS232 : BaseHWdriver
	{
		#region structs and variables
		FileStream port;
		CUtilitiesClass utilities;
		protected BitVector32 length;
		private BitVector32.Section lengthSection;
		private BitVector32 address;
		private BitVector32.Section lowSection;
		private BitVector32.Section midSection;
		private BitVector32.Section highSection;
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
		public override void SetControlReg(int registerNum, params byte[] val)
		{
			throw new System.Exception("Not implemented yet");
		}
		/// <summary>
		/// Each package goes through the single-package Write; the result is true only if every
		/// one of those writes succeeds.
		/// </summary>
		public override bool Write(Package[] packs)
		{
			bool ok = true;
			foreach (var Pack in packs)
			{
				// &= does not short-circuit, so later packages are still written after a failure.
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
			// Each single read result is discarded, and null is returned even when every read
			// succeeds.
			return null;
		}
		#endregion
	}
}
