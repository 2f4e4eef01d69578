// Placeholders for host design tool namespaces (and libraries of it) that 002 imports but takes no
// type from. Not the real host code.
namespace Analog.CustomControls
{
	public static class CustomControlsNamespace002 { }
}
namespace Analog.BaseLib.Support
{
	public static class SupportNamespace002 { }
}
namespace SigmaCompiler
{
	public static class SigmaCompilerNamespace002 { }
}
namespace BaseLib
{
	public static class BaseLibNamespace002 { }
}
namespace Analog.FixedInt
{
	public static class FixedIntNamespace002 { }
}
namespace FixedInt
{
	public static class FixedIntRootNamespace002 { }
}
namespace Analog.BaseLib.Elements
{
	public static class ElementsNamespace002 { }
}
namespace Analog.AnalogMain
{
	public static class AnalogMainNamespace002 { }
}
namespace SigmaTcpClient
{
	public static class SigmaTcpClientNamespace002 { }
}
namespace RALDARENSsm
{
	public static class RALDARENSsmNamespace002 { }
}
namespace Analog.BaseLib.Utility
{
	public static class UtilityNamespace002 { }
}
namespace Analog.BaseLib.Utilities
{
	public static class UtilitiesNamespace002 { }
}
namespace Analog.BaseLib.Graphics
{
	public static class GraphicsNamespace002 { }
}
namespace Analog.BaseLib.AlgData
{
	public static class AlgDataNamespace002 { }
}
namespace Analog.BaseLib.Diagnostics
{
	public static class DiagnosticsNamespace002 { }
}
namespace Analog.DataLib
{
	public static class DataLibNamespace002 { }
}
namespace Analog.DataLib.Data
{
	public static class DataLibDataNamespace002 { }
}
namespace Analog.DataLib.Enums
{
	public static class DataLibEnumsNamespace002 { }
}
namespace Analog.BaseLib.Property
{
	public static class PropertyNamespace002 { }
}
namespace Analog.BaseLib.Model
{
	public static class ModelNamespace002 { }
}
namespace Analog.BaseLib.Design.Design
{
	public static class DesignNamespace002 { }
}
namespace Analog.BaseLib.Comm
{
	public static class CommNamespace002 { }
}
namespace Analog.DspAlgorithms.Sigma
{
	public static class SigmaNamespace002 { }
}
namespace Analog.BaseLib.Rule
{
	public static class RuleNamespace002 { }
}
namespace Analog.BaseLib.CustomForms
{
	public static class CustomFormsNamespace002 { }
}
namespace Analog.BaseLib.Common
{
	public static class CommonNamespace002 { }
}
namespace FloatIntLib
{
	public static class FloatIntLibNamespace002 { }
}
namespace FixIntLib
{
	public static class FixIntLibNamespace002 { }
}
namespace Analog.FixIntLib
{
	public static class AnalogFixIntLibNamespace002 { }
}
namespace Analog.IO
{
	public static class AnalogIONamespace002 { }
}
namespace Analog.BaseLib.WaveForms
{
	public static class WaveFormsNamespace002 { }
}
namespace DataLib
{
	public static class DataLibNamespace002 { }
}
namespace Analog.BaseLib.DspComponent
{
	public static class DspComponentNamespace002 { }
}
namespace Analog.BaseLib.Cell.DesignerMessage
{
	public static class DesignerMessageNamespace002 { }
}
namespace Analog.BaseLib.SdtIO
{
	public static class SdtIONamespace002 { }
}
namespace Analog.BaseLib.AlgUI
{
	public static class AlgUINamespace002 { }
}
namespace Analog.BaseLib.AlgCode
{
	public static class AlgCodeNamespace002 { }
}
namespace Analog.BaseLib.CellUI
{
	public static class CellUINamespace002 { }
}
namespace Analog.RealN
{
	public static class RealNNamespace002 { }
}
namespace Analog.Filter
{
	public static class FilterNamespace002 { }
}
