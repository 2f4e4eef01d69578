/*
 * Defines a one-in, one-out gain block that passes incoming data to the base class and DoArray and
 * replays buffered outputs in CalculateTF. It reserves nothing and provides no code list.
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
    [Serializable()]
    [AlgFriendlyName("Gain (no slew)")]
    [Pins(1,1)]
    public class Gain1940AlgNS:BaseAlgorithm,IDsp1940,IGain,IDspSigma100
	{ 
		public Gain1940AlgNS():base()
		{
		}

		public Gain1940AlgNS(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}

		public override void ReceiveData(ArrayList arra, int repcount)
		{
			//No Slew
            base.ReceiveData(arra, repcount);
			DoArray((ArrayList)arra.Clone());
		}
		public override void CalculateTF()
		{
			
			// The bound includes Count, so even with Count 0 the loop still processes
			// outputDataBuffer[0].
			for(int count=0;count<(Count+1);count++)
			{
				DoArray((ArrayList)outputDataBuffer[count]);
			}
		}
		public override bool ReserveResources(int a)
		{
			// Returns false without consulting the base class, while ReturnResources does defer to
			// it.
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
