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
	/// <summary>
	/// Cell shown as "S Mixer". Only algorithms implementing ISingleCntrlMixerAlg can back it, and
	/// stacked instances extend across horizontally to the bottom.
	/// </summary>
	[ Serializable( ) ]
	[CellFriendlyName ("S Mixer")]
	[Stacking(StackingAttribute.StackDir.AcrossHorBot)]
	[RequiredAlgIntf (typeof (ISingleCntrlMixerAlg))]
	[Category("Mixers/Splitters")]
	[Description("Single Control Mixer")]
	[ToolboxItem(false)]
	public class SingleCntrlMixerCell : BaseCell
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SingleCntrlMixerCell(  ) : base(  ) 
		{  }
		public SingleCntrlMixerCell(SerializationInfo info, StreamingContext context) : base(info,context)
		{  }
		/// <summary>
		/// Saves the base cell's state; the cell keeps none of its own.
		/// </summary>
		public override void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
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
			// Returns null, so no editing control is built for this cell.
			return null;
		}

		public override void PackData(object sender, EventArgs evt)
		{
		}
	}
}
