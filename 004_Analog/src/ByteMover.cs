using System;
using System.Windows.Forms;
using mBaseLib = Analog.BaseLib;

namespace Analog {
	namespace Data {
		/// <summary>
		/// Static helpers only. The private constructor stops instances.
		/// </summary>
		public class ByteMover {
			private ByteMover() {}

			/// <summary>
			/// Overloads differ in granularity: whole bytes here, bits with a bitOffset below.
			/// </summary>
			private static void IndexRange(ref int index, ref int preservedBytes, int msbytePosition, int arrayLength) {
				// The number starts at its most significant byte and may not run past the array.
				index = msbytePosition;
				if (index + preservedBytes > arrayLength)
					preservedBytes = arrayLength - index;
			}

			private static void IndexRange(ref int index, ref int preservedBits, int msbytePosition, int bitOffset, int arrayLength) {
				// The field ends bitOffset bits above the lsb of its last byte and may not run past the array.
				index = msbytePosition;
				if ((bitOffset + preservedBits + 7) / 8 > arrayLength - index)
					preservedBits = (arrayLength - index) * 8 - bitOffset;
			}

			private static uint MaskIndexRange(ref int index, ref int preservedBits, int msbytePosition, int bitOffset, int arrayLength) {
				IndexRange(ref index, ref preservedBits, msbytePosition, bitOffset, arrayLength);
				return preservedBits >= 32 ? 0xFFFFFFFFu : (1u << preservedBits) - 1;
			}

			private static void IndexBit(ref int bytePosition, ref int bitOffset) {
				// An offset of 8 or more moves on to the following bytes.
				bytePosition += bitOffset / 8;
				bitOffset %= 8;
			}

			private static int formatRange(ref int index, int displayCount) {
				// Bytes shown for displayCount hex digits (4 bytes when none are given).
				if (index < 0)
					index = 0;
				return displayCount > 0 ? (displayCount + 1) / 2 : 4;
			}

			/// <summary>
			/// GetNum writes the number into the destination array. SetNum does the reverse and
			/// reads from the source array into its ref argument.
			/// </summary>
			public static void GetNum(ref byte[] destination, int msbytePosition, int source, int preservedBytes) {
				GetNum(ref destination, msbytePosition, (uint)source, preservedBytes);
			}

			public static void GetNum(ref byte[] destination, int msbytePosition, uint source, int preservedBytes) {
				// Most significant byte first: 0x1234 in 2 bytes gives {0x12, 0x34}.
				int index = 0;
				IndexRange(ref index, ref preservedBytes, msbytePosition, destination.Length);
				for (int n = preservedBytes - 1; n >= 0; n--) {
					destination[index + n] = (byte)source;
					source >>= 8;
				}
			}

			public static void SetNum(byte[] source, int msbytePosition, ref uint destination, int preservedBytes) {
				int index = 0;
				IndexRange(ref index, ref preservedBytes, msbytePosition, source.Length);
				destination = 0;
				for (int n = 0; n < preservedBytes; n++)
					destination = (destination << 8) | source[index + n];
			}

			public static void SetNum(byte[] source, int msbytePosition, ref int destination, int preservedBytes) {
				// The number is signed: its top bit is extended, so {0xFF, 0xFE} gives -2.
				uint num = 0;
				SetNum(source, msbytePosition, ref num, preservedBytes);
				int bits = 8 * Math.Min(preservedBytes, source.Length - msbytePosition);
				destination = bits >= 32 ? (int)num : ((int)(num << (32 - bits))) >> (32 - bits);
			}

			public static void SetNum(byte[] source, int msbytePosition, int bitOffset, ref int destination, int bitsPreserved) {
				// The field of bitsPreserved bits starts at the byte msbytePosition and ends bitOffset
				// bits above the lsb of its last byte.
				int index = 0;
				uint mask = MaskIndexRange(ref index, ref bitsPreserved, msbytePosition, bitOffset, source.Length);
				int bytes = (bitOffset + bitsPreserved + 7) / 8;
				ulong num = 0;
				for (int n = 0; n < bytes; n++)
					num = (num << 8) | source[index + n];
				destination = (int)((uint)(num >> bitOffset) & mask);
			}

