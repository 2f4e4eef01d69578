/*
 * Defines a white-noise source cell that requires an algorithm implementing IWhiteN. PackData only
 * defers to the base class. PackData2 checks in debug builds that an algorithm is attached and
 * then writes a console marker.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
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
   /// Summary description for WhiteN.
   /// </summary>
   [DescriptionAttribute("White Noise Source")]
      [CellFriendlyNameAttribute("W Noise")] // maybe too long for user to see
      [CategoryAttribute("Sources")]
      [ToolboxItem(false)]
      [RequiredAlgIntfAttribute(new Type[] {typeof(IWhiteN)})]
      [StackingAttribute(StackingAttribute.StackDir.Down)]
      [Serializable]
   public class WhiteN:BaseCell
   {
      #region Added by cell constructors

      public WhiteN ()			// default for input cell constructor
      {}
         
      public WhiteN (SerializationInfo info, StreamingContext context)
            :base (info, context)
      {}

      public override void FinishDeserialize ()
        {
          base.FinishDeserialize ();
        }

      #endregion Added by cell constructors

      // Debug.Assert is active only in debug builds, so in release builds a null DspAlg passes
      // without notice.
      public void PackData2(object sender, EventArgs evt) {
        
        System.Diagnostics.Debug.Assert (this.DspAlg != null);
   	
        Console.WriteLine("PackDataWhiteN");
      }
      // Defers entirely to base packing.
      public override void PackData(object sender, EventArgs evt) {
         base.PackData (sender, evt);
      }
      // Returns null for every index a.
      public override Control CreateAlgCtrl(int a) {
	  return null;
      }
   }
}
