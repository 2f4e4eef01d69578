/*
 * sin_look is a serializable Sources cell shown as a tone source and stacked vertically, and it
 * requires an Isin_lookupAlg algorithm. Serialization writes the base cell state followed by a
 * version number, and FinishDeserialize sets the version to 1. Adding an algorithm goes straight
 * to the base class, and CreateAlgCtrl returns null for any index.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib.Design.Design;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;
using Analog.Dsp.Sigma;
using Analog.DspAlgorithms.Sigma;

namespace EvviNex
{
	[Serializable]
	[RequiredAlgIntf(typeof(Isin_lookupAlg))]
	[Description("Tone (lookup/sine)")]
	[CellFriendlyName("Tone")]
	[Stacking(StackingAttribute.StackDir.V)]
	[Category("Sources")]
	public class sin_look :
		BaseCell
	{
		public sin_look() : base() { }
		public sin_look(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{ 
			// The base class writes the common cell properties before the version is added under
			// _cellVersion.
			base.GetObjectData(info, context);
			info.AddValue("_cellVersion", _cellVersion, typeof(System.Int32) ); 
		}

		public override void FinishDeserialize() { _cellVersion = 1; }

		public override Control CreateAlgCtrl(int a) { return null; }

		public override void OnSetSamplingRate(object sender, System.EventArgs evt)
		{
		}

		/// <summary>
		/// Hands the algorithm type and DSP name to the base implementation and returns whatever
		/// algorithm it produces.
		/// </summary>
		public override BaseAlgorithm AddAlgorithm(System.Type tAlg, string sDspName)
		{
			return base.AddAlgorithm(tAlg, sDspName);
		}

		public override void PackData(object sender, System.EventArgs evt) 
		{}
	}
}
