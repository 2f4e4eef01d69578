// Stand-in for the design tool's part of placing blocks: for a cell and a chip, the algorithms
// of a plug-in that implement every interface the cell's [RequiredAlgIntf] names and the chip's
// family interface ([ICSupport]), by their [AlgFriendlyName]. Not the real host code.
using System;
using System.Collections.Generic;
using System.Reflection;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.IC;

namespace Analog.BaseLib.Cell
{
	public static class Toolbox
	{
		/// <summary>The cell types of the assembly, which the toolbox shows.</summary>
		public static List<Type> Cells(Assembly plugin)
		{
			List<Type> cells = new List<Type>();
			foreach (Type t in plugin.GetTypes())
				if (!t.IsAbstract && typeof(BaseCell).IsAssignableFrom(t))
					cells.Add(t);
			return cells;
		}

		/// <summary>
		/// The algorithms of the assembly that can be placed in a cell of type cellType on a chip
		/// of type icType, each with its friendly name.
		/// </summary>
		public static List<KeyValuePair<string, Type>> Algorithms(Type cellType, Type icType, Assembly plugin)
		{
			List<Type> required = new List<Type>();
			foreach (RequiredAlgIntfAttribute req in cellType.GetCustomAttributes(typeof(RequiredAlgIntfAttribute), true))
				required.AddRange(req.Interfaces);
			foreach (ICSupportAttribute sup in icType.GetCustomAttributes(typeof(ICSupportAttribute), true))
				required.Add(sup.Family);
			List<KeyValuePair<string, Type>> found = new List<KeyValuePair<string, Type>>();
			foreach (Type t in plugin.GetTypes())
			{
				if (t.IsAbstract || !typeof(BaseAlgorithm).IsAssignableFrom(t))
					continue;
				bool fits = true;
				foreach (Type intf in required)
					fits &= intf.IsAssignableFrom(t);
				if (!fits)
					continue;
				AlgFriendlyNameAttribute name = (AlgFriendlyNameAttribute)Attribute.GetCustomAttribute(t, typeof(AlgFriendlyNameAttribute));
				found.Add(new KeyValuePair<string, Type>(name == null ? t.Name : name.Name, t));
			}
			return found;
		}
	}
}
