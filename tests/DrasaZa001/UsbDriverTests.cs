/*
 * Tests the USB board drivers end to end: each test makes a driver, opens it with
 * DoCommunicationInit, writes direct or safeload packages built by the Board helpers, and reads
 * them back raw, as fixed-point values, through ReadWrite, or as halt and control words. The
 * safeload checks pin down how bytes split into words: groups of five packs, a word length taken
 * from each pack, and leftover bytes dropped on some parts and zero-padded on others. Each test
 * uses addresses of its own, because the board state persists between tests.
 */
using System;
using Analog.BaseLib.IC;
using DrasaZa.RALDAREN;
using Xunit;
using static Tests.DrasaZa001.Board;

namespace Tests.DrasaZa001
{
	[Collection("DrasaZa001 board")]
	public class UsbDriverTests
	{
		// Job 1: open the adapter, write a word, safeload a batch, read back raw and as a value.
		[Fact]
		public void Ad1940UsbOpensWritesSafeloadsAndReadsBack()
		{
			AD1940EB_USB drv = new AD1940EB_USB();
			Assert.True(drv.DoCommunicationInit());

			Assert.True(drv.Write(Pack(100, Package.DIRECT, 1, 2, 3, 4)));
			Assert.Equal(new byte[] { 1, 2, 3, 4 }, drv.Read(ReadPack(100, 4)).ReturnData);

			byte[] words = Words(7, 4, 0x20);
			Assert.True(drv.Write(Batch(110, Package.SAFELOAD, words, 4)));
			Assert.Equal(words, drv.Read(ReadPack(110, 28)).ReturnData);

			// Fix(120, -0.75) encodes the value with 5 integer and 23 fraction bits, and a Fix
			// package of the same format decodes it on the read.
			drv.Write(Fix(120, -0.75));
			PackageReturn ret = drv.Read(Fix(120, 0));
			Assert.Equal(-0.75, (double)ret.ReturnData.GetValue(0));
			// ReturnBytes entry 0 holds the raw word, so it must equal the encoding that a fresh
			// Fix(120, -0.75) produces.
			Assert.Equal(Fix(120, -0.75).Values, (byte[])ret.ReturnBytes.GetValue(0));
		}

		[Fact]
		public void Ad1940UsbBatchesOfFiveTakeEachPacksOwnWordLength()
		{
			AD1940EB_USB drv = new AD1940EB_USB();
			Assert.True(drv.DoCommunicationInit());

			// 12 packs: two groups of five and two more; packs 6 and 11 carry 5-byte words
			// (leading byte dropped by the 4-byte parameter word), the rest 4-byte words.
			Package[] packs = Batch(200, Package.SAFELOAD, Words(12, 4, 0x40), 4);
			packs[6].values = new byte[] { 0x99, 1, 2, 3, 4 };
			packs[11].values = new byte[] { 0x99, 5, 6, 7, 8 };
			drv.Write(packs);

			byte[] back = (byte[])drv.Read(ReadPack(200, 48)).ReturnData;
			// Pack i reads back at byte offset 4 * i of the 48 bytes, so the two 5-byte packs are
			// checked at offsets 24 and 44, with their leading 0x99 gone.
			Assert.Equal(packs[0].values, Sub(back, 0, 4));
			Assert.Equal(packs[5].values, Sub(back, 20, 4));
			Assert.Equal(new byte[] { 1, 2, 3, 4 }, Sub(back, 24, 4));
			Assert.Equal(packs[10].values, Sub(back, 40, 4));
			Assert.Equal(new byte[] { 5, 6, 7, 8 }, Sub(back, 44, 4));
		}

		[Fact]
		public void Ad1940UsbSafeloadOfOnePackLoadsWholeWordsOnly()
		{
			AD1940EB_USB drv = new AD1940EB_USB();
			Assert.True(drv.DoCommunicationInit());

			// 12 bytes: one pass of 3 words; 30 bytes: a group of 5 words and 2 more, the last
			// 2 bytes dropped.
			byte[] shortBlock = Words(3, 4, 0x10);
			drv.Write(Pack(300, Package.SAFELOAD, shortBlock));
			Assert.Equal(shortBlock, drv.Read(ReadPack(300, 12)).ReturnData);

			byte[] longBlock = Words(8, 4, 0x60);
			// Zeroing 32 bytes first makes the eighth word a known zero, so the last check shows
			// that the 2 spare bytes were never written.
			drv.Write(Pack(310, Package.DIRECT, new byte[32]));
			drv.Write(Pack(310, Package.SAFELOAD, Sub(longBlock, 0, 30)));
			byte[] back = (byte[])drv.Read(ReadPack(310, 32)).ReturnData;
			Assert.Equal(Sub(longBlock, 0, 28), Sub(back, 0, 28));
			Assert.Equal(new byte[4], Sub(back, 28, 4));
		}

