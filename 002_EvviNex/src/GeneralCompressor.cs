/*
 * Defines a compressor cell whose required algorithm interface is ICompressorAlg. Its PackData
 * listens for AlgDragEventArgs from editor controls. When the sender is a CollapsibleControl, it
 * writes the section's expanded (1) or collapsed (0) state into the algorithm by property name.
 * Serialization, deserialization finishing and child-form closing all pass straight to BaseCell.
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
     Description("RMS Detect (gain)"),
     RequiredAlgIntf(new Type[] { typeof(ICompressorAlg) }),
     Stacking(StackingAttribute.StackDir.Right),
     CategoryAttribute("Dynamics Processors")]
    [ToolboxItem(false)]
    public class GeneralCompressor : BaseCell
    {
        public GeneralCompressor()
            : base()
        {
        }


        // Serialization constructor; BaseCell restores everything, since GetObjectData adds no
        // fields of its own.
        public GeneralCompressor(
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

        // No algorithm control is created for any index; null is returned.
        public override Control CreateAlgCtrl(int a)
        {
            return null;
        }

        public override void PackData(object sender, EventArgs evt)
        {
            if (evt is AlgDragEventArgs)
            {
                AlgDragEventArgs alg = evt as AlgDragEventArgs;
                // A drag reported by this cell's own algorithm instance (matching InstanceName)
                // returns before any state is stored.
                if (alg.ControlId == this.MyAlg().InstanceName)
                {
                    return;
                }

                // Only the main TwoChannelSingleRMSAlg variant keeps section states; with any
                // other variant the cast gives null and nothing is recorded.
                TwoChannelSingleRMSAlg myalg = this.MyAlg() as TwoChannelSingleRMSAlg;

                if (sender is CollapsibleControl && myalg != null)
                {
                    CollapsibleControl c = sender as CollapsibleControl;
                    // Example: a section whose Size equals MaximalSize stores 1 under its
                    // PropName. One shrunk to any other size stores 0, overwriting any earlier
                    // entry for that name.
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
