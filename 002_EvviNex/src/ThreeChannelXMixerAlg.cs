using System;

using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
    /*
     * This file implements the DSP1953 with DSP Version 00.11.02
     * This algorithm implements the three Input Crossmixer.
     * */
    [AlgFriendlyName("1953"), Pins(3, 1), Serializable]
    public class ThreeChannelXMixerAlg : BaseAlgorithm, IDsp1953, IThreeChannelXMixerAlg
    {
        // Default Ctr
        public ThreeChannelXMixerAlg()
        {
        }

        // Called when the cell needs to be deserialized. Overriden to get the 
        // sampling frequencyt set event.
        public ThreeChannelXMixerAlg(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Only traces.
            Debug.WriteLine("Deserializing Alg");
        }

        // This algorithm starts the execution by changing the state. 
        public override void ReceiveData(System.Collections.ArrayList arr, int repcount)
        {
            // drive data through the code
            CalculateTiming();
        }

        // Overriden to allow this alg to calculate the resources it wants.
        public override bool ReserveResources(int a)
        {
            // Always false: no resources are claimed regardless of the requested amount.
            return false;
        }
        /// <summary>
        /// Has nothing to release because nothing was reserved.
        /// </summary>
        public override void ReturnResources()
        { }

        // Calculates the Transfer function. The data path is computed and passed to the verification
        // to check for cycles and duplicates. If the algorithm is the Last in the chain we need to 
        // make sure the cis is created so that the data to the GUI is flowing in the correct rate
        public override void CalculateTF()
        {
            // make an arraylist of all the bindings
            CalculateTiming();
        }

        // This uses the Parents AvailableRes to calculate the best fit timing loop
        private void CalculateTiming()
        {
        }
        // Returns the opcodes as an arraylist
        public override ArrayList Code
        {
            // The getter has no side effects apart from the trace line.
            get
            {
                // Tracing only, so it is visible in debug builds alone.
                Debug.WriteLine("In ThreeChannelXMixer::Code");
                // Null rather than an empty list. Consumers must check for it.
                return null;
            }
        }

        #region IDsp1953 Members

        // Gets the HWParam string
        public string GetHwParam()
        {
            // The hardware parameter string is null, not empty. Callers that concatenate or parse
            // it must guard against null.
            return null;
        }

        #endregion
    }
}
