/*
 * Defines the no-gain compressor cell, tied by RequiredAlgIntf to ICompressorAlgNoGain. PackData
 * is its only logic: for an AlgDragEventArgs from a CollapsibleControl, it records through the
 * algorithm's SetState whether that section is fully expanded, keyed by the control's PropName.
 * Every other override either defers to BaseCell or returns null.
 */
using System;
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
    [CellFriendlyName("Compressor"),
     Description("RMS Detect (no gain)"),
     RequiredAlgIntf(new Type[] { typeof(ICompressorAlgNoGain) }),
     Stacking(StackingAttribute.StackDir.Right),
     CategoryAttribute("Dynamics Processors")]
    [ToolboxItem(false)]
    public class GeneralCompressorNoGain : BaseCell
    {
        public GeneralCompressorNoGain()
            : base()
        {
        }


        // Restores state only through the base constructor; the cell writes no extra serialized
        // fields.
        public GeneralCompressorNoGain(
            SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }

        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public override void FinishDeserialize()
        {
            base.FinishDeserialize();
        }

        // Returns null whatever index a is given.
        public override Control CreateAlgCtrl(int a)
        {
            return null;
        }

        // Events other than AlgDragEventArgs are ignored, and drags carrying this algorithm's own
        // InstanceName as ControlId return early.
        public override void PackData(object sender, EventArgs evt)
        {
            if (evt is AlgDragEventArgs)
            {
                AlgDragEventArgs alg = evt as AlgDragEventArgs;
                if (alg.ControlId == this.MyAlg().InstanceName)
                {
                    return;
                }

                // Here the algorithm is taken as the no-gain sub variant, not the main one.
                TwoChannelSingleRMSAlgSeparateRMSSub myalg = this.MyAlg() as TwoChannelSingleRMSAlgSeparateRMSSub;

                if (sender is CollapsibleControl && myalg != null)
                {
                    CollapsibleControl c = sender as CollapsibleControl;
                    // Expanded means Size exactly equals MaximalSize, stored as 1; any other size
                    // is stored as 0.
                    if (c.Size == c.MaximalSize) { myalg.SetState(c.PropName, 1); }
                    else { myalg.SetState(c.PropName, 0); }
                }
            }
        }

        private void IgnoreMouseEvent(object sender, MouseEventArgs e)
        {
        }

        
        public override void CloseChildForms()
        {
            base.CloseChildForms();
            
        }
    }
}
