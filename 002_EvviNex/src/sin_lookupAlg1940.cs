/*
 * sin_lookupAlg1940 is a serializable algorithm implementing IInput and Isin_lookupAlg, with no
 * input pins and one output pin. Both constructors start Fs at 48000, and SetInitialSamplingRate
 * replaces it. Initialize binds the algorithm through the base class and then initializes every
 * pin with the same cell, DSP name and index. ReserveResources and SetFS both return false, and
 * Code returns null.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Diagnostics;
using Analog.CustomControls;

namespace EvviNex
{
	[Serializable]
	[AlgFriendlyName("Tone Synthesis (lookup/sine)")]
	[Pins(0, 1)]
	public class sin_lookupAlg1940 : BaseAlgorithm, IDsp1940, IInput, Isin_lookupAlg, IDspSigma100
{
	private BaseCell mycell;

	/// <summary>
	/// Sampling rate in Hz, 48000 until SetInitialSamplingRate stores another value.
	/// </summary>
	private int Fs;

	/// <summary>
	/// The switch level comes from configuration under the name sin_lookupAlgTraceSwitch1940.
	/// </summary>
	private TraceSwitch traceSwitch = new TraceSwitch("sin_lookupAlgTraceSwitch1940", "Trace sin_lookupAlg");

	public sin_lookupAlg1940()
		: base(true) 	
	{
		Fs = 48000;
	}

	public sin_lookupAlg1940(SerializationInfo info, StreamingContext context) : base(info, context) 	
	{
		Fs = 48000;
	}

	/// <summary>
	/// Binds the algorithm to its cell, then the input pins and the output pin.
	/// </summary>
	public override void Initialize(BaseCell cell, string sDspName, int iAlgCellIdx)
	{
		// The base call binds the algorithm before any pin is initialized.
		base.Initialize(cell, sDspName, iAlgCellIdx);
		for (int i = 0; i < ainputs.Length; i++)
		{
			ainputs[i].Initialize(cell, sDspName, iAlgCellIdx);           
		}
		for (int i = 0; i < aoutputs.Length; i++)
			aoutputs[i].Initialize(cell, sDspName, iAlgCellIdx);
	}	

    public override void ReceiveData(ArrayList paramarr, int repcount) 
	{
	
	}

		public override bool ReserveResources(int a) 
		{
			return false;
		}

		public override void ReturnResources() {}

		public override void CalculateTF()
		{
		}

		/// <summary>
		/// Reports false every time it is called.
		/// </summary>
		public override bool SetFS() { return false; }
		#region code override
	    public override ArrayList Code { get{ return null;} }	
		#endregion
        /// <summary>
        /// Stores the value exactly as given, so a zero or negative rate is kept unchanged.
        /// </summary>
        public void SetInitialSamplingRate(int samplingrate) { this.Fs = samplingrate; }	
}
}
