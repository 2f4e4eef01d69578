/*
 * Checks FixInt32Field, a fixed-point value held as a raw integer, and the packages that carry
 * such values as big-endian bytes. FixIntSize(1,15) has 16 bits in all, so one step is 1/32768
 * (Step15) and the range runs from -1 to 1-Step15. Conversions truncate downward and out-of-range
 * input is refused. The shared WinForms collection keeps the form-creating facts from running
 * alongside RegisterTests.
 */
using System;
using System.Windows.Forms;
using Analog.BaseLib.IC;
using Analog.Data;
using Analog.FixInt;
using Xunit;

namespace Tests.Analog006
{
	/// <summary>Jobs 2 and 7: fixed-point fields and fixed-point packages.</summary>
	[Collection("Analog006 WinForms")]
	public class FixedPointTests
	{
		const double Step15 = 1.0 / 32768;

		[Fact]
		public void FieldTruncatesRangesPresetsAndBindsToNumericUpDown()
		{
			FixInt32Field f = new FixInt32Field("G", new FixIntSize(1, 15));
			// 0.1*32768 = 3276.8, which truncates to 3276, so Data reads back as 3276 steps rather
			// than 0.1.
			f.Data = 0.1;
			Assert.Equal(3276, f.FixDataInt);
			Assert.Equal(3276 * Step15, f.Data);
			f.FixDataInt = -32768;
			Assert.Equal(-1.0, f.Data);
			Assert.Equal(-1.0, f.Range.Min);
			Assert.Equal(1 - Step15, f.Range.Max);
			// Setting Preset loads PresetValue into Data.
			f.PresetValue = 0.5;
			f.Preset = true;
			Assert.Equal(0.5, f.Data);
			Assert.True(f.Preset);

			using (Form form = new Form())
			{
				NumericUpDown upDown = new NumericUpDown();
				upDown.Minimum = -1;
				upDown.Maximum = 1;
				upDown.DecimalPlaces = 5;
				form.Controls.Add(upDown);
				// The binding works both ways: the control takes the current 0.5, and later
				// changes on either side reach the other.
				f.BindDataDecimal(upDown);
				Assert.Equal(0.5m, upDown.Value);
				upDown.Value = 0.25m;
				Assert.Equal(0.25, f.Data);
				f.Data = -0.75;
				Assert.Equal(-0.75m, upDown.Value);
			}
		}

		[Fact]
		public void BindDataReachesTheTypedData()
		{
			FixInt32Field f = new FixInt32Field("G", new FixIntSize(1, 15));
			f.Data = 0.5;
			using (Form form = new Form())
			{
				TextBox box = new TextBox();
				form.Controls.Add(box);
				f.BindData(box, "Text");
				Assert.Equal(0.5, double.Parse(box.Text, System.Globalization.CultureInfo.InvariantCulture));
				box.Text = "-0.25";
				Assert.Equal(-0.25, f.Data);
			}
		}

		[Fact]
		public void DataStringBindingTakesTypedTextOnEnter()
		{
			FixInt32Field f = new FixInt32Field("G", new FixIntSize(1, 15));
			using (Form form = new Form())
			{
				TextBox box = new TextBox();
				form.Controls.Add(box);
				// Typed characters are left alone until Enter. The protected OnKeyDown is invoked
				// by reflection to press it, after which the text is parsed and rewritten as
				// "0.125".
				f.BindDataString(box);
				foreach (char c in ".125")
					box.Text += c;
				Assert.Equal(0.0, f.Data);
				typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
				Assert.Equal(0.125, f.Data);
				Assert.Equal("0.125", box.Text);
			}
		}

		[Fact]
		public void OutOfRangeIsRefusedAndReleased()
		{
			FixInt32Field f = new FixInt32Field("G", new FixIntSize(1, 15));
			int released = 0;
			f.DataReleased += delegate { released++; };
			// 1.0 lies above the format's top and raw 32768 above its raw top, and 0.6 lies
			// outside the narrowed range. Each is refused and released, three in all, so Data
			// stays 0, while -0.5 sits on the inclusive lower bound.
			f.Data = 1.0;
			f.FixDataInt = 32768;
			RangeDouble narrow;
			narrow.Min = -0.5;
			narrow.Max = 0.5;
			f.Range = narrow;
			f.Data = 0.6;
			Assert.Equal(0.0, f.Data);
			Assert.Equal(3, released);
			f.Data = -0.5;
			Assert.Equal(-0.5, f.Data);
		}

		[Fact]
		public void NegativeValuesTruncateDownward()
		{
			FixInt32Field f = new FixInt32Field("G", new FixIntSize(1, 15));
			// -0.1*32768 = -3276.8 truncates downward to -3277, not toward zero.
			f.Data = -0.1;
			Assert.Equal(-3277, f.FixDataInt);
		}

