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
			}

			private static void IndexRange(ref int index, ref int preservedBits, int msbytePosition, int bitOffset, int arrayLength) {
			}

			private static uint MaskIndexRange(ref int index, ref int preservedBits, int msbytePosition, int bitOffset, int arrayLength) {
				return 0u;
			}

			private static void IndexBit(ref int bytePosition, ref int bitOffset) {
			}

			private static int formatRange(ref int index, int displayCount) {
				return 0;
			}

			/// <summary>
			/// GetNum writes the number into the destination array. SetNum does the reverse and
			/// reads from the source array into its ref argument.
			/// </summary>
			public static void GetNum(ref byte[] destination, int msbytePosition, int source, int preservedBytes) {
			}

			public static void GetNum(ref byte[] destination, int msbytePosition, uint source, int preservedBytes) {
			}

			public static void SetNum(byte[] source, int msbytePosition, ref uint destination, int preservedBytes) {
			}

			public static void SetNum(byte[] source, int msbytePosition, ref int destination, int preservedBytes) {
			}

			public static void SetNum(byte[] source, int msbytePosition, int bitOffset, ref int destination, int bitsPreserved) {
			}

			/// <summary>
			/// Msbit and Lsbit pairs take the same arguments. The getters return the bit as a bool,
			/// and the setters write a bool into the destination array.
			/// </summary>
			public static bool GetFromMsbit(byte[] source, int bytePosition, int bitOffset) {
				return false;
			}

			public static void SetFromMsbit(ref byte[] destination, int bytePosition, bool source, int bitOffset) {
			}

			public static bool GetFromLsbit(byte[] source, int bytePosition, int bitOffset) {
				return false;
			}

			public static void SetFromLsbit(ref byte[] destination, int bytePosition, bool source, int bitOffset) {
			}

			/// <summary>
			/// Byte-level counterparts work on one byte instead of an array. The int overloads take
			/// or fill an int.
			/// </summary>
			public static void GetByteNum(ref byte destination, int bitOffsetInSource, byte source, int bitsPreserved) {
			}

			public static void GetByteNum(ref byte destination, int bitOffsetInSource, int source, int bitsPreserved) {
			}

			public static void SetByteNum(byte source, int bitOffset, ref byte destination, int bitsPreserved) {
			}

			public static void SetByteNum(byte source, int bitOffset, ref int destination, int bitsPreserved) {
			}

			/// <summary>
			/// Each overload takes formatUp with its value. This one also takes msbytePosition and
			/// bitOffset to pick the field within the array.
			/// </summary>
			public static string ToString(byte[] source, int msbytePosition, int bitOffset, string formatUp) {
				return null;
			}

			public static string ToString(byte source, int bitOffset, string formatUp) {
				return null;
			}

			public static string ToString(int source, string formatUp) {
				return null;
			}

			public static string ToString(uint source, int bitOffset, string formatUp) {
				return null;
			}
		}
	}
}
