using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
    /// <summary>
    /// Stacking None means this cell does not stack with neighbours, unlike the other blocks.
    /// </summary>
    [Serializable]
    [Description("De-emphasis Filter"), Category("Filters"), CellFriendlyName("DeEmph")]
    [RequiredAlgIntf(new Type[] { typeof(IDeemphasis)}), Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.None)]
    [ToolboxItem(false)]
    public class DeEmphasisFilt : BaseCell
    {
        // Default Constructor
        public DeEmphasisFilt()
            : base()
        {
           
        }
        // Called when the cell needs to be deserialized.
        public DeEmphasisFilt(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
           
        }

        // called after all the members are rebuilt after deserialization
        public override void FinishDeserialize()
        {
           
        }

        #region Alg Specific Member Functions and Variables
        // Create Alg CTRl
        public override Control CreateAlgCtrl(int a)
        {
            // No control is created for any index.
            return null;
        }

        // Called by the alg to get the PMChecsums and DMChecksums. This is not be usde by the 1953 cells
        // therefore it does not need to do anything.
        public override void PackData(Object sender, EventArgs evt)
        {
        }
        #endregion

       
    }
}
