/*
 * Defines the two algorithms behind the no-gain peak compressor cell, both implementing
 * IPeakingCompNG, the interface CompressorPeakNoPost casts to. Each keeps the SetCtrlVal packets
 * it receives in a public list in call order. The separate-detect version also overrides MakePin
 * and declares different PinsAttribute values.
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
using Analog.BaseLib.AlgData;

using DataLib;

//Adding a reference to CustomControls.dll does not
//create this using statement automagically. We have
//to add it ourselves.
using Analog.CustomControls;

namespace EvviNex
{
	[ Serializable, PinsAttribute(2, 2), AlgFriendlyName("Stereo 1 Peak (no gain)")]
	public class TwoChannelSingleDetectNoPost : BaseAlgorithm, IDsp1940, IPeakingCompNG, IDspSigma100
	{
		public TwoChannelSingleDetectNoPost() : base()
		{

		}

		public TwoChannelSingleDetectNoPost( SerializationInfo info, StreamingContext context ) : base( info, context )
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

		/// <summary>Control packets from the cell, oldest first.</summary>
		public readonly ArrayList Packets = new ArrayList();

		/// <summary>
		/// Each CompressorPeakNoPost.PackData adds seven entries here, Bypass first and RatioCode
		/// last; this class never removes any.
		/// </summary>
		public void AddPacket(ControlPacket packet)
		{
			Packets.Add(packet);
		}

	}

	/// <summary>
	/// Offers the same IPeakingCompNG queue as TwoChannelSingleDetectNoPost, differing only in
	/// PinsAttribute, friendly name and the MakePin override.
	/// </summary>
	[ Serializable, PinsAttribute(4, 2), AlgFriendlyName("Stereo Separate Detect (no gain)")]
	public class TwoChannelSeparateDetectNoPost : BaseAlgorithm, IDsp1940, IPeakingCompNG, IDspSigma100
	{

		public TwoChannelSeparateDetectNoPost() : base()
		{

		}

		public TwoChannelSeparateDetectNoPost( SerializationInfo info, StreamingContext context ) : base( info, context )
		{

		}

		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			return null;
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

		/// <summary>Control packets from the cell, oldest first.</summary>
		public readonly ArrayList Packets = new ArrayList();

		/// <summary>
		/// This is the same append-only queue as the single-detect version: Packets[0] is the
		/// oldest entry and Packets[Count - 1] the newest.
		/// </summary>
		public void AddPacket(ControlPacket packet)
		{
			Packets.Add(packet);
		}
		
	}


}
