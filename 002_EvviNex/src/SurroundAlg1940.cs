/*
 * Defines a one-in, one-out surround gain block implementing IDsp1940, ISurround and IDspSigma100.
 * It forwards received data to the base class and DoArray and replays every buffered output in
 * CalculateTF. It reserves nothing and returns no code list.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using BaseLib;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
	[Serializable()]
    [AlgFriendlyName("Surround SW Gain")]
    [Pins(1,1)]
    public class SurroundAlg1940:BaseAlgorithm,IDsp1940,ISurround,IDspSigma100
	{
		public SurroundAlg1940():base()
		{

		}

        public SurroundAlg1940(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}

		public override void ReceiveData(ArrayList arr,int repcount)
		{
			base.ReceiveData(arr,repcount);
			// A shallow copy is passed on so DoArray holds a list distinct from the caller's.
			DoArray((ArrayList)arr.Clone());
		}
		private void UpdateGains()
		{
		}

		public override void CalculateTF()
		{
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
	}
}
