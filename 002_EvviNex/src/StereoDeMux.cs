/*
 * StereoDeMux is a serializable cell shown as a stereo 2xN switch under Volume Controls, stacked
 * vertically, and it requires an ISDeMux algorithm. Serialization adds a version number after the
 * base cell state, and FinishDeserialize sets the version to 1. CreateAlgCtrl returns null for any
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
	[RequiredAlgIntf(typeof(ISDeMux))]
	[Description("Stereo Switch 2xN")]
	[CellFriendlyName("2xN-")]
	[Stacking(StackingAttribute.StackDir.V)]
	[Category("Volume Controls")]
	public class StereoDeMux :
		BaseCell
	{
		public StereoDeMux() : 	base() 	{	}

		public StereoDeMux(SerializationInfo info, StreamingContext context) : base(info, context)	{	}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// The base properties are written first, and the version entry is appended after them.
			base.GetObjectData(info, context);
			// write a version number
			info.AddValue("versionnumber", _cellVersion, typeof(System.Int32) );
		}

		public override void FinishDeserialize() 
		{
			// The version is set to 1 after loading, whatever was stored.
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
