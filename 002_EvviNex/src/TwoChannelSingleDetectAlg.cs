using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Pin;
using Analog.DataLib.Data;
using Analog.DataLib.Enums;


namespace EvviNex
{
	/// <summary>
	///	Stereo1 RMS compressor Algorithm for the sigma504
	/// </summary>
	[Serializable]
    [Pins(2, 2)]
	[AlgFriendlyName("Stereo 1 RMS")]
	public class TwoChannelSingleDetectAlg : BaseAlgorithm, EvviNex.IDsp1940, ICompressorAlg, EvviNex.IDspSigma100
	{
		/// <summary>
		/// This class adds IDspSigma100 to IDsp1940. Its members are still placeholders, so it
		/// behaves the same for either interface.
		/// </summary>
		public TwoChannelSingleDetectAlg()
		{
		}

		/// <summary>
		/// The serialization constructor restores only the base state, because there is no state of
		/// its own.
		/// </summary>
		public TwoChannelSingleDetectAlg(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

        /// <summary>
        /// Data passed in is discarded regardless of repcount.
        /// </summary>
        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        /// <summary>
        /// Refusing every reservation keeps this block from being evaluated. Code that calls
        /// ReserveResources must handle false.
        /// </summary>
        public override bool  ReserveResources(int a)
		{
			return false;	//	do not allow this to be evaluated
		}

		/// <summary>
		/// This has no work to do, because ReserveResources never succeeds.
		/// </summary>
		public override void  ReturnResources()
		{
		}

		#region Hardware control
		/// <summary>
		/// A null code list means the block emits no program code. Callers that enumerate it must
		/// check for null first.
		/// </summary>
		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion


	}	//	end class TwoChannelSingleDetectAlg

	/// <summary>
	///	Stereo 1 RMS compressor Algorithm for the sigma504
	/// </summary>
	[Serializable]
    [Pins(2, 2)]
	[AlgFriendlyName("Stereo 1 RMS (no post gain)")]
	public class TwoChannelSingleDetectAlgNoGain : BaseAlgorithm, EvviNex.IDsp1940, ICompressorAlgNoGain, EvviNex.IDspSigma100
	{
		/// <summary>
		/// The no-gain form differs from the stereo RMS block only in its friendly name and in
		/// implementing ICompressorAlgNoGain.
		/// </summary>
		public TwoChannelSingleDetectAlgNoGain()
		{
		}

		public TwoChannelSingleDetectAlgNoGain(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        public override bool  ReserveResources(int a)
		{
			return false;	//	do not allow this to be evaluated
		}

		public override void  ReturnResources()
		{
		}

		#region Hardware control
		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion


	}	//	end class TwoChannelSingleDetectAlgNoGain

	/// <summary>
	/// Stereo RMS/Detect algorithm for the sigma504
	/// </summary>
	[Serializable]
	[AlgFriendlyName("Stereo RMS/Detect")]
	[Pins(3, 2)]
	public class StereoDetectIn : BaseAlgorithm, EvviNex.IDsp1940, ICompressorAlg, EvviNex.IDspSigma100
	{
		/// <summary>
		/// The detect-input variant declares three pins, one more input than plain stereo, likely
		/// for the detect signal. None of them is built by this class.
		/// </summary>
		public StereoDetectIn()
		{
		}

		public StereoDetectIn(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override bool  ReserveResources(int a)
		{
			return false;	//	do not allow this to be evaluated
		}

		public override void  ReturnResources()
		{
		}

		#region Hardware control
		/// <summary>
		/// No transfer function is computed, so the block carries no response data.
		/// </summary>
		public override void CalculateTF()
		{
		}

		/// <summary>
		/// This always returns null for any direction, signal or data combination.
		/// </summary>
		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			return null;	//	not used
		}

		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion

	}	//	end class StereoDetectIn 

	/// <summary>
	/// Stereo RMS/Detect algorithm for the sigma504
	/// </summary>
	[Serializable]
	[AlgFriendlyName("Stereo RMS/Detect (no post gain)")]
	[Pins(3, 2)]
	public class StereoDetectInNoGain : BaseAlgorithm, EvviNex.IDsp1940, ICompressorAlgNoGain, EvviNex.IDspSigma100
	{
		/// <summary>
		/// This mirrors StereoDetectIn but takes the no-gain compressor interface. Both are equally
		/// inert.
		/// </summary>
		public StereoDetectInNoGain()
		{
		}

