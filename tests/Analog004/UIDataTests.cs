/*
 * xUnit tests of UIData on its own: its rules for change, release and preset, its bindings to
 * Windows Forms controls in both directions, and its conversion between value and text, with a
 * range or release read from a second token. Controls are driven by setting their properties, or
 * through Key, which raises KeyDown with no window or focus.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Analog.Data;
using Xunit;

namespace Tests.Analog004
{
	public class UIDataTests
	{
		static void Key(Control ctrl, Keys key)
		{
			// OnKeyDown is protected, so it is invoked by reflection; this is how an Enter reaches
			// a BindDataString binding.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(ctrl, new object[] { new KeyEventArgs(key) });
		}

		// Job 1: value holder
		[Fact]
		public void ValueHolderRaisesEventsAndHonoursFreezeRangeAndPreset()
		{
			UIData d = new UIData(this, "gain", 1);
			int changed = 0, released = 0;
			d.DataChanged += delegate { changed++; };
			d.DataReleased += delegate { released++; };

			// True is returned because the value changed, and DataChanged fires once.
			Assert.True(d.PerformChange(2, false, false));
			Assert.Equal(2, d.Data);
			Assert.Equal(1, changed);

			d.Freeze = true;
			// While frozen the value stays at 2, yet DataReleased is still raised once.
			d.PerformChange(3, false, false);
			Assert.Equal(2, d.Data);
			Assert.Equal(1, released);
			d.Freeze = false;

			d.Range = new RangeData(0, 10);
			// With the range 0 to 10, 11 is refused and 10, at the edge, is accepted.
			d.PerformChange(11, false, false);
			Assert.Equal(2, d.Data);
			d.PerformChange(10, false, false);
			Assert.Equal(10, d.Data);

			d.PresetValue = 10;
			d.Preset = true;
			// A change clears Preset.
			d.PerformChange(4, false, false);
			Assert.False(d.Preset);

			d.ReleaseOnChange = true;
			released = 0;
			// The parameterless PerformChange with ReleaseOnChange set raises DataReleased once.
			d.PerformChange();
			Assert.Equal(1, released);
		}

		[Fact]
		public void EqualValueRaisesNoChangeUnlessForcedAndDataSetterForces()
		{
			UIData d = new UIData(this, "x", 5);
			int changed = 0;
			d.DataChanged += delegate(object s, EventArgs e) { changed++; Assert.False(((DataChangedEventArgs)e).Release); };
			// An equal value returns false and raises nothing, while the Data setter raises
			// DataChanged even for the same 5.
			Assert.False(d.PerformChange(5, false, false));
			Assert.Equal(0, changed);
			d.Data = 5;
			Assert.Equal(1, changed);
		}

		[Fact]
		public void OwnerIsRequiredAndMissingValueIsNaN()
		{
			// Assert.Throws matches the exact type, so this requires the base Exception itself and
			// not a subclass.
			Assert.Throws<Exception>(() => new UIData(null, "x"));
			UIData d = new UIData(this, "x");
			Assert.IsType<NaN>(d.Data);
			Assert.True(d.IsNaN(d.Data));
		}

		// Job 2: binding to controls both ways, suspend, unbind
		[Fact]
		public void BindsDataToTextBoxAndNumericUpDownToData()
		{
			UIData d = new UIData(this, "level", 3);
			TextBox tb = new TextBox();
			// Bind returns the handler the caller hooks to DataChanged, and binding already copies
			// 3 into Text.
			d.DataChanged += d.Bind(tb, "Text");
			Assert.Equal("3", tb.Text);
			d.Data = 5;
			Assert.Equal("5", tb.Text);

			UIData v = new UIData(this, "v", 0m);
			NumericUpDown nud = new NumericUpDown();
			// BindData returns a handler for the control's own event, carrying the control's value
			// into the data.
			nud.ValueChanged += v.BindData(nud);
			nud.Value = 7;
			Assert.Equal(7m, v.Data);
		}

		[Fact]
		public void SuspendedBondSkipsControlAndUnboundBondIsRemoved()
		{
			UIData d = new UIData(this, "level", 1);
			TextBox tb = new TextBox();
			d.DataChanged += d.Bind(tb, "Text");
			int bonds = d.GetBonds().Count;

			// Pushes to tb stop until SuspendBind(false, false) lifts the suspension.
			d.SuspendBind(false, true, tb);
			d.Data = 2;
			Assert.Equal("1", tb.Text);
			d.SuspendBind(false, false);
			d.Data = 3;
			Assert.Equal("3", tb.Text);

			d.Unbind(tb);
			Assert.True(d.GetBonds().Count < bonds);
			d.Data = 4;
			Assert.Equal("3", tb.Text);
		}

		[Fact]
		public void NaNDataTakesTheControlValueOnBind()
		{
			// A null start value makes the data NaN, so binding takes the control's true.
			UIData d = new UIData(this, "on", null);
			CheckBox cb = new CheckBox();
			cb.Checked = true;
			d.DataChanged += d.Bind(cb, "Checked");
			Assert.Equal(true, d.Data);
			d.Data = false;
			Assert.False(cb.Checked);
		}

		[Fact]
		public void AlarmBindingChecksOnAlarmValuesAndInverts()
		{
			UIData d = new UIData(this, "mode", 1);
			CheckBox cb = new CheckBox();
			// The box is checked when the data equals one of the alarm values 4, 6, 4: 1 leaves it
			// clear and 6 checks it. The inverted binding is checked when the data is not 6.
			d.DataChanged += d.Bind(cb, "Checked", "Value", false, 4, 6, 4);
			Assert.False(cb.Checked);
			d.Data = 6;
			Assert.True(cb.Checked);

			CheckBox inv = new CheckBox();
			d.DataChanged += d.Bind(inv, "Checked", "Value", true, 6);
			Assert.False(inv.Checked);
			d.Data = 1;
			Assert.True(inv.Checked);
		}

		[Fact]
		public void BindRejectsUnknownPropertyAndUnclearDirection()
		{
			UIData d = new UIData(this, "x", 1);
			Assert.Throws<BindingException>(() => d.Bind(new TextBox(), "NoSuchProperty"));
			// Binding Value to Value on a NumericUpDown leaves the direction unclear and throws.
			Assert.Throws<BindingException>(() => d.Bind(new NumericUpDown(), "Value", "Value"));
		}

		[Fact]
		public void DataStringBindingTakesTextOnEnterAndShowsFormattedData()
		{
			UIData d = new UIData(this, "f", 1.5);
			TextBox tb = new TextBox();
			d.BindDataString(tb, "0.00");
			Assert.Equal(1.5.ToString("0.00"), tb.Text);
			tb.Text = "2.25";
			// Typing alone does not reach the data; only Enter takes the text over.
			Assert.Equal(1.5, d.Data);
			Key(tb, Keys.Enter);
			Assert.Equal(2.25, d.Data);
			d.Data = 3.0;
			Assert.Equal(3.0.ToString("0.00"), tb.Text);
		}

		[Fact]
		public void TextThatIsNoNumberIsRefusedByARange()
		{
			UIData d = new UIData(this, "f", 0.5);
			d.Range = new RangeData(0.0, 1.0);
			TextBox tb = new TextBox();
			d.BindDataString(tb);
			tb.Text = "abc";
			Key(tb, Keys.Enter);
			d.DataString = "abc";
			// "abc" is refused both by Enter and by DataString, so the data stays 0.5 and the box
			// shows the DataString again.
			Assert.Equal(0.5, d.Data);
			Assert.Equal(d.DataString, tb.Text);
		}

		[Fact]
		public void CheckBoxComboAndRadioBindingsMoveValuesBothWays()
		{
			UIData mode = new UIData(this, "mode", 2);
			CheckBox cb = new CheckBox();
			// The checked value is 7 and the unchecked value 2, so data of 2 clears the box and
			// checking it writes 7.
			new UIBindingCheckBox(cb, mode, "", 7, 2).Bind();
			Assert.Equal(CheckState.Unchecked, cb.CheckState);
			cb.Checked = true;
			Assert.Equal(7, mode.Data);
			mode.Data = 2;
			Assert.False(cb.Checked);

			UIData sel = new UIData(this, "sel", 1);
			ComboBox combo = new ComboBox();
			UIBindingComboName.QuickBond(combo, null, sel, new object[] { "a", "b", "c" }, "", null, false);
			// The combo's selected index mirrors the data: data 1 selects "b", and selecting index
			// 2 writes 2.
			Assert.Equal(1, combo.SelectedIndex);
			combo.SelectedIndex = 2;
			Assert.Equal(2, sel.Data);

			UIData on = new UIData(this, "on", false);
			RadioButton rb = new RadioButton();
			// The final true inverts the radio button, so false data checks it and true clears it.
			UIBinding.QuickBond(rb, "Checked", on, "", true);
			Assert.True(rb.Checked);
			on.Data = true;
			Assert.False(rb.Checked);
		}

		[Fact]
		public void FormsBindingsFormatDataAndWritePresetChoiceBack()
		{
			using (Form form = new Form())
			{
				UIData level = new UIData(form, "level", 1.5);
				UIData mode = new UIData(form, "mode", 3);
				TextBox tb = new TextBox();
				CheckBox cb = new CheckBox();
				form.Controls.Add(tb);
				form.Controls.Add(cb);
				tb.DataBindings.Add(new FormatBinding("Text", level, "Data", "0.00"));
				PresetBinding.Bind(cb, 5, mode);
				// Showing the form creates the controls, so the Forms bindings push their first
				// values.
				form.Show();

				Assert.Equal(1.5.ToString("0.00"), tb.Text);
				Assert.False(cb.Checked);
				cb.Checked = true;
				Assert.Equal(5, mode.Data);
				cb.Checked = false;
				// Checking writes the preset 5, and unchecking writes back the earlier 3.
				Assert.Equal(3, mode.Data);
			}
		}

		// Keystrokes in a format-bound box write the data back in its own type (a lone "-" leaves it),
		// the box keeps what is typed, and another box
		// shows it in its format.
		[Fact]
		public void TypedTextIsWrittenBackInTheDataType()
		{
			using (Form form = new Form())
			{
				UIData level = new UIData(form, "level", 1.5);
				TextBox typed = new TextBox(), shown = new TextBox();
				form.Controls.Add(typed);
				form.Controls.Add(shown);
				FormatBinding b = new FormatBinding("Text", level, "Data", "0.00");
				typed.DataBindings.Add(b);
				// EventAddBind hooks the typing, so each keystroke writes back while the text is
				// typed character by character in the current culture.
				b.EventAddBind(typed);
				shown.DataBindings.Add(new FormatBinding("Text", level, "Data", "0.000"));
				form.Show();
				typed.Focus();
				typed.SelectAll();
				foreach (char ch in (-0.25).ToString())
					typed.SelectedText = ch.ToString();
				Assert.Equal(-0.25, level.Data);
				Assert.Equal((-0.25).ToString(), typed.Text);
				Assert.Equal((-0.25).ToString("0.000"), shown.Text);
			}
		}

		// Job 3: value to text and back
		[Fact]
		public void DataStringAndFormattedTextRoundTrip()
		{
			UIData d = new UIData(this, "t", 0);
			d.DataString = "2.5";
			Assert.Equal(2.5, d.Data);
			Assert.Equal(2.5.ToString(), d.DataString);
			Assert.Equal("2.50", d.ToString("0.00", CultureInfo.InvariantCulture));
			d.DataString = "";
			// Empty text gives NaN, shown as NaN.strNaN, and a preset shows the localised preset
			// text.
			Assert.IsType<NaN>(d.Data);
			Assert.Equal(NaN.strNaN, d.DataString);
			d.Preset = true;
			Assert.Equal(LocaleSupport.GetString(LocaleSupport.Preset), d.DataString);
		}

		[Fact]
		public void SecondTokenOfTextSetsRangeOrRelease()
		{
			UIData d = new UIData(this, "t", 0);
			// The second token sets the range 0 to 10 along with the value 5; "12" and "0"
			// afterwards both leave 5.
			d.DataString = "5 0..10";
			Assert.Equal(5, d.Data);
			d.DataString = "12";
			Assert.Equal(5, d.Data);
			d.DataString = "0";
			Assert.Equal(5, d.Data);

			UIData r = new UIData(this, "r", 0);
			// A second token of "NaN" sets ReleaseOnChange.
			r.DataString = "3 NaN";
			Assert.True(r.ReleaseOnChange);
		}
	}
}