		[Fact]
		public void Ad1940UsbProgramMemoryHaltAndControlRegisters()
		{
			AD1940EB_USB drv = new AD1940EB_USB();
			Assert.True(drv.DoCommunicationInit());

			byte[] program = Words(2, 5, 0x70);
			// Address 1100 lies in program memory, where the board keeps 5-byte words, so the 10
			// bytes fill addresses 1100 and 1101.
			drv.Write(Pack(1100, Package.DIRECT, program));
			Assert.Equal(program, drv.Read(ReadPack(1100, 10)).ReturnData);

			drv.Halt(true);
			// Halt writes the two-byte word at 2642; the test expects 0x11 0xC0 while halted and
			// 0x02 0x00 after release.
			Assert.Equal(new byte[] { 0x11, 0xC0 }, drv.Read(ReadPack(2642, 2)).ReturnData);
			drv.Halt(false);
			Assert.Equal(new byte[] { 0x02, 0x00 }, drv.Read(ReadPack(2642, 2)).ReturnData);

			// the control bytes are ORed into the commit word, which keeps them once the load is done
			drv.SetControlReg(0, 0x01, 0x04);
			Assert.Equal(new byte[] { 0x01, 0x04 }, drv.GetControlReg(1));
			// After a load the board clears bits 0x30 of the second byte of 2642, so only the
			// control byte 0x04 is left there.
			drv.Write(Batch(400, Package.SAFELOAD, Words(2, 4, 1), 4));
			Assert.Equal(new byte[] { 0x03, 0x04 }, drv.Read(ReadPack(2642, 2)).ReturnData);
			// The type must be exactly Exception, because Assert.Throws rejects derived exception
			// types.
			Assert.Throws<Exception>(() => drv.GetControlReg(2));

			// a register the board sends no read for: the read gives up with null instead of waiting
			System.Threading.Tasks.Task<PackageReturn> none = System.Threading.Tasks.Task.Run(() => drv.Read(ReadPack(2560, 2)));
			Assert.True(none.Wait(10000));
			Assert.Null(none.Result);
		}

		[Fact]
		public void Ad1940UsbReadWriteSendsOnceAndDecodesReadsInOrder()
		{
			AD1940EB_USB drv = new AD1940EB_USB();
			Assert.True(drv.DoCommunicationInit());

			FixInt32Package read = Fix(500, 0);
			read.read = true;
			PackageReturn ret = drv.ReadWrite(new Package[] { Fix(500, 0.25), Fix(501, 0.5), read });
			Assert.Equal(0.25, (double)ret.ReturnData.GetValue(0));
			// A separate read of 501 shows that the second write was not lost to the read that
			// followed it in the same call.
			Assert.Equal(0.5, drv.Read(Fix(501, 0)).ReturnData.GetValue(0));
			Assert.Equal(0.25, (double)drv.ReadWrite(new Package[] { read }).ReturnData.GetValue(0));
			Package raw = ReadPack(500, 4);
			// A raw Package sent through ReadWrite gets its bytes filled in place, equal to
			// Fix(500, 0.25)'s encoding.
			drv.ReadWrite(new Package[] { raw });
			Assert.Equal(Fix(500, 0.25).Values, raw.values);
		}

		[Fact]
		public void Ad1953UsbWritesEepromBlocksAndBatchesHaltsAndReadsBack()
		{
			AD1953EB_USB drv = new AD1953EB_USB();
			drv._chipAddress = 1;
			Assert.True(drv.DoCommunicationInit());

			drv.Write(Pack(20, Package.DIRECT, 1, 2, 3));
			Assert.Equal(new byte[] { 1, 2, 3 }, drv.Read(ReadPack(20, 3)).ReturnData);

			// 20 bytes: five words, then one more; the last 2 bytes dropped
			byte[] block = Words(7, 3, 0x30);
			// 20 / 3 leaves 2 bytes that form no word, so only the first 18 bytes are compared.
			drv.Write(Pack(30, Package.SAFELOAD, Sub(block, 0, 20)));
			Assert.Equal(Sub(block, 0, 18), drv.Read(ReadPack(30, 18)).ReturnData);

			byte[] words = Words(7, 3, 0x50);
			drv.Write(Batch(40, Package.SAFELOAD, words, 3));
			Assert.Equal(words, drv.Read(ReadPack(40, 21)).ReturnData);
			// a batch in direct mode is written pack by pack
			drv.Write(Batch(80, Package.DIRECT, words, 3));
			Assert.Equal(words, drv.Read(ReadPack(80, 21)).ReturnData);

			drv.Halt(true);
			// On this part the halt word sits at 256: 4 0 while halted, 0 0 after release.
			Assert.Equal(new byte[] { 4, 0 }, drv.Read(ReadPack(256, 2)).ReturnData);
			drv.Halt(false);
			Assert.Equal(new byte[] { 0, 0 }, drv.Read(ReadPack(256, 2)).ReturnData);

			// two packages to a result slot: the read value lands in slot 0
			FixInt32Package read = Fix(60, 0, 3, 21);
			read.read = true;
			PackageReturn ret = drv.ReadWrite(new Package[] { Fix(60, -1.5, 3, 21), read });
			Assert.Equal(-1.5, (double)ret.ReturnData.GetValue(0));
			Assert.Equal(-1.5, (double)drv.ReadWrite(new Package[] { read }).ReturnData.GetValue(0));
			Package raw = ReadPack(20, 3);
			drv.ReadWrite(new Package[] { raw });
			Assert.Equal(new byte[] { 1, 2, 3 }, raw.values);
		}

