/*
 * Defines a one-in, one-out block implementing ISWGain. Its received data goes to the base class
 * and DoArray, and its CalculateTF replays each buffered output set. It reserves no resources and
 * returns no code list.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using BaseLib;
using RALDARENSsm;
using SigmaTcpClient;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
	[Serializable]
    [AlgFriendlyName("DB volume (SW slew)")]
    [Pins(1,1)]
    public class SWGain1940DBAlg:BaseAlgorithm,IDsp1940,ISWGain, IDspSigma100
    {
        public SWGain1940DBAlg():base()
		{
		}

        public SWGain1940DBAlg(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}

		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			// Serialize the object.
			base.GetObjectData(info,context);
		}

		public override void ReceiveData(ArrayList arra,int repcount)
		{
			base.ReceiveData(arra,repcount);
			// The copy keeps DoArray from sharing the caller's list instance.
			DoArray((ArrayList)arra.Clone());
		}

		public override void CalculateTF()
		{
			
			// The upper bound is inclusive, so slots 0 through Count are read, Count + 1 in all.
			for(int count=0;count<(Count+1);count++)
			{
				DoArray((ArrayList)outputDataBuffer[count]);
			}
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
