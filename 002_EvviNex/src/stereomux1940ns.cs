using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Text;			//--added for StRead and StrWrite
using System.IO;			//--added for StRead and StrWrite
using Analog;
using Analog.AnalogMain;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.FixedInt;
using Analog.CustomControls;	// MicroTrim Contorls
using Analog.DataLib;
using EvviNex;
namespace EvviNex
{
	/// <summary>
	/// Stereo switch
	/// </summary>
	[Serializable(), 
	Pins(2,2),
	AlgFriendlyName("Stereo")]
	public class stereomux1940ns : BaseAlgorithm, //Includes for IDsp AlgDownLoad
		IDsp1940, 
		ISMux,
		IDspSigma100 
	{
		#region Constructors

		/// <summary>
		/// Method to initialize cell
		/// </summary>
		public stereomux1940ns()
		{
		}

		/// <summary>
		/// Method to initialize cell with serialization
		/// </summary>
		/// <param name="info">Serialization information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public stereomux1940ns(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		#endregion
		#region properties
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
		#region Methods

		/// <summary>
		/// Receive the input parameters.
		/// </summary>
		/// <param name="paramarr">Array of parameters.</param>
		/// <param name="repcount">How many multiple algorithms have we instantiated.</param>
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
			// False means the reservation succeeded, because nothing is held for this stereo
			// switch.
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
