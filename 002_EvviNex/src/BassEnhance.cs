/*
 * Defines a serializable bass-enhancement cell whose attributes tie it to algorithms implementing
 * IEnhance and give it a display name, a category and vertical stacking. The parameterless
 * constructor writes a trace string and then runs BaseConstruct. The deserializing constructor
 * only writes a trace string and leaves the rest to the base class and FinishDeserialize. PackData
 * lets the base class pack first, then sets PackedData to ArrayListTouchInformation.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
 
using System.Runtime.Serialization;
using Analog.BaseLib.Elements;
using Analog.BaseLib.Property;
using Analog.BaseLib.Model;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Comm;
using Analog.BaseLib.Algorithm;
using WeldeLin;

namespace EvviNex
{
 /// <summary>
 /// Summary description for CellEnhance.
 /// </summary>
 
[Serializable]
	[Analog.BaseLib.Cell.RequiredAlgIntf(new System.Type [] { typeof(EvviNex.IEnhance)})]
	[System.ComponentModel.Description(@"Dynamic Enhancement")]
	[System.ComponentModel.Category("RALDAREN Algorithms")]
	[System.ComponentModel.ToolboxItem(false)]
	[Analog.BaseLib.Cell.CellFriendlyName(@"Bass Enhance")]
	
	[Analog.BaseLib.Cell.Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.VERT)] 
	
	public class BassEnhance: Analog.BaseLib.Cell.BaseCell
	{
		public BassEnhance() : base()
		{
			// The trace string is written before BaseConstruct runs.
			StringWriterU("BassEnhance()");
			this.BaseConstruct(); 
		}
		
		public BassEnhance(SerializationInfo info, StreamingContext context): base(info, context)
		{
			// BaseConstruct is not called on this path, so state comes only from the base
			// deserializing constructor.
			StringWriterU("BassEnhance(xmlinfo)");
		}
		
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{		
			base.GetObjectData(info, context);

		}
		
		public override void FinishDeserialize()
		{
			base.FinishDeserialize();
		}
		
		public override System.Windows.Forms.Control CreateAlgCtrl(int i_enumAlgorithm)
		{
			// Returns null for every algorithm index; the index argument is not read.
			return null;
		}
		
		
		public override void PackData(object sender, EventArgs args)
		{
			base.PackData(sender ,args);
	        // This runs after base.PackData, so ArrayListTouchInformation is the last value
	        // assigned to PackedData.
	        PackedData = ArrayListTouchInformation;
		}
		
		// removing the cell
		private void OnCellRemoved(object sender, EventArgs e)
		{
		}
		
		// adding the cell
		private void OnCellAdded(object sender, System.EventArgs e)
		{
		}
		
	}
}
