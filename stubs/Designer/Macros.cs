// Stand-in for the design tool's macro library and design database that 005's script editor reads:
// BaseLib.EDIFParser (the macro cells it loaded), MacroClass, and Database.CurrentDatabase with the
// design's packages. Both lists are kept here, so a caller fills them. Not the real host code.
using System.Collections;

namespace BaseLib
{
	public static class EDIFParser
	{
		/// <summary>The loaded macros (MacroClass).</summary>
		public static readonly ArrayList MacroCells = new ArrayList();

		/// <summary>Loads the macro library into MacroCells; here they are those already in it.</summary>
		public static void LoadAllMacros()
		{
		}
	}
}

namespace Analog.BaseLib
{
	public class MacroClass
	{
		public string name;
	}

	public class Database
	{
		public static readonly Database CurrentDatabase = new Database();
		/// <summary>The design's packages (Package).</summary>
		public readonly ArrayList Packages = new ArrayList();
	}
}
