using System.Runtime.CompilerServices;

using Analog;
using Analog.Data;


namespace Analog.FixInt
{
	#region BaseSpiSpecMap
	/// <summary>
	/// Root class used to define specific to a spi map definitions class. Dervived classes
	/// tells the fixed-int system some information about which address and fields are defined.
	/// </summary>
	public class BaseSpiSpecMap
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseSpiSpecMap"/> class.
		/// </summary>
		public BaseSpiSpecMap()
		{
			
		}
		#endregion

		#region methods
		/// <summary>
		/// Gets the memory fields.
		/// </summary>
		/// <returns></returns>
		public MemoryField[] GetMemoryFields()
		{
			// Callers should treat a null result as "no fields defined" for this map, because this
			// base map defines none.
			return null;
		}

		/// <summary>
		/// Gets the memory field.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <returns></returns>
		public MemoryField GetMemoryField(uint address)
		{
			// MemoryField is used through default(...), so a lookup that finds no field gives the
			// default value, not an exception; callers should check for that.
			return default(MemoryField);
		}

		/// <summary>
		/// Checks for overlap.
		/// </summary>
		public void CheckForOverlap()
		{
		}
		#endregion
	}
	#endregion
}
