using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Support;

using Analog.CustomControls;

namespace EvviNex
{
	/// <summary>
	/// Dynamic bass boost cell that requires an IBassB algorithm. Stacked instances go down as a
	/// single stage.
	/// </summary>
	[ Serializable( ) ]
	[CellFriendlyName ("Bass Boost")]
	[Stacking(StackingAttribute.StackDir.DownSingle)]
	[RequiredAlgIntf (typeof (IBassB))]
	[Category("RALDAREN Algorithms")]
	[Description("Dynamic Bass Boost")]
	[ToolboxItem(false)]
	public class BassBoost : BaseCell
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BassBoost(  ) : base(  ) 
		{  }

		public BassBoost(SerializationInfo info, StreamingContext context) : base(info,context)
		{  }

		/// <summary>
		/// Saves the base cell's state; the cell keeps none of its own.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Finish the deserialization process.
		/// </summary>
		public override void FinishDeserialize( )
		{
		}

		/// <summary>
		/// create algorithm control for this stage
		/// </summary>
		public override Control CreateAlgCtrl (int a)
		{
			// Returns null, so no editing control is built.
			return null;
		}

		public override void PackData(object sender, EventArgs evt)
		{
		}

		/// <summary>
		/// Handler for the first of four control-change events. It currently takes no action.
		/// </summary>
		private void OnFirstControlChanged(object sender, EventArgs e) 
		{
		}

		private void OnSecondControlChanged(object sender, EventArgs e) 
		{
		}

		private void OnThirdControlChanged(object sender, EventArgs e) 
		{
		}

		/// <summary>
		/// Handler for the fourth control-change event. It currently takes no action.
		/// </summary>
		private void OnFourthControlChanged(object sender, EventArgs e) 
		{
		}
	}
}
