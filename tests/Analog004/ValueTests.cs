/*
 * Exercises the library's small value types through xUnit facts. It covers integer and double
 * ranges (clipping, interval arithmetic, parsing), the bounded History buffer in cyclic and
 * non-cyclic mode, and ByteMover's big-endian packing of numbers and bits into byte arrays. It
 * also covers chip request packages and their returns, UI keys, memory fields and name/number
 * pairs. Each fact builds its own values and shares no state, so the facts can run in any order.
 */
using System;
using System.Drawing;
using Analog.BaseLib.IC;
using Analog.Data;
using Xunit;

namespace Tests.Analog004
{
	public class ValueTests
	{
		// Job 6: ranges
		[Fact]
		public void RangesContainClipCombineAndParse()
		{
			// A signed 8-bit range spans -128..127. The == comparison with an int is expected to
			// be true for a value inside it.
			RangeInt32 bits = new RangeInt32(true, 8);
			Assert.Equal(-128, bits.Min);
			Assert.Equal(127, bits.Max);
			Assert.Equal(8, bits.BitsWidth());
			Assert.True(5 == bits);
			// Clip returns true when it had to move the value: 300 lies above 127, so num is
			// pulled down to the top bound.
			int num = 300;
			Assert.True(bits.Clip(ref num));
			Assert.Equal(127, num);

			// Addition adds the bounds pairwise, so [1,2]+[10,20] gives [11,22]. Multiplying by -2
			// swaps the ends, so [1,2]*-2 gives [-4,-2] with min still below max.
			RangeInt32 sum = new RangeInt32(1, 2) + new RangeInt32(10, 20);
			Assert.Equal(new RangeInt32(11, 22), sum);
			Assert.Equal(new RangeInt32(-4, -2), new RangeInt32(1, 2) * -2);

			int removed = 0;
			// The whole six-character text "[3,17]" is consumed, and removed reports those 6
			// characters.
			RangeInt32 parsed = RangeInt32.ConvertFromString("[3,17]", 0, 1, ref removed);
			Assert.Equal(new RangeInt32(3, 17), parsed);
			Assert.Equal(6, removed);

			// [0.5,1.5]*2 gives [1,3]. Clipping -1 then moves it up to the lower bound 1.0 and
			// returns true.
			RangeDouble d = new RangeDouble(0.5, 1.5) * 2;
			Assert.Equal(new RangeDouble(1, 3), d);
			double x = -1;
			Assert.True(d.Clip(ref x));
			Assert.Equal(1.0, x);

			// An unsigned 4-bit range converts to RangeData covering 0..15, so 16 is the first
			// value outside.
			RangeData data = new RangeInt32(false, 4);
			Assert.True(data.InRange(15));
			Assert.False(data.InRange(16));
		}

		[Fact]
		public void BitsWidthAndIntervalArithmeticRules()
		{
			// BitsWidth counts the bits both ends need. 0..255 fits 8 unsigned bits and 256 needs
			// a ninth; a negative minimum such as -1 adds a sign bit, again giving 9.
			Assert.Equal(8, RangeInt32.BitsWidth(0, 255));
			Assert.Equal(9, RangeInt32.BitsWidth(0, 256));
			Assert.Equal(9, RangeInt32.BitsWidth(-1, 255));
			Assert.Equal(int.MaxValue, new RangeInt32(false, 32).Max);
			// Subtraction pairs opposite ends: [1,2]-[1,10] = [1-10, 2-1] = [-9,1]. Multiplication
			// takes the extreme corner products: for [-2,4]*[1,2] the corners are -2, -4, 4 and 8,
			// giving [-4,8].
			Assert.Equal(new RangeInt32(-9, 1), new RangeInt32(1, 2) - new RangeInt32(1, 10));
			Assert.Equal(new RangeInt32(-4, 8), new RangeInt32(-2, 4) * new RangeInt32(1, 2));
			// A scalar minus a range also pairs opposite ends: 1-[1,2] = [1-2, 1-1] = [-1,0].
			Assert.Equal(new RangeDouble(-1, 0), 1 - new RangeDouble(1, 2));
			RangeInt32 r = new RangeInt32(1, 3);
			// FlipInvert(10) maps each bound to 10 minus it and swaps them, so [1,3] becomes
			// [10-3, 10-1] = [7,9].
			r.FlipInvert(10);
			Assert.Equal(new RangeInt32(7, 9), r);
		}

