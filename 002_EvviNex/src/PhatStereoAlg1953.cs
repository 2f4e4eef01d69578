using System;
using System.Collections;
using Analog;
using Analog.BaseLib.Cell;
using Analog.FixedInt;
using Analog.AnalogMain;
using Analog.BaseLib.Algorithm;
using System.Runtime.Serialization;

namespace EvviNex
{
	#region Stereo Widenning software control - 1953 (uses same binaries as 1940)

	/// <summary>
	/// Widening algorithm for the 1953 processor, with two input pins and two output pins.
	/// </summary>
	[AlgFriendlyName("Phat Stereo 195x"), Pins(2,2), Serializable()]
	public class PhatStereoAlg1953 : BaseAlgorithm, 
		IDsp1953, 
		IPhatStereoAlg
	{
		#region Constructors
		/// <summary>
		/// Construct the object.
		/// </summary>
		public PhatStereoAlg1953() 
		{
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Construct the cell based on the serialized information.
		/// </summary>
		/// <param name="info">Serialized information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public PhatStereoAlg1953(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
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
			// Sets the processor type to 1953, unlike the 1940 classes, so that later steps treat
			// this instance as 1953.
			CurDspType = Dsp.Dsp1953;	// Current Dsp

		}

		/// <summary>
		/// Write the data to the DSP
		/// </summary>
		/// <param name="paramarr">Hardware independent code for the algorithm.</param>
		/// <param name="repcount">Number of repeates the this so called algorthim.</param>
		/// <remarks>
		/// Base class for the algorithm controllers.  The algorithm controller job is to both generate 
		/// the assembly code that specifies the algorithm, and to load the generated code.  But what is written
		/// is platform specific.  There are four platforms that are currently supported: the ADSP1896, ADAU1983,
		/// ADSP1986, ADSP21(075/065/060).  Most algorithms have a common part (the code) that is platform 
		/// independent, and a portion (the load part) which is platform dependent.  So the idea is to let 
		/// the base algorithm information deal with the shared data.
		/// </remarks>
		public override void ReceiveData(ArrayList paramarr, int repcount)
		{
		}

		// Reserve the resources.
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
			// False means the reservation succeeded, because nothing is held for widening.
			return (false);
		}

		/// <summary>
		/// Return the resources you have been using to the global pool.
		/// </summary>
		public override void ReturnResources()
		{
		}

		/// <summary>
		/// Calculate the transfer functions of the algorithm.
		/// </summary>
		public override void CalculateTF()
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

		/// <summary>
		/// Load and return the Sigma parameter file.
		/// </summary>
		/// <returns>
		/// Sigma parameter file name
		/// </returns>
		/// <remarks>
		/// Default returns null
		/// </remarks>
		public string GetHwParam()
		{
			// Null stands for no parameter file, so callers must check for it before using the
			// name.
			return null;
		}

		#endregion
	}
	#endregion
}
