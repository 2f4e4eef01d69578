/*
 * Defines a serializable general-purpose filter cell that RequiredAlgIntf ties to IEQ algorithms,
 * with VERTh stacking. New instances run BaseConstruct. Deserialized instances rely on the base
 * constructor, and FinishDeserialize and GetObjectData forward to the base class. The control
 * hooks PostCreateCtrl, PostRemoveCtrl and CloseChildForms forward unchanged, and CreateAlgCtrl
 * returns null. PackData runs the base packing before setting PackedData to
 * ArrayListTouchInformation. The private handlers for removing, adding and resetting the cell have
 * empty bodies.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using Analog.BaseLib.Elements;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Utility;
using Analog.BaseLib.Pin;

namespace EvviNex
{
	/// <summary>
	/// Summary description for Filter.
	/// </summary>
	[Serializable]
	[Analog.BaseLib.Cell.RequiredAlgIntf(new System.Type[] {typeof(EvviNex.IEQ)})]
	[System.ComponentModel.Description(@"General Purpose Filter")]
	[System.ComponentModel.Category("Filters")]
	[System.ComponentModel.ToolboxItem(false)]
	[Analog.BaseLib.Cell.CellFriendlyName(@"Gen Filter")]

	// stacking
    [Analog.BaseLib.Cell.Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.VERTh)] 

	public class Filter: Analog.BaseLib.Cell.BaseCell
	{

		public Filter() : base()
		{
			// Only the parameterless constructor runs BaseConstruct.
			this.BaseConstruct();
		}
		
		public Filter(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}	
		
		public override void FinishDeserialize()
		{
			// Only forwards to the base class.
			base.FinishDeserialize();
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{		
			base.GetObjectData(info, context);
		}

		public override Control CreateAlgCtrl(int i_enumAlgorithm)
		{
			// No control is created for any algorithm index.
			return null;
		}

		public override void PostCreateCtrl(int index, bool recall)
		{
			// Passes the index and the recall flag unchanged to the base class.
			base.PostCreateCtrl(index, recall);
		}

		public override void PostRemoveCtrl(int index)
		{
			// Passes the index unchanged to the base class.
			base.PostRemoveCtrl(index);
		}

		// removing the cell
		private void OnCellRemoved(object sender, int index, object[] args)
		{
		}

		// removing the cell
		private void OnCellRemoved(object sender, System.EventArgs e)
		{
		}
	    public override void PackData(object sender, EventArgs args)
		{
			base.PackData(sender ,args);			
			// This runs after base.PackData, so ArrayListTouchInformation is the final value of
			// PackedData.
			PackedData = ArrayListTouchInformation;
		}
		
		// adding the cell
		private void OnCellAdded(object sender, System.EventArgs e)
		{
		}
		
		// For resetting the cell
		private void OnResetCell(object sender, System.EventArgs e)
		{
		}

		// For resetting the cell
		private void OnCellReset(object sender, System.EventArgs e)
		{
		}


		public override void CloseChildForms()
		{

			// Only forwards to the base class.
			base.CloseChildForms();
		}
	}
}
