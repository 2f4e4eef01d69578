/*
 * Defines the "x/y " Division cell and two algorithms it can use through IDiv, named for three and
 * four Newton-Raphson iterations. Both algorithms declare two input pins and one output pin and
 * implement IDsp1940 and IDspSigma100. Their bodies are identical: received data is ignored, no
 * pin is made, reservation fails, no transfer function is computed and Code is null, so only their
 * AlgFriendlyName attributes tell them apart.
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
	[CellFriendlyName("x/y ")]
	[Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Horizontal)]
	[CategoryAttribute("Basic DSP")]
	[Description("Divide")]
	[RequiredAlgIntf(typeof(IDiv))]
	public class Division : Analog.BaseLib.Cell.BaseCell
	{
		public Division()
		{
		}
		#region serializationstuff

		/// <summary>
		/// Deserialization constructor that restores the base cell's state.
		/// </summary>
		public Division(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public override void FinishDeserialize()
		{
		}
		#endregion

		public override Control CreateAlgCtrl(int a)
		{
			// No control is produced for any index.
			return null;
		}

		public override void PackData(Object sender, EventArgs evt)
		{
		}
	
	}


	[Serializable]
	[AlgFriendlyName("Newton-Raphson 3 Iterations")]
	[Pins(2,1)]
    public class DivisionAlg1 : Analog.BaseLib.Algorithm.BaseAlgorithm, IDsp1940, IDiv, IDspSigma100
	{
		public DivisionAlg1()
		{
		}

		#region serializationstuff

		public DivisionAlg1(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		public override void ReceiveData(ArrayList arra, int repcount)
		{
		}

		public override Analog.BaseLib.Pin.BasePin MakePin(Analog.BaseLib.Pin.BasePin.PinDirection dir, Analog.BaseLib.Pin.BasePin.PinSignal signal, Analog.BaseLib.Pin.BasePin.PinData data)
		{
			// Returns null for every pin request.
			return null;
		}


        public override bool ReserveResources(int a)
        {
            // False for every argument; DivisionAlg1 claims nothing.
            return false;
        }

        public override void ReturnResources()
        {
        }

        /// <summary>
        /// Does no work; nothing is calculated.
        /// </summary>
        public override void CalculateTF()
        {
        }
		
		public override ArrayList Code
		{
			get
			{
				// Null rather than a list of code.
				return null ;
			}
		}
	}


	[Serializable]
	[AlgFriendlyName("Newton-Raphson 4 Iterations")]
	[Pins(2,1)]
    public class DivisionAlg2 : Analog.BaseLib.Algorithm.BaseAlgorithm, IDsp1940, IDiv, IDspSigma100
	{
		public DivisionAlg2()
		{
		}

		#region serializationstuff

		public DivisionAlg2(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		public override void ReceiveData(ArrayList arra, int repcount)
		{
		}

		public override Analog.BaseLib.Pin.BasePin MakePin(Analog.BaseLib.Pin.BasePin.PinDirection dir, Analog.BaseLib.Pin.BasePin.PinSignal signal, Analog.BaseLib.Pin.BasePin.PinData data)
		{
			return null;
		}


        public override bool ReserveResources(int a)
        {
            // Same as DivisionAlg1: every reservation returns false.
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
				// Code yields null, matching DivisionAlg1.
				return null;
			}
		}
	}
}
