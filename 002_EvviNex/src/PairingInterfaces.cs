using Analog.BaseLib.DspDataLib;
using Analog.BaseLib.IC;

namespace EvviNex
{
	// Chip families: an algorithm implements the family of each chip it runs on, and a chip names
	// its family in [ICSupport].
	public interface IDsp1940 { }
	public interface IDspSigma100 { }

	// Pairings: a cell requires one (RequiredAlgIntf) and the algorithms that may sit in it
	// implement it.
	public interface IBandDetectorG { }
	public interface IBassB { }
	public interface IBeep { }
	public interface IChorus { }
	public interface ICompressorAlg { }
	public interface ICompressorAlgNoGain { }
	public interface ICompressorNoHoldNoDecayNoPost { }
	public interface IDCBlock { }
	public interface IDeMux { }
	public interface IDeemphasis { }
	public interface IEQ { }
	public interface IEightChannelXMixerAlg { }
	public interface IEnhance { }
	public interface IExtSWGain { }
	public interface IFeedback { }
	public interface IGainAdj { }
	public interface IGeneralFeedback { }
	public interface IHWGain { }
	public interface IInverter { }
	public interface IMultipleCtrlMixerAlg { }
	public interface IMultipleCtrlSplitter { }
	public interface IMux { }
	public interface IPeakingCompNG { void AddPacket(ControlPacket packet); }
	public interface IPhatStereoAlg { }
	public interface IPinkF { }
	public interface IRMSTable { void AddPacket(ControlPacket packet); }
	public interface IReadBack { }
	public interface IReverb { }
	public interface ISDeMux { }
	public interface ISMux { }
	public interface ISPIPar2 { }
	public interface ISWGain { }
	public interface ISevenBandDetector { }
	public interface ISingleCntrlMixerAlg { }
	public interface ISingleCtrlSplitter { }
	public interface ISpeakerSimulationAlg { }
	public interface IStateVar { }
	public interface IStateVarQ { }
	public interface ISurround { }
	public interface ISweep_lookup { }
	public interface ITerminal { }
	public interface IThreeChannelXMixerAlg { }
	public interface ITwoChannelXMixerAlg { }
	public interface IWhiteN { }
	public interface Imidnight_modeAlg { }
	public interface Isin_lookupAlg { }

	/// <summary>
	/// Peak compressor: takes the control values of its cell as named packets.
	/// </summary>
	public interface IPeakingComp
	{
		void AddPacket(ControlPacket packet);
	}

	/// <summary>
	/// Compressor with meters: the gain level of a band and the output levels it reports.
	/// </summary>
	public interface IVisualCompressor
	{
		int ReportedGainLevel(int index);
		int OutputRMS { get; }
		int OutputPeak { get; }
	}

	/// <summary>
	/// A register window that writes and reads the chip's packages.
	/// </summary>
	public interface IReadWriteWin
	{
		Package WriteData { get; set; }
		Package ReadData { get; set; }
		event System.EventHandler WritingData;
		event System.EventHandler ReadingData;
		System.Collections.Hashtable Table { get; set; }
	}

	/// <summary>
	/// A chip model of this plug-in.
	/// </summary>
	public abstract class IC : BaseIC { }
}
