/*
 * Tests the parallel-port board drivers against the simulated boards of RALDARENLowLevelComms and
 * checks what lands in board memory or in codec registers. Each test gives a driver its port
 * address, usually runs DoCommunicationInit and ThreadInit, writes packages built by the Board
 * helpers, and reads them back through the driver or, for codec control words, through CodecWord's
 * own probe. Boards are kept per port class and port address for the whole process, so every test
 * uses ports of its own.
 */
using System;
using Analog.BaseLib.IC;
using DrasaZa.RALDAREN;
using RALDARENLowLevelComms;
using Xunit;
using static Tests.DrasaZa001.Board;

namespace Tests.DrasaZa001
{
	[Collection("DrasaZa001 board")]
	public class ParallelDriverTests
	{
		// What the codec on the small converter board at port holds for a 16-bit register.
		static byte[] CodecWord(ushort port, int register)
		{
			// The probe reaches the driver's board only because boards are keyed by the port
			// class's type name and the port address; Board throws until AllowIO has run in the
			// process, so each caller initialises a driver first.
			CSmallConverterClass probe = new CSmallConverterClass();
			probe.SetPortAddress(port);
			// The first byte carries the register in bits 4-7 and the 0x08 read flag; for register
			// 3 that is 0x38, and the board looks the word up under 0x38 >> 4 = 3.
			byte[] tx = { (byte)((register << 4) | 0x08), 0 };
			byte[] rx = new byte[2];
			// Two bytes out and two back take the codec's 16-bit read branch; a register never
			// written reads as two zero bytes.
			probe.ReadSPI(ref tx[0], 2, ref rx[0], 2);
			return rx;
		}

		// Job 2: initialise the port, write memory and codec control words, read back.
		[Fact]
		public void ParallelDriversWriteMemoryAndControlWordsAndReadBack()
		{
			AD1940EB_Parallel dsp = new AD1940EB_Parallel();
			dsp.portAddress = 0x378;
			Assert.True(dsp.DoCommunicationInit());
			Assert.True(dsp.ThreadInit());

			dsp.Write(Pack(100, Package.DIRECT, 1, 2, 3, 4));
			Assert.Equal(new byte[] { 1, 2, 3, 4 }, dsp.Read(ReadPack(100, 4)).ReturnData);
			// Word i of Words(7, 4, 0x20) starts at 0x20 + i and adds 0x10 per byte: 20 30 40 50,
			// then 21 31 41 51, and so on.
			byte[] words = Words(7, 4, 0x20);
			dsp.Write(Batch(110, Package.SAFELOAD, words, 4));
			// The 28 bytes span the seven consecutive words from 110, so each safeloaded pack must
			// have landed at its own address.
			Assert.Equal(words, dsp.Read(ReadPack(110, 28)).ReturnData);
			// a batch in direct mode is written pack by pack
			dsp.Write(Batch(120, Package.DIRECT, words, 4));
			Assert.Equal(words, dsp.Read(ReadPack(120, 28)).ReturnData);

			AD1836EB_Parallel codec = new AD1836EB_Parallel();
			codec.portAddress = 0x3BC;
			Assert.True(codec.DoCommunicationInit());
			Assert.True(codec.ThreadInit());
			// Register 3, value 1 and data 0x20 are expected as the word 0x3120: the register in
			// the top nibble, the value in the low nibble of the first byte.
			codec.Write(Pack(3, Package.DIRECT, 1, 0x20));
			Assert.Equal(new byte[] { 0x31, 0x20 }, CodecWord(0x3BC, 3));
		}

		[Fact]
		public void Ad1940ParallelSafeloadsBlocksReadWritesAndTalksI2c()
		{
			AD1940EB_Parallel dsp = new AD1940EB_Parallel();
			dsp.portAddress = 0x278;
			Assert.True(dsp.DoCommunicationInit());
			Assert.True(dsp.ThreadInit());

			// 28 bytes: a burst of five words, then two more
			byte[] block = Words(7, 4, 0x31);
			// Unlike the batch above, this single 28-byte package spreads its 4-byte words over
			// addresses 200 to 206.
			dsp.Write(Pack(200, Package.SAFELOAD, block));
			Assert.Equal(block, dsp.Read(ReadPack(200, 28)).ReturnData);

			FixInt32Package read = Fix(210, 0);
			read.read = true;
			// Two writes and a read of 210 go in one call, and the read comes back as ReturnData
			// entry 0; 0.375 shows that the write reached 210 before the read.
			PackageReturn ret = dsp.ReadWrite(new Package[] { Fix(210, 0.375), Fix(211, 0.5), read });
			Assert.Equal(0.375, (double)ret.ReturnData.GetValue(0));
			// a lone read has a slot for its value too
			Assert.Equal(0.375, (double)dsp.ReadWrite(new Package[] { read }).ReturnData.GetValue(0));
			// six register bytes: the second word is padded with zeros
			dsp.Write(Pack(230, Package.SAFELOAD, 1, 2, 3, 4, 5, 6));
			Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 0, 0 }, dsp.Read(ReadPack(230, 8)).ReturnData);

