/*
 * Declares one member, GetHwParam, which returns a string to its caller.
 */
namespace EvviNex
{
	public interface IDsp1953
	{
		string GetHwParam();
	}
}
