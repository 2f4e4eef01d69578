/*
 * monoDemux1940 is a serializable algorithm implementing IDeMux, listed as Mono / Slew 194x, with
 * one input and one output pin. It holds a cell reference and a TraceSwitch. ReserveResources
 * returns false and the Code property returns null.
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
	[AlgFriendlyName("Mono / Slew 194x")]
	[Pins(1, 1)]
	public class monoDemux1940 : BaseAlgorithm, IDsp1940, IDeMux
{
	private BaseCell mycell;

	/// <summary>
	/// TraceSwitch reads its level from configuration by name, and monoDemux1940ns uses the same
	/// name, so a single setting governs both classes.
	/// </summary>
	private TraceSwitch traceSwitch = new TraceSwitch("monoDemuxTraceSwitch", "Trace this module");

	public monoDemux1940() : base(true)	{	}

	public monoDemux1940(SerializationInfo info, StreamingContext context) : base(info, context)	{	}

	public override void ReceiveData(ArrayList paramarr, int repcount) 	{	}

		/// <summary>
		/// Returns false for any argument.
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
