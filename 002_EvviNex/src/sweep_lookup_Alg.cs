/*
 * Implements the sweep algorithm for the sweep cell, with no input pin and one output pin.
 * ReceiveData rebuilds arr1 from scratch on each call, filling it through AddSweepParams according
 * to the referenced sweep's type and the source settings. Sweep drives hardware registers in a
 * fixed order and blocks the calling thread between writes. CalculateTF sets up a 512-point
 * frequency grid running from 20 up to half the sampling rate.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Collections;
using System.Text;
using System.Threading;
using System.ComponentModel;

using Analog.ComplexN;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;
using EvviNex;

namespace EvviNex
{
  /// <summary>
  /// Summary description for sweep_lookup_Alg.
  /// </summary>
  [Serializable][AlgFriendlyNameAttribute("Frequency Sweep (lookup)")]
    [Pins(0,1)]

    public partial class sweep_lookup_Alg:BaseAlgorithm, IDsp1940, IInput, ISweep_lookup, IDspSigma100
  {
    /// <summary>
    /// The internal reference level is set only after base initialisation has run.
    /// </summary>
    public override void Initialize(BaseCell cell, string sDspName, int iAlgCellIdx) {
      base.Initialize (cell, sDspName, iAlgCellIdx);

      SetInternalReferenceLevel();
    }

    public override void ReceiveData(ArrayList paramarr, int repcount) {
      if (debug) Console.Out.WriteLine("sweep. ReceiveData {0}", paramarr);
      // Reference must be a sweep instance, or this cast throws.
      sweep lwp1 = (sweep)this.Reference;
      // Cleared first, so a null paramarr leaves arr1 empty.
      arr1.Clear();
      if (paramarr != null)
	{
	  // For sine sweeps, parameters are added regardless of DspSource; other types need DspSource
	  // true.
	  if (lwp1.sweep_type == sweeps_type.sine) { //==sine
            AddSweepParams(iSource == 2, paramarr);
	  } else {
	    if (DspSource == true) {
              AddSweepParams(iSource == 2, paramarr);
            }
	  }
	}
      if (debug) Console.WriteLine("Leaving sweep ReceiveData");
    }

    private void AddSweepParams(bool useParams, ArrayList parameters)
    {
      int i;
      // Without parameters, six fixed placeholder entries are written in this order.
      if (!useParams) {
	arr1.Add("Int");
	arr1.Add((float)0);
	arr1.Add("Hex");
	arr1.Add("n1");
	arr1.Add((float)0);
	arr1.Add((float)0);
      } else {
        // Fewer than 7 entries logs the localised error and returns, leaving arr1 as it was.
        if (parameters.Count < 7) {
          ModelLib.AD1940.Commands.WriteEvent(new ComponentResourceManager(typeof(sweep_lookup_Alg)).GetString("sweep_lookup_Alg.ReceiveData.InvalidSweepParametersError"));
          return;
        }
	// Indexes 6, 0, 1, 2, 3, 5 come first, skipping 4, and then the full list follows; 7 entries
	// p0..p6 give 13: p6,p0,p1,p2,p3,p5,p0..p6.
	arr1.Add(parameters[6]);
	arr1.Add(parameters[0]);
	arr1.Add(parameters[1]);
	arr1.Add(parameters[2]);
	arr1.Add(parameters[3]);
	arr1.Add(parameters[5]);
	if (debug) {
	  Console.WriteLine("Count {0}",parameters.Count);
	  Console.WriteLine("Sweep generates:");
	}
        for (i = 0; i < parameters.Count; i++) {
	  arr1.Add(parameters[i]);
	  if (debug) Console.WriteLine("c[{0}]: {1}", i ,parameters[i]);
	}
	if (debug) Console.WriteLine("Finished sweep");
      }
    }

    public void ChangeData(double[] paramarr)
      {
	// Wraps the doubles in an ArrayList, so Sweep receives boxed doubles.
	Sweep(new ArrayList(paramarr));
      }

    public void Sweep(ArrayList paramarr) //============to control PLL
      {
	// Register 7 stays 1 from here until the closing write. paramarr needs at least 9 entries,
	// because indexes up to 8 are read.
	MainWindow.Axd.registers.SetValue((UInt32)5, (UInt32)0);
	MainWindow.Axd.registers.SetValue((UInt32)7, (UInt32)1);
	// Register 4 is written twice, first with p4 and then with p8, so the later value stays in
	// place.
	MainWindow.Axd.registers.SetValue((UInt32)4, Convert.ToUInt32(paramarr[4]));
	MainWindow.Axd.registers.SetValue((UInt32)5, Convert.ToUInt32(paramarr[5]));
	MainWindow.Axd.registers.SetValue((UInt32)6, Convert.ToUInt32(paramarr[6]));
	MainWindow.Axd.registers.SetValue((UInt32)8, Convert.ToUInt32(paramarr[7]));
	MainWindow.Axd.registers.SetValue((UInt32)4, Convert.ToUInt32(paramarr[8]));
	// Blocks the calling thread for paramarr[3] ms. With 500 the whole call takes at least 1.5 s,
	// counting the fixed 1000 ms below.
	Thread.Sleep(Convert.ToInt32(paramarr[3]));
	MainWindow.Axd.registers.SetValue((UInt32)5, (UInt32)1);
	Thread.Sleep(1000);
	MainWindow.Axd.registers.SetValue((UInt32)7, (UInt32)0); //==unmute
 	this.Initialize();
      }

    #region Stubbed functions

    /// <summary>
    /// Reserve resource needed by this alg.
    /// </summary>
    /// <param name="a">resource index</param>
    /// <returns>true is it can be reserved</returns>
    public override bool ReserveResources (int a)
    {
      return false;
    }

    public override void ReturnResources()
    {
      // release available resources that have been reserved
    }
    #endregion Stubbed functions
    public override void CalculateTF () {
      // With SamplingRate 48000 the grid spans 20 to 24000 Hz in 512 points; the limits must be
      // set before CreateFreqAndPeriod.
      Freq.Points = 512;
      Freq.FreqStart = 20;
      Freq.FreqEnd = SamplingRate / 2;
      Freq.CreateFreqAndPeriod();
    }
    public override bool SetFS () {
      // Returns true, unlike the feedback algorithm.
      return true;
    }
    public override ArrayList Code {
      get {
        return null;
      }
    }
    public void SetInitialSamplingRate(int samplingrate) {
    }
    #region Added by algorithm constructors
    
    public sweep_lookup_Alg ()                  // default for input cell constructor
      {}
    
    public sweep_lookup_Alg (SerializationInfo info, StreamingContext context)
      :base (info, context) {}
    
    #endregion

  }
}
