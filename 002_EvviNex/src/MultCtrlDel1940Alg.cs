using System;

using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.DspComponent;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
    /*
     * This algorithm implements the Mutliple delay algorithm for the sigma 100 DSP
     * */

    [AlgFriendlyName("Delay"), Pins(1, 1), Serializable]
    public class MultCtrlDel1940Alg : BaseAlgorithm, IDsp1940, IMultipleCtrlDelayAlg, IDspSigma100
    {
        /// <summary>
        /// The base constructor runs first, then the route is set up with Pins channels.
        /// </summary>
        public MultCtrlDel1940Alg()
            : base()
        {
            /// No Persistant Data
            BypassRoute = new BypassRoute(this);
            // Must follow creation of the route above.
            BypassRoute.NoOfChannels = Pins;
        }
        // Called when the cell needs to be deserialized.
        public MultCtrlDel1940Alg(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            /// No Persistant Data
            BypassRoute = new BypassRoute(this);
            // The streaming path builds the route again because it is not restored from the
            // stream.
            BypassRoute.NoOfChannels = Pins;
        }

        /// <summary>
        /// Nothing to release.
        /// </summary>
        public override void ReturnResources()
        {
        }
        /// <summary>
        /// Always zero.
        /// </summary>
        public int GetAvailableResources()
        {
            // Zero regardless of state.
            return 0;
        }
        //called by the cell to reserve extra resources for this algorithm.
        public override bool ReserveResources(int numberofsamples)
        {
            // Never reserves; the sample count is ignored.
            return false;
        }

        /// <summary>
        /// The count is ignored; nothing is freed.
        /// </summary>
        public void ReturnResources(int numberofsamples)
        {
        }

        /// <summary>
        /// Ignores its arguments and always uses repcount 0.
        /// </summary>
        public override void ReceiveData(ArrayList arr, int repcount)
        {
            // drive data through the code. The data is a comma seperated list of delays.
            // Parse the data from the string and set the delays.
            CalculateBestFit(0);
        }

        // This function calculates the best fit descriptor.
        private void CalculateBestFit(int repcount)
        {

        }

        // Calculates the Transfer function. The data path is computed and passed to the verification
        // to check for cycles and duplicates. If the algorithm is the Last in the chain we need to 
        // make sure the cis is created so that the data to the GUI is flowing in the correct rate
        public override void CalculateTF()
        {
            // make an arraylist of all the bindings
            CalculateBestFit(0);
        }
        /// <summary>
        /// Always returns null.
        /// </summary>
        public override ArrayList Code
        {
            // Only the trace line runs.
            get
            {
                // The trace label is fixed text.
                Debug.WriteLine("In MultCtrlDelayAlg::Code");
                // Callers must accept null.
                return null;
            }
        }

    }
}
