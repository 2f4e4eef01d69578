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
     * This algorithm implements the 8 Channel XMixer for the sigma 100 DSP.
     * */
    [AlgFriendlyName("8 Channel X Mixer"), Pins(8, 1), Serializable]
    public class EightChanXMixer1940Alg : BaseAlgorithm, IDsp1940, IEightChannelXMixerAlg, IDspSigma100
    {
        // Default Ctr
        public EightChanXMixer1940Alg()
        {
            // No Persistant Data
            FrndName = "8 Channel X Mixer";

            // Both constructors build the bypass route, because the deserialization constructor
            // does not chain to this one. Without it, a loaded alg would have no route.
            BypassRoute = new BypassRoute(this);
            // The channel count is taken from Pins once the route exists, so it follows whatever
            // Pins reports for this alg.
            BypassRoute.NoOfChannels = Pins;
        }

        // Called when the cell needs to be deserialized. Overriden to get the 
        // sampling frequencyt set event.
        public EightChanXMixer1940Alg(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Deserialization sets the same friendly name again, since no name is read from the
            // stream.
            FrndName = "8 Channel X Mixer";

            // The bypass route is rebuilt here rather than restored, so it always reflects the
            // current Pins value.
            BypassRoute = new BypassRoute(this);
            BypassRoute.NoOfChannels = Pins;
        }

        // This algorithm starts the execution by changing the state. 
        public override void ReceiveData(System.Collections.ArrayList arr, int repcount)
        {
            // drive data through the code
            CalculateTiming();
        }

        /// <summary>
        /// Always reports false, whatever count is passed in, and reserves nothing.
        /// </summary>
        public override bool ReserveResources(int a)
        {
            // Callers get false for every request, including zero or negative counts.
            return false;
        }
        /// <summary>
        /// Nothing is reserved, so there is nothing to hand back. Repeated calls have no effect.
        /// </summary>
        public override void ReturnResources() 
        { 
        }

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
            // Callers always receive null, not an empty list, so they must handle null before
            // iterating.
            get
            {
                // The trace text is fixed and does not name this class.
                Debug.WriteLine("In Mux1953Alg::Code");
                // No opcodes are supplied for this alg.
                return null;
            }
        }
    }
}