			/// <summary>
			/// Msbit and Lsbit pairs take the same arguments. The getters return the bit as a bool,
			/// and the setters write a bool into the destination array.
			/// </summary>
			public static bool GetFromMsbit(byte[] source, int bytePosition, int bitOffset) {
				// Bits are counted from the msb of the byte on into the following bytes.
				IndexBit(ref bytePosition, ref bitOffset);
				return (source[bytePosition] & (0x80 >> bitOffset)) != 0;
			}

			public static void SetFromMsbit(ref byte[] destination, int bytePosition, bool source, int bitOffset) {
				IndexBit(ref bytePosition, ref bitOffset);
				if (source)
					destination[bytePosition] |= (byte)(0x80 >> bitOffset);
				else
					destination[bytePosition] &= (byte)~(0x80 >> bitOffset);
			}

			public static bool GetFromLsbit(byte[] source, int bytePosition, int bitOffset) {
				// Bits are counted from the lsb of the byte on into the preceding (more significant) bytes.
				return (source[bytePosition - bitOffset / 8] & (1 << (bitOffset % 8))) != 0;
			}

			public static void SetFromLsbit(ref byte[] destination, int bytePosition, bool source, int bitOffset) {
				int index = bytePosition - bitOffset / 8;
				if (source)
					destination[index] |= (byte)(1 << (bitOffset % 8));
				else
					destination[index] &= (byte)~(1 << (bitOffset % 8));
			}

			/// <summary>
			/// Byte-level counterparts work on one byte instead of an array. The int overloads take
			/// or fill an int.
			/// </summary>
			public static void GetByteNum(ref byte destination, int bitOffsetInSource, byte source, int bitsPreserved) {
				// Takes the field of bitsPreserved bits at bitOffsetInSource out of source.
				destination = (byte)((source >> bitOffsetInSource) & ((1 << bitsPreserved) - 1));
			}

			public static void GetByteNum(ref byte destination, int bitOffsetInSource, int source, int bitsPreserved) {
				destination = (byte)((source >> bitOffsetInSource) & ((1 << bitsPreserved) - 1));
			}

			public static void SetByteNum(byte source, int bitOffset, ref byte destination, int bitsPreserved) {
				// Puts the low bitsPreserved bits of source at bitOffset into destination; its other bits stay.
				int mask = ((1 << bitsPreserved) - 1) << bitOffset;
				destination = (byte)((destination & ~mask) | ((source << bitOffset) & mask));
			}

			public static void SetByteNum(byte source, int bitOffset, ref int destination, int bitsPreserved) {
				int mask = ((1 << bitsPreserved) - 1) << bitOffset;
				destination = (destination & ~mask) | ((source << bitOffset) & mask);
			}

			/// <summary>
			/// Each overload takes formatUp with its value. This one also takes msbytePosition and
			/// bitOffset to pick the field within the array.
			/// </summary>
			public static string ToString(byte[] source, int msbytePosition, int bitOffset, string formatUp) {
				// As many bytes from msbytePosition as the format shows digits ("X4": 2 bytes).
				int digits = 0;
				if (formatUp != null && formatUp.Length > 1)
					int.TryParse(formatUp.Substring(1), out digits);
				int index = msbytePosition;
				int bytes = formatRange(ref index, digits);
				uint num = 0;
				SetNum(source, index, ref num, bytes);
				return ToString(num, bitOffset, formatUp);
			}

			public static string ToString(byte source, int bitOffset, string formatUp) {
				return (source >> bitOffset).ToString(formatUp);
			}

			public static string ToString(int source, string formatUp) {
				return source.ToString(formatUp);
			}

			public static string ToString(uint source, int bitOffset, string formatUp) {
				return (source >> bitOffset).ToString(formatUp);
			}
		}
	}
}
