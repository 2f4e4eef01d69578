using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;

namespace EvviNex
{
	/// <summary>Settings of the peak compressor, filled by CompressorPeak from its control.</summary>
	public class CompressorPeakPacket : MyControlPacket
	{
		public bool Bypass;
		public decimal Attack1, AttackTC1, Release1, ReleaseTC1, InputGain, Threshold, RatioCode, OutputGain;
	}

	/// <summary>Settings of the peak compressor without gain (CompressorPeakNoPost).</summary>
	public class CompressorPeakNoPostPacket : MyControlPacket
	{
		public bool Bypass;
		public decimal Attack1, AttackTC1, Release1, ReleaseTC1, Threshold, RatioCode;
	}

	/// <summary>Settings of the RMS compressor with meters (GeneralCompressor2).</summary>
	public class GeneralCompressor2Packet : MyControlPacket
	{
		public bool Enable;
		public decimal TC, Gain, Compression, Threshold;
	}

	/// <summary>Settings of the RMS table: attack and release with their time constants.</summary>
	public class RMSTablePacket : MyControlPacket
	{
		public bool Bypass;
		public decimal Attack, AttackTC, Release, ReleaseTC;
	}

	/// <summary>
	/// The surface that holds the cells' controls (their satellites) and calls a cell's PackData
	/// when they change. A cell's place on it prefixes the names of the cell's control packets.
	/// </summary>
	public class EqSurface : UserControl
	{
		public readonly ArrayList Cells = new ArrayList();

		public int GetSatIndex(BaseCell cell)
		{
			return Cells.IndexOf(cell);
		}
	}

	/// <summary>
	/// How the compressor meters show the levels the chip reports, in dB: as 0..100 for a
	/// progress bar (MeterRange dB below 0 dB is empty, 0 dB and above full) and as text.
	/// </summary>
	public static class Preference
	{
		public static int MeterRange = 60;

		public static int ValueGainPercentLevel(int db) { return Level(db); }
		public static int ValueOutRmsPercentLevel(int db) { return Level(db); }
		public static int ValueOutPeakPercentLevel(int db) { return Level(db); }
		public static string ValueGainPercentText(int db) { return db + " dB"; }
		public static string ValueOutRmsPercentText(int db) { return db + " dB"; }
		public static string ValueOutPeakPercentText(int db) { return db + " dB"; }

		private static int Level(int db)
		{
			return Math.Max(0, Math.Min(100, (db + MeterRange) * 100 / MeterRange));
		}
	}
}

namespace EvviNex.DSPControls
{
	/// <summary>A change on a compressor's editor: its property, context, control and source.</summary>
	public class AlgDragEventArgs : EventArgs
	{
		public string PropName;
		public int Context;
		public string ControlId;
		public object Source;
	}

	/// <summary>A section of a compressor's editor; it is expanded when at its MaximalSize.</summary>
	public class CollapsibleControl : UserControl
	{
		public string PropName;
		public Size MaximalSize;
	}

	/// <summary>
	/// The input choice (Mux) of a compressor's editor. A source has one per context; MuxControl
	/// finds it.
	/// </summary>
	public class DSPMuxControl : UserControl
	{
		private static readonly ArrayList all = new ArrayList();
		public readonly object Source;
		public readonly int Context;
		public int Mux;

		public DSPMuxControl(object source, int context)
		{
			Source = source;
			Context = context;
			all.Add(this);
		}

		public static DSPMuxControl MuxControl(object source, int context)
		{
			foreach (DSPMuxControl d in all)
				if (d.Source == source && d.Context == context)
					return d;
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			all.Remove(this);
			base.Dispose(disposing);
		}
	}
}
