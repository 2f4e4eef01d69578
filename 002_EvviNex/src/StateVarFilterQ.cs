using System;
using System.Collections;	
using System.Windows.Forms ;
using System.ComponentModel;	
using System.Runtime.Serialization;	// for serialization of algorithm

using Analog.BaseLib.Cell;
using Analog.BaseLib.Channel;
using Analog.BaseLib.Algorithm ;
using Analog.BaseLib.Pin ;
using Analog.BaseLib.IC;
using CustomControls;
using FixIntLib ;
using FloatIntLib;

// state variable filter, Q input
namespace EvviNex
{
	/// <summary>
	/// Cell for the state variable filter with a Q input; bound algorithms must implement
	/// IStateVarQ, and it is listed under Advanced DSP, not Filters.
	/// </summary>
	[Serializable]
	[StackingAttribute(StackingAttribute.StackDir.ROW)]
	[CellFriendlyName("VarQ Filter")]
	[ToolboxItem(false)]
	[Description("State Var Filter (Q input)")]
	[Category("Advanced DSP")]
	[RequiredAlgIntfAttribute(new Type[] {typeof(IStateVarQ)})]
	public class StateVarQ : BaseCell
	{

		#region Constructors
		// Creates a new instance of the VarQ Filter Cell
		public StateVarQ() : base()
		{
		}

		// Called when deserializing a saved Cell with Binary or SOAP formatter
		public StateVarQ(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
	
		#region serializing routines
		// To eliminate "System.Runtime.Serialization.SerializationException: Type is not resolved for member" errors on
		// deserializing objects from a Remoting object store, serialized objects must be self-descibing.
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{

			// Writes only base state; this cell stores nothing extra.
			base.GetObjectData (info, context);
		}

		#endregion

	
		#region Other operations for a Netlist Cell

		// Called after (re-)creating all algorithms and binding all resources to the algorithms
		public override void FinishDeserialize()
		{
			base.FinishDeserialize ();
		}


		// Addition to default behaviour
		public override Control CreateAlgCtrl(int i) {
			// Returns the base control unchanged, so the Q filter shows the same control as a
			// plain cell.
			Control c = base.CreateAlgCtrl(i);	
			
			return c;
		}

		// overriden, required by ControlHandler
		public override void PackData(object sender, EventArgs evt) {
		} 
		#endregion
	}

	/// <summary>
	/// Algorithm behind the VarQ cell; it declares two input pins, the signal plus the Q input, and
	/// three outputs.
	/// </summary>
	[Serializable]
	[AlgFriendlyName("Mono 1 RMS")]
	[Pins(2, 3)]
	public class StateVarQAlg : BaseAlgorithm, IDsp1940, IStateVarQ, IDspSigma100
	{

		#region constructors
		public StateVarQAlg() : base()
		{
		}

		public StateVarQAlg(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion


		#region Algorithm operations

		// Called from the children pins during control flow forwarding
		// arr - the combined data-flow from all input pins
		// repcount - repetition count received from the pipeline stage, determines the SPORT data length
		public override void ReceiveData (ArrayList arr, int repcount)
		{
		}

		/// <summary>
		/// Always returns null, so no pin is ever created here and callers must tolerate a null
		/// pin.
		/// </summary>
		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data) {

			return null;
		}

		public override bool ReserveResources(int a)
		{
			// Always fails to reserve, so nothing is ever held for ReturnResources to give back.
			return false;
		}

		// Called when a connection reset is required
		public override void ReturnResources()
		{
		}

		#endregion


		#region code array
		// Called by the IC when compiling for 1940
		public override ArrayList Code
		{
			// Null means no instructions are emitted for this block when compiling.
			get
			{return null;}
		}

		#endregion
	}

}
