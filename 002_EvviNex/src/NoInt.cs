/*
 * Output algorithm for the 1953 target, offered as "Write to DAC No Interp", that satisfies
 * IOutputResources and can therefore sit in an OutputCell. Serialization is left to BaseAlgorithm,
 * and data from upstream is not kept. Reservation fails, and the available resources, generated
 * code and hardware parameters are all null.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using SigmaCompiler;

namespace EvviNex
{
	[AlgFriendlyNameAttribute("Write to DAC No Interp")]
	[PinsAttribute(1,0)]
	[Serializable()]
	public class NoInt : BaseAlgorithm, IDsp1953, IOutput, IOutputResources
	{
		public NoInt() : base()
		{
		}

		public NoInt(SerializationInfo info,
			StreamingContext context) : base(info, context)
		{
		}

		// serialization support
		public override void GetObjectData(SerializationInfo info, 
			StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		// get the input from upstream
		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		// handle resources
		public override bool ReserveResources(int a)
		{
			// The argument is ignored, and reservation is reported as failed.
			return false;
		}

		public override void ReturnResources()
		{
		}

		public ArrayList GetAvailableResources()
		{
			// Returns null, not an empty list, so callers must check for null.
			return null;
		}

		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}

		// get special defines specific to this DSP
		public string GetHwParam()
		{
			return null;
		}
	}
}
