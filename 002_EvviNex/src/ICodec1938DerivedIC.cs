using System.Windows.Forms;

namespace EvviNex
{
	/// <summary>
	/// Byte-wide register access: both the address and the data are single bytes, so only addresses
	/// 0 to 255 can be reached.
	/// </summary>
	public interface ICodec1938DerivedIC
	{
		/// <summary>
		/// Serial Read Register function, only to be used by device specific driver
		/// </summary>
		/// <param name="address">the register to read</param>
		/// <returns>Returns the Register value</returns>
		byte ReadRegister(byte address);
		/// <summary>
		/// This function is used by the control panel to send a data to a register
		/// </summary>
		/// <param name="address">Register to write to</param>
		/// <param name="data">data (one byte) to write to @param address register</param>
		void WriteRegister(byte address,byte data);
	}
}
