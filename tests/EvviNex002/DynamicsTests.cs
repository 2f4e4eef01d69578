/*
 * Tests the dynamics cells of 002 by driving them the way the design tool does. Most tests place a
 * cell, add an algorithm for "IC 1" and set values on the cell's algorithm control. They then call
 * PackData and check two outputs: the settings packet in the algorithm's Params.TheList[0], and
 * the ordered named packets in its Packets list. The remaining tests check how collapsed sections
 * are recorded through reflection on a "States" field, that muxes sharing a source stay exclusive,
 * how meters scale, and which algorithms Toolbox.Algorithms offers each cell.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Analog.BaseLib.Cell;
using Analog.BaseLib.DspDataLib;
using Analog.BaseLib.IC;
using EvviNex;
using EvviNex.DSPControls;
using Xunit;

namespace Tests.EvviNex002
{
	/// <summary>002's compressors and RMS table as the design tool drives them.</summary>
	public class DynamicsTests
	{
		static T Ctrl<T>(BaseCell cell) where T : Control
		{
			// Both casts throw InvalidCastException if the satellite is not a ControlSat or its
			// m_algCtrl is not a T, so a wrong control type fails the test at this point.
			return (T)((ControlSat)cell.CtrlSat).m_algCtrl;
		}

		/// <summary>The cell sits second on a surface, so its packet names start with "1".</summary>
		static EqSurface Surface(BaseCell cell)
		{
			EqSurface s = new EqSurface();
			// LinGain takes index 0, which leaves the tested cell at index 1; AssertSent depends
			// on that position.
			s.Cells.AddRange(new object[] { new LinGain(), cell });
			return s;
		}

		static void AssertSent(ArrayList packets, string names, params object[] values)
		{
			// Names are split on single spaces and prefixed, so "Bypass Attack" expects "1Bypass"
			// then "1Attack". The order must match the packets exactly.
			Assert.Equal(names.Split(' ').Select(n => "1" + n), packets.Cast<ControlPacket>().Select(p => p.Name));
			// Values compare as boxed objects, and a boxed int never equals a boxed decimal, so
			// callers pass decimal literals such as 1m, plus a bool for Bypass.
			Assert.Equal(values, packets.Cast<ControlPacket>().Select(p => p.Value));
		}

		static void Fill(PeakingCompCtrl c)
		{
			// Every setting gets a distinct value from 1 to 7, with a negative threshold, so a
			// field filled from the wrong control shows up as a wrong number.
			c.m_nudAttack.Value = 1; c.m_tcAttack.Value = 2; c.m_nudRelease.Value = 3; c.m_tcRelease.Value = 4;
			c.m_nudGain.Value = 5; c.m_nudThreshold.Value = -6; c.m_nudRatio.Value = 7;
		}

		/// <summary>Job 1.</summary>
		[Fact]
		public void APeakCompressorSendsItsSettingsAsAPacketAndAsNamedPackets()
		{
			CompressorPeak cell = new CompressorPeak();
			TwoChannelSingleDetect alg = (TwoChannelSingleDetect)cell.AddAlgorithm(typeof(TwoChannelSingleDetect), "IC 1");
			Fill(Ctrl<PeakingCompCtrl>(cell));
			((ViewCtrl)cell.ViewSat).m_mute.Checked = true;
			cell.PackData(Surface(cell), EventArgs.Empty);
			CompressorPeakPacket p = (CompressorPeakPacket)alg.Params.TheList[0];
			// OutputGain has no control in Fill and is expected to stay 0.
			Assert.Equal(new decimal[] { 1, 2, 3, 4, 5, -6, 7, 0 },
				new[] { p.Attack1, p.AttackTC1, p.Release1, p.ReleaseTC1, p.InputGain, p.Threshold, p.RatioCode, p.OutputGain });
			// The checked mute becomes Bypass, and packing leaves the packet no longer dirty.
			Assert.True(p.Bypass && !p.Dirty);
			// Bypass is sent first. OutputGain is not among the named packets even though the
			// packet carries it.
			AssertSent(alg.Packets, "Bypass Attack AttackTC Release ReleaseTC InputGain Threshold RatioCode",
				true, 1m, 2m, 3m, 4m, 5m, -6m, 7m);
		}

		/// <summary>Job 2: its own control and packet, sent to a no-gain algorithm.</summary>
		[Fact]
		public void APeakCompressorWithoutGainSendsItsSettingsButTheGain()
		{
			CompressorPeakNoPost cell = new CompressorPeakNoPost();
			TwoChannelSeparateDetectNoPost alg = (TwoChannelSeparateDetectNoPost)cell.AddAlgorithm(typeof(TwoChannelSeparateDetectNoPost), "IC 1");
			Fill(Ctrl<PeakingCompNopostCtrl>(cell));
			cell.PackData(Surface(cell), EventArgs.Empty);
			CompressorPeakNoPostPacket p = (CompressorPeakNoPostPacket)alg.Params.TheList[0];
			Assert.Equal(new decimal[] { 1, 2, 3, 4, -6, 7 }, new[] { p.Attack1, p.AttackTC1, p.Release1, p.ReleaseTC1, p.Threshold, p.RatioCode });
			// Bypass is false because the view's mute was never checked. No InputGain packet is
			// expected for this variant.
			AssertSent(alg.Packets, "Bypass Attack AttackTC Release ReleaseTC Threshold RatioCode", false, 1m, 2m, 3m, 4m, -6m, 7m);
		}

		/// <summary>Job 3.</summary>
		[Fact]
		public void AnRmsCompressorSendsItsSettingsAndItsMetersShowWhatTheChipReports()
		{
			GeneralCompressor2 cell = new GeneralCompressor2();
			TwoChannelSingleDetectAlg2 alg = (TwoChannelSingleDetectAlg2)cell.AddAlgorithm(typeof(TwoChannelSingleDetectAlg2), "IC 1");
			RmsPluginCtrl c = Ctrl<RmsPluginCtrl>(cell);
			c.m_nudTC.Value = 1; c.m_nudGain.Value = 2; c.m_nudCompression.Value = 3; c.m_nudThreshold.Value = -4;
			cell.PackData(Surface(cell), EventArgs.Empty);
			GeneralCompressor2Packet p = (GeneralCompressor2Packet)alg.Params.TheList[0];
			Assert.Equal(new decimal[] { 1, 2, 3, -4 }, new[] { p.TC, p.Gain, p.Compression, p.Threshold });
			Assert.True(p.Enable);	// not muted
			// The meters scale linearly over 60 dB, from -60 dB empty to 0 dB full. So -6 gives
			// 90, -30 gives 50 and -12 gives 80, as asserted below.
			alg.GainLevels[1] = -6;
			alg.OutputRMS = -30;
			alg.OutputPeak = -12;
			// The label is given a value here and is expected to be empty once PackData2 has run.
			c.gainLevelLabel.Text = "1";
			cell.PackData2(null, EventArgs.Empty);
			Assert.Equal(new[] { 90, 50, 80 }, new[] { c.progressBar1.Value, c.progressBar2.Value, c.progressBar3.Value });
			Assert.Equal(new[] { "-6 dB", "-30 dB", "-12 dB", "" }, new[] { c.gainLabel.Text, c.outputRmsLabel.Text, c.outputPeakLabel.Text, c.gainLevelLabel.Text });
		}

		/// <summary>Job 4.</summary>
		[Fact]
		public void AnRmsTableSendsItsAttackAndRelease()
		{
			RMSTable cell = new RMSTable();
			RMSTableAlg alg = (RMSTableAlg)cell.AddAlgorithm(typeof(RMSTableAlg), "IC 1");
			RMSTableCtrl c = Ctrl<RMSTableCtrl>(cell);
			c.m_nudAttack.Value = 1; c.m_tcAttack.Value = 2; c.m_nudRelease.Value = 3; c.m_tcRelease.Value = 4;
			cell.PackData(Surface(cell), EventArgs.Empty);
			RMSTablePacket p = (RMSTablePacket)alg.Params.TheList[0];
			Assert.Equal(new decimal[] { 1, 2, 3, 4 }, new[] { p.Attack, p.AttackTC, p.Release, p.ReleaseTC });
			AssertSent(alg.Packets, "Bypass Attack AttackTC Release ReleaseTC", false, 1m, 2m, 3m, 4m);
		}

		/// <summary>Job 5: each section's state, also when a section reports a mux change.</summary>
		[Fact]
		public void ExpandingOrCollapsingASectionRecordsItsStateOnTheAlgorithm()
		{
			var cells = new[] {
				Tuple.Create<BaseCell, Type>(new GeneralCompressor(), typeof(TwoChannelSingleRMSAlg)),
				Tuple.Create<BaseCell, Type>(new GeneralCompressorNoGain(), typeof(TwoChannelSingleRMSAlgSeparateRMSSub)),
				Tuple.Create<BaseCell, Type>(new CompNoHoldNoDecayNoPost(), typeof(TwoChannelSingleDetectAlgNoGainDelayHold)) };
			foreach (var t in cells)
			{
				// AddAlgorithm's result is read through the public "States" field. That Hashtable
				// is keyed by each control's PropName.
				Hashtable states = (Hashtable)t.Item2.GetField("States").GetValue(t.Item1.AddAlgorithm(t.Item2, "IC 1"));
				// Attack sits at its maximal size and is recorded as 1. Release is 20 high against
				// a maximum of 60 and is recorded as 0.
				CollapsibleControl attack = new CollapsibleControl { PropName = "Attack", MaximalSize = new Size(90, 60), Size = new Size(90, 60) };
				CollapsibleControl release = new CollapsibleControl { PropName = "Release", MaximalSize = new Size(90, 60), Size = new Size(90, 20) };
				t.Item1.PackData(attack, new AlgDragEventArgs { PropName = "Size", ControlId = "editor" });
				// A MuxVar event from the "editor" control is also expected to record the
				// section's state.
				t.Item1.PackData(release, new AlgDragEventArgs { PropName = "MuxVar", Context = 1, ControlId = "editor" });
				Assert.Equal(1, states["Attack"]);
				Assert.Equal(0, states["Release"]);
			}
			// a variant that keeps no states takes the change without fault
			CompNoHoldNoDecayNoPost mono = new CompNoHoldNoDecayNoPost();
			mono.AddAlgorithm(typeof(MonoNoPostGainNoHoldNoDelay), "IC 1");
			// The test passes as long as this call throws nothing.
			mono.PackData(new CollapsibleControl { PropName = "Attack" }, new AlgDragEventArgs { PropName = "Size", ControlId = "editor" });
		}

		/// <summary>Job 5: choosing an input on one mux of a source clears the other.</summary>
		[Fact]
		public void TheTwoMuxesOfACompressorWithoutHoldStayExclusive()
		{
			CompNoHoldNoDecayNoPost cell = new CompNoHoldNoDecayNoPost();
			cell.AddAlgorithm(typeof(TwoChannelSingleDetectAlgNoGainDelayHold), "IC 1");
			object source = new object();
			// One and two share the same source object, while the third control has its own
			// source, so only the first two count as a pair.
			DSPMuxControl one = new DSPMuxControl(source, 1) { Mux = 2 }, two = new DSPMuxControl(source, 2) { Mux = 3 };
			DSPMuxControl other = new DSPMuxControl(new object(), 2) { Mux = 3 };
			cell.PackData(one, new AlgDragEventArgs { PropName = "MuxVar", Context = 1, Source = source });
			// Packing "one" clears its partner "two" to 0, and the control with another source
			// keeps 3.
			Assert.Equal(new[] { 2, 0, 3 }, new[] { one.Mux, two.Mux, other.Mux });
			two.Mux = 1;
			cell.PackData(two, new AlgDragEventArgs { PropName = "MuxVar", Context = 1, Source = source });
			Assert.Equal(new[] { 0, 1 }, new[] { one.Mux, two.Mux });
		}

		/// <summary>The meters follow on their own while the control is shown.</summary>
		[Fact]
		public void TheRmsMetersFollowTheChipWhileTheControlIsShown()
		{
			GeneralCompressor2 cell = new GeneralCompressor2();
			MonoSingleDetectAlg alg = (MonoSingleDetectAlg)cell.AddAlgorithm(typeof(MonoSingleDetectAlg), "IC 1");
			RmsPluginCtrl c = Ctrl<RmsPluginCtrl>(cell);
			// The meters only update themselves while the control sits on a shown form, so no
			// PackData2 call is made here.
			Form f = new Form();
			f.Controls.Add(c);
			f.Show();
			alg.OutputPeak = -15;
			c.gainLevelLabel.Text = "0";
			DateTime end = DateTime.Now.AddSeconds(5);
			// Messages are pumped for up to five seconds until the peak bar moves. If it never
			// moves, the assertion below fails with the bar still at 0.
			while (c.progressBar3.Value == 0 && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			f.Dispose();
			// With the same 60 dB scale, -15 dB gives (−15 + 60) / 60 × 100 = 75.
			Assert.Equal(75, c.progressBar3.Value);
			Assert.Equal("", c.gainLevelLabel.Text);
		}

		/// <summary>The meters show MeterRange dB below 0 dB as empty and 0 dB and above as full.</summary>
		[Fact]
		public void MeterLevelsRunFromEmptyToFullOverTheMeterRange()
		{
			// Traced values: -90 clamps to 0, -60 gives 0, -45 gives 25, 0 gives 100, and 6 clamps
			// to 100.
			Assert.Equal(new[] { 0, 0, 25, 100, 100 }, new[] { -90, -60, -45, 0, 6 }.Select(Preference.ValueOutRmsPercentLevel));
		}

		/// <summary>The peak compressors and the RMS table are offered the algorithms of their own kind only.</summary>
		[Fact]
		public void EachDynamicsCellIsOfferedItsOwnKindOfAlgorithm()
		{
			// Names are sorted so the comparison does not depend on the order Toolbox.Algorithms
			// returns them. The search runs for a DSPSigma100 chip across LinGain's assembly.
			Func<Type, string[]> offered = cell => Toolbox.Algorithms(cell, typeof(DSPSigma100), typeof(LinGain).Assembly).Select(p => p.Value.Name).OrderBy(n => n).ToArray();
			Assert.Equal(new[] { "TwoChannelSeparateDetect", "TwoChannelSingleDetect" }, offered(typeof(CompressorPeak)));
			Assert.Equal(new[] { "TwoChannelSeparateDetectNoPost", "TwoChannelSingleDetectNoPost" }, offered(typeof(CompressorPeakNoPost)));
			Assert.Equal(new[] { "RMSTableAlg" }, offered(typeof(RMSTable)));
		}
	}
}
