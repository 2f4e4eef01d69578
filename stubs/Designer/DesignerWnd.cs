// Stand-in for the design tool's visual designer (Analog.BaseLib.ICGraph) that 005's design cell
// hosts: the designer window NewDesignerWnd (the design's name, chip settings, code and check sums
// the cell saves and loads; the algorithm it edits; its cell adapter, through which packages reach
// the cell), its algorithm NewDesignAlg, and the designer's block kinds IAutoCodeGen, DoubleKnob_NEW
// and RoomCellFile, which the cell only tests for with "is". Not the real host code.
using System.Collections;
using System.Windows.Forms;
using Analog.BaseLib.IC;

namespace Analog.BaseLib.ICGraph
{
	/// <summary>Blocks of the designer that make DSP code of their own.</summary>
	public interface IAutoCodeGen { }
	public class DoubleKnob_NEW : IAutoCodeGen { }
	public class RoomCellFile : IAutoCodeGen { }

	public delegate void PackageReceivedHandler(object sender, Package pack);

	/// <summary>The designer's link to its cell: the parameter it observes and the packages it passes to the cell.</summary>
	public class CellAdapter
	{
		public object ObservedParam;
		public event PackageReceivedHandler PackageReceived;

		/// <summary>A package reached the designer: it is passed to the cell.</summary>
		public void Receive(object sender, Package pack)
		{
			if (PackageReceived != null)
				PackageReceived(sender, pack);
		}
	}

	public class NewDesignerWnd : UserControl
	{
		private readonly CellAdapter cellAdapter = new CellAdapter();

		public string DesignerName { get; set; }
		public string ChipName { get; set; }
		public string Paragon { get; set; }
		public string Settings { get; set; }
		public string Comments { get; set; }
		public string InputDataCheckSum { get; set; }
		public string CounterSum { get; set; }
		public string DataSum { get; set; }
		public string CSInfo { get; set; }
		public string RCInfo { get; set; }
		public string CSType { get; set; }
		public int DspBitWidth { get; set; }
		public ArrayList DspCode { get; set; }
		/// <summary>The algorithm the designer edits.</summary>
		public object Algorithm { get; set; }
		public CellAdapter CellAdapter { get { return cellAdapter; } }
	}

	/// <summary>The designer's own algorithm: the design's name and the settings of its chip.</summary>
	public class NewDesignAlg
	{
		public class ChipSettings
		{
			public string Chip_Name;
			public string Paragon;
			public string Settings;
		}

		public string DesignerName;
		public readonly ChipSettings Sigma1940 = new ChipSettings();
	}
}

namespace Analog.BaseLib.Algorithm
{
	/// <summary>Algorithms a design cell can carry.</summary>
	public interface IDesign { }
}

// Placeholders for namespaces 005's design cell imports but takes no type from.
namespace Analog.UIDesigner
{
	public static class UIDesignerNamespace005 { }
}
namespace SigmaStudioNew.VisualDesigner
{
	public static class VisualDesignerNamespace005 { }
}
namespace SigmaStudioFW
{
	public static class SigmaStudioFWNamespace005 { }
}
namespace VISADAQ1934
{
	public static class VISADAQ1934Namespace005 { }
}
namespace VISADAQ1956
{
	public static class VISADAQ1956Namespace005 { }
}
