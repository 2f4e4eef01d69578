/*
 * Input algorithm for the 1953 target, which qualifies for an ICInput cell through IIn2. It keeps
 * no state. Every query is answered negatively or empty: no input is available, ReserveResources
 * fails, and Code and GetHwParam return null. Data passed to ReceiveData and the initial sampling
 * rate are dropped.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using SigmaCompiler;

namespace EvviNex
{
	[AlgFriendlyNameAttribute("1953")]
	[PinsAttribute(0,1)]
	[Serializable()]
	public class ICInput1953 : BaseAlgorithm, IDsp1953, IInput, IIn2
	{
		public ICInput1953() : base()
		{
		}

		public ICInput1953(SerializationInfo info,
			StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public bool IsInputAvailable(int input)
		{
			return false;
		}

		public override bool ReserveResources(int b)
		{
			return false;
		}

		public override void ReturnResources()
		{
		}

		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}

		public string GetHwParam()
		{
			// Returns null, so no hardware parameter string is supplied for this DSP.
			return null;
		}

		public void SetInitialSamplingRate(int samplingrate)
		{
		}
	}
}
