/*
 * Declares a serializable adding cell that plugs into the cell framework only through attributes
 * and BaseCell overrides. It defines no fields, so its saved state is exactly what BaseCell
 * writes.
 */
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
	/// ToolboxItem(false) keeps the class out of the designer toolbox. RequiredAlgIntf names
	/// ISingleCntrlMixerAlg, which SingleCntrlMixerAlg and SingleCtrlMixer1940 implement.
	/// </summary>
	[ Serializable( ) ]
	[CellFriendlyName ("Ad")]
	[ToolboxItem(false)]
	[Stacking(StackingAttribute.StackDir.AcrossHorBot)]
	[RequiredAlgIntf (typeof (ISingleCntrlMixerAlg))]
	[Category("Basic DSP")]
	[Description("Signal Add")]
	public class AdderCell : BaseCell
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public AdderCell(  ) : base(  ) 
		{  }

		public AdderCell(SerializationInfo info, StreamingContext context) : base(info,context)
		{  }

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
			// Callers get null, so no algorithm control is built for this cell.
			return null;
		}

		public override void PackData(object sender, EventArgs evt)
		{
		}
	}
}
