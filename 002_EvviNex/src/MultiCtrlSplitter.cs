/*
 * Defines a serializable multiple-control splitter algorithm offering IMultipleCtrlSplitter, the
 * interface the MultipleCtrlSplitter cell requires, for the IDsp1940 and IDspSigma100 targets.
 * Only Initialize does work, handing the cell, DSP name and algorithm-cell index to BaseAlgorithm.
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
	[AlgFriendlyName("Splitter Multiple")]
	public class MultiCtrlSplitter :
		BaseAlgorithm,IDsp1940,IMultipleCtrlSplitter,IDspSigma100
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MultiCtrlSplitter()
		{
		}

		/// <summary>
		/// Deserialization constructor; it restores only the base fields.
		/// </summary>
		public MultiCtrlSplitter( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
		}

		public override void Initialize (BaseCell cell, 
			string sDspName, int iAlgCellIdx)
		{
			base.Initialize(cell, sDspName, iAlgCellIdx);
		}

		public override void ReceiveData (ArrayList arr, int repcount)
		{
		}

		public override bool ReserveResources (int a)
		{
			// A false result reports that this algorithm holds no resources, which leaves
			// ReturnResources nothing to undo.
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
				// Code comes back as null, not an empty list.
				return null;
			}
		}
	}
}
