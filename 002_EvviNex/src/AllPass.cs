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
	/// Second-order all-pass cell, backed by any IEQ algorithm. Its friendly name keeps a trailing
	/// space, and stacked instances go down as multiple stages.
	/// </summary>
	[ Serializable( ) ]
	[CellFriendlyName ("All-Pass 2nd ")]
	[Stacking(StackingAttribute.StackDir.DownMultiple)]
	[RequiredAlgIntf (typeof (IEQ))]
	[Category("Filters")]
	[Description("All-Pass 2nd Order")]
	[ToolboxItem(false)]
	public class AllPass : BaseCell
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public AllPass(  ) : base(  ) 
		{  }
		public AllPass(SerializationInfo info, StreamingContext context) : base(info,context)
		{  }
		/// <summary>
		/// Saves the base cell's state; the cell keeps none of its own.
		/// </summary>
		public override void GetObjectData (SerializationInfo info, StreamingContext context)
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

		public override void PackData(object sender, EventArgs args)
		{
		}
	}
}
