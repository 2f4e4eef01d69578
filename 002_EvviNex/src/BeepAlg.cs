/*
 * BeepAlg is a serializable algorithm behind IBeep cells, declared with zero input pins and one
 * output pin. Initialize first binds the algorithm through the base class. It then passes the same
 * cell, DSP name and index to every input pin and then every output pin. ReserveResources reports
 * false and the Code property returns null.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Design.Design;
using Analog.CustomControls;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Diagnostics;

namespace EvviNex
{
	[Serializable]
	[Pins(0, 1)]
	[AlgFriendlyName("Beep - variable gain")]
	public class BeepAlg : BaseAlgorithm, IDsp1940, IInput, IBeep, IDspSigma100
	{
		public BeepAlg() : base(true) {	}
		public BeepAlg(SerializationInfo info, StreamingContext context) : base(info, context) {	}	

		public override void Initialize(BaseCell cell, String sDspName, int iAlgCellIdx)
		{
			// The base call comes first, so the pin arrays are initialized only after the
			// algorithm itself is bound to the cell.
			base.Initialize(cell, sDspName, iAlgCellIdx);
			// Initialize the input and outputs.
			for (int i=0; i < ainputs.Length; i++) 
			{ 
				ainputs[i].Initialize(cell, sDspName, iAlgCellIdx); 
			}

			for (int i=0; i < aoutputs.Length; i++) 
			{ 
				aoutputs[i].Initialize(cell, sDspName, iAlgCellIdx); 
			}
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{	

		}

		/// <summary>
		/// Returns false for any argument value.
		/// </summary>
		public override bool ReserveResources(int a) { return false; }

		public override void ReturnResources() {}	

		#region code override
		public override ArrayList Code
		{
			get  { return null;}
		}
		#endregion

		/// <summary>
		/// The rate argument is accepted and not stored.
		/// </summary>
		public void SetInitialSamplingRate(int samplingrate)
		{
		}
	}
}
