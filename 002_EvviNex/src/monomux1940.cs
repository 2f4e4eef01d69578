using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog;
using Analog.AnalogMain;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.FixedInt;
using Analog.CustomControls;			// MicroTrim Contorls
using Analog.DataLib;                   // Database Classes
using EvviNex;

namespace EvviNex
{
	/// <summary>
	/// Mono switch
	/// </summary>
	[Serializable(),
	Pins(1,1),
	AlgFriendlyName("Mono / Slew")]
	public class monomux1940 : BaseAlgorithm, //Includes for IDsp AlgDownLoad
		IDsp1940,
		IMux 
	{
		#region Properties

		/// <summary>
		/// Get the generated code for the algorithm.
		/// </summary>
		public override ArrayList Code
		{
			// The getter builds nothing, so callers receive null rather than an empty list.
			get
			{
				// Callers that walk the code list must handle null here.
				return null;
			}
		}

		#endregion

		#region Constructors

        /// <summary>
        /// Construct the object.
        /// </summary>
        public monomux1940():base()
        {
        }

		/// <summary>
		/// Initialize the static data of the algorithm.
		/// </summary>
		static monomux1940()
		{
		}

        // ########## Serialization ##########

		/// <summary>
		/// Used to cleanly initialize cell from something that was serialized into 
		/// permanent storage.
		/// </summary>
		/// <param name="info">Serialized information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public monomux1940(SerializationInfo info, 
			StreamingContext context) : base(info,context)
		{

		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Write the data to the DSP.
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
			// False means the reservation succeeded, because nothing is held for this switch.
			return (false);
		}

		/// <summary>
		/// Return the resources to the global pool.
		/// </summary>
		/// <remarks>
		/// Return the finite filter delay resources back - I guess.
		/// </remarks>
		public override void ReturnResources()
		{
		}

		/// <summary>
		/// Calculate the transfer functions of the algorithm.
		/// </summary>
		public override void CalculateTF() 
		{
		}
		#endregion
	}
}
