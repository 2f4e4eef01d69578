/*
 * Defines the "DC" input entry cell and DCInputAlg, the algorithm it requires through IDCInput.
 * DCInputAlg declares no input pins and one output pin and implements IInput besides IDsp1940 and
 * IDspSigma100. Both classes pass serialization to their bases, and each algorithm member after
 * the constructors either does nothing or returns null or false.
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
	[CellFriendlyName("DC")]
	[Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Horizontal)]
	[CategoryAttribute("Basic DSP")]
	[Description("DC Input Entry")]
	[RequiredAlgIntf(typeof(IDCInput))]
	public class DC : Analog.BaseLib.Cell.BaseCell
	{
		public DC()
		{
		}

		#region serializationstuff
		// **********************************************************************************
		// ***************************** serialize functions ********************************
		// **********************************************************************************

		public DC(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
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
			// The cell has no control to offer for any index.
			return null;
		}

		public override void PackData(Object sender, EventArgs evt)
		{
		}
	}


	[Serializable]
	[Pins(0,1)]
	[AlgFriendlyName("DC Input")]
	public class DCInputAlg : Analog.BaseLib.Algorithm.BaseAlgorithm, IDsp1940, IDCInput, Analog.BaseLib.Algorithm.IInput, IDspSigma100
	{
		public DCInputAlg()
		{
		}

		#region serializationstuff

		public DCInputAlg(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		public override void ReceiveData(ArrayList arra, int repcount)
		{
		}

		public override Analog.BaseLib.Pin.BasePin MakePin(Analog.BaseLib.Pin.BasePin.PinDirection dir, Analog.BaseLib.Pin.BasePin.PinSignal signal, Analog.BaseLib.Pin.BasePin.PinData data)
		{
			// No pin is built for any direction, signal or data kind.
			return null;
		}


        public override bool ReserveResources(int a)
        {
            // Refuses every reservation by returning false.
            return false;
        }

        public override void ReturnResources()
        {
        }
		
		public override ArrayList Code
		{
			get
			{
				// Null, so anything reading Code must test for it.
				return null;
			}
		}

		/// <summary>
		/// The sampling rate passed in is discarded; nothing is stored.
		/// </summary>
		public void SetInitialSamplingRate(int samplingrate)
		{
		}
	}
}
