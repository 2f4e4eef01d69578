/*
 * Declares a two-input, one-output algorithm block that passes received data to the base class and
 * then reprocesses a copy through DoArray. It reserves no resources and builds neither pins nor a
 * code list of its own.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using BaseLib;
using RALDARENSsm;
using SigmaTcpClient;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
	[Serializable]
    [AlgFriendlyName("DB ext vol (SW slew)")]
    [Pins(2,1)]
    public class ExtSWGainDB:BaseAlgorithm,IDsp1940,IExtSWGain, IDspSigma100
    {
        public ExtSWGainDB():base()
		{
		}

        public ExtSWGainDB(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}

		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			// Serialize the object.
			base.GetObjectData(info,context); 
		}

		public override BasePin MakePin(BasePin.PinDirection dir,BasePin.PinSignal signal,BasePin.PinData data)
		{
			// No pin object is built here, so callers get null for every direction, signal and
			// data combination.
			return null;
		}
		public override long InputPinCount
		{
			get
			{
				// Reports the two input pins the Pins attribute declares.
				return base.InputPinCount;
			}
		}
		public override void ReceiveData(ArrayList arra,int repcount)
		{
			base.ReceiveData(arra,repcount);
			// A shallow clone gives DoArray its own list object, separate from the caller's
			// ArrayList.
			DoArray((ArrayList)arra.Clone());
		}
		public override bool ReserveResources(int a)
		{
			return false;
		}

	
		public override void ReturnResources()
		{
			base.ReturnResources();
		}

		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}
	}
}
