/*
 * Defines a feedback cell that stacks to the right and requires an algorithm implementing
 * IFeedback, which FeedbackAlg provides. The layout overrides are empty, so the base positioning
 * of children and label never runs for this cell, and pin layout reports 0 whatever arguments it
 * gets.
 */
using System;
      using System.ComponentModel;
      using System.Drawing;
      using System.Windows.Forms;
      using Northwoods.Go;
      using Analog.ComplexN;
      using Analog.BaseLib.Pin;
      using Analog.BaseLib.Cell;
      using Analog.BaseLib.Algorithm;
      using System.Runtime.Serialization;
      using System.Runtime.Serialization.Formatters;

      namespace EvviNex
   {
   /// <summary>
   /// Summary description for FeedBack.
   /// </summary>
      [CellFriendlyNameAttribute("Fb")]
      [DescriptionAttribute("Feedback")]
      [CategoryAttribute("Basic DSP")]
      [ToolboxItem(false)]
      [RequiredAlgIntfAttribute(new Type[] {typeof(IFeedback)})]
      [StackingAttribute(StackingAttribute.StackDir.Right)]
      [Serializable]
   public class FeedBack : BaseCell
         {

         #region Added by cell constructors
                  
         public FeedBack ()			// default for input cell constructor
         {}
            
         public FeedBack (SerializationInfo info, StreamingContext context)
               :base (info, context)
         {}

      public override void FinishDeserialize ()
         {
            base.FinishDeserialize ();
         }

         #endregion Added by cell constructors

      // Empty override: when a child changes, nothing is repositioned and base layout is not
      // invoked.
      public override void LayoutChildren (GoObject childchanged)
		{
         }

      // Empty, so the label keeps whatever position it already had.
      public override void LayoutLabel()
         {
         }
      
      // Returns 0 for every algorithm, direction, start point and pin counter; the arguments are
      // not read.
      protected override int LayoutAlgPins2 (BaseAlgorithm algCalc, BasePin.PinDirection dirCalc, PointF ptSrc, int pinn, int inpinn, int outpinn)
         {
  		return 0;
      }
      // Returns null for every index a.
      public override Control CreateAlgCtrl(int a) {
        return null;
      }
      public override void PackData(object sender, EventArgs evt) {
      }
   }
 }
