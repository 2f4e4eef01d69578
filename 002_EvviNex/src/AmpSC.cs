using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Analog.BaseLib;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Pin;
using Analog.DataLib.Data;
using Analog.DataLib.Enums;
using Analog.FixIntLib;

namespace EvviNex
{
	/// <summary>
	/// Mono 1 separate RMS (main)
	/// </summary>
	[Serializable]
	[AlgFriendlyName("1953/54 Mono 1 Separate RMS (main)")]
	[Pins(2, 1)]
	public class MonoSingleRMSAlgSingleSeparateRMS : BaseAlgorithm, EvviNex.IDsp1953, ICompressorAlg
	{
		public MonoSingleRMSAlgSingleSeparateRMS()
		{
		}

		/// <summary>
		/// The serialization constructor reads only the base state from info, because the class has
		/// no fields of its own to restore.
		/// </summary>
		public MonoSingleRMSAlgSingleSeparateRMS(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

        /// <summary>
        /// Incoming data is ignored whatever the repeat count, since the block keeps no state to
        /// update.
        /// </summary>
        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        // don't allow this to be evaluated at design time
		public override bool ReserveResources(int a)
		{
			// Returning false for every value of a means this block never gets resources, so the
			// tool cannot evaluate a design that contains it.
			return false;	//	always return false
		}

		/// <summary>
		/// Nothing is ever reserved, so there is nothing to hand back here.
		/// </summary>
		public override void ReturnResources()
		{
		}

		#region Hardware control
		public override void CalculateTF()
		{
		}

		/// <summary>
		/// This always returns null, whatever direction, signal and data are requested, so this
		/// class builds no pin objects of its own.
		/// </summary>
		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			return null;	//	not used
		}

		/// <summary>
		/// With a null code list, this block contributes no program code to a build.
		/// </summary>
		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region IDsp1953 Members
		/// <summary>
		/// There is no hardware parameter text for this block. Callers get null, not an empty
		/// string.
		/// </summary>
		public string GetHwParam()
		{
            return null;
		}
		#endregion

	}	//	end class MonoSingleRMSAlgSingleSeparateRMS

	/// <summary>
	/// Mono 1 separate RMS (sub)
	/// </summary>
	[Serializable]
	[AlgFriendlyName("1953/54 Mono 1 Separate RMS (sub)")]
	[Pins(2, 1)]
	public class MonoSingleRMSAlgSingleSeparateRMSSub : BaseAlgorithm, EvviNex.IDsp1953, ICompressorAlg
	{
		public MonoSingleRMSAlgSingleSeparateRMSSub()
		{
		}

		public MonoSingleRMSAlgSingleSeparateRMSSub(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}
		
/// <summary>
/// This matches the main variant: resources are always refused, so this block is never evaluated.
/// </summary>
public override bool ReserveResources(int a)
		{
			return false;	//	always return false
		}

		public override void ReturnResources()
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

		#region IDsp1953 Members
		public string GetHwParam()
		{
			return null; 
		}
		#endregion

	}	//	end class MonoSingleRMSAlgSingleSeparateRMSSub

	/// <summary>
	/// Stereo 1 separate RMS (main)
	/// </summary>
	[Serializable]
	[AlgFriendlyName("1953/54 Stereo 1 Separate RMS (main)")]
	[Pins(3, 2)]
	public class TwoChannelSingleRMSAlgSeparateRMSMain : BaseAlgorithm, EvviNex.IDsp1953, ICompressorAlgNoGain
	{
		/// <summary>
		/// The stereo variants declare three pins against two for mono, yet they behave the same
		/// way. Everything returns null or false.
		/// </summary>
		public TwoChannelSingleRMSAlgSeparateRMSMain()
		{
		}

		public TwoChannelSingleRMSAlgSeparateRMSMain(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override bool ReserveResources(int a)
		{
			return false;	//	always return false
		}

		public override void ReturnResources()
		{
		}

		#region Hardware control
		/// <summary>
		/// No pins are built here. The pin count comes only from the Pins attribute on the class.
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

		#region IDsp1953 Members
		public string GetHwParam()
		{
			return null;  
		}
		#endregion

	}	//	end class TwoChannelSingleRMSAlgSeparateRMSMain


	/// <summary>
	/// Stereo 1 separate RMS (sub)
	/// </summary>
	[Serializable]
	[AlgFriendlyName("1953/54 Stereo 1 Separate RMS (sub)")]
	[Pins(3, 2)]
	public class TwoChannelSingleRMSAlgSeparateRMSSub : BaseAlgorithm, EvviNex.IDsp1953, ICompressorAlgNoGain
	{
		public TwoChannelSingleRMSAlgSeparateRMSSub()
		{
		}

		public TwoChannelSingleRMSAlgSeparateRMSSub(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override bool ReserveResources(int a)
		{
			return false;	//	always return false
		}

		public override void ReturnResources()
		{
		}

		/// <summary>Expanded (1) or collapsed (0) state of each section of the editor, by its name.</summary>
		public readonly Hashtable States = new Hashtable();

		public void SetState(string name, int value)
		{
			States[name] = value;
		}

		#region Hardware control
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

		#region IDsp1953 Members
		public string GetHwParam()
		{
			return null;
		}
		#endregion

	}	//	end class TwoChannelSingleRMSAlgSeparateRMSSub

	/// <summary>
	/// Mono Single RMS
	/// </summary>
	[Serializable]
	[AlgFriendlyName("1953/54 Mono 1 Separate RMS (main)")]
	[Pins(2, 1)]
	public class MonoRMSAlgSingleSeparateRMS : BaseAlgorithm, EvviNex.IDsp1953, ICompressorAlgNoGain
	{
		/// <summary>
		/// This class shares its friendly name with the earlier mono main block but implements
		/// ICompressorAlgNoGain rather than ICompressorAlg.
		/// </summary>
		public MonoRMSAlgSingleSeparateRMS()
		{
		}

		public MonoRMSAlgSingleSeparateRMS(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}

		public override bool ReserveResources(int a)
		{
			return false;	//	always return false
		}

		public override void ReturnResources()
		{
		}

		#region Hardware control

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

		#region IDsp1953 Members
		public string GetHwParam()
		{
            return null;
		}
		#endregion

	}	//	end class MonoRMSAlgSingleSeparateRMS

	/// <summary>
	/// Mono Single RMS sub
	/// </summary>
	[Serializable]
	[AlgFriendlyName("1953/54 Mono 1 Separate RMS (sub)")]
	[Pins(2, 1)]
	public class MonoAlgSingleSeparateRMSSub : BaseAlgorithm, EvviNex.IDsp1953, ICompressorAlgNoGain
	{
		/// <summary>
		/// Like its ICompressorAlg counterpart, this no-gain sub variant reserves nothing and
		/// yields no code.
		/// </summary>
		public MonoAlgSingleSeparateRMSSub()
		{
		}

		public MonoAlgSingleSeparateRMSSub(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public override void ReceiveData(ArrayList arr, int repcount)
		{
		}
		
public override bool ReserveResources(int a)
		{
			return false;	//	always return false
		}

		public override void ReturnResources()
		{
		}

		#region Hardware control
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

		#region IDsp1953 Members
		public string GetHwParam()
		{
            return null;
		}
		#endregion

	}	//	end class MonoAlgSingleSeparateRMSSub

}	//	end namespace EvviNex
