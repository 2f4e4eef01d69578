using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseLib;
using CustomControls;
using Analog.BaseLib.Cell;

namespace EvviNex
{
	/// <summary>
	/// Multiple volume cell requiring IGain algorithms; it sets no stacking direction, unlike the
	/// single cells.
	/// </summary>
	[Serializable][StackingAttribute(StackingAttribute.StackDir.None)]
	[RequiredAlgIntf(typeof(IGain))]
	[Description("Multiple Volume Control")]
	[CellFriendlyName("Multiple ")]
	[ToolboxItem(false)]
	[Category("Volume Controls")]
	public class MultiSliderMed:BaseCell
	{
		public MultiSliderMed()
		{
			
		}

		/// <summary>
		/// Only inherited cell variables are serialized and read back.
		/// </summary>
		public MultiSliderMed(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			//Reassemble from the serialized object
		}
		public override void FinishDeserialize()
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Serialize the object.
			//only inherited cell variables....
			base.GetObjectData(info, context);
		} 

		public override Control CreateAlgCtrl(int a)
		{
			// No algorithm control is offered for any index.
			return null;
		}

		public override void PackData(object sender, System.EventArgs evt) 
		{
			base.PackData(sender,evt);
		}

	}
}
