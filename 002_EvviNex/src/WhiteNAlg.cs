using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Collections;
using System.Windows.Forms;

using Analog.ComplexN;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using EvviNex;

namespace EvviNex
{
   /// <summary>
   /// Summary description for WhiteNAlg.
   /// </summary>
   [AlgFriendlyNameAttribute("White Noise")]
      [Pins(0,1)]
   [Serializable]		
   public class WhiteNAlg:BaseAlgorithm, IDsp1940, IInput, IWhiteN, IDspSigma100
   {
      #region Added by constructors

      public WhiteNAlg ()			// default for input cell constructor
      {}
         
      public WhiteNAlg (SerializationInfo info, StreamingContext context)
            :base (info, context)
      {}

         #endregion Added by constructors

      public override void Initialize(BaseCell cell, string sDspName, int iAlgCellIdx) {
        base.Initialize (cell, sDspName, iAlgCellIdx);
      }

      /// <summary>
      /// Has an empty body, so calling it changes nothing.
      /// </summary>
      public void ONOFF(bool on) {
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

  	/// <summary>
    /// As ReserveResources, but in reverse.
    /// </summary>
    public override void ReturnResources()
    {
	    // release available resources that have been reserved
    }
    /// <summary>
    /// Ignores incoming data, so this algorithm keeps no parameters.
    /// </summary>
    public override void ReceiveData(ArrayList arr, int repcount) {
    }
    #endregion Stubbed functions

    /// <summary>
    /// Returns null, so this algorithm supplies no code.
    /// </summary>
    public override ArrayList Code {
      get {
        return null;
      }
    }
    public void SetInitialSamplingRate(int samplingrate) {
    }
   }
}
