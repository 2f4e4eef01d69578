/*
 * Defines a schematic terminal cell and its algorithm, TerminalAlg. The algorithm has one input
 * pin and no output pin, and implements ITerminal and IOutput. The cell suppresses most base
 * behaviour: it reports zero algorithms, adds no default algorithm, lays out nothing, and handles
 * context clicks itself. The algorithm ignores received data, refuses resource reservation and
 * produces no code.
 */
using System;

using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;

using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Pin;
using Analog.ComplexN;
using Northwoods.Go;


namespace EvviNex
{
   /// <summary>
   /// Summary description for Terminal.cs
   /// </summary>
   [DescriptionAttribute("Schematic Terminal")]
      [CellFriendlyNameAttribute("T")] // maybe too long for user to see
      [CategoryAttribute("System")]
      [ToolboxItem(false)]
      [RequiredAlgIntfAttribute(new Type[] {typeof(ITerminal)})]
      [StackingAttribute(StackingAttribute.StackDir.Down)]
      [Serializable]
      public class Terminal : BaseCell
   {
      #region Added by cell constructors

      public Terminal ()			// default for input cell constructor
      {}
         
      public Terminal (SerializationInfo info, StreamingContext context)
            :base (info, context)
      {}

      public override void FinishDeserialize ()
         {
            base.FinishDeserialize ();
         }

      #endregion Added by cell constructors
	
      public override Control CreateAlgCtrl(int a) {
        return null;
      }
      // Empty: the base label layout is not run.
      public override void LayoutLabel() {
      }
      public override void LayoutChildren(GoObject childchanged) {
      }

      public override void PackData(object sender, EventArgs evt) {
   	}
   	// Returns true without calling the base handler, so any base context-click behaviour is
   	// skipped for terminals.
   	public override bool OnContextClick(GoInputEventArgs evt, GoView view) {
		return true;
	}

    // Reports zero algorithms whatever the base holds.
    public override int DspAlgCount {
      get { return 0; }
    }
    // Empty, so this override adds no default algorithm.
    public override void AddAlgorithmDefault() {
    }
  }
  #region Added by algorithm constructors
    
  /// <summary>
  /// Summary description for Terminal Alg
  /// </summary>
  [AlgFriendlyNameAttribute("Terminal")]
      [Pins(1,0)]
   [Serializable]		
    public class TerminalAlg:BaseAlgorithm, ITerminal, ISystemAlg, ISystemAllAlg, IOutput
	{
	 public TerminalAlg()                  // default for input cell constructor
  	{    
  	}
      public TerminalAlg (SerializationInfo info, StreamingContext context)
            :base (info, context)
      {}
         
      /// <summary>
      /// Incoming data is discarded.
      /// </summary>
      public override void ReceiveData(ArrayList arr, int repcount) {
  }
    /// <summary>
    /// Returns false for every resource index.
    /// </summary>
    public override bool ReserveResources(int a) {
	    return false;
    }
    public override void ReturnResources() {
	    // release available resources that have been reserved
    }
	#endregion Added by algorithm constructors
    public override ArrayList Code {
      get {
        return null;
      }
    }
	}
}
