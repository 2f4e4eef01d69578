using System;

using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
    /// <summary>
    /// Single channel in and out; bypass uses one channel.
    /// </summary>
    [AlgFriendlyName("Deemphasis"), Pins(1, 1), Serializable]
    public class Deemphasis : BaseAlgorithm, IDsp1940, IDeemphasis, IDspSigma100
    {
        // Default Ctr
        public Deemphasis()
        {
            /// No Persistant Data

            FrndName = "Deemphasis";
            // Repeated in the streaming constructor, which does not call this one.
            BypassRoute = new BypassRoute(this);
            // Follows creation of the route.
            BypassRoute.NoOfChannels = Pins;
        }

        // Called when the cell needs to be deserialized. Overriden to get the 
        // sampling frequencyt set event.
        public Deemphasis(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Trace only.
            Debug.WriteLine("Deserializing Alg");

            // The name is reapplied because it is not restored.
            FrndName = "Deemphasis";
            // Rebuilt rather than deserialized.
            BypassRoute = new BypassRoute(this);
            // The count matches the default path.
            BypassRoute.NoOfChannels = Pins;

        }
        // Overriden to allow this alg to calculate the resources it wants.
        public override bool ReserveResources(int b)
        {
            // Always false, for any argument.
            return false;
        }
        /// <summary>
        /// Nothing to release.
        /// </summary>
        public override void ReturnResources() 
        { }

        // This uses the Parents AvailableRes to calculate the best fit timing loop
        private void CalculateTiming()
        {
        }

        // This algorithm starts the execution by changing the state. 
        public override void ReceiveData(System.Collections.ArrayList rarr, int repcount)
        {
            // drive data through the code
            CalculateTiming();
        }

        // Calculates the Transfer function. The data path is computed and passed to the verification
        // to check for cycles and duplicates. If the algorithm is the Last in the chain we need to 
        // make sure the cis is created so that the data to the GUI is flowing in the correct rate
        public override void CalculateTF()
        {
            // Pass in the cycle and allocate timing
            CalculateTiming();

        }

        /// <summary>
        /// Always reports false for a sampling-rate update.
        /// </summary>
        public override bool SetFS()
        {
            // Callers get false every time.
            return false;
        }

	
        // Returns the opcodes as an arraylist
        public override ArrayList Code
        {
            // Returns null each time.
            get
            {
                // Fixed trace label.
                Debug.WriteLine("In Mux1940Alg::Code");
                // Consumers must handle null.
                return null;
            }
        }

        /// <summary>
        /// Holds no fields, so instances carry no state.
        /// </summary>
        private class FilterState
        {
            /// <summary>
            /// Nothing to initialise.
            /// </summary>
            public FilterState()
            {
            }
        }
    }
}
