/*
 * Programs the board's flash through USBConverterBoard_Flash and reads it back through the private
 * ReadDataBlock. An image has three parts laid end to end in a 0x3000 region: program 0x1e00
 * bytes, parameters 0x1000 and target 0x200. The collection attribute keeps the facts that use the
 * board from running together.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaZa;
using Xunit;
using static Tests.DrasaZa001.Board;

namespace Tests.DrasaZa001
{
	[Collection("DrasaZa001 board")]
	public class FlashTests
	{
		// Reads the adapter's flash through the programmer's own read command.
		static byte[] ReadFlash(USBConverterBoard_Flash flash, int address, int length)
		{
			MethodInfo read = typeof(USBConverterBoard_Flash).GetMethod("ReadDataBlock", BindingFlags.Instance | BindingFlags.NonPublic);
			return (byte[])read.Invoke(flash, new object[] { address, length });
		}

		// program 0x1e00 bytes, parameters 0x1000, target 0x200
		static byte[][] Image(int seed)
		{
			return new byte[][] { Words(0x1e00 / 4, 4, seed), Words(0x1000 / 4, 4, seed + 1), Words(0x200 / 4, 4, seed + 2) };
		}

		static void AssertImageAt(byte[] flash, int offset, byte[][] image)
		{
			Assert.Equal(image[0], Sub(flash, offset, 0x1e00));
			Assert.Equal(image[1], Sub(flash, offset + 0x1e00, 0x1000));
			Assert.Equal(image[2], Sub(flash, offset + 0x2e00, 0x200));
		}

		// Job 3: erase a sector's block, program its pages, read back.
		[Fact]
		public void WriteToFlashErasesAndProgramsTheSectorsPages()
		{
			USBConverterBoard_Flash flash = new USBConverterBoard_Flash();
			flash.DoCommunicationInit();
			byte[][] image = Image(3);
			flash.WriteToFlash(image[0], image[1], image[2], 3);
			// The image written for sector 3 is read back starting at 0x10000.
			AssertImageAt(ReadFlash(flash, 0x10000, 0x3000), 0, image);

			// only new target pages: the erase clears the rest of the block
			byte[] target = Image(4)[2];
			// Writing only target pages still erases the whole block first, so the program and
			// parameter areas read as erased 0xFF.
			flash.WriteToFlash(null, null, target, 3);
			byte[] after = ReadFlash(flash, 0x10000, 0x3000);
			Assert.Equal(Enumerable.Repeat((byte)0xFF, 0x2e00), Sub(after, 0, 0x2e00));
			Assert.Equal(target, Sub(after, 0x2e00, 0x200));
		}

		[Fact]
		public void WriteToFlash2KeepsTheOtherSectorOfTheBlock()
		{
			USBConverterBoard_Flash flash = new USBConverterBoard_Flash();
			flash.DoCommunicationInit();
			byte[][] odd = Image(7);
			byte[][] even = Image(8);
			ProgressBar bar = new ProgressBar();
			flash.WriteToFlash2(odd[0], odd[1], odd[2], 7, bar);
			// The progress bar ends at 100 once the write is done.
			Assert.Equal(100, bar.Value);
			flash.WriteToFlash2(even[0], even[1], even[2], 8, new ProgressBar());

			// Sectors 7 and 8 share the block at 0x18000: 7 fills its first 0x3000 bytes and 8 the
			// next. WriteToFlash2 keeps sector 7's data while writing sector 8.
			byte[] block = ReadFlash(flash, 0x18000, 0x6000);
			AssertImageAt(block, 0, odd);
			AssertImageAt(block, 0x3000, even);
		}
	}
}
