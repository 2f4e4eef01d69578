/*
 * Defines a one-in, one-out gain block for the IDsp1953 target that routes input through the base
 * class and DoArray and replays buffered outputs in CalculateTF. It relies on the base class for
 * resources and the float code list, and GetHwParam exposes the first buffered input value as
 * text.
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
    [AlgFriendlyName("HW Gain 1953")]
    [Pins(1, 1)]
    public class GainAlg : BaseAlgorithm, IDsp1953, IGain
    {
        public GainAlg() : base()
        {
        }

        public GainAlg(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Serialize the object.
            base.GetObjectData(info, context);
        }

        public override void ReceiveData(ArrayList arra, int repcount)
        {
            base.ReceiveData(arra, repcount);
            DoArray((ArrayList)arra.Clone());
        }

        public override void CalculateTF()
        {
            
            // Covers indices 0 through Count of outputDataBuffer, casting each one to an
            // ArrayList.
            for (int count = 0; count < (Count + 1); count++)
            {
                DoArray((ArrayList)outputDataBuffer[count]);
            }
        }

        public override bool ReserveResources(int a)
        {
            return base.ReserveResources(a);
        }

        public override void ReturnResources()
        {
            base.ReturnResources();
        }

        public override ArrayList Code
        {
            get { return floatCode; }
        }

        public string GetHwParam()
        {
            // Only slot 0 is converted, using that element's own ToString; the other input slots
            // are ignored.
            return inputValBuffer[0].ToString();
        }
    }
}
