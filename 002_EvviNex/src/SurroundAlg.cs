/*
 * Defines a one-in, one-out surround gain block for the IDsp1953 target. It forwards received data
 * to the base class and DoArray and replays buffered outputs in CalculateTF. It reserves nothing
 * and returns null for both its code list and its hardware parameter.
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
    [AlgFriendlyName("Surround SW Gain 1953")]
    [Pins(1,1)]
    public class SurroundAlg:BaseAlgorithm,IDsp1953,ISurround
	{
		public SurroundAlg():base()
		{

		}

        public SurroundAlg(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}

		public override void ReceiveData(ArrayList arr,int repcount)
		{
			base.ReceiveData(arr,repcount);
			DoArray((ArrayList)arr.Clone());
		}
		private void UpdateGains()
		{
		}

		public override void CalculateTF()
		{
			
			// Processes outputDataBuffer entries 0 through Count inclusive.
			for(int count=0;count<(Count+1);count++)
			{
				DoArray((ArrayList)outputDataBuffer[count]);
			}
		}
		public override bool ReserveResources(int a)
		{
			return false;
		}


		private void UpdateGain(int index)
		{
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

		public string GetHwParam()
		{
			return null;
		}
	}
}
