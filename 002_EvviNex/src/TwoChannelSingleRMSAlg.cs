/*
 * Defines four stereo RMS compressor algorithm variants for the IDsp1953 family, each implementing
 * ICompressorAlg so a compressor cell requiring that interface can hold any of them. They come in
 * main and sub pairs: the single-RMS pair declares Pins(2, 2), and the separate-RMS pair declares
 * Pins(3, 2) plus a MakePin override. Only TwoChannelSingleRMSAlg keeps a States table, filled by
 * the cell's PackData through SetState as editor sections expand and collapse. Across all four,
 * ReserveResources reports false, Code and GetHwParam return null, and ReceiveData,
 * ReturnResources and CalculateTF do nothing.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Graphics;

using SigmaCompiler;
using FixedInt;
using DataLib;
using EvviNex.DSPMath;
using Analog.BaseLib.Cell;
using System.Windows.Forms;
using EvviNex.DSPControls;

namespace EvviNex
{
    /// <summary>
    /// Main single-RMS variant, and the one whose section states GeneralCompressor records.
    /// </summary>
    [Serializable]
    [PinsAttribute(2, 2)]
    [AlgFriendlyName("1953/54 Stereo 1RMS (main)")]
    public class TwoChannelSingleRMSAlg : BaseAlgorithm, IDsp1953, ICompressorAlg
    {

        public TwoChannelSingleRMSAlg()
        {
        }

        public TwoChannelSingleRMSAlg(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        #region IDsp1953 Members

        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        /// <summary>
        /// Reports false for any a, so no resources are claimed here and ReturnResources releases
        /// nothing.
        /// </summary>
        public override bool ReserveResources(int a)
        {
            return false;
        }

        public override void ReturnResources()
        {

        }

        /// <summary>Expanded (1) or collapsed (0) state of each section of the editor, by its name.</summary>
        public readonly Hashtable States = new Hashtable();

        /// <summary>
        /// Writes value for name, replacing any earlier entry; a null name throws, as Hashtable
        /// keys cannot be null.
        /// </summary>
        public void SetState(string name, int value)
        {
            States[name] = value;
        }

        public override void CalculateTF()
        {
        }

        public override ArrayList Code
        {
            get { return null; }
        }

        #endregion

        #region ICompAlg Members

        /// <summary>
        /// Returns null, so this variant offers no parameter string to callers of ICompressorAlg.
        /// </summary>
        public string GetHwParam() { return null; }


        #endregion
    }

    /// <summary>
    /// Sub counterpart of the main variant, with the same pins and interfaces but no States table.
    /// GeneralCompressor.PackData's cast to TwoChannelSingleRMSAlg therefore fails for it, and no
    /// section state is stored.
    /// </summary>
    [Serializable]
    [AlgFriendlyName("1953/54 Stereo 1RMS (sub)")]
    [PinsAttribute(2, 2)]
    public class TwoChannelSingleRMSAlgS : BaseAlgorithm, IDsp1953, ICompressorAlg
    {

        public TwoChannelSingleRMSAlgS()
        {
        }

        public TwoChannelSingleRMSAlgS(SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }

        #region IDsp1953 Members

        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        public override bool ReserveResources(int a)
        {
            return false;
        }

        public override void ReturnResources()
        {
        }

        public override void CalculateTF()
        {
        }

        public override ArrayList Code
        {
            get { return null; }
        }

        #endregion

        #region ICompAlg Members

        public string GetHwParam() { return null; }

        #endregion
    }

    /// <summary>
    /// Separate-RMS main variant; its Pins(3, 2) declaration differs from the single-RMS pair's
    /// Pins(2, 2).
    /// </summary>
    [Serializable]
    [AlgFriendlyName("1953/54 Stereo 1 Separate RMS (main)")]
    [PinsAttribute(3, 2)]
    public class TwoChannelSingleRMSAlgSingleSeparateRMSMain : BaseAlgorithm, IDsp1953, ICompressorAlg
    {

        public TwoChannelSingleRMSAlgSingleSeparateRMSMain()
        {
        }

        public TwoChannelSingleRMSAlgSingleSeparateRMSMain(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        #region IDsp1953 Members

        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        public override bool ReserveResources(int a)
        {
            return false;
        }

        public override void ReturnResources()
        {
        }

        public override void CalculateTF()
        {
        }

        /// <summary>
        /// Returns null for every direction, signal and data kind rather than building a pin.
        /// </summary>
        public override Analog.BaseLib.Pin.BasePin MakePin(Analog.BaseLib.Pin.BasePin.PinDirection dir,
            Analog.BaseLib.Pin.BasePin.PinSignal signal,
            Analog.BaseLib.Pin.BasePin.PinData data)
        {
            return null;
        }

        public override ArrayList Code
        {
            get { return null; }
        }

        #endregion

        #region ICompAlg Members

        public string GetHwParam() { return null; }

        #endregion
    }

    /// <summary>
    /// Separate-RMS sub variant, identical in members to the main one above apart from its friendly
    /// name.
    /// </summary>
    [Serializable]
    [PinsAttribute(3, 2)]
    [AlgFriendlyName("1953/54 Stereo 1 Separate RMS (sub)")]
    public class TwoChannelSingleRMSAlgSingleSeparateRMS : BaseAlgorithm, IDsp1953, ICompressorAlg
    {

        public TwoChannelSingleRMSAlgSingleSeparateRMS()
        {
        }

        public TwoChannelSingleRMSAlgSingleSeparateRMS(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }


        #region IDsp1953 Members

        public override void ReceiveData(ArrayList arr, int repcount)
        {
        }

        public override bool ReserveResources(int a)
        {
            return false;
        }

        public override void ReturnResources()
        {

        }

        public override void CalculateTF()
        {
        }

        public override Analog.BaseLib.Pin.BasePin MakePin(Analog.BaseLib.Pin.BasePin.PinDirection dir,
            Analog.BaseLib.Pin.BasePin.PinSignal signal,
            Analog.BaseLib.Pin.BasePin.PinData data)
        {
            return null;
        }

        public override ArrayList Code
        {
            get { return null; }
        }

        #endregion

        #region ICompAlg Members

        /// <summary>
        /// Like every variant here, gives null.
        /// </summary>
        public string GetHwParam() { return null; }

        #endregion
    }

}
