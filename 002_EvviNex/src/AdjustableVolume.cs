/*
 * Defines a volume-control cell and the gain algorithm that can back it. The cell's attributes
 * require an algorithm implementing IGainAdj, and AdjGain1940Alg provides that interface along
 * with IDsp1940 and one input and one output pin. Serialization on both classes goes only through
 * the base class, because neither class adds fields of its own. Resource reservation is always
 * refused, no code list is produced, and no algorithm control is created.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using Northwoods.Go;

using Analog.ComplexN;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;

namespace EvviNex
{
  /// <summary>
  /// Summary description for AdjustableVolume.
  /// </summary>
  [CellFriendlyNameAttribute("Adjust Vol")]
  [DescriptionAttribute("Adjustable Volume Control")]
  [CategoryAttribute("Volume Controls")]
  [ToolboxItem(false)]
  [RequiredAlgIntfAttribute(new Type[] {typeof(IGainAdj)})]
  [StackingAttribute(StackingAttribute.StackDir.Down)]
  [Serializable]
  public class AdjustableVolume:BaseCell
    {
      #region Added by cell constructors

      public AdjustableVolume ()			// default for input cell constructor
      {}
        
      // Deserialization constructor: base restores all persisted state, since this class keeps
      // none of its own.
      public AdjustableVolume (SerializationInfo info, StreamingContext context)
            :base (info, context)
      {}
        
      public override void FinishDeserialize ()
        {
          base.FinishDeserialize ();
        }
        
      // Writes only base state; a field added here must also be read back in the constructor
      // above, or it will be lost on reload.
      public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
          base.GetObjectData (info, context);
        }

      #endregion Added by cell constructors
      
      // Returns null for every index a.
      public override Control CreateAlgCtrl(int a) {
	  return null;
      }

      public override void PackData(object sender, EventArgs evt) {
      }

      private void OnGainButtonClick(object sender, EventArgs e) {
      }
    }
  #region Added by algorithm constructors
    
  /// <summary>
  /// Summary description for AdjGain1940Alg.
  /// </summary>
  [AlgFriendlyNameAttribute("HW Gain 194x")]
      [Pins(1,1)]
  [Serializable]
    public class AdjGain1940Alg:BaseAlgorithm, IDsp1940, IGainAdj
    {
        public AdjGain1940Alg ()                  // default for input cell constructor
        {}
        
        public AdjGain1940Alg (SerializationInfo info, StreamingContext context)
            :base (info, context)
        {}
        #endregion Added by algorithm constructors

        public override void GetObjectData (SerializationInfo info, StreamingContext context) {
            base.GetObjectData (info, context);
        }

        /// <summary>
        /// Passes the parameter list and repeat count unchanged to the base implementation.
        /// </summary>
        public override void ReceiveData(ArrayList arra, int repcount) {
            base.ReceiveData (arra, repcount);
        }
        public override void CalculateTF() {
        }
        /// <summary>
        /// Returns false for every resource index, so a reservation request never succeeds.
        /// </summary>
        public override bool ReserveResources(int a) {
            return false;
        }
        public override void ReturnResources() {
        }
      public override ArrayList Code {
        get {
          return null;
        }
      }
    }
}
