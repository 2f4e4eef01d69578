/*
 * Places the effect panels and transparent widgets on a form and sets them through properties,
 * typed text or clicks. The checks cover the values they report, the change events they raise, and
 * the pixels or bitmaps they draw. Some panels clamp or adjust out-of-range input, and the tests
 * pin those results down.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WeldeLin;
using Xunit;

namespace Tests.WeldeLin003
{
	/// <summary>
	/// Job 2 (transparent widgets, bitmap panel) and job 3 (effect panels raise their change
	/// events with the values set).
	/// </summary>
	[Collection("WeldeLin003 forms")]
	public class PanelTests
	{
		[Fact]
		public void BasicDSPShowsTheBitmapFileItIsGiven()
		{
			// A 10x8 PNG is written to the temp folder under a fixed name, so that setting
			// BitmapName has a real file to load.
			string path = Path.Combine(Path.GetTempPath(), "weldelin003_basicdsp.png");
			using (Bitmap b = new Bitmap(10, 8))
				b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			BasicDSP dsp = new BasicDSP();
			using (Ui.Show(dsp))
			{
				dsp.BitmapName = path;
				AlphaPictureBox box = Ui.Field<AlphaPictureBox>(dsp, "alphaPictureBox1");
				Assert.Equal(new Size(10, 8), box.ValueBitmap.Size);
			}
		}

		[Fact]
		public void AlphaLabelDrawsItsBallInThePlantColourWhenOn()
		{
			// The two labels differ only in OnOff. Point (5, 8) lies in the 4-pixel ball on the
			// 17-pixel-high label: it is red when on and the white background when off.
			AlphaLabel on = new AlphaLabel(), off = new AlphaLabel();
			foreach (AlphaLabel l in new[] { on, off })
			{
				l.Size = new Size(120, 17);
				l.BackColor = Color.White;
				l.BallSize = 4;
				l.PlantColor = Color.Red;
				l.TextShow = "Plant";
			}
			off.OnOff = false;
			on.OnOff = true;
			using (Ui.Show(on, off))
			{
				Assert.Equal(Color.Red.ToArgb(), Pixel(on, 5, 8).ToArgb());
				Assert.Equal(Color.White.ToArgb(), Pixel(off, 5, 8).ToArgb());
			}
		}

		/// <summary>
		/// Renders the control into a bitmap of its own size and reads one pixel. A point outside
		/// the control throws.
		/// </summary>
		static Color Pixel(Control c, int x, int y)
		{
			using (Bitmap b = new Bitmap(c.Width, c.Height))
			{
				c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
				return b.GetPixel(x, y);
			}
		}

		[Fact]
		public void PhatStereoRaisesParamChangedWithTheTypedCutoff()
		{
			// Text typed into the spin's text box reaches CutoffFrequency and raises ParamChanged
			// at least once.
			PhatStereoCtrl phat = new PhatStereoCtrl();
			using (Ui.Show(phat))
			{
				int raised = 0;
				phat.ParamChanged += delegate { raised++; };
				MySpinText spin = Ui.Field<MySpinText>(phat, "mySpinText1");
				Ui.Enter(spin.textbox1, "1000");
				Assert.Equal(1000, phat.CutoffFrequency);
				Assert.True(raised > 0);
			}
		}

		[Fact]
		public void DCInputRedrawsItsSketchForTypedLevels()
		{
			// One typed level raises ValueChanged exactly once and redraws a 54x31 sketch. At 255
			// the stroke at x 8 is opaque at y 9.
			DCInput dc = new DCInput();
			using (Ui.Show(dc))
			{
				int raised = 0;
				dc.ValueChanged += delegate { raised++; };
				AlphaPictureBox box = Ui.Field<AlphaPictureBox>(dc, "alphaPictureBox1");
				Ui.Enter(dc.numericTextBox1, "255");
				Assert.Equal(1, raised);
				Assert.Equal(new Size(54, 31), box.ValueBitmap.Size);
				// full level: the stroke at x 8 reaches up to y 9
				Assert.Equal(255, box.ValueBitmap.GetPixel(8, 9).A);
			}
		}

		[Fact]
		public void DeEmphasisModeSelectsFiftyOrSeventyFiveMicroseconds()
		{
			DeEmphasis de = new DeEmphasis();
			using (Ui.Show(de))
			{
				int raised = 0;
				de.DeEmphasisModeChanged += delegate { raised++; };
				ComboBox combo = Ui.Field<ComboBox>(de, "comboBox1");
				// on Load the empty selection (-1) became the second entry
				Assert.Equal("75 us", combo.SelectedItem);
				de.DeEmphasisMode = 0;
				Assert.Equal("50 us", combo.SelectedItem);
				de.DeEmphasisMode = 3;
				Assert.Equal(1, de.DeEmphasisMode);
				Assert.Equal("75 us", combo.SelectedItem);
				Assert.Equal(2, raised);
			}
		}

		[Fact]
		public void DelayLimitsTheSpinToTheSlotsLeftAfterTheChosenItem()
		{
			Delay d = new Delay();
			using (Ui.Show(d))
			{
				for (int i = 0; i < 5; i++)
					d.ComboB.Items.Add("slot " + i);
				d.Maximum = 10;
				MySpinText spin = Ui.Field<MySpinText>(d, "mySpinText1");
				spin.Maximum = 9;
				spin.Value = 8;
				int raised = 0;
				d.DelayChanged += delegate { raised++; };

				// Five slots and a Maximum of 10 are set first. Picking index 3 gives MaxValue 4
				// and leaves 6 for the spin, so the earlier value 8 is cut down to 6.
				d.ComboB.SelectedIndex = 3;

				Assert.Equal(6, spin.Maximum);
				Assert.Equal(6, spin.Value);
				Assert.Equal(4, d.MaxValue);
				Assert.True(raised >= 1);

				// While Initializing is true, a spin change raises no DelayChanged.
				d.Initializing = true;
				raised = 0;
				spin.Value = 2;
				Assert.Equal(0, raised);
			}
		}

		[Fact]
		public void BeepButtonRaisesDownUpAndPressed()
		{
			Beep beep = new Beep();
			using (Ui.Show(beep))
			{
				string seen = "";
				beep.ButtonDown += delegate { seen += "down "; };
				beep.ButtonUp += delegate { seen += "up "; };
				beep.ButtonPressed += delegate { seen += "pressed "; };
				beep.FrequencyChanged += delegate { seen += "freq "; };
				// One click raises down, then pressed, then up. Setting Frequency adds freq after
				// them.
				Ui.Click(Ui.Field<NewButton>(beep, "newButton1"), 10, 10);
				beep.Frequency = 50;
				Assert.Equal("down pressed up freq ", seen);
				Assert.Equal(50, beep.Frequency);
			}
		}

		[Fact]
		public void PureBassSliderPressSetsBoostAndRaisesParamChanged()
		{
			PureBassControl pb = new PureBassControl();
			using (Ui.Show(pb))
			{
				int raised = 0;
				pb.ParamChanged += delegate { raised++; };
				MySliderSimple slider = Ui.Field<MySliderSimple>(pb, "mySliderSimple1");
				// 168 x 168 is not wider than high, so the control line runs up from y 161 to y 7
				Ui.Click(slider, 84, 84);
				// The line runs from y 161 up to y 7, which is 154 px. A press at y 84 is 77 px
				// up, so Boost = 5 * 77 / 154 = 2.5.
				Assert.Equal(5 * 77 / 154.0, pb.Boost, 6);
				Assert.Equal(1, raised);
				pb.CutoffFrequency = 5;
				// A cutoff of 5 is raised to 20.
				Assert.Equal(20, pb.CutoffFrequency);
			}
		}

		[Fact]
		public void BassBoostRaisesTheEventOfEachSpinItsValueIsSetOn()
		{
			BassBoost b = new BassBoost();
			using (Ui.Show(b))
			{
				string raised = "";
				b.ThresholdChangedEvent += delegate { raised += "T"; };
				b.CompressionRatioChangeEvent += delegate { raised += "R"; };
				b.TimeConstantChangedEvent += delegate { raised += "C"; };
				b.MinGainChangedEvent += delegate { raised += "G"; };
				b.LowPassFreqChangedEvent += delegate { raised += "L"; };
				// Each setter raises only its own event, and the string records them in the order
				// the setters ran.
				b.Threshold = 10; b.CompressionRatio = 2; b.TimeConstant = 3; b.MinimumGain = 4; b.LowPassFrequency = 50;
				Assert.Equal("TRCGL", raised);
				Assert.Equal(10, b.Threshold);
			}
		}

		[Fact]
		public void AdjustableVolumeRaisesParamsChangedForSliderAndLists()
		{
			AdjustableVolumeCtrl v = new AdjustableVolumeCtrl();
			using (Ui.Show(v))
			{
				int raised = 0;
				v.ParamsChanged += delegate { raised++; };
				// The combo box gets items first, so TimeConstant 1 has an entry to select. The
				// slider change then raises ParamsChanged a second time.
				Ui.Field<ComboBox>(v, "comboBox1").Items.AddRange(new object[] { "fast", "slow" });
				v.TimeConstant = 1;
				Assert.Equal(1, raised);
				v.mySliderSimple1.Value = 0.5;
				Assert.Equal(2, raised);
			}
		}

		[Fact]
		public void EightChanMixerReportsKnobValuesAndTogglesItsLowerChain()
		{
			EightChanXMixerCtrl mixer = new EightChanXMixerCtrl();
			using (Ui.Show(mixer))
			{
				int raised = 0;
				mixer.ValueChanged += delegate { raised++; };
				// Knob 3 reports 7.9 as 7 through Value(3), and Value(9) gives 0.
				mixer.Knob3Value = 7.9;
				Assert.Equal(1, raised);
				Assert.Equal(7, mixer.Value(3));
				Assert.Equal(0, mixer.Value(9));

				Arrow arrow4 = Ui.Field<Arrow>(mixer, "arrow4");
				Line line7 = Ui.Field<Line>(mixer, "line7");
				// Each AdviseParentCtrl call toggles the lower chain: the first colours the arrow
				// and line red, and the second turns the line gray.
				mixer.AdviseParentCtrl(null, EventArgs.Empty);
				Assert.Equal(Color.Red, arrow4.ArrowColor);
				Assert.Equal(Color.Red, line7.LineColor);
				mixer.AdviseParentCtrl(null, EventArgs.Empty);
				Assert.Equal(Color.Gray, line7.LineColor);
			}
		}

		[Fact]
		public void SingleBandGraphSwitchClickRaisesOnOffChanged()
		{
			SingleBandGraph g = new SingleBandGraph();
			using (Ui.Show(g))
			{
				int raised = 0;
				g.OnOffChanged += delegate { raised++; };
				// A click turns the switch on from off and raises OnOffChanged once. A Level of
				// 150 is stored as 100.
				Ui.Click(Ui.Field<Switch>(g, "switch1"), 5, 5);
				Assert.True(g.OnOff);
				Assert.Equal(1, raised);
				g.Level = 150;
				Assert.Equal(100, g.Level);
			}
		}
	}
}
