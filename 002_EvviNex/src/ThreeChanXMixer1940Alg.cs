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
    * This algorithm implements the 3 Input XMixer algorithm for the sigma 100 DSP
    * */
    [AlgFriendlyName("3 Channel X Mixer"), Pins(3, 1), Serializable]
    public class ThreeChanXMixer1940Alg : BaseAlgorithm, IDsp1940, IThreeChannelXMixerAlg, IDspSigma100
    {
        // Default Ctr
        public ThreeChanXMixer1940Alg()
        {
            // Set in both constructors, because deserialization does not run this constructor.
            FrndName = "3 Channel X Mixer";
            // The route is created before its channel count is assigned. The second line
            // dereferences it.
            BypassRoute = new BypassRoute(this);
            // Bypass channels equal Pins, so a three-input alg bypasses on the pin count it
            // reports.
            BypassRoute.NoOfChannels = Pins;
        }

        // Called when the cell needs to be deserialized. Overriden to get the 
        // sampling frequencyt set event.
        public ThreeChanXMixer1940Alg(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Tracing only.
            Debug.WriteLine("Deserializing Alg");

            // The name is reassigned because it is not restored from the stream.
            FrndName = "3 Channel X Mixer";
            // The route is rebuilt on load instead of being deserialized, which keeps it bound to
            // this instance.
            BypassRoute = new BypassRoute(this);
            // This must follow creation of the route on the line above.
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
            // Never reserves; the requested amount is ignored.
            return false;
        }
        /// <summary>
        /// Nothing was reserved, so nothing is returned.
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
            // Always yields null.
            get
            {
                // Fixed trace text, independent of the class.
                Debug.WriteLine("In Mux1953Alg::Code");
                // Consumers must accept a null opcode list.
                return null;
            }
        }

    }
}
