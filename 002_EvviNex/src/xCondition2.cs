/*
 * Defines the vertically stacking "ABCD " condition cell and CondAlg2, the algorithm it requires
 * through ICond2. CondAlg2 declares four input pins and one output pin and implements IDsp1940 and
 * IDspSigma100. Serialization is left to the base classes; the cell offers no control and packs
 * nothing, and the algorithm discards received data, refuses reservation and returns null for
 * Code.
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
	[CellFriendlyName("ABCD ")]
	[Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Vertical)]
	[CategoryAttribute("Basic DSP")]
	[Description("AB in CD out Condition")]
	[RequiredAlgIntf(typeof(ICond2))]
	public class Condition2 : Analog.BaseLib.Cell.BaseCell
	{
		public Condition2()
		{
		}

		#region serializationstuff
		// **********************************************************************************
		// ***************************** serialize functions ********************************
		// **********************************************************************************

		public Condition2(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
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
		/// Handler with an empty body; any event attached to it does nothing.
		/// </summary>
		private void IgnoreEvent(object sender,EventArgs e)
		{
		}
	}


	[Serializable]
	[PinsAttribute(4,1)]
	[AlgFriendlyName("Condition")]
	public class CondAlg2 : Analog.BaseLib.Algorithm.BaseAlgorithm, IDsp1940, ICond2, IDspSigma100
	{
		public CondAlg2()
		{
		}

		#region serializationstuff

		public CondAlg2(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		/// <summary>
		/// Both the data list and repeat count are ignored.
		/// </summary>
		public override void ReceiveData(ArrayList arra, int repcount)
		{
		}


        public override bool ReserveResources(int a)
        {
            // False whatever a is, so CondAlg2 holds no resources.
            return false;
        }

        public override void ReturnResources()
        {
        }
		
		public override ArrayList Code
		{
			get
			{
				// Null, not an empty list, is what callers of Code receive.
				return null;
			}
		}
	}
}
