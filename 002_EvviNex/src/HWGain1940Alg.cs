/*
 * Defines a one-in, one-out block implementing IHWGain. It hands received data to the base class
 * and DoArray and reprocesses each buffered output set when the transfer function is recalculated.
 * Resource handling and the float code list are left to the base class.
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
    [AlgFriendlyName("Single Gain 194x (slew)")]
    [Pins(1, 1)]
    public class HWGain1940Alg : BaseAlgorithm, IDsp1940, IHWGain
    {
        public HWGain1940Alg():base()
        {
        }

        public HWGain1940Alg(SerializationInfo info, StreamingContext context):base(info,context)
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
            // Cloning gives DoArray a separate list object, though the elements inside it are
            // still shared with the original.
            DoArray((ArrayList)arra.Clone());
        }

        public override void CalculateTF()
        {
            
            // Runs Count + 1 iterations, so with Count 3 outputDataBuffer slots 0 to 3 are
            // processed.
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
            get { return base.floatCode; }
        }
    }
}
