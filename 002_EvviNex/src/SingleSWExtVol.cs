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
	/// Externally driven slew volume cell; it binds only to IExtSWGain algorithms, which declare
	/// two input pins.
	/// </summary>
	[Serializable()][CellFriendlyName("SW vol ")][RequiredAlgIntf(typeof(IExtSWGain))]
	[Category("Volume Controls")]
	[Description("Single slew ext vol")]
	[ToolboxItem(false)]
	[Stacking(StackingAttribute.StackDir.Vert)]
	public class SingleSWExtVol:BaseCell 
	{
		public SingleSWExtVol()
		{

		}

		/// <summary>
		/// Only inherited cell variables are serialized and read back.
		/// </summary>
		public SingleSWExtVol(SerializationInfo info, StreamingContext context) : base(info, context)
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
