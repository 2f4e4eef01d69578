using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
    /// <summary>
    /// Persisted through the base cell's streaming constructor and GetObjectData.
    /// </summary>
    [Serializable]
    [Description("Two Input Cross Mixer"), Category("Mixers/Splitters"), CellFriendlyName("2XMixer")]
    [RequiredAlgIntf(new Type[] { typeof(ITwoChannelXMixerAlg)}), Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Up_Down)]
    [ToolboxItem(false)]
    public class TwoChannelXMixer : BaseCell
    {
        // No extra state to initialise, so the base constructor does everything.
        public TwoChannelXMixer()
            : base()
        {
        }

        // Called when the cell needs to be deserialized.
        public TwoChannelXMixer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        // interface to serialize from SigmaCompiler. 
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only base state is written. Adding fields here would also need matching reads in the
            // streaming constructor.
            base.GetObjectData(info, context);
        }

        // called after all the members are rebuilt after deserialization
        public override void FinishDeserialize()
        {}

        #region Alg Specific Member Functions and Variables
        // Always null, whatever the index, so there is no per-alg control for this cell.
        public override Control CreateAlgCtrl(int a)
        {
            // The argument a is not used.
            return null;
        }
        // Called by the alg to get the PMChecsums and DMChecksums This is not be used by the 1953 cells
        // therefore it does not need to do anything.
        public override void PackData(Object sender, EventArgs evt)
        {
        }
        #endregion
    }
}
