 /*
  * Defines a serializable medium-size EQ cell that RequiredAlgIntf ties to algorithms implementing
  * IEQ, stacked with StackDir.VERTh. A new cell runs BaseConstruct, while the deserializing
  * constructor does nothing beyond the base class. GetObjectData, PostCreateCtrl, PostRemoveCtrl
  * and CloseChildForms forward to the base class, and the FinishDeserialize override has an empty
  * body. PackData packs through the base class first, then sets PackedData to
  * ArrayListTouchInformation. The private handlers and UpdateEqControl have empty bodies.
  */
 using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Drawing;
using Analog.BaseLib.Elements;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Utility;
using Analog.BaseLib.Pin;

namespace EvviNex
{
	/// <summary>
	/// Summary description for Equalizer.
	/// </summary>

	[System.ComponentModel.Category("Filters")]
	[Serializable]
	[Analog.BaseLib.Cell.RequiredAlgIntf(new System.Type [] { typeof(EvviNex.IEQ)})]
	[System.ComponentModel.Description(@"Medium Size Eq")]
	[System.ComponentModel.ToolboxItem(false)]
	[Analog.BaseLib.Cell.CellFriendlyName(@"Mid EQ")]

	// stacking
	[Analog.BaseLib.Cell.Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.VERTh)] 
	
	public class Equalizer : Analog.BaseLib.Cell.BaseCell
	{

		public Equalizer() : base()
		{
			// Unlike the deserializing constructor, this path runs BaseConstruct.
			this.BaseConstruct();
		}
		
		public Equalizer(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}		

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{		
			base.GetObjectData(info, context);
		}
		
		public override void FinishDeserialize()
		{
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
		private void OnCellRemoved(object sender, EventArgs e)
		{
		}
		
		// updating
		private void UpdateEqControl(int index)
		{
		}

		public override void PackData(object sender, EventArgs args)
		{
			base.PackData(sender, args);
			// This is assigned after base.PackData, so PackedData is left holding
			// ArrayListTouchInformation.
			PackedData = ArrayListTouchInformation;
		}
		
		// adding the cell
		private void OnCellAdded(object sender, System.EventArgs e)
		{
		}
		
		public override void CloseChildForms()
		{
			// Only forwards to the base class.
			base.CloseChildForms();
		}
	}
}
