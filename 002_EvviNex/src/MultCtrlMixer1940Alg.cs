/*
 * Defines a serializable multiple-control mixer algorithm for the IDsp1940 and IDspSigma100
 * targets, offering IMultipleCtrlMixerAlg. MultipleCtrlMixerAlg offers the same interface for
 * IDsp1953. Initialize passes the cell, DSP name and cell index to BaseAlgorithm, and the other
 * overrides add no behaviour. The object's state is therefore only the base algorithm's.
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
	[AlgFriendlyName("Multiple Ctrl Mixer")]
	public class MultCtrlMixer1940Alg : BaseAlgorithm,
		IDsp1940,IMultipleCtrlMixerAlg,IDspSigma100
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MultCtrlMixer1940Alg()
		{
		}

		/// <summary>
		/// Deserialization constructor for binary formatting; it restores only the base algorithm state.
		/// </summary>
		public MultCtrlMixer1940Alg( SerializationInfo info, StreamingContext context ) : base( info, context )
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
			// False signals that nothing was reserved, so ReturnResources has nothing to release.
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