		[Fact]
		public void TextRoundTripKeepsTheRawValue()
		{
			FixInt32Field f = new FixInt32Field("G", new FixIntSize(5, 23));
			FixInt32Field g = new FixInt32Field("G", new FixIntSize(5, 23));
			f.FixDataInt = -1234567;
			// The 5.23 format's text form carries the raw value through unchanged.
			g.DataString = f.DataString;
			Assert.Equal(-1234567, g.FixDataInt);
		}

		[Fact]
		public void FormatWiderThan32BitsIsRefused()
		{
			Assert.Throws<ArgumentOutOfRangeException>(() => new FixIntSize(9, 24));
			Assert.Throws<ArgumentOutOfRangeException>(() => new FixIntSize(32, 0, false));
		}

		[Fact]
		public void PackagesToBytesAndBack()
		{
			// -0.5 is raw -16384, 0xC000 as two big-endian bytes; 0x4000 reads back as 16384
			// steps, 0.5.
			FixInt32Package p = new FixInt32Package(this, null, 0x10u, 1, 15);
			Assert.Equal(-1.0, p.Min);
			Assert.Equal(1 - Step15, p.Max);
			p.DoubleValue = -0.5;
			Assert.Equal(new byte[] { 0xC0, 0x00 }, p.Values);
			Assert.Equal(p.Values, p.values);
			p.Values = new byte[] { 0x40, 0x00 };
			Assert.Equal(0.5, p.TruncatedValue);

			FixInt32ArrayPackage a = new FixInt32ArrayPackage(this, null, "coefs", 1, 15, 3);
			// Each 1.15 value takes two bytes: 0.5 becomes 0x4000, -0.25 becomes 0xE000, and 0.1
			// truncates to 3276 = 0x0CCC.
			a.DoubleValues = new double[] { 0.5, -0.25, 0.1 };
			byte[] bytes = null;
			a.GetBytes(ref bytes, 0, 0);
			Assert.Equal(new byte[] { 0x40, 0x00, 0xE0, 0x00, 0x0C, 0xCC }, bytes);
			FixInt32ArrayPackage b = new FixInt32ArrayPackage(this, null, "coefs", 1, 15, 3);
			b.SetBytes(bytes, 0, 0);
			Assert.Equal(a.TruncatedValues, b.TruncatedValues);
			Assert.Equal(3276 * Step15, b[2]);
			Assert.Equal(bytes, b.values);
		}

		[Fact]
		public void PackageKeepsAddressNameAndMode()
		{
			FixInt32Package byAddress = new FixInt32Package(this, null, 0x10u, 1, 15);
			// The extra arguments give mode 1 and an initial 0.5, which shows in values at once as
			// 0x4000.
			FixInt32Package byName = new FixInt32Package(this, null, "gain", 1, 15, 1, 0.5);
			Assert.Equal(0x10u, byAddress.address);
			Assert.Same(this, byAddress.GetSender());
			Assert.Equal("gain", byName.parameterName);
			Assert.Equal(1, byName.mode);
			Assert.Equal(new byte[] { 0x40, 0x00 }, byName.values);
		}

		[Fact]
		public void WideNegativeValueIsSignExtendedOnlyInValues()
		{
			FixInt32Package p = new FixInt32Package(null, null, 0u, 5, 23);
			// In the 28-bit 5.23 format, -1.0 is raw -(1<<23) = 0xF800000. Values sign-extends it
			// to 0xFF800000 while GetValuesNoSignExtended keeps 0x0F800000. Reading the latter
			// back still gives -1.0.
			p.DoubleValue = -1.0;
			Assert.Equal(new byte[] { 0xFF, 0x80, 0x00, 0x00 }, p.Values);
			Assert.Equal(new byte[] { 0x0F, 0x80, 0x00, 0x00 }, p.GetValuesNoSignExtended());
			p.Values = new byte[] { 0x0F, 0x80, 0x00, 0x00 };
			Assert.Equal(-1.0, p.TruncatedValue);
		}

		[Fact]
		public void ValueOutsideFormatSaturates()
		{
			FixInt32Package p = new FixInt32Package(null, null, 0u, 1, 15);
			// DoubleValue keeps 2.0 as given, while TruncatedValue saturates at Max; -2.0
			// saturates at -1.
			p.DoubleValue = 2.0;
			Assert.Equal(2.0, p.DoubleValue);
			Assert.Equal(p.Max, p.TruncatedValue);
			p.DoubleValue = -2.0;
			Assert.Equal(-1.0, p.TruncatedValue);
		}
	}
}
