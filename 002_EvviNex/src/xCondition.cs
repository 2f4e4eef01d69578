/*
 * Defines the vertically stacking "AB " condition cell and CondAlg, the algorithm it requires
 * through ICond. CondAlg declares two input pins and one output pin and implements IDsp1940 and
 * IDspSigma100. Both classes leave serialization to their bases; the cell gives no control and
 * packs nothing, and the algorithm ignores received data, refuses reservation and has a null Code
 * list.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Pin;

namespace EvviNex
{
	[Serializable]
	[ToolboxItem(false)]
	[CellFriendlyName("AB ")]
	[Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Vertical)]
	[CategoryAttribute("Basic DSP")]
	[Description("AB in/out Condition")]
	[RequiredAlgIntf(typeof(ICond))]
	public class Condition : Analog.BaseLib.Cell.BaseCell
	{
		public Condition()
		{
		}

		#region serializationstuff
		// **********************************************************************************
		// ***************************** serialize functions ********************************
		// **********************************************************************************

		public Condition(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Saves the base cell's state; the cell keeps none of its own.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		public override void FinishDeserialize()
		{
		}
		#endregion

		public override Control CreateAlgCtrl(int a)
		{
			return null;
		}

		public override void PackData(Object sender, EventArgs evt)
		{
		}

		/// <summary>
		/// Empty handler; an event wired to it has no effect on the cell.
		/// </summary>
		private void IgnoreEvent(object sender,EventArgs e)
		{
		}
	}


	[Serializable]
	[AlgFriendlyName("Condition")]
	[Pins(2,1)]
	public class CondAlg : Analog.BaseLib.Algorithm.BaseAlgorithm, IDsp1940, ICond, IDspSigma100
	{
		public CondAlg()
		{
		}

		#region serializationstuff

		public CondAlg(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		/// <summary>
		/// Received data and the repeat count are both discarded.
		/// </summary>
		public override void ReceiveData(ArrayList arra, int repcount)
		{
		}


        public override bool ReserveResources(int a)
        {
            // False for every argument; CondAlg never claims resources.
            return false;
        }

        public override void ReturnResources()
        {
        }
		
		public override ArrayList Code
		{
			get
			{
				// Callers reading Code get null, not an empty list.
				return null;
			}
		}
	}
}
