/*
 * Defines the "X" multiply cell and MultAlg, the two-input, one-output algorithm it requires
 * through IMult, which also implements IDsp1940 and IDspSigma100. Serialization is passed to the
 * bases. The cell gives no control and packs nothing; MultAlg ignores received data, makes no
 * pins, refuses reservation, computes no transfer function and returns null for Code.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Pin;
using Analog.BaseLib.WaveForms;
using Analog.ComplexN;



namespace EvviNex
{	
	[Serializable]
	[ToolboxItem(false)]
	[CellFriendlyName("X")]
	[Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Horizontal)]
	[CategoryAttribute("Basic DSP")]
	[Description("Multiply")]
	[RequiredAlgIntf(typeof(IMult))]
	public class Mult : Analog.BaseLib.Cell.BaseCell
	{
		public Mult()
		{
		}
		#region serializationstuff

		/// <summary>
		/// Deserialization constructor that restores the base cell's state.
		/// </summary>
		public Mult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public override void FinishDeserialize()
		{
		}
		#endregion

		public override Control CreateAlgCtrl(int a)
		{
			// Null for any index; there is no control.
			return null;
		}

		public override void PackData(Object sender, EventArgs evt)
		{
		}
	
	}


	[Serializable]
	[AlgFriendlyName("Multiplication")]
	[Pins(2,1)]
	public class MultAlg : Analog.BaseLib.Algorithm.BaseAlgorithm, IDsp1940, IMult, IDspSigma100
	{
		public MultAlg()
		{
		}

		#region serializationstuff

		public MultAlg(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		public override void ReceiveData(ArrayList arra, int repcount)
		{
		}

		public override Analog.BaseLib.Pin.BasePin MakePin(Analog.BaseLib.Pin.BasePin.PinDirection dir, Analog.BaseLib.Pin.BasePin.PinSignal signal, Analog.BaseLib.Pin.BasePin.PinData data)
		{
			// No pin is created for any direction, signal or data kind.
			return null;
		}


        public override bool ReserveResources(int a)
        {
            // Reports false for every argument.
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
				// Callers of Code get null instead of a list.
				return null;
			}
		}

	}
}
