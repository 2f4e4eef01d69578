using System;
using System.Collections;
using System.Windows.Forms;
using Analog;
using Analog.AnalogMain;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.CustomControls;
using Analog.FixedInt;
using System.Runtime.Serialization;

namespace EvviNex
{
	#region Reverb algorithm
	[
    Serializable(),
	Pins(2,2),
	AlgFriendlyName("Reverb")
	]
	public partial class Reverb1940 : BaseAlgorithm, 
		IDsp1940,
		IReverb,
		IDspSigma100  
	{
		#region Constructors
		/// <summary>
		/// Construct the object.
		/// </summary>
		public Reverb1940() 
		{
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Construct the cell based on the serialized information.
		/// </summary>
		/// <param name="info">Serialized information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public Reverb1940(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
		}

		/// <summary>
		/// Fill in the serialization information with the data needed to serialize this cell.
		/// </summary>
		/// <param name="info">Information needed to serialize.</param>
		/// <param name="context">Serialization context.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The three reverb values are not saved here, so ReceiveData rebuilds them each time.
			base.GetObjectData(info, context);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Connect the pin together.
		/// </summary>
		/// <param name="cell">Cell we are connecting to.</param>
		/// <param name="sDspName">Name of the dsp processor.</param>
		/// <param name="iAlgCellIdx">Output pin index of the algorithm for which we seek code.</param>
		public override void Initialize(BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			base.Initialize(cell, sDspName, iAlgCellIdx);
			InitializePack();
		}

		/// <summary>
		/// Sets the three reverb values to fixed defaults: reverb time 1.3, HF damping 1000 and
		/// bass reverb time 1, when the algorithm is placed. It needs m_cell set, because the
		/// values are tied to its main control.
		/// </summary>
		public void InitializePack() 
		{
			// Write some of the defaults in, before we overwrite them
			ReverbTime = new DigitalOutput( 1.3,ref m_cell.mainctrl);
			// The damping default is on a much larger scale than the two time values.
			HFDamping  = new DigitalOutput( 1000,ref m_cell.mainctrl);
			BassReverbTime  = new DigitalOutput( 1,ref m_cell.mainctrl); 
		}

		/// <summary>
		/// Write the data to this algorithm into the hardware independent memory buffer.
		/// </summary>
		/// <param name="arr">Where we write the input parameters.</param>
		/// <param name="repcount">How many times this algorithm is instantiated.</param>
		public override void ReceiveData(ArrayList arr, int repcount)
		{
            // Each value is written once per element of the first pin. For example, a length of 2
            // gives 1.3, 1.3, 1000, 1000, 1, 1. A length of 0 writes nothing.
            for (int j = 0; j < m_cell.Pin[0].Length; j++)
			{
				arr.Add((double)ReverbTime.Value);
			}

    		// All damping entries come after all reverb time entries, so a reader must use the
    		// same grouped order.
    		for (int j = 0; j < m_cell.Pin[0].Length; j++)
			{
				arr.Add((double)HFDamping.Value);
			}

            // The bass reverb time group is last, which makes the list three times the pin length.
            for (int j = 0; j < m_cell.Pin[0].Length; j++)
			{
				arr.Add((double)BassReverbTime.Value);
			}
		}

        /// <summary>
        /// Throws on a null reference if called before Initialize has created the value.
        /// </summary>
        public void ChangeReverbTime(double val)
        {
            ReverbTime.Value = val;
        }

        /// <summary>
        /// Throws on a null reference if called before Initialize has created the value.
        /// </summary>
        public void ChangeHFDamping(double val)
        {
            HFDamping.Value = val;
        }

        /// <summary>
        /// Throws on a null reference if called before Initialize has created the value.
        /// </summary>
        public void ChangeBassReverbTime(double val)
        {
            BassReverbTime.Value = val;
        }

		/// <summary>
		/// Reserve the resources.
		/// </summary>
		/// <param name="a">Which integer are we to try and reserve?</param>
		/// <returns>
		/// True on a failure, false otherwise.
		/// </returns>
		/// <remarks>
		/// Reserves the finite filter delay resources.
		/// </remarks>
		public override bool ReserveResources(int a)
		{
			// False means the reservation succeeded, because nothing is held for the reverb.
			return (false);
		}

		/// <summary>
		/// Return the resources you have been using to the global pool.
		/// </summary>
		public override void ReturnResources()
		{
		}

		/// <summary>
		/// Get the generated code for the algorithm.
		/// </summary>
		public override ArrayList Code
		{
			get
			{
				// Callers that walk the code list must handle null here.
				return null;
			}
		}

		#endregion
	}
	#endregion
}
