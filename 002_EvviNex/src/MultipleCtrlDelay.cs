using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
    /// <summary>
    /// Persisted only through the base cell.
    /// </summary>
    [Serializable]
    [Description("Delay"), Category("Basic DSP"), CellFriendlyName("Delay")]
    [RequiredAlgIntf(new Type[] { typeof(IMultipleCtrlDelayAlg)}), Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Up_Down)]
    [ToolboxItem(false)]
    public class MultipleCtrlDelay : BaseCell
    {
        // Default Constructor
        public MultipleCtrlDelay()
            : base()
        {
           
        }
        // Called when the cell needs to be deserialized.
        public MultipleCtrlDelay(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
           
        }

        // interface to serialize from SigmaCompiler. 
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base writes all state. Any new field needs a matching read in the streaming
            // constructor.
            base.GetObjectData(info, context);
        }

        // called after all the members are rebuilt after deserialization
        public override void FinishDeserialize()
        {
           
        }

        #region Alg Specific Member Functions and Variables
        // Creates the UI
        public override Control CreateAlgCtrl(int a)
        {
            // No control is created for any index; callers get null.
            return null;
        }

        // Displays the DropDown
        public void DropDown(Object sender, EventArgs evt)
        {
        }
        // Called whenever there is a maximum cahnged event. We nneed to modify the control
        // and the size
        public void MaximumChanged(Object sender, EventArgs evt)
        {
        }

        // Called by the alg to get the PMChecsums and DMChecksums
        public override void PackData(Object sender, EventArgs evt)
        {
        }
        #endregion
    }
}
