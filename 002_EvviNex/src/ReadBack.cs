/*
 * Defines a readback cell in the Basic DSP category and its data-capture algorithm, linked through
 * the IReadBack interface the cell requires. Neither class carries logic of its own. The cell
 * ignores every PackData event and supplies no control. The algorithm receives no data, reserves
 * no resources (false for any a) and yields null for Code. Serialization for both goes entirely
 * through the base classes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Graphics;
using Analog.BaseLib.Design;

using SigmaCompiler;
using EvviNex.DSPControls;
using System.Runtime.Serialization;

using Northwoods.Go;

using System.ComponentModel.Design.Serialization;
using FixedInt;
using DataLib;
using EvviNex.DSPMath;
using CustomControls;

namespace EvviNex
{
    [Serializable]
    [CellFriendlyName("ReadBack"),
     Description("DSP Readback"),
     RequiredAlgIntf(new Type[] { typeof(IReadBack) }),
     Stacking(StackingAttribute.StackDir.Down),
     CategoryAttribute("Basic DSP")]
    [ToolboxItem(false)]
    public class ReadBack : BaseCell
    {
        public ReadBack()
            : base()
        {
        }

        public ReadBack(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public override void FinishDeserialize()
        {
            base.FinishDeserialize();
        }

        public override Control CreateAlgCtrl(int a)
        {
            return null;
        }

        // Ignores both sender and event, so no drag or state change reaches the algorithm.
        public override void PackData(object sender, EventArgs evt)
        {
        }

    }

    /// <summary>
    /// Implements IReadBack, which lets it sit in the ReadBack cell, together with the IDsp1940 and
    /// IDspSigma100 interfaces.
    /// </summary>
    [Serializable]
    [PinsAttribute(1, 1)]
    [AlgFriendlyName("Data Capture Register Readback")]
    public class ReadBackAlg : BaseAlgorithm, IDsp1940, IReadBack,IDspSigma100
    {

        public ReadBackAlg()
        {
        }

        public ReadBackAlg(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }

        #region IDsp1940 Members

        public override void ReceiveData(ArrayList arra, int repcount)
        {
        }

        /// <summary>
        /// Does nothing, replacing whatever BaseAlgorithm's CalculateTF does.
        /// </summary>
        public override void CalculateTF()
        {

        }

        public override bool ReserveResources(int a)
        {
            return false;
        }

        public override void ReturnResources()
        {

        }

        public override ArrayList Code
        {
            get { return null; }
        }

        #endregion

    }
}
