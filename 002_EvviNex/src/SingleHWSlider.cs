/*
 * Declares a vertically stacking volume cell that requires an algorithm implementing IHWGain. It
 * serializes only inherited cell data and builds no algorithm controls. When an algorithm is
 * removed, it returns an undo record marked as an algorithm change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseLib;
using CustomControls;
using Analog.BaseLib.Cell;

namespace EvviNex
{
	[Serializable][CellFriendlyName("Single ")][RequiredAlgIntf(typeof(IHWGain))]
	[Category("Volume Controls")]
	[Description("Single Vol (shared)")]
	[ToolboxItem(false)]
	[Stacking(StackingAttribute.StackDir.Vert)]
	public class SingleHWSlider:BaseCell 
	{
		public SingleHWSlider()
		{

		}

		/// <summary>
		/// Only inherited cell variables are serialized and read back.
		/// </summary>
		public SingleHWSlider(SerializationInfo info, StreamingContext context) : base(info, context)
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
			// Both the index-0 case and every other index return null, so no control is created
			// for any slot.
			switch (a)
			{
				case 0:
					return null;
				default:
					return null;
			}
		}
		public override CellUndo RemoveAlgorithm()
		{
			// The record points at this cell with the ChangingAlg code, and the base class removal
			// logic is not called.
			CellUndo undoRecord=new CellUndo(this,CellUndo.UndoCode.ChangingAlg);
			return undoRecord;
		}

		public override void PackData(object sender, EventArgs evt)
		{
			base.PackData(sender,evt);
		}
	}
}
