// Stand-in for the parallel-port library RALDARENLowLevelComms (COM classes that bit-bang SPI and
// I2C over the PC parallel port to an evaluation board). Not the real library: a board sits at each
// port address and keeps its part's memory, so that what is written reads back.
//   CAD1940Class     an AD1940 SigmaDSP (safeload slots 2624-2633, commit at 2642)
//   CAD1953_54Class  an AD1953 or AD1954 SigmaDSP (safeload slots 274-278 or 265-269, commit at 256)
//   CSmallConverterClass  a codec taking 16-bit control words (register in bits 12-15, read flag
//                    bit 11) or 24-bit ones (chip byte with read flag in bit 0, register, data)
// A memory write runs on over consecutive addresses, each address taking its word size. Bytes are
// passed as a reference to the first of them, as the COM library takes them.
using System;
using System.Collections.Generic;

namespace RALDARENLowLevelComms
{
	/// <summary>Grants the process user-mode port I/O; no port transfer runs before it.</summary>
	public class CUtilitiesClass
	{
		internal static bool ioAllowed;

		public void AllowIO()
		{
			ioAllowed = true;
		}
	}

	/// <summary>Parallel-port lines and the board found at the port address.</summary>
	public abstract class CPortClass
	{
		private static Dictionary<string, PortChip> boards = new Dictionary<string, PortChip>();

		protected ushort port;
		protected short cclk, clatch, cdata, sdout;

		public void SetPortAddress(ushort address)
		{
			port = address;
		}

		public void SetCCLKPosition(short position)
		{
			cclk = position;
		}

		public void SetCLATCHPosition(short position)
		{
			clatch = position;
		}

		public void SetCDATAPosition(short position)
		{
			cdata = position;
		}

		public void SetSDOUTPosition(short position)
		{
			sdout = position;
		}

		/// <summary>The board at this port address, created the first time it is used.</summary>
		internal PortChip Board()
		{
			if (!CUtilitiesClass.ioAllowed)
				throw new InvalidOperationException("Port I/O is not allowed; call AllowIO first");
			string key = GetType().Name + ":" + port;
			PortChip chip;
			lock (boards)
			{
				if (!boards.TryGetValue(key, out chip))
				{
					chip = NewChip();
					boards.Add(key, chip);
				}
			}
			return chip;
		}

		internal abstract PortChip NewChip();

		internal static unsafe byte[] Take(ref byte first, int n)
		{
			byte[] bytes = new byte[n];
			fixed (byte* p = &first)
			{
				for (int i = 0; i < n; i++)
					bytes[i] = p[i];
			}
			return bytes;
		}

		internal static unsafe void Give(byte[] bytes, ref byte first, int n)
		{
			fixed (byte* p = &first)
			{
				for (int i = 0; i < n; i++)
					p[i] = bytes[i];
			}
		}
	}

	/// <summary>Parallel-port interface to an AD1940 SigmaDSP, over SPI or I2C.</summary>
	public class CAD1940Class : CPortClass
	{
		public void WriteSPI(ushort address, ref byte data, int length)
		{
			Board().Write(address, Take(ref data, length));
		}

		public void ReadSPI(ushort address, ref byte data, int length)
		{
			Give(Board().Read(address, length), ref data, length);
		}

		public void WriteI2C(ushort address, ref byte data, int length)
		{
			Board().Write(address, Take(ref data, length));
		}

		public void ReadI2C(ushort address, ref byte data, int length)
		{
			Give(Board().Read(address, length), ref data, length);
		}

		internal override PortChip NewChip()
		{
			return new AD1940Chip();
		}
	}

	/// <summary>Parallel-port interface to an AD1953 or AD1954 SigmaDSP over SPI.</summary>
	public class CAD1953_54Class : CPortClass
	{
		public void WriteSPI(ushort address, ref byte data, int length)
		{
			Board().Write(address, Take(ref data, length));
		}

		public void ReadSPI(ushort address, ref byte data, int length)
		{
			Give(Board().Read(address, length), ref data, length);
		}

		internal override PortChip NewChip()
		{
			return new AD1953_54Chip();
		}
	}

	/// <summary>Parallel-port interface to a codec taking raw control words over SPI.</summary>
	public class CSmallConverterClass : CPortClass
	{
		/// <summary>Shifts out length bytes, most significant first, as one control word.</summary>
		public void WriteSPI(ref byte first, int length)
		{
			((CodecChip)Board()).Write(Take(ref first, length));
		}

		/// <summary>Shifts out txLength bytes and clocks rxLength bytes back.</summary>
		public void ReadSPI(ref byte tx, int txLength, ref byte rx, int rxLength)
		{
			Give(((CodecChip)Board()).Read(Take(ref tx, txLength), rxLength), ref rx, rxLength);
		}

