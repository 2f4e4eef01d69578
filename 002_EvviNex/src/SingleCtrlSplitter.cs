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
	/// Cell shown as "S Splitter". Only algorithms implementing ISingleCtrlSplitter can back it,
	/// and stacked instances extend across horizontally to the bottom.
	/// </summary>
	[ Serializable( ) ]
	[CellFriendlyName ("S Splitter")]
	[Stacking(StackingAttribute.StackDir.AcrossHorBot)]
	[RequiredAlgIntf (typeof (ISingleCtrlSplitter))]
	[Category("Mixers/Splitters")]
	[Description("Single Control Splitter")]
	[ToolboxItem(false)]
	public class SingleCtrlSplitter : BaseCell
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SingleCtrlSplitter(  ) : base(  ) 
		{  }
		public SingleCtrlSplitter( SerializationInfo info, StreamingContext context ) : base(info,context)
		{  }
		/// <summary>
		/// Saves the base cell's state; the splitter keeps none of its own.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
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
			// Returns null, so no editing control is built.
			return null;
		}

		public override void PackData(object sender, EventArgs evt)
		{
		}
	}
}
