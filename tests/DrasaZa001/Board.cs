using System;
using Analog.BaseLib.IC;
using Xunit;

namespace Tests.DrasaZa001
{
	// The adapter and parallel-port stand-ins keep one board for the whole process, so the 001
	// tests run one at a time; each uses its own addresses, ports or parts.
	[CollectionDefinition("DrasaZa001 board", DisableParallelization = true)]
	public class BoardCollection
	{
	}

	static class Board
	{
		public static Package Pack(uint address, int mode, params byte[] values)
		{
			Package pack = new Package(null, null, address);
			pack.mode = mode;
			pack.values = values;
			return pack;
		}

		public static Package ReadPack(uint address, int count)
		{
			Package pack = Pack(address, Package.DIRECT, new byte[count]);
			pack.read = true;
			return pack;
		}

		public static FixInt32Package Fix(uint address, double value)
		{
			return Fix(address, value, 5, 23);
		}

		public static FixInt32Package Fix(uint address, double value, int intWidth, int fracWidth)
		{
			FixInt32Package pack = new FixInt32Package(null, null, address, intWidth, fracWidth);
			pack.DoubleValue = value;
			return pack;
		}

		public static byte[] Sub(Array source, int start, int count)
		{
			byte[] bytes = new byte[count];
			Array.Copy(source, start, bytes, 0, count);
			return bytes;
		}

		// count words of size bytes each, word i filled with seed + i
		public static byte[] Words(int count, int size, int seed)
		{
			byte[] bytes = new byte[count * size];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = (byte)(seed + i / size + i % size * 16);
			return bytes;
		}

		// one package per word of words, addresses from address on
		public static Package[] Batch(uint address, int mode, byte[] words, int size)
		{
			Package[] packs = new Package[words.Length / size];
			for (int i = 0; i < packs.Length; i++)
				packs[i] = Pack((uint)(address + i), mode, Sub(words, i * size, size));
			return packs;
		}
	}
}
