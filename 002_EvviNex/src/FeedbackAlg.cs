/*
 * Implements the feedback algorithm with one input and one output pin. It satisfies IFeedback for
 * the FeedBack cell, along with IGeneralFeedback, IDsp1940 and IDspSigma100. Received data reaches
 * the base class only when maxpins is below 2. Resource reservation and sampling-rate setup both
 * report failure.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Collections;

using Analog.ComplexN;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using EvviNex;

namespace EvviNex
{
   /// <summary>
   /// Summary description for FeedbackAlg.
   /// </summary>
   [AlgFriendlyNameAttribute("Feedback")]
      [Pins(1,1)]
   [Serializable]		
   public class FeedbackAlg:BaseAlgorithm, IFeedback, IDsp1940, IGeneralFeedback
      , IDspSigma100
      {

      #region Added by algorithm constructors
                  
      public FeedbackAlg ()                  // default for input cell constructor
      {}
         
      public FeedbackAlg (SerializationInfo info, StreamingContext context)
            :base (info, context)
      {}

      #endregion Added by algorithm constructors
         
         /// <summary>
         /// Forwarding depends on maxpins: with maxpins 1 the base receives arr and repcount; with
         /// 2 or more the data is dropped here.
         /// </summary>
         public override void ReceiveData(ArrayList arr, int repcount) {
         if (maxpins < 2)
            base.ReceiveData (arr, repcount);
         }
      public override void CalculateTF ()
         {
         }
         /// <summary>
         /// Returns false on every call.
         /// </summary>
         public override bool SetFS ()
      {return false;}
         /// <summary>
         /// Returns false for every resource index.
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
