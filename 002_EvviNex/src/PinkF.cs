/*
 * PinkF is a serializable Filters cell, hidden from the toolbox, that requires an IPinkF algorithm
 * and stacks horizontally. Serialization writes the base cell state followed by a version number,
 * and FinishDeserialize sets the version to 1. CreateAlgCtrl returns null for any index.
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
	[ToolboxItem(false)]
	[RequiredAlgIntf(typeof(IPinkF))]
	[Description("Pink Filter")]
	[CellFriendlyName("Pink Flt")]
	[Stacking(StackingAttribute.StackDir.H)]
	[Category("Filters")]
	public class PinkF :
		BaseCell
	{
		public PinkF() : base() { }
		
		public PinkF(SerializationInfo info, StreamingContext context) : base(info, context) { }
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{ 
			// The base class writes the common cell properties before the version entry is added.
			base.GetObjectData(info, context);
			// Write a version number.
			info.AddValue("_cellVersion", _cellVersion, typeof(System.Int32) ); 
		}
		
		/// <summary>
		/// Sets the version to 1 after loading, ignoring the stored number.
		/// </summary>
		public override void FinishDeserialize() {_cellVersion = 1;}

		public override void PackData(object sender, System.EventArgs evt) {}

		/// <summary>
		/// PackData2 is not an override, so the base class does not call it through PackData.
		/// </summary>
		public void PackData2(object sender, System.EventArgs evt) {}

		public override Control CreateAlgCtrl(int a) 
		{
			return null;
		}	
	}
}
