/*
 * Checks the BesselButter, Peaking, Shelving1 and Shelving2 filter panels and the
 * MySliderEQSettings form. Each test changes settings through properties or synthesized input,
 * then compares coefficients, the asserted levels at chosen frequencies, change event counts and
 * copies saved and loaded back. Panels that take mouse input are first hosted on a form through
 * Biquad.Host; the others are driven without one. Both classes share the "WeldeLin003 forms" xUnit
 * collection, so they do not run in parallel with the widget tests.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;
using WeldeLin;

namespace Tests.WeldeLin003.Filters
{
	[Collection("WeldeLin003 forms")]
	public class BesselButterTests
	{
		[Fact]
		public void Job1_ChoosingTypeFrequencyAndGain_GivesCoefficientsAndRaisesChange()
		{
			BesselButter bb = new BesselButter();
			using (Form f = Biquad.Host(bb))
			{
				int changes = 0;
				bb.CoefficientChanged += delegate { changes++; };
				bb.Frequency = 1000;
				bb.Gain = 6;
				bb.comboBox1.SelectedIndex = 0;
				// Frequency, Gain and the type choice each raise CoefficientChanged once, which
				// gives 3.
				Assert.Equal(3, changes);
				double fs = Enums.samplerate;
				Assert.Equal(5, Biquad.Db(bb, 0, fs), 6);	// 6 dB gain, 1 dB ripple
				Assert.Equal(5, Biquad.Db(bb, 1000, fs), 6);
				// Changing the type alone recomputes the coefficients, as the level at half the
				// sample rate shows.
				bb.comboBox1.SelectedIndex = 4;
				Assert.Equal(6, Biquad.Db(bb, fs / 2, fs), 6);	// first-order high-pass
			}
		}

		[Fact]
		public void Job1_SavedFilterLoadsBack()
		{
			BesselButter bb = new BesselButter();
			bb.comboBox1.SelectedIndex = 2;
			bb.Frequency = 800;
			bb.Gain = 10;
			// The reloaded copy must match the type index, both settings and all five coefficients
			// of the saved panel.
			BesselButter back = Biquad.Reload(bb, bb.LoadFilter);
			Assert.Equal(2, back.comboBox1.SelectedIndex);
			Assert.Equal(800, back.Frequency);
			Assert.Equal(10, back.Gain);
			Assert.Equal(new[] { bb.B0, bb.B1, bb.B2, bb.A1, bb.A2 }, new[] { back.B0, back.B1, back.B2, back.A1, back.A2 });
		}

		[Fact]
		public void Load_KeepsTheStoredCoefficients_AndRefusesOtherFilterTypes()
		{
			BesselButter bb = new BesselButter();
			bb.comboBox1.SelectedIndex = 0;
			bb.B0 = 7;	// stored values win over the ones the loaded settings recompute
			// A B0 set by hand survives the round trip, even though the loaded settings would
			// recompute it.
			Assert.Equal(7, Biquad.Reload(bb, bb.LoadFilter).B0);
			// Data saved by a BesselButter, loaded into a Shelving1, throws
			// SerializationException; Shelving2 data gives null inside Biquad.Dismissed, which
			// must return true.
			Assert.Throws<SerializationException>(() => Biquad.Reload(new Shelving1(), bb.LoadFilter));
			Assert.True(Biquad.Dismissed(() => Assert.Null(Biquad.Reload(new Shelving1(), new Shelving2().LoadFilter))));
		}

		[Fact]
		public void NoTypeSelected_LeavesTheCoefficients()
		{
			BesselButter bb = new BesselButter();
			bb.comboBox1.SelectedIndex = 1;
			double b0 = bb.B0;
			// With no type selected, a frequency change leaves B0 where type index 1 put it.
			bb.comboBox1.SelectedIndex = -1;
			bb.Frequency = 3000;
			Assert.Equal(b0, bb.B0);
		}
	}

	[Collection("WeldeLin003 forms")]
	public class EqPanelTests
	{
		[Fact]
		public void Job2_DraggingThePadOrTurningTheKnob_ChangesTheFilterAndRaisesTheChange()
		{
			Peaking p = new Peaking();
			Shelving2 s = new Shelving2();
			// These two forms are closed by hand at the end instead of by using blocks.
			Form f1 = Biquad.Host(p), f2 = Biquad.Host(s);
			int pchanges = 0, schanges = 0;
			p.CoefChanged += delegate { pchanges++; };
			s.CoefChanged += delegate { schanges++; };

			p.Frequency = 1000;
			double boost = p.Boost, b0 = p.B0;
			string q = p.numericUpDown1.Text;
			Biquad.Mouse(p.myslider1, "Down", 48, 70);	// on the track: the button jumps there
			Biquad.Mouse(p.myslider1, "Up", 48, 70);
			Assert.NotEqual(boost, p.Boost);
			Assert.Equal(q, p.numericUpDown1.Text);	// the box holds Q, not the boost
			// The pad changes only the boost: Gain stays 0, B0 changes and CoefChanged is raised.
			Assert.Equal(0, p.Gain);
			Assert.NotEqual(b0, p.B0);
			Assert.True(pchanges > 0);
			boost = p.Boost;
			// Enter on the up-down box passes Q = 2 to the panel and leaves the boost where the
			// pad put it.
			p.numericUpDown1.Value = 2;
			Biquad.Key(p.numericUpDown1, Keys.Enter);	// Enter takes the typed Q
			Assert.Equal(2, p.Q);
			Assert.Equal(boost, p.Boost);

			double gain = s.Gain;
			// A press at the knob's left edge, half way down, turns it away from where it started,
			// which changes Gain and raises CoefChanged.
			Biquad.Mouse(s.newknob1, "Down", 0, s.newknob1.Height / 2);
			Biquad.Mouse(s.newknob1, "Up", 0, s.newknob1.Height / 2);
			Assert.NotEqual(gain, s.Gain);
			Assert.True(schanges > 0);
			f1.Close(); f2.Close();
		}

		[Fact]
		public void Job2_SettingsFormReadsAndWritesBothPanels()
		{
			using (MySliderEQSettings eq = new MySliderEQSettings())
			{
				Hashtable h = new Hashtable();
				h["PeakingFrequency"] = 2000.0; h["PeakingBoost"] = 6.0; h["PeakingQ"] = 2.0; h["PeakingGain"] = -3.0;
				h["ShelvingFrequency"] = 5000.0; h["ShelvingBoost"] = -4.0; h["ShelvingGain"] = 2.0; h["ShelvingSlope"] = 20.0;
				// All eight values, four per panel, read back equal through ControlValueTable.
				eq.SetValues(h);
				Hashtable back = eq.ControlValueTable;
				Assert.Equal(8, back.Count);
				foreach (DictionaryEntry e in h)
					Assert.Equal((double)e.Value, (double)back[e.Key]);
			}
		}

		[Fact]
		public void Peaking_BoostsAtItsFrequency_AndTheOnBoxTurnsTheBoostOff()
		{
			Peaking p = new Peaking();
			p.Frequency = 1000; p.Boost = 6; p.Q = 2; p.Gain = -2;
			double fs = Enums.samplerate;
			// At 1000 Hz, boost 6 plus gain -2 gives 4 dB; at 0 Hz only the gain of -2 remains;
			// with the box unticked the centre also reads -2.
			Assert.Equal(4, Biquad.Db(p, 1000, fs), 6);
			Assert.Equal(-2, Biquad.Db(p, 0, fs), 6);
			p.checkBox1.Checked = false;
			Assert.Equal(-2, Biquad.Db(p, 1000, fs), 6);
		}

		[Fact]
		public void Peaking_OuterKnobSetsTheBoost_InnerKnobLeavesIt()
		{
			Peaking p = new Peaking();
			using (Form f = Biquad.Host(p))
			{
				DoubleKnob k = p.doubleKnob1;	// 64x80, the inner knob 32x32 on its centre
				Assert.Equal(0.451, k.DoubleValue, 9);	// as the designer sets it: 0 dB
				Biquad.Mouse(k, "Down", 60, 40);	// right of the centre: 270 degrees round, 85 %
				Biquad.Mouse(k, "Up", 60, 40);
				// The outer knob maps 0.451..1 onto 0..15 dB: 15 * (0.85 - 0.451) / 0.549, about
				// 10.90 dB.
				double boost = 15 * (0.85 - 0.451) / 0.549;
				Assert.Equal(boost, p.Boost, 6);
				Biquad.Mouse(k.newknob1, "Down", 2, 15);	// 94 degrees round: 30
				Biquad.Mouse(k.newknob1, "Up", 2, 15);
				// The inner knob reaches 30 without moving the boost.
				Assert.Equal(30, k.newknob1.Value);
				Assert.Equal(boost, p.Boost, 6);
			}
		}

		[Fact]
		public void Peaking_KnobBelowItsMiddleCuts_AndLeavesQ()
		{
			Peaking p = new Peaking();
			using (Form f = Biquad.Host(p))
			{
				p.Frequency = 1000; p.Q = 2;
				p.doubleKnob1.DoubleValue = 0.1;	// below the middle (0.451): a cut
				// Below 0.451 the same scale goes negative: 15 * (0.1 - 0.451) / 0.549 is about
				// -9.59 dB at the centre frequency, and Q stays 2.
				double boost = 15 * (0.1 - 0.451) / 0.549;
				Assert.Equal(2, p.Q);
				Assert.Equal(boost, Biquad.Db(p, 1000, Enums.samplerate), 6);
			}
		}

		[Fact]
		public void Shelvings_AreLowAndHighShelves()
		{
			double fs = Enums.samplerate;
			Shelving1 lo = new Shelving1();
			lo.Frequency = 500; lo.Boost = 6; lo.Gain = -1;
			// The low shelf gives boost plus gain, 5 dB, at 0 Hz and the gain alone at half the
			// sample rate; the high shelf is the reverse.
			Assert.Equal(5, Biquad.Db(lo, 0, fs), 6);
			Assert.Equal(-1, Biquad.Db(lo, fs / 2, fs), 6);
			Shelving2 hi = new Shelving2();
			hi.Frequency = 5000; hi.Boost = 6; hi.Gain = -1;
			Assert.Equal(-1, Biquad.Db(hi, 0, fs), 6);
			Assert.Equal(5, Biquad.Db(hi, fs / 2, fs), 6);
			hi.Slope = 40;	// cookbook S = 1: the steepest shelf that stays monotonic
			// Stepping up from 100 Hz in 10 % steps to half the sample rate, no step may fall
			// below the one before, within 1e-9.
			for (double hz = 100; hz * 1.1 < fs / 2; hz *= 1.1)
				Assert.True(Biquad.Db(hi, hz, fs) <= Biquad.Db(hi, hz * 1.1, fs) + 1e-9);
		}

		[Fact]
		public void PeakingAndShelvingFiles_LoadBack()
		{
			Peaking p = new Peaking();
			p.Frequency = 3000; p.Boost = 3; p.Q = 1.5; p.Gain = 1;
			// Peaking must reload its four settings and B0; Shelving1 its four settings and A1.
			Peaking pb = Biquad.Reload(p, p.LoadFilter);
			Assert.Equal(new[] { 3000, 3, 1.5, 1 }, new[] { pb.Frequency, pb.Boost, pb.Q, pb.Gain });
			Assert.Equal(p.B0, pb.B0);

			Shelving1 s = new Shelving1();
			s.Frequency = 300; s.Boost = -5; s.Gain = -2; s.Slope = 30;
			Shelving1 sb = Biquad.Reload(s, s.LoadFilter);
			Assert.Equal(new[] { 300.0, -5, -2, 30 }, new[] { sb.Frequency, sb.Boost, sb.Gain, sb.Slope });
			Assert.Equal(s.A1, sb.A1);
		}

		[Fact]
		public void SettingsForm_ShowsThePanelOfTheChosenType_AndPassesChangesOn()
		{
			using (MySliderEQSettings eq = new MySliderEQSettings())
			{
				int index = 0, changes = 0;
				eq.IndexChanged += delegate { index++; };
				eq.ParamChange += delegate { changes++; };
				// The form is shown so that the panels' Visible flags follow the chosen index.
				eq.Show();
				// Index 2 shows shelving21, hides peaking1 and raises IndexChanged once; then one
				// edit on each panel must raise ParamChange at least twice in all.
				eq.comboBox1.SelectedIndex = 2;
				Assert.Equal(2, eq.Index);
				Assert.Equal(1, index);
				Assert.True(eq.shelving21.Visible);
				Assert.False(eq.peaking1.Visible);
				eq.shelving21.Boost = 3;
				eq.peaking1.Frequency = 1200;
				Assert.True(changes >= 2);
			}
		}
	}
}
