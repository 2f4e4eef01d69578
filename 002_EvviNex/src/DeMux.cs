/*
 * DeMux is a serializable cell shown as a mono 1xN switch under Volume Controls, stacked
 * vertically, and it requires an IDeMux algorithm. Serialization adds a version number after the
 * base cell state. FinishDeserialize sets the version to 1, and CreateAlgCtrl returns null for any
 * index.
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
	[RequiredAlgIntf(typeof(IDeMux))]
	[Description("Mono Switch 1xN")]
	[CellFriendlyName("1xN-")]
	[Stacking(StackingAttribute.StackDir.V)]
	[Category("Volume Controls")]
	public class DeMux :
		BaseCell
	{
		public DeMux() : 	base() 	{	}

		public DeMux(SerializationInfo info, StreamingContext context) : base(info, context)	{	}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			base.GetObjectData(info, context);
			// write a version number
			info.AddValue("_cellVersion", _cellVersion, typeof(System.Int32) );
		}

		/// <summary>
		/// Called once deserialization completes; the version becomes 1 regardless of what was
		/// read.
		/// </summary>
		public override void FinishDeserialize() 
		{
			_cellVersion = 1;
		}

		public override Control CreateAlgCtrl(int a)
		{
			return null;
		}

		public override void PackData(object sender, System.EventArgs evt) 
		{	}

	}
}
