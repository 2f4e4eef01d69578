using System;
using System.Collections.Generic;
using System.Reflection;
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
			// A derived map declares its memory fields (or registers) as fields of its own.
			List<MemoryField> memFields = new List<MemoryField>();
			foreach (FieldInfo info in GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
			{
				object val = info.GetValue(info.IsStatic ? null : this);
				if (val is MemoryField)
					memFields.Add((MemoryField)val);
				else if (val is Register)
					memFields.Add(((Register)val).MemField);
			}
			if (memFields.Count == 0)
				return null;
			memFields.Sort(delegate(MemoryField a, MemoryField b) { return a.Start.CompareTo(b.Start); });
			return memFields.ToArray();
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
			MemoryField[] memFields = GetMemoryFields();
			if (memFields != null)
				foreach (MemoryField memField in memFields)
					if (memField.Contain(address))
						return memField;
			return default(MemoryField);
		}

		/// <summary>
		/// Checks for overlap.
		/// </summary>
		public void CheckForOverlap()
		{
			MemoryField[] memFields = GetMemoryFields();
			if (memFields == null)
				return;
			for (int i = 1; i < memFields.Length; i++)
				if (memFields[i].Start <= memFields[i - 1].Stop)
					throw new InvalidOperationException(GetType().Name + ": memory field " + memFields[i] + " overlaps " + memFields[i - 1] + ".");
		}
		#endregion
	}
	#endregion
}
