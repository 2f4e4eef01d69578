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
	/// Single volume cell that only accepts algorithms implementing IGain, stacks vertically and is
	/// kept out of the toolbox.
	/// </summary>
	[Serializable][CellFriendlyName("Single ")][RequiredAlgIntf(typeof(IGain))]
	[Category("Volume Controls")]
	[Description("Single Volume Control")]
	[ToolboxItem(false)]
	[Stacking(StackingAttribute.StackDir.Vert)]
	public class SingleSliderMed:BaseCell 
	{
		public SingleSliderMed()
		{

		}

		/// <summary>
		/// All stored state is read back through the inherited cell data written by GetObjectData.
		/// </summary>
		public SingleSliderMed(SerializationInfo info, StreamingContext context) : base(info, context)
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
			// Every index, including 0, yields no algorithm control.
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
			// The record is tagged ChangingAlg, so undo treats removal as an algorithm change, not
			// a deletion.
			CellUndo undoRecord=new CellUndo(this,CellUndo.UndoCode.ChangingAlg);
			return undoRecord;
		}
		public override void PackData(object sender, EventArgs evt)
		{
			base.PackData(sender,evt);
		}
	}
}
