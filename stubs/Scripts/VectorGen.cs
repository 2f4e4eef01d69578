// Stand-in for the design tool's script type VectorGen (a vector generator a parameter expression
// may hold), which 005's NewParameterGrid only tests for with "is". Not the real host code.
namespace EvviNex
{
	public class VectorGen
	{
	}
}
