using System.Collections;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Names of the cells, by kind, whose tables may be opened for editing; "dmRMSSTables" lists
	/// the RMS detector cells. A cell's name is taken off when its table editor closes.
	/// </summary>
	public class VSTable
	{
		public static Hashtable parametermap = new Hashtable();

		static VSTable()
		{
			parametermap["dmRMSSTables"] = new ArrayList();
		}
	}
}
