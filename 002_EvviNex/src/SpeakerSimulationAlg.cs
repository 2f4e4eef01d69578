using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Collections;

using Analog.ComplexN;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using EvviNex;
using Analog.DataLib;
using Analog;
using Analog.Filter;

namespace EvviNex
{
  /// <summary>
  /// Summary description for SpeakerSimulationAlg
  /// </summary>
  [AlgFriendlyNameAttribute("System Speaker Simultion")]
      [Pins(1,1)]
   [Serializable]		
   public class SpeakerSimulationAlg:BaseAlgorithm, ISpeakerSimulationAlg, ISystemAlg, ISystemAllAlg
   {
      #region Added by algorithm constructors

   public SpeakerSimulationAlg ()                  // default for input cell constructor
      { }
   public SpeakerSimulationAlg (SerializationInfo info, StreamingContext context)
         :base (info, context)
      { }
   #endregion Added by algorithm constructors
   /// <summary>
   /// Ignores incoming data and computes no transfer function.
   /// </summary>
   public override void ReceiveData(ArrayList arr, int repcount) {
   }
   public override void CalculateTF() {
   }
   /// <summary>
   /// Returns null whatever the input, so callers must handle a null result.
   /// </summary>
   private ComplexArr DFTN(ArrayList samples, double points, int index, double frequency) {
    return null;
    }
    /// <summary>
    /// Always returns zero, and ApplyFloor leaves the points unchanged.
    /// </summary>
    private double PeakLevel(PointF[] points) {
        return 0d;
    }
    private void ApplyFloor(PointF[] points, double floor) {
    }
    /// <summary>
    /// Reserve resource needed by this alg.
    /// </summary>
    /// <param name="a">resource index</param>
    /// <returns>true is it can be reserved</returns>
    public override bool ReserveResources(int a) {
	    // Always returns false, so no resource can be reserved.
	    return false;
    }


    public override void ReturnResources() {
	    // release available resources that have been reserved
    }

    /// <summary>
    /// Returns null, so this algorithm supplies no code.
    /// </summary>
    public override ArrayList Code {
      get {
        return null;
      }
    }
  }
}
