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
     * This algorithm implements the 2 Channle XMixer algorithm for the 1940 DSP
     * */
    [AlgFriendlyName("2 Channel X Mixer"), Pins(2, 1), Serializable]
    public class TwoChanXMixer1940Alg : BaseAlgorithm, IDsp1940, ITwoChannelXMixerAlg, IDspSigma100
    {
        // Default Ctr
        public TwoChanXMixer1940Alg()
        {
            /// No Persistant Data
            FrndName = "2 Channel X Mixer";
            // Duplicated in the streaming constructor, which does not call this one.
            BypassRoute = new BypassRoute(this);
            // The channel count follows Pins and is assigned only after the route exists.
            BypassRoute.NoOfChannels = Pins;
        }

        // Called when the cell needs to be deserialized. Overriden to get the 
        // sampling frequencyt set event.
        public TwoChanXMixer1940Alg(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Trace only.
            Debug.WriteLine("Deserializing Alg");
            /// No Persistant Data
            FrndName = "2 Channel X Mixer";
            // Rebuilt rather than restored, so the route always points at this instance.
            BypassRoute = new BypassRoute(this);
            // Same Pins-based count as the default constructor, so both paths agree.
            BypassRoute.NoOfChannels = Pins;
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
            // Never reserves; the argument is ignored.
            return false;
        }
        /// <summary>
        /// Nothing to release.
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
            // Always null.
            get
            {
                // Fixed trace label.
                Debug.WriteLine("In Mux1953Alg::Code");
                // Callers must handle a null list.
                return null;
            }
        }

    }
}
