/*
 * Declares a serializable merging cell, listed under Mixers/Splitters. Like AdderCell, it asks for
 * an ISingleCntrlMixerAlg algorithm. It defines no fields, so saving and restoring go entirely
 * through BaseCell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Support;

using Analog.CustomControls;

namespace EvviNex
{
	[ Serializable( ) ]
	[CellFriendlyName ("Mg")]
	[ToolboxItem(false)]
	[Stacking(StackingAttribute.StackDir.AcrossHorBot)]
	[RequiredAlgIntf (typeof (ISingleCntrlMixerAlg))]
	[Category("Mixers/Splitters")]
	[Description("Signal Merger")]
	public class MergingCell : BaseCell
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public MergingCell(  ) : base(  ) 
		{  }
		/// <summary>
		/// Binary deserialization lands here and hands everything to BaseCell.
		/// </summary>
		public MergingCell(SerializationInfo info, StreamingContext context) : base(info,context)
		{  }
		/// <summary>
		/// Finish the deserialization process.
		/// </summary>
		public override void FinishDeserialize( )
		{
		}

		/// <summary>
		/// create algorithm control for this stage
		/// </summary>
		public override Control CreateAlgCtrl (int a)
		{
			// With null returned, no algorithm control exists for this cell.
			return null;
		}

		public override void PackData(object sender, EventArgs evt)
		{
		}
	}
}
