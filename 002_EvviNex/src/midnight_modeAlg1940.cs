using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.AnalogMain;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.FixedInt;
using Analog.CustomControls;

namespace EvviNex
{
	#region MidNightMode algorithm

	/// <summary>
	/// Support for the MidNightMode audio processing algorithm.
	/// </summary>
	[AlgFriendlyName("Midnight_Mode"), Pins(2,2), Serializable()]
	public class midnight_modeAlg1940 : BaseAlgorithm, 
		IDsp1940,
		Imidnight_modeAlg
	{
		#region Properties

		/// <summary>
		/// Get the generated code for the algorithm.
		/// </summary>
		public override ArrayList Code
		{
			get
			{
				// A null code list means this algorithm adds no generated code of its own.
				return null;
			}
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Construct the object.
		/// </summary>
		public midnight_modeAlg1940()
		{
		}

		/// <summary>
		/// Initialize the static data of the algorithm.
		/// </summary>
		static midnight_modeAlg1940()
		{
		}

		/// <summary>
		/// Construct the algorithm based on the serialized information.
		/// </summary>
		/// <param name="info">Serialized information about the algorithm.</param>
		/// <param name="context">Streaming buffer of the serialized algorithm.</param>
		public midnight_modeAlg1940(SerializationInfo info, StreamingContext context)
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
			// Marks the instance as targeting the 1940 processor before any later step reads the
			// type.
			CurDspType = Dsp.Dsp1940;		// Current Dsp
		}

		
		/// <summary>
		/// Set the initial sampling rate.
		/// </summary>
		/// <param name="samplingrate">New sample rate.</param>
		public void SetInitialSamplingRate(int samplingrate)
		{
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
			// Returning false reports success, since this algorithm holds nothing that could run
			// out.
			return (false);
		}

		/// <summary>
		/// Return the resources you have been using to the global pool.
		/// </summary>
		public override void ReturnResources()
		{
		}
		#endregion
	}
	#endregion
}
