/*
 * Defines the "Abs" cell and its "Absolute Value" algorithm. The cell requires an IAbs algorithm,
 * and AbsAlg implements IAbs along with IDsp1940 and IDspSigma100, declaring one input and one
 * output pin. Both classes hand serialization to their bases, and AbsAlg makes no pins, reserves
 * nothing, computes no transfer function and returns null for Code.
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
	[CellFriendlyName("Abs")]
	[Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Horizontal)]
	[CategoryAttribute("Basic DSP")]
	[Description("Absolute Value")]
	[RequiredAlgIntf(typeof(IAbs))]
	public class Abs : Analog.BaseLib.Cell.BaseCell
	{
		public Abs()
		{
		}
		#region serializationstuff

		/// <summary>
		/// Deserialization constructor; it restores the base cell's fields.
		/// </summary>
		public Abs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public override void FinishDeserialize()
		{
		}
		#endregion

		public override Control CreateAlgCtrl(int a)
		{
			// No control exists for any index, so null comes back.
			return null;
		}

		public override void PackData(Object sender, EventArgs evt)
		{
		}
	
	}


	[Serializable]
	[AlgFriendlyName("Absolute Value")]
	[Pins(1,1)]
	public class AbsAlg : Analog.BaseLib.Algorithm.BaseAlgorithm, IDsp1940, IAbs, IDspSigma100
	{
		public AbsAlg()
		{
		}

		#region serializationstuff

		public AbsAlg(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

        public override void ReceiveData(ArrayList arra, int repcount)
		{
		}

		public override Analog.BaseLib.Pin.BasePin MakePin(Analog.BaseLib.Pin.BasePin.PinDirection dir, Analog.BaseLib.Pin.BasePin.PinSignal signal, Analog.BaseLib.Pin.BasePin.PinData data)
		{
			// Returns null for every direction, signal and data combination.
			return null;
		}


        public override bool ReserveResources(int a)
        {
            // Reports false for every argument, so a reservation through this algorithm never
            // succeeds.
            return false;
        }

        public override void ReturnResources()
        {
        }

        public override void CalculateTF()
        {
        }
		
		public override ArrayList Code
		{
			get
			{
				// Null rather than an empty ArrayList; readers of Code must check for null.
				return null;
			}
		}

	}
}
