/*
 * Defines a one-in, one-out gain block. Incoming data goes to the base class and then through
 * DoArray, and CalculateTF replays each buffered output set through DoArray. Resource reservation,
 * release and the float code list all come from the base class.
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
    [AlgFriendlyName("Gain (slew)")]
    [Pins(1, 1)]
    public class Gain1940Alg : BaseAlgorithm, IDsp1940, IGain
    {
        static Gain1940Alg()
        {
        }

        public Gain1940Alg() : base()
        {
        }

        public Gain1940Alg(SerializationInfo info, StreamingContext context) : base(info, context)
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
            // DoArray gets a shallow copy, so changes to the list itself don't alter the caller's
            // ArrayList.
            DoArray((ArrayList)arra.Clone());
        }

        public override void CalculateTF()
        {

            // The loop runs Count + 1 times, so outputDataBuffer must hold index 0 through Count.
            // With Count 2 it reads slots 0, 1 and 2.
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
    }
}
