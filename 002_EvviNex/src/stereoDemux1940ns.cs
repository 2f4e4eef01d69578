/*
 * stereoDemux1940ns is a serializable algorithm implementing ISDeMux and IDspSigma100, listed as
 * Stereo, with two input pins and two output pins. It holds a cell reference and a TraceSwitch.
 * ReserveResources returns false and Code returns null.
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
	[AlgFriendlyName("Stereo")]
	[Pins(2, 2)]
	public class stereoDemux1940ns : BaseAlgorithm, IDsp1940, ISDeMux, IDspSigma100
{
	private BaseCell mycell;

	/// <summary>
	/// The same name is used in stereoDemux1940, so one configuration entry sets the trace level
	/// for both classes.
	/// </summary>
	private TraceSwitch traceSwitch = new TraceSwitch("stereoDemuxTraceSwitch", "Trace this module");

	public stereoDemux1940ns() : base(true)	{	}

	public stereoDemux1940ns(SerializationInfo info, StreamingContext context) : base(info, context)	{	}

	public override void ReceiveData(ArrayList paramarr, int repcount) 	{	}

		/// <summary>
		/// Returns false whatever value is passed.
		/// </summary>
		public override bool ReserveResources(int a) 
		{	
			return false;
		}

		public override void ReturnResources()
		{	}

		public override void CalculateTF()
		{ }
		
		
#region code override
		public override ArrayList Code
		{
			get 
			{ 
				return null;
			} 
		}
#endregion
	}
}
