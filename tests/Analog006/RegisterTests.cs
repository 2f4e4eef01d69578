/*
 * Covers Register, a 16-bit word assembled from named bit fields, and checks that its bits, bytes,
 * text, events and WinForms bindings stay in step with those fields. NewReg builds the layout that
 * ChipTests and SpiMapTests reuse. The shared WinForms collection keeps these facts from running
 * alongside FixedPointTests.
 */
using System;
using System.Windows.Forms;
using Analog.Data;
using Analog.FixInt;
using Xunit;

namespace Tests.Analog006
{
	/// <summary>Jobs 1 and 3: registers of bit fields, change notification and binding.</summary>
	[Collection("Analog006 WinForms")]
	public class RegisterTests
	{
		/// <summary>16 bits: EN (bit 0), MODE (bits 1-3, unsigned), GAIN (bits 4-15, 1.11).</summary>
		internal static Register NewReg(string name, uint address)
		{
			return new Register(name, new MemoryField(address, 2, 2), new BoolField("EN"),
				new FixInt32Field("MODE", new FixIntSize(3, 0, false)), new FixInt32Field("GAIN", new FixIntSize(1, 11)));
		}

		[Fact]
		public void BitsFieldsBytesAndText()
		{
			Register reg = NewReg("CTRL", 0x10);
			// reg[3,1] addresses bits 3 down to 1, which is MODE. GAIN -0.5 in 1.11 is raw -1024,
			// 0xC00 in bits 4-15, so the word is 0xC000 | 5<<1 | 1 = 0xC00B. Bits 15-13 of that
			// word are 110, which is 6.
			reg[0] = 1;
			reg[3, 1] = 5;
			((FixInt32Field)reg.GetField("GAIN")).Data = -0.5;

			Assert.True((bool)reg.GetField("EN").Data);
			Assert.Equal(5, ((FixInt32Field)reg.GetField(2)).FixDataInt);
			Assert.Equal(6, reg[15, 13]);
			byte[] bytes = new byte[2];
			reg.GetBytes(ref bytes, 0);
			Assert.Equal(new byte[] { 0xC0, 0x0B }, bytes);

			Register copy = NewReg("COPY", 0x10);
			copy.SetBytes(bytes, 0);
			Assert.Equal(-0.5, ((FixInt32Field)copy.GetField("GAIN")).Data);
			Register fromText = NewReg("TEXT", 0x10);
			fromText.DataString = reg.DataString;
			Assert.Equal(reg.DataInt, fromText.DataInt);
		}

		[Fact]
		public void BitOutsideFieldOrWordIsRefused()
		{
			Register reg = NewReg("CTRL", 0x10);
			// Bit 16 lies past the 16-bit word, and MODE has only the bits 0-2 of its own.
			Assert.Throws<ArgumentOutOfRangeException>(() => reg[16]);
			Assert.Throws<ArgumentOutOfRangeException>(() => reg.GetField("MODE")[3] = 1);
			Assert.Null(reg.GetField(16));
			Assert.Null(reg.GetField("NONE"));
		}

		[Fact]
		public void DuplicateFieldNameIsRefused()
		{
			Assert.Throws<ArgumentException>(() => new FixWord("W", new BoolField("A"), new BoolField("A")));
		}

		[Fact]
		public void RefusedValueLeavesRegisterAndReleases()
		{
			Register reg = NewReg("CTRL", 0x10);
			reg.DataInt = 0x00F1;
			int released = 0;
			reg.DataReleased += delegate { released++; };

			// 8 does not fit the 3 unsigned bits of MODE; the text "1 x 0" and 0x10000, one bit
			// past the word, are refused too, and the register keeps 0x00F1.
			Assert.False(reg.GetField("MODE").PerformChange(8, false, false));
			reg.DataString = "1 x 0";
			Assert.False(reg.PerformChange(0x10000, false, false));

			Assert.Equal(0x00F1, reg.DataInt);
			Assert.Equal(2, released);
		}

		[Fact]
		public void EventsPresetFreezeSuspendReleaseAndBinding()
		{
			Register reg = NewReg("CTRL", 0x10);
			BoolField en = (BoolField)reg.GetField("EN");
			int regChanged = 0, enChanged = 0, released = 0;
			reg.DataChanged += delegate { regChanged++; };
			en.DataChanged += delegate { enChanged++; };
			en.DataReleased += delegate { released++; };

			// ReleaseOnChange makes a successful change release as well, so one text change raises
			// each of the three events once.
			en.ReleaseOnChange = true;
			en.DataString = "1";
			Assert.Equal(new[] { 1, 1, 1 }, new[] { regChanged, enChanged, released });

			// Freeze ignores the new value. SuspendEvents lets it through silently, so enChanged
			// stays 1.
			en.Freeze = true;
			en.Data = false;
			Assert.True((bool)en.Data);
			en.Freeze = false;
			en.SuspendEvents = true;
			en.Data = false;
			en.SuspendEvents = false;
			Assert.False((bool)en.Data);
			Assert.Equal(1, enChanged);

			en.PresetValue = true;
			en.Preset = true;
			Assert.True(en.Preset);
			Assert.Equal(1, reg.DataInt & 1);

			using (Form form = new Form())
			{
				CheckBox box = new CheckBox();
				form.Controls.Add(box);
				// The binding works both ways until Unbind, after which the checkbox no longer
				// reaches the field.
				en.BindData(box, "Checked");
				Assert.True(box.Checked);
				box.Checked = false;
				Assert.False((bool)en.Data);
				en.Data = true;
				Assert.True(box.Checked);
				en.Unbind(box);
				box.Checked = false;
				Assert.True((bool)en.Data);
			}
		}

		[Fact]
		public void RegisterChangeTellsEachChangedFieldAndItselfOnce()
		{
			Register reg = NewReg("CTRL", 0x10);
			int regChanged = 0, enChanged = 0, modeChanged = 0, gainChanged = 0;
			reg.DataChanged += delegate { regChanged++; };
			reg.GetField("EN").DataChanged += delegate { enChanged++; };
			reg.GetField("MODE").DataChanged += delegate { modeChanged++; };
			reg.GetField("GAIN").DataChanged += delegate { gainChanged++; };

			// 0x0003 changes EN and MODE but not GAIN, and the repeat changes nothing and returns
			// false. Forcing the repeat raises only the register's event, and clearing bit 0
			// changes EN and the register, giving totals of 3, 2, 1 and 0.
			Assert.True(reg.PerformChange(0x0003, false, false));
			Assert.False(reg.PerformChange(0x0003, false, false));
			reg.PerformChange(0x0003, true, false);
			reg[0] = 0;

			Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { regChanged, enChanged, modeChanged, gainChanged });
		}
	}
}
