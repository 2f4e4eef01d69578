/*
 * Tests the AllPass control through the Biquad helpers. F1 to F6 on its text box nudge a starred
 * value up or down once settings exist, and the read-only box mirrors the spin. Settings changes
 * raise ParamsChanged, a double click opens the settings dialog, and disposing the control closes
 * that dialog. The collection name keeps these form tests from running in parallel with the panel
 * tests.
 */
using System;
using System.Windows.Forms;
using Xunit;
using WeldeLin;

namespace Tests.WeldeLin003.Filters
{
	[Collection("WeldeLin003 forms")]
	public class AllPassTests
	{
		[Fact]
		public void Job3_FunctionKeysNudgeTheStarredValue_AndTheSettingsDialogPassesChangesOn()
		{
			AllPass ap = new AllPass();
			using (Form f = Biquad.Host(ap))
			{
				int changes = 0;
				ap.ParamsChanged += delegate { changes++; };
				ap.APSettings = new AllPassSettings(ap);
				MySpin spin = Biquad.Field<MySpin>(ap, "mySpin1");
				TextBox text = Biquad.Field<TextBox>(ap, "textBox1");
				spin.Decimals = 3;
				spin.CurrentValue = 50;
				Assert.Equal(spin.ValueString, text.Text);	// the read-only box shows the spin's value
				Biquad.Key(text, Keys.F1);
				// F1 multiplies by 1.1, so 50 becomes 55.
				Assert.Equal(55, spin.CurrentValue, 9);
				Assert.Equal(spin.ValueString, text.Text);
				Assert.Equal(2, changes);

				ap.APSettings.Peaking.Frequency = 700;
				Assert.True(changes > 2);

				ap.ShowSettings = true;	// a double click opens the dialog
				// OnDoubleClick is invoked by reflection; Dismissed closes the AllPassSettings
				// form this shows and reports that it appeared.
				Assert.True(Biquad.Dismissed(() => typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(ap, new object[] { EventArgs.Empty }), "AllPassSettings"));
			}
		}

		[Fact]
		public void Nudges_FollowTheKeys_AndNeedAStarAndSettings()
		{
			AllPass ap = new AllPass();
			MySpin spin = Biquad.Field<MySpin>(ap, "mySpin1");
			TextBox text = Biquad.Field<TextBox>(ap, "textBox1");
			spin.Decimals = 6;
			text.Text = "10*";
			Biquad.Key(text, Keys.F2);
			Assert.Equal(0, spin.CurrentValue);	// no settings yet: nothing happens
			ap.APSettings = new AllPassSettings(ap);
			// F1 and F2 multiply and divide by 1.1, F3 and F4 by 1.01, and F5 and F6 by 1.001;
			// results are rounded to the six decimals set, so F2 gives 9.090909.
			double[] want = { 11, 10 / 1.1, 10.1, 10 / 1.01, 10.01, 10 / 1.001 };
			Keys[] keys = { Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6 };
			for (int i = 0; i < 6; i++)
			{
				text.Text = "10*";
				Biquad.Key(text, keys[i]);
				Assert.Equal(Math.Round(want[i], 6), spin.CurrentValue, 9);
			}
			text.Text = "10";
			Biquad.Key(text, Keys.F1);
			Assert.Equal("10", text.Text);	// without a star the key is ignored
		}

		[Fact]
		public void SettingsDialog_ClosesWithItsOwner()
		{
			AllPass ap = new AllPass();
			AllPassSettings s = new AllPassSettings(ap);
			s.Show();
			ap.Dispose();
			Assert.True(s.IsDisposed);
		}
	}
}