		[Fact]
		public void RangeWithOpenOrExclusiveMinChecksUIData()
		{
			UIData d = new UIData(this, "x", 1);
			// The range gets 5 as its first bound and null for the others. 0 is refused, so Data
			// keeps its initial 1, while 1000 is accepted, so nothing caps the top.
			d.Range = new RangeData(5, null, null);
			d.PerformChange(0, false, false);
			Assert.Equal(1, d.Data);
			d.PerformChange(1000, false, false);
			Assert.Equal(1000, d.Data);
			RangeData excl = new RangeData(0, 10);
			// With the minimum exclusive, 0 itself falls outside [0,10] while 0.5 is inside.
			excl.IsMinInclusive = false;
			Assert.False(excl.InRange(0));
			Assert.True(excl.InRange(0.5));
		}

		// Job 7: history
		[Fact]
		public void HistoryStepsBackAndForthThroughCyclicBuffer()
		{
			// A cyclic history of three slots. After 1, 2, 3, stepping back walks to 2 and then 1
			// and turns PastMode on; ForwardInPast returns to 2.
			History h = new History(3, true);
			h.Update(1);
			h.Update(2);
			h.Update(3);
			Assert.Equal(2, h.BackInPast());
			Assert.Equal(1, h.BackInPast());
			Assert.True(h.PastMode);
			Assert.Equal(2, h.ForwardInPast());
			// An update made while stepping in the past still goes after the newest entry, and the
			// full cyclic buffer drops the oldest, leaving 2, 3, 4. BackInPast(2) from 4 lands on
			// 2, and one more step back wraps round to 4.
			h.Update(4);
			Assert.Equal(new object[] { 2, 3, 4 }, h.GetCollection());
			Assert.Equal(4, h.MostRecent());
			Assert.Equal(2, h.BackInPast(2));
			Assert.Equal(4, h.BackInPast());
		}

		[Fact]
		public void NonCyclicHistoryStopsAtEndsAndKeepsItsFirstValues()
		{
			// A non-cyclic history of two slots ignores values once it is full, so "c" is never
			// stored.
			History h = new History(2, false);
			h.Update("a");
			h.Update("b");
			h.Update("c");
			Assert.Equal(new object[] { "a", "b" }, h.GetCollection());
			// Stepping back further than the stored entries stops at the first one instead of
			// wrapping, and forward stops at "b". An empty history returns null.
			Assert.Equal("a", h.BackInPast(5));
			Assert.False(h.HasBackPast);
			Assert.Equal("b", h.ForwardInPast());
			Assert.False(h.HasForwardPast);
			Assert.Null(new History(2, false).BackInPast());
		}

		// Job 8: ByteMover
		[Fact]
		public void ByteMoverPutsNumbersAndBitsIntoBytesAndBack()
		{
			// GetNum writes 0x1234 as two big-endian bytes starting at index 1; SetNum reads the
			// same two bytes back.
			byte[] bytes = new byte[4];
			ByteMover.GetNum(ref bytes, 1, 0x1234, 2);
			Assert.Equal(new byte[] { 0, 0x12, 0x34, 0 }, bytes);
			uint u = 0;
			ByteMover.SetNum(bytes, 1, ref u, 2);
			Assert.Equal(0x1234u, u);

			// Counting from the most significant bit, bit 1 of byte 0 is 0x40. Counting from the
			// least significant bit of byte 2, bit 12 reaches bit 4 of byte 1, which 0x12 has set.
			ByteMover.SetFromMsbit(ref bytes, 0, true, 1);
			Assert.Equal(0x40, bytes[0]);
			Assert.True(ByteMover.GetFromMsbit(bytes, 0, 1));
			Assert.True(ByteMover.GetFromLsbit(bytes, 2, 12));

			int field = 0;
			// Reading 8 bits from bit offset 4 crosses the byte boundary: the low nibble of 0x0A
			// and the high nibble of 0xBC give 0xAB.
			ByteMover.SetNum(new byte[] { 0x0A, 0xBC }, 0, 4, ref field, 8);
			Assert.Equal(0xAB, field);

			byte b = 0xFF;
			// Writing 0 into 3 bits from bit 2 clears bits 2-4 of 0xFF: 0xFF & ~0x1C = 0xE3.
			// Taking 4 bits from bit 4 of 0xA5 gives its high nibble, 0xA.
			ByteMover.SetByteNum(0, 2, ref b, 3);
			Assert.Equal(0xE3, b);
			byte got = 0;
			ByteMover.GetByteNum(ref got, 4, (byte)0xA5, 4);
			Assert.Equal(0xA, got);
			Assert.Equal("1234", ByteMover.ToString(bytes, 1, 0, "X4"));
		}

