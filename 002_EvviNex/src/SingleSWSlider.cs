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
	/// Single software-slew volume cell that only binds to ISWGain algorithms and stacks
	/// vertically.
	/// </summary>
	[Serializable()]
	[Category("Volume Controls")]
	[Stacking(StackingAttribute.StackDir.Vert)]
	[RequiredAlgIntf(typeof(ISWGain))]
	[Description("Single SW slew vol")]
	[ToolboxItem(false)]
	[CellFriendlyName("SW vol ")]
	public class SingleSWSlider : BaseCell
	{
		public SingleSWSlider()
		{

		}

		/// <summary>
		/// Only inherited cell variables are serialized and read back.
		/// </summary>
		public SingleSWSlider(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			//Reassemble from the serialized object
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Serialize the object.
			//only inherited cell variables....
			base.GetObjectData(info,context);
		} 

		public override void FinishDeserialize()
		{

		}

		public override Control CreateAlgCtrl(int a)
		{
			// No algorithm control is offered for any index.
			return null;
		}
		

		public override void PackData(object sender, EventArgs evt)
		{
			base.PackData(sender,evt);
		}
	}
}