		public StereoDetectInNoGain(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override bool  ReserveResources(int a)
		{
			return false;	//	do not allow this to be evaluated
		}

		public override void  ReturnResources()
		{
		}

		#region Hardware control
		public override void CalculateTF()
		{
		}

		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			return null;	//	not used
		}

		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion

	}	//	end class StereoDetectInNoGain 


	/// <summary>
	///	Mono RMS/Detect compressor Algorithm for the sigma504
	/// </summary>
	[Serializable]
    [Pins(1, 1)]
	[AlgFriendlyName("Mono 1 RMS")]
	public class MonoAlg : BaseAlgorithm, EvviNex.IDsp1940, ICompressorAlg, EvviNex.IDspSigma100
	{
		/// <summary>
		/// The mono block declares a single input and output. Like the others, it refuses resources
		/// and produces no code.
		/// </summary>
		public MonoAlg()
		{
		}

		public MonoAlg(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override bool  ReserveResources(int a)
		{
			return false;	//	do not allow this to be evaluated
		}

		public override void  ReturnResources()
		{
		}

		#region Hardware control
		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion


	}	//	end class MonoAlg 

	/// <summary>
	///	Mono RMS/Detect compressor Algorithm for the sigma504
	/// </summary>
	[Serializable]
    [Pins(1, 1)]
	[AlgFriendlyName("Mono 1 RMS (no post gain)")]
	public class MonoNoPostGain : BaseAlgorithm, EvviNex.IDsp1940, ICompressorAlgNoGain, EvviNex.IDspSigma100
	{
		/// <summary>
		/// This is the no-post-gain counterpart of MonoAlg, selected through ICompressorAlgNoGain.
		/// </summary>
		public MonoNoPostGain()
		{
		}

		public MonoNoPostGain(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override bool  ReserveResources(int a)
		{
			return false;	//	do not allow this to be evaluated
		}

		public override void  ReturnResources()
		{
		}

		#region Hardware control
		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion


	}	//	end class MonoNoPostGain 

	/// <summary>
	/// Mono RMS/Detect algorithm for the sigma504
	/// </summary>
	[Serializable]
	[AlgFriendlyName("Mono RMS/Detect")]
	[Pins(2, 1)]
	public class MonoAlgDetectIn : BaseAlgorithm, EvviNex.IDsp1940, ICompressorAlg, EvviNex.IDspSigma100
	{
		/// <summary>
		/// The mono detect variant has two inputs and one output. The extra pin is declared only by
		/// attribute, since MakePin builds none.
		/// </summary>
		public MonoAlgDetectIn()
		{
		}

		public MonoAlgDetectIn(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			return null;	//	not used
		}

		/// <summary>
		/// Returning false blocks evaluation, just as in the other variants.
		/// </summary>
		public override bool  ReserveResources(int a)
		{
			return false;	//	do not allow this to be evaluated
		}

		public override void  ReturnResources()
		{
		}

		#region Hardware control
		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion

	}	//	end class MonoAlgDetectIn 

	/// <summary>
	/// Mono RMS/Detect  (no post gain) algorithm for the sigma504
	/// </summary>
	[Serializable]
	[AlgFriendlyName("Mono RMS/Detect  (no post gain)")]
	[Pins(2, 1)]
	public class MonoAlgDetectInNoPost : BaseAlgorithm, EvviNex.IDsp1940, ICompressorAlgNoGain, EvviNex.IDspSigma100
	{
		/// <summary>
		/// This is identical to MonoAlgDetectIn except for its friendly name and the no-gain
		/// interface.
		/// </summary>
		public MonoAlgDetectInNoPost()
		{
		}

		public MonoAlgDetectInNoPost(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			return null;	//	not used
		}

		public override bool  ReserveResources(int a)
		{
			return false;	//	do not allow this to be evaluated
		}

		public override void  ReturnResources()
		{
		}

		#region Hardware control
		/// <summary>
		/// Null here means no code is generated for this block.
		/// </summary>
		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion

	}	//	end class MonoAlgDetectInNoPost 

}	//	end namespace EvviNex