		[Fact]
		public void SignedNumbersExtendTheirTopBitAndShortArraysCut()
		{
			int n = 0;
			// Reading into a signed int extends the top bit, so the 16 bits 0xFFFE become -2.
			ByteMover.SetNum(new byte[] { 0xFF, 0xFE }, 0, ref n, 2);
			Assert.Equal(-2, n);
			byte[] small = new byte[2];
			// Only one byte fits after index 1, and the expected result keeps just the low byte
			// 0xCD there.
			ByteMover.GetNum(ref small, 1, 0xABCD, 2);
			Assert.Equal(new byte[] { 0, 0xCD }, small);
		}

		// Job 9: chip requests
		[Fact]
		public void PackageCarriesRequestAndPackageReturnCarriesResult()
		{
			object sender = new object();
			// A package addressed by parameter name leaves address at 0 and defaults to high
			// priority. SAFELOAD is mode 1 and DIRECT mode 0.
			Package byName = new Package(sender, "chip", "MasterVolume");
			byName.mode = Package.SAFELOAD;
			byName.values = new byte[] { 1, 2 };
			Assert.Same(sender, byName.GetSender());
			Assert.Equal("MasterVolume", byName.parameterName);
			Assert.Equal(0u, byName.address);
			Assert.Equal(PriorityLevel.High, byName.priority);
			Assert.Equal(1, byName.mode);

			// A package addressed by number leaves parameterName null.
			Package byAddress = new Package(sender, "chip", 0x81Au);
			Assert.Null(byAddress.parameterName);
			Assert.Equal(0x81Au, byAddress.address);
			Assert.Equal(0, Package.DIRECT);

			PackageReturn ret = new PackageReturn("MasterVolume", new int[] { 7 });
			ret.ReturnBytes = new byte[] { 0, 7 };
			Assert.Equal("MasterVolume", ret.Name);
			Assert.Equal(new int[] { 7 }, ret.ReturnData);
			Assert.Equal(new byte[] { 0, 7 }, ret.ReturnBytes);
		}

		// Job 10: keys, memory fields, pairs
		[Fact]
		public void KeysMemoryFieldsAndPairs()
		{
			// The two keys differ only in the first argument, yet their texts differ. The trailing
			// names end the text, joined by '>'.
			UIKey key = new UIKey(true, "proj", "cell", 1, 2, "a", "b");
			UIKey lib = new UIKey(false, "proj", "cell", 1, 2, "a", "b");
			Assert.EndsWith(">a>b", key.ToString());
			Assert.Contains("proj", key.ToString());
			Assert.NotEqual(key.ToString(), lib.ToString());
			// A RepeatKey's text begins with the text of the StackKey built from the same leading
			// arguments.
			Assert.Equal(new StackKey(true, "proj", "cell", 1).ToString(), new RepeatKey(true, "proj", "cell", 1, 2).ToString().Substring(0, new StackKey(true, "proj", "cell", 1).ToString().Length));

			// The two ends are given larger first; Size still counts the 16 addresses between them
			// inclusively.
			MemoryField field = new MemoryField(0x1F, 0x10, 4, 0);
			Assert.Equal(16u, field.Size);
			// Merging the adjacent field from 0x20 extends Stop to 0x2F and adds the write counts,
			// 4+2 = 6. A field with writes but zero reads is writable and not readable. The next
			// field is adjacent too, yet merging it returns false.
			Assert.True(field.Merge(new MemoryField(0x20, 0x2F, 2, 0)));
			Assert.Equal(0x2Fu, field.Stop);
			Assert.Equal(6, field.BytesWrite);
			Assert.True(field.Contain(0x25));
			Assert.True(field.IsWritable);
			Assert.False(field.IsReadable);
			Assert.False(field.Merge(new MemoryField(0x30, 0x3F, -1, 2)));

			int remove = 0;
			// The name between the doubled braces and the digits after it form the pair, printed
			// as "ab:12".
			NameInt pair = NameInt.ConvertFromString("{{ab}}12", 2, 2, ref remove);
			Assert.Equal(new NameInt("ab", 12), pair);
			Assert.Equal("ab:12", pair.ToString(null, null));
			Assert.Equal(10, remove);

			ColorInt color = new ColorInt(Color.Red, 3);
			Assert.Equal(Color.Red, color.Col);
			Assert.Equal(3, color.Data);
		}

		[Fact]
		public void NameIntWithoutDigitsAndMemoryFieldWithTwoReservedCountersThrow()
		{
			int remove = 0;
			// Text without digits after the name throws, a MemoryField with both counters at -1
			// throws, and empty text gives the default pair.
			Assert.Throws<ArgumentException>(() => NameInt.ConvertFromString("{{ab}}x", 2, 2, ref remove));
			Assert.Throws<ArgumentException>(() => new MemoryField(0, 1, -1, -1));
			Assert.Equal(new NameInt(), NameInt.ConvertFromString("", 0, 0, ref remove));
		}
	}
}
