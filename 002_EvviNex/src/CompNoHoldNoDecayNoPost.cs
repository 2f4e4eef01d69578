/*
 * Defines a compressor cell for the design canvas and four algorithm variants it can hold, all
 * implementing ICompressorNoHoldNoDecayNoPost. The cell reacts to editor drag events in PackData.
 * A drag on the "MuxVar" property resets the paired mux control to position 0. A
 * CollapsibleControl sender records whether its section is fully expanded into the States table of
 * a TwoChannelSingleDetectAlgNoGainDelayHold algorithm. The other variants keep no such table,
 * give null for Code and report false from ReserveResources.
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
    /// <summary>
    /// The RequiredAlgIntf attribute names the interface an algorithm must implement to sit in this
    /// cell. The four algorithm classes below implement it, alongside IDsp1940 and IDspSigma100.
    /// </summary>
    [Serializable]
    [CellFriendlyName("Compressor"),
     Description("RMS Detect (no:gain,hold,decay)"),
     RequiredAlgIntf(new Type[] { typeof(ICompressorNoHoldNoDecayNoPost) }),
     Stacking(StackingAttribute.StackDir.Right),
     CategoryAttribute("Dynamics Processors")]
    [ToolboxItem(false)]
    public class CompNoHoldNoDecayNoPost : BaseCell
    {
        public CompNoHoldNoDecayNoPost()
            : base()
        {
        }

        // Deserialization constructor for the ISerializable pattern. All field restoration is left
        // to BaseCell, matching GetObjectData, which writes nothing beyond what the base writes.
        public CompNoHoldNoDecayNoPost(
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

        // Supplies no control for any index a; callers receive null.
        public override Control CreateAlgCtrl(int a)
        {
            return null;
        }

        // Handles only AlgDragEventArgs; any other event type is ignored. Two steps run in order:
        // first the mux pairing, or an early return when the drag came from this cell's own
        // algorithm instance, then the section-state update. The "MuxVar"/context 1 branch skips
        // the instance-name check, so a mux drag always reaches the second step.
        public override void PackData(object sender, EventArgs evt)
        {
            if (evt is AlgDragEventArgs)
            {
                AlgDragEventArgs alg = evt as AlgDragEventArgs;
                // Example: dragging the mux whose Context is 1 looks up the mux with context 2 on
                // the same Source and sets it to 0, and the reverse for 2. Setting one mux
                // therefore clears its partner.
                if (alg.PropName == "MuxVar" && alg.Context == 1)
                {
                    DSPMuxControl d = sender as DSPMuxControl;
                    // A sender that is no DSPMuxControl, or any context other than 1 or 2, leaves
                    // both muxes untouched.
                    switch (d == null ? 0 : d.Context)
                    {
                        case 1:
                            d = DSPMuxControl.MuxControl((alg as AlgDragEventArgs).Source, 2);
                            d.Mux = 0;
                            break;
                        case 2:
                            d = DSPMuxControl.MuxControl((alg as AlgDragEventArgs).Source, 1);
                            d.Mux = 0;
                            break;
                    }
                }
                else if (alg.ControlId == this.MyAlg().InstanceName)
                {
                    return;
                }

                // Of the four variants only this one has SetState. For the others the cast yields
                // null and the block below is skipped.
                TwoChannelSingleDetectAlgNoGainDelayHold myalg = this.MyAlg() as TwoChannelSingleDetectAlgNoGainDelayHold;

                if (sender is CollapsibleControl && myalg != null)
                {
                    CollapsibleControl c = sender as CollapsibleControl;
                    // A section counts as expanded (1) only when its Size equals MaximalSize
                    // exactly; any smaller or partly resized size stores 0.
                    if (c.Size == c.MaximalSize) { myalg.SetState(c.PropName, 1); }
                    else { myalg.SetState(c.PropName, 0); }
                }
            }
        }

        private void IgnoreMouseEvent(object sender, MouseEventArgs e)
        {
        }

        
        // Adds nothing to the base behaviour; child-form cleanup is entirely BaseCell's.
        public override void CloseChildForms()
        {
            base.CloseChildForms();
            
        }
    }



    /// <summary>
    /// Stereo variant, and the only one in this file holding section state. Its data, resource and
    /// code hooks do nothing: ReserveResources reports false for any a and Code is null.
    /// </summary>
    [Serializable]
    [PinsAttribute(2, 2)]
    [AlgFriendlyName("Stereo 1 RMS (NO: gain,hold,decay)")]
    public class TwoChannelSingleDetectAlgNoGainDelayHold : BaseAlgorithm, IDsp1940, ICompressorNoHoldNoDecayNoPost,IDspSigma100
    {

        public TwoChannelSingleDetectAlgNoGainDelayHold()
        {
        }

        public TwoChannelSingleDetectAlgNoGainDelayHold(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        #region IDsp1940 Members

        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        public override bool ReserveResources(int a)
        {
            return false;
        }

        public override void ReturnResources()
        {

        }

        /// <summary>Expanded (1) or collapsed (0) state of each section of the editor, by its name.</summary>
        public readonly Hashtable States = new Hashtable();

        /// <summary>
        /// Stores value under name in States. A repeated name overwrites its earlier value, and
        /// because Hashtable rejects null keys, a null name throws ArgumentNullException.
        /// </summary>
        public void SetState(string name, int value)
        {
            States[name] = value;
        }

        public override ArrayList Code
        {
            get { return null; }
        }

        #endregion

    }


    /// <summary>
    /// Differs from the stereo variant above by its pin declaration and by overriding CalculateTF
    /// and MakePin, which returns null for every direction, signal and data kind.
    /// </summary>
    [Serializable]
    [AlgFriendlyName("Stereo RMS/Detect (NO: gain,hold,decay)"),
     Pins(3, 2)]
    public class StereoDetectInNoGainNoHoldNoDelay :
        BaseAlgorithm, IDsp1940, ICompressorNoHoldNoDecayNoPost,IDspSigma100
    {
        public StereoDetectInNoGainNoHoldNoDelay()
        {

        }

        public StereoDetectInNoGainNoHoldNoDelay(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        public override bool ReserveResources(int a)
        {
            return false;
        }

        public override void ReturnResources()
        {

        }

        public override void CalculateTF()
        {

        }

        public override BasePin MakePin(BasePin.PinDirection dir,
            BasePin.PinSignal signal,
            BasePin.PinData data)
        {
            return null;
        }

        public override ArrayList Code
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Mono variant that receives no data and offers no code. It has no CalculateTF or MakePin
    /// override, so those come from BaseAlgorithm.
    /// </summary>
    [Serializable]
    [PinsAttribute(1, 1)]
    [AlgFriendlyName("Mono 1 RMS (NO: gain,hold,decay)")]
    public class MonoNoPostGainNoHoldNoDelay : BaseAlgorithm, IDsp1940, ICompressorNoHoldNoDecayNoPost,IDspSigma100
    {

        public MonoNoPostGainNoHoldNoDelay()
        {
        }

        public MonoNoPostGainNoHoldNoDelay(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        public override void ReceiveData(ArrayList arr, int repcount)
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
    }

    /// <summary>
    /// Mono variant that overrides MakePin, returning null for any pin request.
    /// </summary>
    [Serializable]
    [PinsAttribute(2, 1)]
    [AlgFriendlyName("Mono RMS/Detect (NO: gain,hold,decay)")]
    public class MonoAlgDetectInNoPostNoHoldNoDelay : BaseAlgorithm, IDsp1940, ICompressorNoHoldNoDecayNoPost,IDspSigma100
    {
        public MonoAlgDetectInNoPostNoHoldNoDelay()
        {
        }

        public MonoAlgDetectInNoPostNoHoldNoDelay(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        public override BasePin MakePin(BasePin.PinDirection dir,
            BasePin.PinSignal signal,
            BasePin.PinData data)
        {
            return null;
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
    }

}
