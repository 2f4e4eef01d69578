/*
 * Beep is a serializable designer cell in the Sources category, hidden from the toolbox, that
 * requires an algorithm implementing IBeep and stacks horizontally. When serialized, it writes the
 * base cell state and then a version number. Deserialization resets that version to 1, and
 * CreateAlgCtrl supplies no control.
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
	[RequiredAlgIntf(typeof(IBeep))]
	[Description("Beep Sources")]
	[CellFriendlyName("Beep")]
	[Stacking(StackingAttribute.StackDir.H)]
	[Category("Sources")]
	public class Beep :
		BaseCell
	{
		public Beep() : base() { }
		/// <summary>
		/// The deserialization constructor leaves all restoring of state to the base class.
		/// </summary>
		public Beep(SerializationInfo info, StreamingContext context) : base(info, context) { } 
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{ 
			// The base state is written before the version entry, so the derived value is added to
			// the same SerializationInfo.
			base.GetObjectData(info, context);	// save common cell properties
			info.AddValue("_cellVersion", _cellVersion, typeof(System.Int32) );
		}
		
		/// <summary>
		/// Runs after deserialization and sets the version to 1 whatever value was stored.
		/// </summary>
		public override void FinishDeserialize() { _cellVersion = 1; }
		
		public override void PackData(object sender, System.EventArgs evt)
		{	
			BitBinaryDataArray bbarray = new BitBinaryDataArray();	// make an empty bit-aligned array
		}

		public void PackData2(object sender, System.EventArgs evt)
		{	
			BitBinaryDataArray bbarray = new BitBinaryDataArray();	// make an empty bit-aligned array
		}

		public override Control CreateAlgCtrl(int a) { return null; 	}
	}
}
