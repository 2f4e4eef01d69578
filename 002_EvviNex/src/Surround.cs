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
	/// Surround volume cell requiring ISurround algorithms; it stacks horizontally, unlike the
	/// vertical single cells.
	/// </summary>
	[Serializable()][CellFriendlyName("Surround")][RequiredAlgIntf(typeof(ISurround))]
	[Category("Volume Controls")]
	[Description("Surround Sound Volume Control")]
	[ToolboxItem(false)]
	[Stacking(StackingAttribute.StackDir.Horiz)]
	public class Surround:BaseCell
	{
		public Surround()
		{

		}

		/// <summary>
		/// Only inherited cell variables are serialized and read back.
		/// </summary>
		public Surround(SerializationInfo info, StreamingContext context) : base(info, context)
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
	

		public override void PackData(object sender, EventArgs evt)
		{
			base.PackData(sender,evt);
		}
	}
}
