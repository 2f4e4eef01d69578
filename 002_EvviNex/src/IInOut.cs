/*
 * Declares two interfaces: one lists output resources as an ArrayList, one tests an input number.
 */
using System.Collections;

namespace EvviNex
{
	public interface IOutputResources
	{
		ArrayList GetAvailableResources();
	}

	public interface IIn2
	{
		bool IsInputAvailable(int input);
	}
}
