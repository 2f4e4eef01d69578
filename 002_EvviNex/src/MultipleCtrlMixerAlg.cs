/*
 * Defines a serializable mixer algorithm for the IDsp1953 target that implements
 * IMultipleCtrlMixerAlg, as MultCtrlMixer1940Alg does for the 1940 targets. Initialize forwards to
 * BaseAlgorithm. No fields are kept, so deserialization restores only base state.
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
	[AlgFriendlyName("1953 Mixer")]
	public class MultipleCtrlMixerAlg : BaseAlgorithm,IDsp1953,IMultipleCtrlMixerAlg
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MultipleCtrlMixerAlg()
		{
		}

		public MultipleCtrlMixerAlg( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		public override void Initialize (BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			base.Initialize(cell, sDspName, iAlgCellIdx);
		}

		public override void ReceiveData (ArrayList arr, int repcount)
		{
		}

		void RefreshParameters()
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

		public string GetHwParam()
		{
			// GetHwParam answers null, so callers receive no hardware parameter string.
			return null;
		}
	}
}
