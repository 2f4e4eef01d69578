using System;

namespace Analog.ComplexN
{
/// <summary>
/// wArray Class. The frequency grid (w) a ComplexArr is sampled on: Size + 1 points spread
/// evenly from 0 Hz up to half of SampleRate.
/// </summary>
[Serializable()]
public class wArray
{
	/// <summary>
	/// Number of steps of the grid; the grid holds Size + 1 frequencies.
	/// </summary>
	public const int DefaultSize = 512;
	/// <summary>
	/// Sample rate the default grid is made for, in Hz.
	/// </summary>
	public const double DefaultSampleRate = 48000.0;

	int size;
	double[] w;

/// <summary>
/// wArray Constructor. Makes the default grid of DefaultSize steps from 0 to DefaultSampleRate/2.
/// </summary>
	public wArray()
	{
		size = DefaultSize;
		w = new double[size + 1];
		for (int i = 0; i <= size; i++)
			w[i] = i * DefaultSampleRate / 2.0 / size;
	}

/// <summary>
/// wArray copy Constructor. The copy does not share its array with war.
/// </summary>
	public wArray(wArray war)
	{
		size = war.size;
		w = (double[])war.w.Clone();
	}

/// <summary>
/// Number of steps of the grid (the array has Size + 1 entries).
/// </summary>
	public int Size{get{return size;}}

/// <summary>
/// The frequencies of the grid, in Hz.
/// </summary>
	public double[] Frequencies{get{return w;}}
}
}
