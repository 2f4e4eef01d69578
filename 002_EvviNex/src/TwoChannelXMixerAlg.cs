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
     * This algorithm implements the two Input Crossmixer.
     * */
    [AlgFriendlyName("1953/54"), Pins(2, 1), Serializable]
    public class TwoChannelXMixerAlg : BaseAlgorithm, IDsp1953, ITwoChannelXMixerAlg
    {
        // Default Ctr
        public TwoChannelXMixerAlg()
        {
        }

        // Called when the cell needs to be deserialized. Overriden to get the 
        // sampling frequencyt set event.
        public TwoChannelXMixerAlg(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Tracing only.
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
            // Always false, and no resources are taken.
            return false;
        }
        /// <summary>
        /// No-op, matching the empty reservation.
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
            // Returns null every time.
            get
            {
                // The trace label is fixed text.
                Debug.WriteLine("In Mux1953Alg::Code");
                // Null, not empty; callers must check.
                return null;
            }
        }

        #region IDsp1953 Members

        // Returns the hwparamstring
        public string GetHwParam()
        {
            // Null is returned as the hardware parameter string; guard before using it.
            return null ;
        }

 
        #endregion
    }
}
