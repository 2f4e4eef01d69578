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
     * This algorithm implements the Delay
     * */

    [AlgFriendlyName("Delay 1953/54"), Pins(1, 1), Serializable]
    public class MultipleCtrlDelayAlg : BaseAlgorithm, IDsp1953, IMultipleCtrlDelayAlg
    {
        /// <summary>
        /// Unlike the 1940 delay, no bypass route is created here.
        /// </summary>
        public MultipleCtrlDelayAlg()
            : base()
        {

        }
        // Called when the cell needs to be deserialized.
        public MultipleCtrlDelayAlg(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Parameterless release has nothing to free.
        /// </summary>
        public override void ReturnResources()
        {
        }
        /// <summary>
        /// Always reports zero available resources.
        /// </summary>
        public int GetAvailableResources()
        {
            // Zero, whatever the parent holds.
            return 0;
        }
        //called by the cell to reserve extra resources for this algorithm.
        public override bool ReserveResources(int numberofsamples)
        {
            // Always false, for any sample count including zero or negative.
            return false;
        }

        /// <summary>
        /// This overload takes a count but ignores it and frees nothing.
        /// </summary>
        public void ReturnResources(int numberofsamples)
        {
        }

        // called by the parent cell to intialize this alg.
        public override void Initialize(BaseCell cell, String sDspName, int iAlgCellIdx)
        {
            // Only the base initialisation runs. Cell, DSP name and index are handled there alone.
            base.Initialize(cell, sDspName, iAlgCellIdx);
        }

        /// <summary>
        /// The array and repcount are ignored. Best fit is always computed with repcount 0.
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
        /// No opcodes are produced.
        /// </summary>
        public override ArrayList Code
        {
            // Side-effect free apart from the trace.
            get
            {
                // Fixed trace label.
                Debug.WriteLine("In MultCtrlDelayAlg::Code");
                // Null, not empty.
                return null;
            }
        }

        #region IDsp1953 Members

        // Gets the HwParamString
        public string GetHwParam()
        {
            // Null hardware parameter string; guard before use.
            return null;
        }

        #endregion
    }
}
