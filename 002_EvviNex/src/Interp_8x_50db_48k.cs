/*
 * Output algorithm for the 1953 target, offered as "Interpolator 8X 50dB @48k", that qualifies for
 * OutputCell through IOutputResources. Serialization defers to BaseAlgorithm, and input from
 * upstream is dropped. Resource reservation fails, and the resource list, code and hardware
 * parameters are null. Both memory-use properties report zero.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using SigmaCompiler;

namespace EvviNex
{
	[AlgFriendlyNameAttribute("Interpolator 8X 50dB @48k")]
	[PinsAttribute(1,0)]
	[Serializable()]
	public class Interp_8x_50db_48k : BaseAlgorithm, IDsp1953, IOutput, IOutputResources
	{
		public Interp_8x_50db_48k() : base()
		{
		}

		public Interp_8x_50db_48k(SerializationInfo info,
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
			// Every value of a gives false.
			return false;
		}

		public override void ReturnResources()
		{
		}

		public ArrayList GetAvailableResources()
		{
			return null;
		}

		public long ProgramMemoryUsed
		{
			get
			{
				// The program memory figure is a fixed zero, independent of any reservation.
				long lret = 0;
				return lret;
			}
		}

		public long ParameterMemoryUsed
		{
			get
			{
				// The parameter memory figure is a fixed zero, so a sum taken across algorithms
				// gains nothing from this one.
				long lret = 0;
				return lret;
			}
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
