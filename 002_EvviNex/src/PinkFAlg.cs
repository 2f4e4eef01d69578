/*
 * PinkFAlg is a serializable algorithm implementing IPinkF, with one input pin and one output pin.
 * Initialize binds the algorithm through the base class, then initializes every input and then
 * every output pin with the same arguments. ReserveResources reports false and Code returns null.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;

namespace EvviNex
{
	[Serializable]
	[AlgFriendlyName("Pink Noise Filter")]
	[Pins(1, 1)]
	public class PinkFAlg : BaseAlgorithm, IDsp1940, IPinkF, IDspSigma100
	{
		public PinkFAlg()
			: base(true)
		{
		}

		public PinkFAlg(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override void Initialize(BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			// The base initialization runs before any pin is initialized.
			base.Initialize(cell, sDspName, iAlgCellIdx);
			for (int i = 0; i < base.ainputs.Length; i++)
			{
				base.ainputs[i].Initialize(cell, sDspName, iAlgCellIdx);
			}
			for (int j = 0; j < base.aoutputs.Length; j++)
			{
				base.aoutputs[j].Initialize(cell, sDspName, iAlgCellIdx);
			}
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		/// <summary>
		/// ReceiveIOData is a public method of this class and is not one of the BaseAlgorithm
		/// overrides.
		/// </summary>
		public void ReceiveIOData(double input, double output)
		{
		}

		public override void CalculateTF()
		{
		}

		/// <summary>
		/// Returns false for any argument.
		/// </summary>
		public override bool ReserveResources(int a)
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
	}
}