			AD1940EB_Parallel_I2C i2c = new AD1940EB_Parallel_I2C();
			i2c.portAddress = 0x2BC;
			// No DoCommunicationInit runs for the I2C driver; the test expects ThreadInit alone to
			// be enough.
			Assert.True(i2c.ThreadInit());
			i2c.Write(Pack(220, Package.DIRECT, 5, 6, 7, 8));
			Assert.Equal(new byte[] { 5, 6, 7, 8 }, i2c.Read(ReadPack(220, 4)).ReturnData);
		}

		[Fact]
		public void Ad1953And1954ParallelCommitTheirOwnSafeloadSlots()
		{
			AD1953EB_Parallel ad1953 = new AD1953EB_Parallel();
			ad1953.portAddress = 0x3E8;
			Assert.True(ad1953.DoCommunicationInit());
			Assert.True(ad1953.ThreadInit());
			byte[] block = Words(6, 3, 0x41);
			ad1953.Write(Pack(10, Package.SAFELOAD, block));
			byte[] words = Words(7, 3, 0x51);
			// Seven safeload packs are more than the five AD1953 slots (274-278), so every word
			// lands only if the batch is committed more than once.
			ad1953.Write(Batch(30, Package.SAFELOAD, words, 3));
			// a read leaves its bytes in the package
			Package back = ReadPack(10, 18);
			// Read is expected to return null here while still filling back.values.
			Assert.Null(ad1953.Read(back));
			Assert.Equal(block, back.values);
			back = ReadPack(30, 21);
			ad1953.Read(back);
			Assert.Equal(words, back.values);
			// a batch in direct mode is written pack by pack
			ad1953.Write(Batch(80, Package.DIRECT, words, 3));
			back = ReadPack(80, 21);
			ad1953.Read(back);
			Assert.Equal(words, back.values);

			AD1954EB_Parallel ad1954 = new AD1954EB_Parallel();
			ad1954.portAddress = 0x2E8;
			Assert.True(ad1954.DoCommunicationInit());
			Assert.True(ad1954.ThreadInit());
			// The AD1954 uses slots 265-269 instead, and the same seven words must still land at
			// 40 to 46.
			ad1954.Write(Batch(40, Package.SAFELOAD, words, 3));
			ad1954.Write(Pack(60, Package.SAFELOAD, block));
			back = ReadPack(40, 21);
			ad1954.Read(back);
			Assert.Equal(words, back.values);
			back = ReadPack(60, 18);
			ad1954.Read(back);
			Assert.Equal(block, back.values);
			// each safeload pack of a long batch goes to its own address, in any order
			Package[] reversed = Batch(90, Package.SAFELOAD, words, 3);
			// Reversed, the packs run from 96 down to 90, so the words read back in order only if
			// each pack goes to its own address.
			Array.Reverse(reversed);
			ad1954.Write(reversed);
			back = ReadPack(90, 21);
			ad1954.Read(back);
			Assert.Equal(words, back.values);
		}

		[Fact]
		public void CodecDriversPackAddressValueAndDataIntoTheirControlWords()
		{
			AD1852_Parallel ad1852 = new AD1852_Parallel();
			ad1852.portAddress = 0x3C0;
			Assert.True(ad1852.DoCommunicationInit());
			Assert.True(ad1852.ThreadInit());
			// Register 5, value 2 and data 0x7F give the word 0x527F.
			ad1852.Write(Pack(5, Package.DIRECT, 2, 0x7F));
			Assert.Equal(new byte[] { 0x52, 0x7F }, CodecWord(0x3C0, 5));

			AD1871_Parallel ad1871 = new AD1871_Parallel();
			ad1871.portAddress = 0x3C4;
			Assert.True(ad1871.DoCommunicationInit());
			ad1871.Write(Pack(9, Package.DIRECT, 3, 0x0F));
			// Register 9, value 3 and data 0x0F give 0x930F, the same layout as the AD1836 word.
			Assert.Equal(new byte[] { 0x93, 0x0F }, CodecWord(0x3C4, 9));

			AD1938EB_Parallel ad1938 = new AD1938EB_Parallel();
			ad1938.portAddress = 0x3C8;
			Assert.True(ad1938.DoCommunicationInit());
			Assert.True(ad1938.ThreadInit());
			ad1938.Write(Pack(2, Package.DIRECT, 0x44));
			Assert.Equal(new byte[] { 0x44 }, ad1938.Read(Pack(2, Package.DIRECT, 0)).ReturnData);
		}
	}
}
