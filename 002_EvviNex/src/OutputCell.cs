/*
 * A serializable IO cell that accepts only algorithms implementing IOutputResources; in this code
 * these are the three Interp classes, NoInt and Out1940Alg. Serialization and AddAlgorithm pass to
 * BaseCell. Post-load handling, packing and the update handlers do nothing here, and no control is
 * created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
	[Serializable]
	[CellFriendlyName("Output")]
	[Description("Output")]
	[ToolboxItem(false)]
	[Category("IO")]
	[Stacking(StackingAttribute.StackDir.Any)]
	[RequiredAlgIntf(typeof(EvviNex.IOutputResources))]
	public class OutputCell : BaseCell
	{
		public OutputCell() : base()
		{
		}

		public OutputCell(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		// network override functions
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Unlike ICInput, this does not call base.FinishDeserialize, so the base class post-load
		/// step is skipped for this cell.
		/// </summary>
		public override void FinishDeserialize()
		{
		}

		// UI override functions
		public override Control CreateAlgCtrl(int a)
		{
			// No control is produced for any index a.
			return null;
		}

		public override BaseAlgorithm AddAlgorithm(Type tAlg, string sDspName)
		{
			return base.AddAlgorithm(tAlg, sDspName);
		}

		public void UpdateControl(object sender, EventArgs evt)
		{
		}

		/// <summary>
		/// Unlike ICInput, this does not call base.PackData, so nothing is packed for this cell.
		/// </summary>
		public override void PackData(object sender, EventArgs evt)
		{
		}

		public void PackData2(object sender, EventArgs evt)
		{
		}
	}
}
