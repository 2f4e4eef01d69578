/*
 * Declares the "Gain" cell of the Basic DSP category as a serializable BaseCell that stacks
 * horizontally and requires an algorithm implementing IGain. Serialization is left to BaseCell,
 * and the cell supplies no algorithm control and packs no data.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;

using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Pin;

namespace EvviNex
{
	[Serializable]
	[ToolboxItem(false)]
	[CellFriendlyName("Gain")]
	[Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Horizontal)]
	[CategoryAttribute("Basic DSP")]
	[Description("Linear Gain")]
	[RequiredAlgIntf(typeof(IGain))]
	public class LinGain : Analog.BaseLib.Cell.BaseCell
	{
		public LinGain()
		{
		}
		#region serialization functions

		/// <summary>
		/// Deserialization constructor; BaseCell restores every field, as the cell declares none of
		/// its own.
		/// </summary>
		public LinGain(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Writes the inherited cell state, with the algorithm and its gain values.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		public override void FinishDeserialize()
		{
			base.FinishDeserialize();
		}
		#endregion

		public override Control CreateAlgCtrl(int a)
		{
			// Gives null for every index, so any caller must cope with a cell that has no control.
			return null;
		}

		public override void PackData(Object sender, EventArgs evt)
		{
		}
	
	}
}
