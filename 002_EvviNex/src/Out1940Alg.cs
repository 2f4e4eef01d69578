/*
 * Output algorithm for 1940-family targets that qualifies for OutputCell through IOutputResources.
 * Unlike the 1953 outputs, it has no GetHwParam. Serialization goes to BaseAlgorithm, and
 * ReceiveData discards its input. ReserveResources fails, and both the resource list and Code are
 * null.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
	[AlgFriendlyNameAttribute("1940")]
	[PinsAttribute(1,0)]
	[Serializable()]
	public class Out1940Alg : BaseAlgorithm, IDsp1940, IOutput, IOutputResources
	{
		public Out1940Alg() : base()
		{
		}

		public Out1940Alg(SerializationInfo info,
			StreamingContext context) : base(info, context)
		{
		}

		public override void GetObjectData(SerializationInfo info, 
			StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		private void SetActive(bool active)
		{
		}

		public override bool ReserveResources(int a)
		{
			// False is returned for any value of a.
			return false;
		}

		public override void ReturnResources()
		{
		}

		public ArrayList GetAvailableResources()
		{
			// Null is returned rather than an empty list, so callers must test for it.
			return null;
		}

		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
	}
}
