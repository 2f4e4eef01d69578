/*
 * Two directions, with Up stored as 0 and Down as 1.
 */
namespace EvviNex
{
	public enum ArrowDirection
	{
		Up = 0,
		Down = 1
	}
}
