using System;
using System.Collections;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;

namespace EvviNex
{
	/// <summary>The reverb's values, each bound to the main control of its cell.</summary>
	public partial class Reverb1940
	{
		private DigitalOutput ReverbTime;
		private DigitalOutput HFDamping;
		private DigitalOutput BassReverbTime;
	}

	/// <summary>Kinds of sweep: a sine sweep, or one read from a lookup table.</summary>
	public enum sweeps_type { sine, lookup }

	/// <summary>The settings of a frequency sweep.</summary>
	[Serializable]
	public class sweep
	{
		public sweeps_type sweep_type;
	}

	/// <summary>The sweep's settings and the parameter words it builds from them.</summary>
	public partial class sweep_lookup_Alg
	{
		/// <summary>The sweep settings (a sweep).</summary>
		public object Reference = new sweep();
		/// <summary>Parameter words, rebuilt by each ReceiveData.</summary>
		public ArrayList arr1 = new ArrayList();
		/// <summary>Where the sweep parameters come from; 2 takes them from the data handed in.</summary>
		public int iSource;
		/// <summary>True when the DSP drives the sweep; a lookup sweep takes parameters only then.</summary>
		public bool DspSource;
	}

	/// <summary>
	/// The block size of the seven-band detector is the cell's; its algorithm reads it from the
	/// cell it is placed in. The cell finishes its set-up on a timer after loading.
	/// </summary>
	public partial class SevenBandDetector : IUsesTimerInit
	{
		internal int m_iBlockSize;
	}

	public partial class SevenBandLevelDet
	{
		private int m_iBlockSize { get { return ((SevenBandDetector)m_cell).m_iBlockSize; } }
	}
}
