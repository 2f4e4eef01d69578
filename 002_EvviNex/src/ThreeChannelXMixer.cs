using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
    /// <summary>
    /// Serializable with a streaming constructor, so saved designs reload through the (info,
    /// context) path below.
    /// </summary>
    [Serializable]
    [Description("Three Input Cross Mixer"), Category("Mixers/Splitters"), CellFriendlyName("3XMixer")]
    [RequiredAlgIntf(new Type[] { typeof(IThreeChannelXMixerAlg)}), Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Up_Down)]
    [ToolboxItem(false)]
    public class ThreeChannelXMixer : BaseCell
    {
        // Default Constructor
        public ThreeChannelXMixer() : base()
        {
            
        }
        // Called when the cell needs to be deserialized.
        public ThreeChannelXMixer(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            
        }

        // interface to serialize from SigmaCompiler. 
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // All persisted state belongs to the base cell. This cell adds no fields of its own,
            // so the base call is the whole job.
            base.GetObjectData(info, context);
        }

        // called after all the members are rebuilt after deserialization
        public override void FinishDeserialize()
        {
           
        }

        #region Alg Specific Member Functions and Variables
        // Returns no control for any index, so the design surface gets null and must not assume a
        // UI exists.
        public override Control CreateAlgCtrl(int a)
        {
            // The index argument is ignored.
            return null;
        }

        // Called by the alg to get the PMChecsums and DMChecksums. This is not be used by the 1953 cells
        // therefore it does not need to do anything.
        public override void PackData(Object sender, EventArgs evt)
        {
        }
        #endregion
    }


}
