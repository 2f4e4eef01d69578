/*
 * Exercises the WeldeLin value widgets one at a time. Each test builds a control, hosts it on a
 * form shown through Ui.Show, and drives it with mouse, key and focus calls made through the Ui
 * helpers. It then asserts the value, the text and the event counts that result. Each form is
 * disposed by its using block. The xUnit collection stops these tests from running in parallel
 * with the others in "WeldeLin003 forms", since they pump messages and one of them switches the
 * thread culture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeldeLin;
using Xunit;

namespace Tests.WeldeLin003
{
	/// <summary>
	/// Job 1: value widgets, driven with the mouse and keys on a form.
	/// </summary>
	[Collection("WeldeLin003 forms")]
	public class ValueWidgetTests
	{
		// The spin button is the square at x 2..21, y 3..22 of a 180x25 MySpinText.
		const int UpX = 10, UpY = 6, DownY = 20;

		[Fact]
		public void SpinTextClickStepsTheValueAndShowsIt()
		{
			MySpinText spin = new MySpinText();
			using (Ui.Show(spin))
			{
				spin.Maximum = 10;
				spin.Increment = 2;
				int raised = 0;
				spin.ValueChanged += delegate { raised++; };

				// From 0 with Increment 2, one click on the upper half gives 2 and raises
				// ValueChanged exactly once, and the inner text box shows the same value.
				Ui.Click(spin, UpX, UpY);

				Assert.Equal(2, spin.Value);
				Assert.Equal("2", spin.textbox1.Text);
				Assert.Equal(1, raised);
			}
		}

		[Fact]
		public void SpinTextStopsOrWrapsAtItsLimits()
		{
			MySpinText spin = new MySpinText();
			using (Ui.Show(spin))
			{
				spin.Maximum = 4;
				spin.Step = 3;
				spin.Value = 3;

				// Value 3 plus step 3 would be 6, which is above Maximum 4, so without wrap the
				// value stops at 4 and LimitExceeded is set.
				Ui.Click(spin, UpX, UpY);
				Assert.Equal(4, spin.Value);
				Assert.True(spin.LimitExceeded);

				// The flag is cleared by hand so the next assertion sees the wrap set it again;
				// with WrapAround on, a step up from 4 passes the top and lands on 0.
				spin.LimitExceeded = false;
				spin.WrapAround = true;
				Ui.Click(spin, UpX, UpY);
				Assert.Equal(0, spin.Value);
				Assert.True(spin.LimitExceeded);

				// A step down from 0 wraps the other way, to the maximum 4.
				Ui.Click(spin, UpX, DownY);
				Assert.Equal(4, spin.Value);
			}
		}

		[Fact]
		public void SpinTextHeldRepeatsInTheDirectionDragged()
		{
			MySpinText spin = new MySpinText();
			using (Ui.Show(spin))
			{
				spin.Maximum = 100;
				spin.Value = 50;
				// pressed on the lower (down) half, then dragged upwards
				Ui.Down(spin, UpX, DownY);
				// The drag, not the half first pressed, sets the direction: within three seconds
				// of pumping the value must climb from 50 to at least 53, which needs several
				// repeated steps.
				Ui.Move(spin, UpX, DownY - 10);
				Assert.True(Ui.Pump(() => spin.Value >= 53, 3000));
				Ui.Up(spin, UpX, DownY - 10);
				// The value is sampled after the release, and 200 ms more of pumping must leave it
				// unchanged, so the repeat stops on mouse up.
				double held = spin.Value;
				Ui.Pump(() => false, 200);
				Assert.Equal(held, spin.Value);
			}
		}

		[Fact]
		public void SpinClickStepsDownAndChangeRequestStaysInRange()
		{
			MySpin spin = new MySpin();
			using (Ui.Show(spin))
			{
				spin.SetMax = 10;
				spin.Increment = 4;
				spin.CurrentValue = 6;

				// Point (12,20) lies on the down part of MySpin: 6 - 4 = 2, and then 2 - 4 would
				// be -2, so it stops at 0.
				Ui.Click(spin, 12, 20);
				Assert.Equal(2, spin.CurrentValue);
				Ui.Click(spin, 12, 20);
				Assert.Equal(0, spin.CurrentValue);

				// A change request for 25 is held to SetMax 10, and the asserted display string
				// then carries a trailing asterisk.
				spin.value_ChangeRequest(new Value_ChangeRequestEventArgs(25, false, MyFormat.Fixed24, MyChangeParam.Value));
				Assert.Equal(10, spin.CurrentValue);
				Assert.Equal("10*", spin.ValueString);
			}
		}

		[Fact]
		public void NumericTextBoxClampsRoundsOrRefusesTypedEntries()
		{
			NumericTextBox box = new NumericTextBox();
			using (Ui.Show(box))
			{
				box.Maximum = 100;
				box.Decimals = 1;
				int raised = 0;
				box.ValueChanged += delegate { raised++; };

				// 150 is above Maximum 100, so it is clamped to 100 and ValueChanged is raised
				// once.
				Ui.Enter(box, "150");
				Assert.Equal(100, box.Value);
				Assert.Equal(1, raised);

				Ui.Enter(box, "2.55");	// too many decimals
				// A refused entry leaves the value as it was and puts the previous text back in
				// the box.
				Assert.Equal(100, box.Value);
				Assert.Equal("100", box.Text);

				Ui.Enter(box, "12a");
				Assert.Equal(100, box.Value);

				Ui.Enter(box, "-5");	// a sign counts as a bad character
				Assert.Equal(100, box.Value);

				// Turning on ratio display rewrites the current value as 1:100, and a typed ratio
				// is read by its second term, 2.5.
				box.ShowAsRatio = true;
				Assert.Equal("1:100", box.Text);
				Ui.Enter(box, "1:2.5");
				Assert.Equal(2.5, box.Value);

				// The suffix is added to the shown text and is accepted back when typed; losing
				// focus commits typed text just as Enter does.
				box.Suffix = "dB";
				Assert.Equal("1:2.5dB", box.Text);
				Ui.Enter(box, "1:3dB");
				Assert.Equal(3, box.Value);
				box.ShowAsRatio = false;
				box.Text = "4dB";
				Ui.Call(box, "OnLostFocus", EventArgs.Empty);
				Assert.Equal(4, box.Value);

				// Under a comma culture the typed point is still the decimal point.
				System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
				// The culture is restored in finally, so a failed assertion cannot leave de-DE set
				// on this thread for later tests.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				try
				{
					Ui.Enter(box, "2.5");
					Assert.Equal(2.5, box.Value);
					Assert.Equal("2.5dB", box.Text);
				}
				finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
			}
		}

		[Fact]
		public void FormatTextBoxTakesDigitsOnlyAndShowsTheMaskDecimalsOnLeaving()
		{
			FormatTextBox box = new FormatTextBox("00.00");
			using (Ui.Show(box))
			{
				// A digit key press is let through, while a letter is marked Handled and never
				// reaches the text.
				Ui.Call(box, "OnKeyPress", new KeyPressEventArgs('7'));
				KeyPressEventArgs letter = new KeyPressEventArgs('x');
				Ui.Call(box, "OnKeyPress", letter);
				Assert.True(letter.Handled);
				Assert.Equal("7", box.Text);
				// On leaving, the text is reformatted with the two decimals of the mask; the
				// expected string uses the current culture's f2, so it matches whatever the
				// decimal separator is.
				Ui.Call(box, "OnLostFocus", EventArgs.Empty);
				Assert.Equal(7.0.ToString("f2"), box.Text);
				box.Text = "7";
				box.SelectionStart = 0;
				// With the caret at 0, the digit is inserted before the existing 7.
				Ui.Call(box, "OnKeyPress", new KeyPressEventArgs('3'));	// typed at the caret
				Assert.Equal("37", box.Text);
				KeyPressEventArgs back = new KeyPressEventArgs('\b');
				Ui.Call(box, "OnKeyPress", back);
				Assert.False(back.Handled);	// backspace deletes
				// Changing the mask at run time takes effect on the next leave, and 0.00 also
				// gives two decimals.
				box.Format = "0.00";
				box.Text = "2";
				Ui.Call(box, "OnLostFocus", EventArgs.Empty);
				Assert.Equal(2.0.ToString("f2"), box.Text);
			}
		}

		[Fact]
		public void KnobPressSnapsToResolutionSteps()
		{
			newknob knob = new newknob();
			knob.Size = new Size(100, 100);
			using (Ui.Show(knob))
			{
				int raised = 0;
				knob.IValueChanged += delegate { raised++; };
				// straight above the centre is 180 degrees round the dial: 11.4 of 20 steps
				Ui.Click(knob, 50, 10);
				// The knob lands on 55 both as a double and through IValue, and the press alone
				// raises IValueChanged.
				Assert.Equal(55, knob.Value, 9);
				Assert.Equal(55, knob.IValue);
				Assert.True(raised > 0);
				// a drag to the same place keeps the value
				Ui.Down(knob, 50, 10);
				// A move that does not change the pointer position must not change the snapped
				// value.
				Ui.Move(knob, 50, 10);
				Assert.Equal(55, knob.Value, 9);
				Ui.Up(knob, 50, 10);
			}
		}

		[Fact]
		public void DoubleKnobSumsItsInnerAndOuterKnobs()
		{
			DoubleKnob knob = new DoubleKnob();
			knob.Size = new Size(140, 140);
			using (Ui.Show(knob))
			{
				int raised = 0;
				knob.DoubleValueChanged += delegate { raised++; };
				// Setting the inner knob and then the outer value each raise DoubleValueChanged,
				// and the asserted SumValue is 60.
				knob.newknob1.Value = 40;
				knob.Value = 50;
				Assert.Equal(60, knob.SumValue);
				Assert.True(raised >= 2);
			}
		}

		/// <summary>
		/// Builds a 56x200 slider with the given range; at this size the track runs from y 162
		/// (minimum) up to y 5 (maximum), 157 px, which the pixel arithmetic in the slider tests
		/// relies on.
		/// </summary>
		static MySlider Slider(double min, double max)
		{
			MySlider s = new MySlider();
			s.Size = new Size(56, 200);
			s.MaxMax = 50;
			s.MinimumY = min;
			s.MaximumY = max;
			return s;
		}

		[Fact]
		public void SliderPressMovesTheButtonAndSetsTheValue()
		{
			// track: y 162 (bottom, minimum) up to y 5 (top, maximum), 157 px
			MySlider lin = Slider(-10, 10), log = Slider(1, 100);
			log.TickStyle1 = ticks.log;
			using (Ui.Show(lin, log))
			{
				int raised = 0;
				lin.YValueChanged += delegate { raised++; };
				// Only the linear slider's event is counted. y 60 is 162 - 60 = 102 px up the
				// track, so the linear value is -10 + 20*102/157, about 2.99, and the log slider
				// raises 100 to the same fraction, about 19.9.
				Ui.Click(lin, 30, 60);
				Ui.Click(log, 30, 60);
				Assert.Equal(-10 + 20 * 102 / 157.0, lin.YValue, 6);
				Assert.Equal(Math.Pow(100, 102 / 157.0), log.YValue, 6);
				Assert.Equal(1, raised);
			}
		}

		[Fact]
		public void SliderThumbPressedAndDraggedFollowsThePointer()
		{
			MySlider s = Slider(-10, 10);
			using (Ui.Show(s))
			{
				int raised = 0;
				s.YValueChanged += delegate { raised++; };
				// Pressing on the thumb's own row starts a drag; moving to y 45 puts it 117 px up
				// the track, so the value is -10 + 20*117/157, about 4.90.
				Ui.Down(s, 36, s.YPosition);	// the middle of the thumb, over the track
				Ui.Move(s, 36, 45);
				Ui.Up(s, 36, 45);
				Assert.Equal(-10 + 20 * 117 / 157.0, s.YValue, 6);
				Assert.True(raised > 0);
			}
		}

		[Fact]
		public void SliderHeldNearTheTopRepeatsUpToTheTop()
		{
			MySlider s = Slider(-10, 10);
			using (Ui.Show(s))
			{
				// A press above the thumb, away from it, is held while pumping, and the repeat
				// steps the value until it reaches the top value, 10.
				Ui.Down(s, 30, 20);
				Assert.True(Ui.Pump(() => s.Value == 10, 2000));
				Ui.Up(s, 30, 20);
			}
		}

		[Fact]
		public void SliderValueSetterPlacesTheButtonAndMinMaxBoxesEditTheRange()
		{
			MySlider s = Slider(-10, 10);
			Form f = Ui.Show(s);
			using (f)
			{
				int raised = 0;
				s.YValueChanged += delegate { raised++; };
				// Setting YValue from code raises YValueChanged once and places the thumb at 162 -
				// 0.75*157 = 44.25, which rounds to 44.
				s.YValue = 5;
				Assert.Equal(1, raised);
				Assert.Equal(5, s.Value);
				// value 5 of -10..10 is three quarters up the 157 px track
				Assert.Equal((int)Math.Round(162 - 0.75 * 157), s.YPosition);

				// The min and max edit boxes are parented to the form rather than the slider;
				// entering 20 in the max box widens the range.
				Assert.Same(f, s.maxtext.Parent);
				Assert.Same(f, s.mintext.Parent);
				Ui.Enter(s.maxtext, "20");
				Assert.Equal(20, s.MaximumY);
			}
		}

		[Fact]
		public void NewButtonRaisesPressedOnlyForALeftRelease()
		{
			NewButton b = new NewButton();
			using (Ui.Show(b))
			{
				int raised = 0;
				b.ButtonPressed += delegate { raised++; };
				// A right-button click raises nothing; only a left release counts.
				Ui.Click(b, 5, 5, MouseButtons.Right);
				Assert.Equal(0, raised);
				Ui.Click(b, 5, 5);
				Assert.Equal(1, raised);
				Assert.True(b.Pressed);

				// colours set by the caller come back after a click
				b.ButtonColor = Color.Blue;
				b.ButtonDark = Color.Navy;
				// After a click both colours read back as they were set. They are compared by ARGB
				// because Color equality also compares names.
				Ui.Click(b, 5, 5);
				Assert.Equal(Color.Blue.ToArgb(), b.ButtonColor.ToArgb());
				Assert.Equal(Color.Navy.ToArgb(), b.ButtonDark.ToArgb());
			}
		}

		[Fact]
		public void BitmapBoxClicksCycleThroughTheNineImagesItPaints()
		{
			BitmapBox box = new BitmapBox();
			using (Ui.Show(box))
			{
				Bitmap second = new Bitmap(4, 4);
				box.B2 = second;
				int raised = 0;
				box.IndexChanged += delegate { raised++; };

				// One click moves from image 0 to image 1 and shows the bitmap set as B2. Eight
				// more clicks make nine in all, which wraps back to 0, with one IndexChanged per
				// click.
				Ui.Click(box, 3, 3);
				Assert.Equal(1, box.Index);
				Assert.Same(second, box.btmp);

				for (int i = 0; i < 8; i++)
					Ui.Click(box, 3, 3);
				Assert.Equal(0, box.Index);
				Assert.Equal(9, raised);
			}
		}

		[Fact]
		public void SwitchClickTogglesAndRaisesBothEvents()
		{
			Switch sw = new Switch();
			using (Ui.Show(sw))
			{
				int a = 0, b = 0;
				sw.OnOffChanged += delegate { a++; };
				sw.SwitchOnChanged += delegate { b++; };
				// Each click flips the state and raises both events, so after two clicks the
				// switch is off and each counter is 2.
				Ui.Click(sw, 5, 5);
				Assert.True(sw.On);
				Ui.Click(sw, 5, 5);
				Assert.False(sw.OnOff);
				Assert.Equal(2, a);
				Assert.Equal(2, b);
			}
		}

		[Fact]
		public void KnobPlusTextLevelFollowsItsKnob()
		{
			KnobPlusText k = new KnobPlusText();
			using (Ui.Show(k))
			{
				int raised = 0;
				k.ValueChanged += delegate { raised++; };
				// Setting Level from code raises ValueChanged once and reads back unchanged.
				k.Level = 12;
				Assert.Equal(1, raised);
				Assert.Equal(12, k.Level);
			}
		}
	}
}
