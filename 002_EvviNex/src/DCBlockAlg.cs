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
    /// One input and one output, so the bypass route gets one channel from Pins.
    /// </summary>
    [AlgFriendlyName("DC Blocking"), Pins(1, 1), Serializable]
    public class DCBlockAlg : BaseAlgorithm, IDsp1940, IDCBlock, IDspSigma100
    {
        // Default Ctr
        public DCBlockAlg()
        {
            /// No Persistant Data
            FrndName = "DC Blocking";
            // Built again in the streaming constructor, which does not chain here.
            BypassRoute = new BypassRoute(this);
            // Assigned after the route exists.
            BypassRoute.NoOfChannels = Pins;
        }

        // Called when the cell needs to be deserialized. Overriden to get the 
        // sampling frequencyt set event.
        public DCBlockAlg(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Trace only.
            Debug.WriteLine("Deserializing Alg");
            // The name is reapplied because it is not stored.
            FrndName = "DC Blocking";
            // Rebuilt on load so that it is bound to this instance.
            BypassRoute = new BypassRoute(this);
            // The count matches the default constructor.
            BypassRoute.NoOfChannels = Pins;
        }

        // This algorithm starts the execution by changing the state. 
        public override void ReceiveData(System.Collections.ArrayList arra, int repcount)
        {
        }

        // Overriden to allow this alg to calculate the resources it wants.
        public override bool ReserveResources(int a)
        {
            // Always false; the requested amount is ignored.
            return false;
        }
        /// <summary>
        /// Nothing to return.
        /// </summary>
        public override void ReturnResources() 
        { }

        // Calculates the Transfer function. The data path is computed and passed to the verification
        // to check for cycles and duplicates. If the algorithm is the Last in the chain we need to 
        // make sure the cis is created so that the data to the GUI is flowing in the correct rate
        public override void CalculateTF()
        {
        }
        /// <summary>
        /// Always null.
        /// </summary>
        public override ArrayList Code
        {
            // Side-effect free apart from the trace.
            get
            {
                // Fixed trace label.
                Debug.WriteLine("In Mux1953Alg::Code");
                // Null, not an empty list.
                return null;
            }
        }
    }
}
