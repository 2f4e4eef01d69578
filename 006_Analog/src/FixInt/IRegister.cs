/*
 * Declares the register contract: an address, byte copy in and out, read-back and change
 * operations, joined to the UI-data, data-source, comparison, text and formatting interfaces.
 */
using System;

using Analog.BaseLib.StringUtilities;
using Analog.BaseLib.StringUtilities.Converters;
using Analog.BaseLib.StringUtilities.Xml;
using Analog.Data;
using Analog.BaseLib.IC;
using Analog.BaseLib;

namespace Analog.FixInt
{
	/// <summary>
	/// Summary description for IRegister.
	/// </summary>
	public interface IRegister : Analog.Data.IUIData, Analog.Data.IDataSource, IComparable, Analog.Data.ITextSource, IFormattable
	{		
		uint Address { get; }
		/// <summary>
		/// Register calls this with an array of BytesCount bytes and position 0, and reads the
		/// result most significant byte first.
		/// </summary>
		void GetBytes(ref byte[] destination, int msBytePosition);
		void SetBytes(byte[] source, int msBytePosition);
		void PerformReadBack();
		bool PerformChange(object val, bool force, bool release, bool readBack);
		bool ReadBackOnChange{get; set;}
	}
}