		[Fact]
		public void Adav4x0UsbWritesBlocksAndBatchesOverI2cAndReadsBack()
		{
			ADAV4x0EB_USB_I2C drv = new ADAV4x0EB_USB_I2C();
			Assert.True(drv.DoCommunicationInit());

			drv.Write(Pack(50, Package.DIRECT, 9, 8, 7, 6));
			Assert.Equal(new byte[] { 9, 8, 7, 6 }, drv.Read(ReadPack(50, 4)).ReturnData);

			// 28 bytes: a group of five words and two more
			byte[] block = Words(7, 4, 0x11);
			drv.Write(Pack(60, Package.SAFELOAD, block));
			Assert.Equal(block, drv.Read(ReadPack(60, 28)).ReturnData);

			byte[] words = Words(6, 4, 0x21);
			drv.Write(Batch(80, Package.SAFELOAD, words, 4));
			Assert.Equal(words, drv.Read(ReadPack(80, 24)).ReturnData);

			drv.Halt(true);
			// The ADAV4x0 halt word sits at 4178 and reads the same 0x11 0xC0 as the AD1940's word
			// at 2642.
			Assert.Equal(new byte[] { 0x11, 0xC0 }, drv.Read(ReadPack(4178, 2)).ReturnData);

			FixInt32Package read = Fix(90, 0);
			read.read = true;
			PackageReturn ret = drv.ReadWrite(new Package[] { Fix(90, -0.5), Fix(91, 0.125), read });
			Assert.Equal(-0.5, (double)ret.ReturnData.GetValue(0));
			Assert.Equal(-0.5, (double)drv.ReadWrite(new Package[] { read }).ReturnData.GetValue(0));
			Package raw = ReadPack(50, 4);
			drv.ReadWrite(new Package[] { raw });
			Assert.Equal(new byte[] { 9, 8, 7, 6 }, raw.values);

			// 13 bytes: four words, the last one filled out with zeros
			drv.Write(Pack(700, Package.SAFELOAD, Sub(block, 0, 13)));
			Assert.Equal(Sub(block, 0, 13), Sub(drv.Read(ReadPack(700, 16)).ReturnData, 0, 13));
			Assert.Equal(new byte[3], Sub(drv.Read(ReadPack(700, 16)).ReturnData, 13, 3));
		}

		[Fact]
		public void Ad71027UsbWritesAndReadsRawBytes()
		{
			AD71027EB_USB drv = new AD71027EB_USB();
			drv._chipAddress = 2;
			Assert.True(drv.DoCommunicationInit());

			drv.Write(Pack(0x10, Package.DIRECT, 5, 6, 7));
			Assert.Equal(new byte[] { 5, 6, 7 }, drv.Read(ReadPack(0x10, 3)).ReturnData);
		}

		[Fact]
		public void Ad1938UsbWritesRegistersAndPollsUntilMaskedBitsMatch()
		{
			AD1938EB_USB spi = new AD1938EB_USB();
			spi._chipAddress = 3;
			Assert.True(spi.DoCommunicationInit());
			spi.Write(Pack(0x05, Package.DIRECT, 0x81));
			Assert.Equal(new byte[] { 0x81 }, spi.Read(Pack(0x05, Package.DIRECT, 0)).ReturnData);
			// Register 5 holds 0x81; under mask 0x80 it matches 0x80, and under mask 0xFF it does
			// not, so this poll is true and the next is false.
			Assert.True(spi.ReadUntil(Pack(0x05, Package.DIRECT, 0x80), 3, 0x80));
			Assert.False(spi.ReadUntil(Pack(0x05, Package.DIRECT, 0x80), 3, 0xFF));
			// With no mask given, expecting 0x00 must fail against 0x81.
			Assert.False(spi.ReadUntil(Pack(0x05, Package.DIRECT, 0x00), 3));

			AD1938EB_USB_I2C i2c = new AD1938EB_USB_I2C();
			i2c._chipAddress = 0x0A;
			Assert.True(i2c.DoCommunicationInit());
			i2c.Write(Pack(0x06, Package.DIRECT, 0x42));
			// The I2C variant, at chip address 0x0A, must find register 6 equal to 0x42 in every
			// bit.
			Assert.True(i2c.ReadUntil(Pack(0x06, Package.DIRECT, 0x42), 3, 0xFF));
		}
	}
}
