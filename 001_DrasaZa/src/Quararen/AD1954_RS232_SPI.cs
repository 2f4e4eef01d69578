/*
 * Driver for the AD1954 part, using RS232 from the PC and SPI to the part. Array writes combine
 * the single-package results, and array reads discard theirs and return null. Initialisation and
 * control-register access throw on every call.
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
	[PartNumber("AD1954")]
	[PCprotocol("RS232")]
	[PartProtocol("SPI")]
	public partial class AD1954_RS232 : BaseHWdriver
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
		/// <summary>
		/// Returns true only when every single-package write succeeds.
		/// </summary>
		public override bool Write(Package[] packs)
		{
			bool ok = true;
			foreach (var Pack in packs)
			{
				// &= does not short-circuit, so every package is still written after an earlier
				// failure.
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
			// null is returned whether packs is empty or every read succeeds.
			return null;
		}
		#endregion
	}
}