		internal override PortChip NewChip()
		{
			return new CodecChip();
		}
	}

	/// <summary>A part's memory: words of a size set by the address.</summary>
	internal abstract class PortChip
	{
		protected const int WORDS = 8192;
		protected byte[][] mem = new byte[WORDS][];
		protected int loaded;

		protected byte[] Word(int address)
		{
			if (mem[address] == null)
				mem[address] = new byte[5];
			return mem[address];
		}

		protected abstract int WordSize(int address);

		/// <summary>Runs when a whole word has been written.</summary>
		protected abstract void WordWritten(int address);

		public void Write(int address, byte[] data)
		{
			int pos = 0;
			for (int i = 0; i < data.Length && address < WORDS; i++)
			{
				Word(address)[pos++] = data[i];
				if (pos == WordSize(address))
				{
					WordWritten(address);
					address++;
					pos = 0;
				}
			}
		}

		public byte[] Read(int address, int length)
		{
			byte[] data = new byte[length];
			int pos = 0;
			for (int i = 0; i < length && address < WORDS; i++)
			{
				data[i] = Word(address)[pos++];
				if (pos == WordSize(address))
				{
					address++;
					pos = 0;
				}
			}
			return data;
		}

		/// <summary>Copies a loaded slot's value into its target word (the last bytes of the slot).</summary>
		protected void Load(int target, byte[] slot, int slotLength)
		{
			if (target >= WORDS)
				return;
			int size = WordSize(target);
			Array.Copy(slot, slotLength - size, Word(target), 0, size);
		}
	}

	internal class AD1940Chip : PortChip
	{
		protected override int WordSize(int address)
		{
			if (address <= 1023) return 4;
			if (address <= 2628) return 5;
			if (address <= 2645) return 2;
			return 1;
		}

		protected override void WordWritten(int address)
		{
			if (address >= 2629 && address <= 2633)
				loaded |= 1 << (address - 2629);
			if (address == 2642 && (mem[2642][1] & 0x30) != 0)
			{
				for (int i = 0; i < 5; i++)
				{
					if ((loaded & (1 << i)) != 0)
						Load((Word(2629 + i)[0] << 8) | Word(2629 + i)[1], Word(2624 + i), 5);
				}
				loaded = 0;
				mem[2642][1] &= 0xCF;
			}
		}
	}

	internal class AD1953_54Chip : PortChip
	{
		protected override int WordSize(int address)
		{
			if (address <= 255) return 3;
			if (address <= 257) return 2;
			if (address <= 264) return 3;
			if (address <= 269) return 4;
			if (address <= 273) return 3;
			if (address <= 278) return 4;
			if (address >= 512 && address <= 1024) return 4;
			return 1;
		}

		/// <summary>Slots 265-269 (AD1954) and 274-278 (AD1953) hold a target byte and a 3-byte value.</summary>
		protected override void WordWritten(int address)
		{
			if (address >= 265 && address <= 269)
				loaded |= 1 << (address - 265);
			if (address >= 274 && address <= 278)
				loaded |= 1 << (address - 274 + 5);
			if (address == 256 && (mem[256][0] & 0x02) != 0)
			{
				for (int i = 0; i < 10; i++)
				{
					if ((loaded & (1 << i)) != 0)
					{
						byte[] slot = Word(i < 5 ? 265 + i : 274 + i - 5);
						Load(slot[0], slot, 4);
					}
				}
				loaded = 0;
				mem[256][0] &= 0xFD;
			}
		}
	}

	internal class CodecChip : PortChip
	{
		private Dictionary<int, int> registers = new Dictionary<int, int>();

		protected override int WordSize(int address)
		{
			return 1;
		}

		protected override void WordWritten(int address)
		{
		}

		/// <summary>A 16-bit word is kept by its register (bits 12-15); a 24-bit one by chip and register.</summary>
		public void Write(byte[] word)
		{
			if (word.Length == 2)
				registers[word[0] >> 4] = ((word[0] << 8) | word[1]) & ~0x0800;
			else if (word.Length == 3)
				registers[0x10000 | ((word[0] >> 1) << 8) | word[1]] = word[2];
		}

		/// <summary>Two bytes sent and one back read a 24-bit register; two back read a 16-bit word.</summary>
		public byte[] Read(byte[] tx, int rxLength)
		{
			byte[] rx = new byte[rxLength];
			int value;
			if (tx.Length == 2 && rxLength == 1)
			{
				if (registers.TryGetValue(0x10000 | ((tx[0] >> 1) << 8) | tx[1], out value))
					rx[0] = (byte)value;
			}
			else if (tx.Length >= 1 && rxLength == 2)
			{
				if (registers.TryGetValue(tx[0] >> 4, out value))
				{
					rx[0] = (byte)(value >> 8);
					rx[1] = (byte)value;
				}
			}
			return rx;
		}
	}
}
