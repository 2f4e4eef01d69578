/*
 * Defines a serializable single-control mixer algorithm for the IDsp1940 and IDspSigma100 targets.
 * It offers ISingleCntrlMixerAlg, as SingleCntrlMixerAlg does for IDsp1953. It holds no fields,
 * and Initialize hands its arguments to BaseAlgorithm.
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
	[AlgFriendlyName("Single Control Mixer")]
	public class SingleCtrlMixer1940 : BaseAlgorithm,
		IDsp1940,ISingleCntrlMixerAlg,IDspSigma100
	{
		public SingleCtrlMixer1940()
		{
		}

		/// <summary>
		/// Deserialization constructor for binary formatting; it reads only base algorithm state.
		/// </summary>
		public SingleCtrlMixer1940( SerializationInfo info, StreamingContext context ) : base(info, context)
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
			// False reports that no resources were reserved.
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
	}
}
