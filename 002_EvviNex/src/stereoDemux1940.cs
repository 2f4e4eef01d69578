/*
 * stereoDemux1940 is a serializable algorithm implementing ISDeMux, listed as Stereo / Slew 194x,
 * with two input pins and two output pins. It holds a cell reference and a TraceSwitch.
 * ReserveResources returns false and the Code property returns null.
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
	[AlgFriendlyName("Stereo / Slew 194x")]
	[Pins(2, 2)]
	public class stereoDemux1940 : BaseAlgorithm, IDsp1940, ISDeMux
{
	private BaseCell mycell;

	/// <summary>
	/// TraceSwitch takes its level from configuration by name, and stereoDemux1940ns uses the same
	/// name, so one setting governs both classes.
	/// </summary>
	private TraceSwitch traceSwitch = new TraceSwitch("stereoDemuxTraceSwitch", "Trace this module");

	public stereoDemux1940() : base(true)	{	}

	public stereoDemux1940(SerializationInfo info, StreamingContext context) : base(info, context)	{	}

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
