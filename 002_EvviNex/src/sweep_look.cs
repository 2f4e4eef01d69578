/*
 * Defines a sweep source cell whose algorithm must implement ISweep_lookup. After base packing,
 * PackData schedules a coroutine that pushes coefficients through MainWindow.Axd and then
 * refreshes the simulation through MainWindow.Actctx. Sweep schedules the two-argument
 * UpdateCoefficients. That method calls PackData and CalculateTF, so one Sweep call leads to two
 * coroutines: repack and recalculate, then push coefficients and refresh.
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
  /// Summary description for sweep.
  /// </summary>
  [CellFriendlyNameAttribute("Sweep")]
  [DescriptionAttribute("Sweep (lookup/sine)")]
  [CategoryAttribute("Sources")]
  [RequiredAlgIntfAttribute(new Type[] {typeof(ISweep_lookup)})]
  [StackingAttribute(StackingAttribute.StackDir.Right)]
  [Serializable]
  public class sweep_look:BaseCell
  {
    #region Added by cell constructors

    public sweep_look ()			// default for input cell constructor
      {}

    public sweep_look (SerializationInfo info, StreamingContext context)
    :base (info, context)
    {}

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
    // Empty, so a sampling-rate change triggers nothing from this cell.
    public override void OnSetSamplingRate(object sender, EventArgs evt) {
    }
    // Forwards unchanged to the base class and returns its result.
    public override BaseAlgorithm AddAlgorithm(Type tAlg, string sDspName) {
      return base.AddAlgorithm(tAlg, sDspName);
    }
    public override void PackData(object sender, EventArgs evt) {
      base.PackData(sender, evt);
      StartCoroutine(new CoroutineHandler(UpdateCoefficients));
    }
    // Coefficients are pushed before the simulation is refreshed, so the refresh works from
    // updated values.
    private void UpdateCoefficients(object state) {
      MainWindow.Axd.UpdateAlgCoef(this.DspAlg, this);
      MainWindow.Actctx.UpdateSimulation();
    }
    public void Sweep(object sender, EventArgs evt) {
      // Writes a trace line only when debug is set.
      if (debug) Console.WriteLine("{0}: Sweep()", this.ToString());
      // The two-argument overload repacks and recalculates instead of only pushing coefficients.
      StartCoroutine(delegate(object state) { UpdateCoefficients(state, new EventArgs()); });
    }
    // With no algorithm attached, nothing is repacked and no transfer function is recalculated.
    private void UpdateCoefficients(object state, EventArgs e) {
      if (DspAlg != null) {
	this.PackData(null, null);
	CalculateTF();
      }
    }
  }
}
