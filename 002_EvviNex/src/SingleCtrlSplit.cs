/*
 * Defines a serializable single-control splitter algorithm offering ISingleCtrlSplitter, the
 * interface the SingleCtrlSplitter cell requires, for the IDsp1940 and IDspSigma100 targets. It
 * stores nothing of its own, and Initialize hands the cell, DSP name and algorithm-cell index to
 * BaseAlgorithm.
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
	[AlgFriendlyName("Splitter Single")]
	public class SingleCtrlSplit : BaseAlgorithm,IDsp1940,ISingleCtrlSplitter,IDspSigma100
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SingleCtrlSplit()
		{
		}

		/// <summary>
		/// Deserialization constructor; it restores only the base fields.
		/// </summary>
		public SingleCtrlSplit( SerializationInfo info, StreamingContext context ) : base(info, context)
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
			// False reports that no resources were reserved, leaving ReturnResources nothing to
			// release.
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
				// Code is null, not an empty list, so callers must check before iterating.
				return null;
			}
		}
	}
}
