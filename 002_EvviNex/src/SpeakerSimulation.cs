/*
 * Defines a speaker-response cell that requires an algorithm implementing ISpeakerSimulationAlg.
 * Packing data runs the base packing first. If an algorithm is attached, it then passes that
 * algorithm and this cell to RALDARENControl.Instance.UpdateAlgCoef. Serialization and
 * deserialization defer entirely to the base class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using Northwoods.Go;

using Analog.ComplexN;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;  
using Analog.BaseLib;
using Analog;

namespace EvviNex
{
   /// <summary>
   /// Summary description for SpeakerSimulation.
   /// </summary>
   [StackingAttribute(StackingAttribute.StackDir.Down)]
      [DescriptionAttribute("Speaker Response : MLSSA")]
      [CellFriendlyNameAttribute("Speaker Response")] // maybe too long for user to see
      [CategoryAttribute("System")]
      [ToolboxItem(false)]
      [RequiredAlgIntfAttribute(new Type[] {typeof(ISpeakerSimulationAlg)})]
      [Serializable]
      public class SpeakerSimulation : BaseCell
   {
      #region Added by cell constructors

      public SpeakerSimulation ()			// default for input cell constructor
      {}
         
      public SpeakerSimulation (SerializationInfo info, StreamingContext context)
            :base (info, context)
      {}

      // Writes only base state, because the cell adds no fields.
      public override void GetObjectData (SerializationInfo info, StreamingContext context)
         {
            base.GetObjectData (info, context);
         }

      public override void FinishDeserialize ()
         {
            base.FinishDeserialize ();
         }

      #endregion Added by cell constructors

      public override Control CreateAlgCtrl(int a) {
        return null;
      }
      // Base packing runs before the coefficient update, so the update follows whatever the base
      // did to the cell's data.
      public override void PackData(object sender, EventArgs evt) {
        base.PackData(sender, evt);

        // Without an attached algorithm the update is skipped; the cast below relies on this check
        // having passed.
        if (DspAlg != null)
	      RALDARENControl.Instance.UpdateAlgCoef((BaseAlgorithm)this.DspAlg, this);
      }
   }
}
