/*
 * Defines the stereo and mono algorithms that GeneralCompressor2's meters read through
 * IVisualCompressor. Each holds GainLevels, OutputRMS and OutputPeak as plain public state written
 * from outside these classes, and ReportedGainLevel returns one GainLevels entry.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Collections;


using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.DspDataLib;
using Analog.BaseLib.Utilities;


using DataLib;


using Analog.CustomControls;

namespace EvviNex
{
	[ Serializable, AlgFriendlyName("Stereo 1 RMS"), PinsAttribute(2, 2)]
	public class TwoChannelSingleDetectAlg2 : BaseAlgorithm, IDsp1940, IVisualCompressor, IDspSigma100
	{
		public TwoChannelSingleDetectAlg2() : base()
		{
		}
    
		public TwoChannelSingleDetectAlg2( SerializationInfo info, StreamingContext context ) : base( info, context )
		{

		}

	
		public override void ReceiveData(ArrayList arr, int repcount)
		{
		
		}

		public override ArrayList Code
		{ 
			get 
			{
				return null;
			
			}
		}

		public override bool ReserveResources(int a)
		{
			return false;
		}

		public override void ReturnResources()
		{

		}

		/// <summary>Levels read back from the chip, in dB: the gain of each channel, the output RMS and peak.</summary>
		public int[] GainLevels = new int[2];
		/// <summary>
		/// OutputRMS and OutputPeak default to 0 until set; the meters pass them to Preference
		/// unchanged.
		/// </summary>
		public int OutputRMS { get; set; }
		public int OutputPeak { get; set; }

		public int ReportedGainLevel(int index)
		{
			// There is no bounds check here: an index outside GainLevels, which has two entries,
			// so 0 and 1 are valid, throws IndexOutOfRangeException, e.g. index 2.
			return GainLevels[index];
		}

		public override void CalculateTF()
		{
		}
	}

	[ Serializable, AlgFriendlyName("Mono 1 RMS"), PinsAttribute(1, 1)]
	public class MonoSingleDetectAlg : BaseAlgorithm, IDsp1940, IVisualCompressor, IDspSigma100
	{
		public MonoSingleDetectAlg() : base()
		{
		}

		public MonoSingleDetectAlg( SerializationInfo info, StreamingContext context ) : base( info, context )
		{

		}

	
		public override void ReceiveData(ArrayList arr, int repcount)
		{

		}

		public override ArrayList Code
		{ 
			get 
			{
				return null;
			
			}
		}

		public override bool ReserveResources(int a)
		{
			return false;
		}

		public override void ReturnResources()
		{

		}

		/// <summary>Levels read back from the chip, in dB: the gain of each channel, the output RMS and peak.</summary>
		public int[] GainLevels = new int[1];
		public int OutputRMS { get; set; }
		public int OutputPeak { get; set; }

		/// <summary>
		/// GainLevels has one entry here, so only index 0 is valid; a gain label of "1" reaching
		/// this method throws IndexOutOfRangeException.
		/// </summary>
		public int ReportedGainLevel(int index)
		{
			return GainLevels[index];
		}

		public override void CalculateTF()
		{
		}
	}
    
}
