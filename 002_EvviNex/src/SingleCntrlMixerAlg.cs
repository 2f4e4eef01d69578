/*
 * Defines a serializable single-control mixer algorithm for the IDsp1953 target. It implements
 * ISingleCntrlMixerAlg, the interface that AdderCell, MergingCell and SingleCntrlMixerCell
 * require; SingleCtrlMixer1940 offers the same interface for the 1940 targets. Initialize
 * delegates to BaseAlgorithm, and the class keeps no fields.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Support;

using Analog.CustomControls;

using SigmaCompiler;

namespace EvviNex
{
	[Serializable]
	[PinsAttribute (1, 1)]
	[AlgFriendlyName("Single Control Mixer 1953/4 ")]
	public class SingleCntrlMixerAlg : BaseAlgorithm,IDsp1953,ISingleCntrlMixerAlg
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SingleCntrlMixerAlg()
		{
		}

		public SingleCntrlMixerAlg( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
		}

		public override void Initialize (BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			base.Initialize(cell, sDspName, iAlgCellIdx);
		}

		public override void ReceiveData (ArrayList arr, int repcount)
		{
		}

		public override bool ReserveResources (int a)
		{
			// False means nothing was reserved, so ReturnResources has nothing to free.
			return false;
		}

		public override void ReturnResources ()
		{
		}

		public override void CalculateTF ()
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
			// Null is the hardware-parameter answer here.
			return null;
		}
	}
}
