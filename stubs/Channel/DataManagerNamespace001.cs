// Placeholder for the host design tool's namespace Analog.BaseLib.DataManager, which 001 imports
// but takes no type from. Not the real host code.
namespace Analog.BaseLib.DataManager
{
	public static class DataManagerNamespace001 { }
}
