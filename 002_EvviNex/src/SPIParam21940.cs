/*
 * SPIParam21940 is a serializable algorithm implementing IInput and ISPIPar2, with no input pins
 * and one output pin. Both constructors start Fs at 48000, and SetInitialSamplingRate replaces
 * that value. SetupOutputRates sets each output pin's rates, slot count, slot width and decimation
 * factor. The values it uses depend on whether the pin is a PhysOut, an InternalOut or neither.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;

namespace EvviNex
{
	[Serializable]
	[AlgFriendlyName("SPIParam2")]
	[Pins(0, 1)]
	public class SPIParam21940 : BaseAlgorithm, IDsp1940, IInput, ISPIPar2, IDspSigma100
	{
		/// <summary>
		/// Sampling rate in Hz, 48000 until SetInitialSamplingRate stores another value.
		/// </summary>
		private int Fs;

		public SPIParam21940()
			: base(false)
		{
			Fs = 48000;
		}

		public SPIParam21940(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Fs = 48000;
		}

		public override bool ReserveResources(int b)
		{
			return false;
		}

		public override void ReturnResources()
		{
		}

		private void SetupOutputRates()
		{
			for (int i = 0; i < base.aoutputs.Length; i++)
			{
				// These defaults apply to an output that is neither PhysOut nor InternalOut: rate
				// 48000, 2 slots, width 1, factor 1.
				int outputRate = 48000;
				int slotCount = 2;
				int slotWidth = 1;
				int ndec_factor = 1;
				if (base.aoutputs[i] as PhysOut != null)
				{
					// PhysOut pins use 8 slots that are 16 wide, with no decimation.
					slotWidth = 16;
					slotCount = 8;
					ndec_factor = 1;
				}
				else if (base.aoutputs[i] as InternalOut != null)
				{
					ndec_factor = (base.aoutputs[i] as InternalOut).NDEC_factor;
					// A factor of 0 is replaced by 1, so an InternalOut reporting 0 is set up the
					// same way as one reporting 1.
					if (ndec_factor == 0)
					{
						ndec_factor = 1;
					}
				}
				// Both rate arguments are 48000. For example, an InternalOut with NDEC_factor 4
				// gets SetupRate(48000, 48000, 2, 1, 4).
				base.aoutputs[i].SetupRate(48000, outputRate, slotCount, slotWidth, ndec_factor);
			}
		}

		public override void ReceiveData(ArrayList rarr, int repcount)
		{
		}

		public override void CalculateTF()
		{
		}

		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}

		public void SetInitialSamplingRate(int samplingrate)
		{
			Fs = samplingrate;
		}

		private class RateSettings
		{
			public RateSettings()
			{
			}
		}
	}
}
