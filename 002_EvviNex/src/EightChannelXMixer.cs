/*
 * Declares the eight-input cross mixer cell, which is bound to algorithms implementing
 * IEightChannelXMixerAlg and keeps no state of its own beyond what BaseCell holds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing.Design;

using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.DspDataLib;
using DataLib;

using Analog.CustomControls;

namespace EvviNex
{
	[Serializable, ToolboxItem(false), Description("Eight Input Cross Mixer"), CellFriendlyName("8XMixer"), Category("Mixers/Splitters"), Stacking(StackingAttribute.StackDir.None), RequiredAlgIntf(new Type[]{typeof(IEightChannelXMixerAlg)})]
	public class EightChannelXMixer : BaseCell
	{
		public EightChannelXMixer() : base()
		{
		}

		public EightChannelXMixer( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
		}


		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		public override void FinishDeserialize()
		{
			base.FinishDeserialize();
		}

		// Returning null gives this cell no algorithm panel, so there are no settings for PackData
		// to read.
		public override Control CreateAlgCtrl(int a)
		{ return null; }

		// The body is empty and skips base.PackData, so no parameter packet is built or queued for
		// this cell.
		public override void PackData(object sender, EventArgs evt)
		{

		}
	}
}
