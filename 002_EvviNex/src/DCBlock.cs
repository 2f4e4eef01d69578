using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
    /// <summary>
    /// Stacks downward only, unlike the mixers, which stack both up and down.
    /// </summary>
    [Serializable]
    [Description("DCBlock"), Category("Filters"), CellFriendlyName("DCB")]
    [RequiredAlgIntf(new Type[] { typeof(IDCBlock)}), Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Down)]
    [ToolboxItem(false)]
    public class DCBlock : BaseCell
    {
        // Default Constructor
        public DCBlock() : base()
        {
            
        }
        // Called when the cell needs to be deserialized.
        public DCBlock(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        
        // called after all the members are rebuilt after deserialization
        public override void FinishDeserialize()
        {
            
        }

        #region Alg Specific Member Functions and Variables
        // Returns null for every index, so no UI is created.
        public override Control CreateAlgCtrl(int a)
        {
            // The argument is unused.
            return null ;
        }

        // Called by the alg to get the PMChecsums and DMChecksums. This is not be used by the 1953 cells
        // therefore it does not need to do anything.
        public override void PackData(Object sender, EventArgs evt)
        {
        }
        #endregion
    }
}
