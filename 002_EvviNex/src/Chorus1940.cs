/*
 * Declares a serializable chorus algorithm that implements IDsp1940, IChorus and IDspSigma100,
 * with its pins declared by Pins(1,2). The constructors, GetObjectData and Initialize only forward
 * to BaseAlgorithm. The other members have empty bodies or return fixed values: ReserveResources
 * returns false and Code returns null.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
	/// <summary>
	/// Summary description for Chorus1940.
	/// </summary>
	[Serializable]
	[Analog.BaseLib.Algorithm.AlgFriendlyName("Chorus")]
	[Analog.BaseLib.Algorithm.Pins(1,2)]
	public class Chorus1940: Analog.BaseLib.Algorithm.BaseAlgorithm, EvviNex.IDsp1940, EvviNex.IChorus, EvviNex.IDspSigma100
	{
		public Chorus1940() : base()
		{
		}
		
		public Chorus1940(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
		
		public override void Initialize(Analog.BaseLib.Cell.BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			// Passes the cell, the DSP name and the cell index unchanged to the base class.
			base.Initialize(cell, sDspName, iAlgCellIdx);
		}

		public void InitializePack()
		{
		}

		public void ChangeFeedbackLoopGain(double val)
		{
		}

		public void ChangeLFO(double val)
		{
		}
		
		public override void ReceiveData(System.Collections.ArrayList arr, int repcount)
		{
		}
		
		public override bool ReserveResources(int count)
		{
			// Returns false for any requested count.
			return false;
		}

		public override void ReturnResources()
		{
		}
		
		public override System.Collections.ArrayList Code
		{
			get
			{
				// Callers reading Code get null.
				return null;
			}
		}
	}
}
