/*
 * EQ1940Invert is a serializable algorithm with one input and one output pin that implements
 * IInverter. Initialize binds the algorithm through the base class. It then initializes every
 * input and output pin with the same cell, DSP name and index. ReserveResources returns false and
 * Code returns null.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;

namespace EvviNex
{
	[Serializable]
	[AlgFriendlyName("Invert")]
	[Pins(1, 1)]
	public class EQ1940Invert : BaseAlgorithm, IDsp1940, IInverter, IDspSigma100
	{
		/// <summary>
		/// Passes true to the base constructor, like every other parameterless algorithm
		/// constructor here except SPIParam21940.
		/// </summary>
		public EQ1940Invert()
			: base(true)
		{
		}

		public EQ1940Invert(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override void Initialize(BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			base.Initialize(cell, sDspName, iAlgCellIdx);
			// Inputs are initialized before outputs, each with the arguments given to this method.
			for (int i = 0; i < base.ainputs.Length; i++)
			{
				base.ainputs[i].Initialize(cell, sDspName, iAlgCellIdx);
			}
			for (int j = 0; j < base.aoutputs.Length; j++)
			{
				base.aoutputs[j].Initialize(cell, sDspName, iAlgCellIdx);
			}
		}

		public override bool ReserveResources(int b)
		{
			return false;
		}

		public override void ReturnResources()
		{
		}
		public override void ReceiveData(ArrayList rarr, int repcount)
		{
		}

		public override void CalculateTF()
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
