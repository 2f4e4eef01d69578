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

// state variable filter
namespace EvviNex
{
	/// <summary>
	/// Cell shown in the designer for the low-frequency state variable filter; any algorithm bound
	/// to it must implement IStateVar, and it stacks its algorithms in a row.
	/// </summary>
	[Serializable]
	[StackingAttribute(StackingAttribute.StackDir.ROW)]
	[CellFriendlyName("State Var Filter")]
	[ToolboxItem(false)]
	[Description("State Var Filter")]
	[Category("Filters")]
	[RequiredAlgIntfAttribute(new Type[] {typeof(IStateVar)})]
	public class StateVarFilter : BaseCell
	{

		#region Constructors
		// Creates a new instance of the State Var Filter Cell
		public StateVarFilter() : base()
		{
		}

		// Called when deserializing a saved Cell with Binary or SOAP formatter
		public StateVarFilter(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
	
		#region serializing routines
		// To eliminate "System.Runtime.Serialization.SerializationException: Type is not resolved for member" errors on
		// deserializing objects from a Remoting object store, serialized objects must be self-descibing.
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{

			// Adds no fields of its own, so the saved form is exactly what the base cell writes.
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
			// Returns the base control unchanged; anything this cell adds to the control belongs
			// between these two lines.
			Control c = base.CreateAlgCtrl(i);	
			
			return c;
		}

		// overriden, required by ControlHandler
		public override void PackData(object sender, EventArgs evt) {
		} 
		#endregion
	}

	/// <summary>
	/// Algorithm behind the State Var Filter cell, with one input pin and three output pins as
	/// declared by the Pins attribute.
	/// </summary>
	[Serializable]
	[AlgFriendlyName("Low Freq State Varible")]
	[Pins(1, 3)]
	public class StateVarAlg : BaseAlgorithm, IDsp1940, IStateVar, IDspSigma100
	{

		#region constructors
		public StateVarAlg() : base()
		{
		}

		/// <summary>
		/// Deserialization constructor, needed because the class is serializable and the base
		/// restores all state.
		/// </summary>
		public StateVarAlg(SerializationInfo info, StreamingContext context) : base(info, context)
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
		/// Computes no transfer function, so the algorithm contributes nothing to the response
		/// display.
		/// </summary>
		public override void CalculateTF ()
		{
		}

		public override bool ReserveResources(int a)
		{
			// Always reports failure, so no resources are ever held and ReturnResources has
			// nothing to release.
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
			// Returns null rather than an empty list, so the code emitted when compiling must
			// handle a missing code array.
			get
			{return null;}
		}

		#endregion
	}


}
