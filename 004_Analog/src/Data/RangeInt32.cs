/*
 * Holds an inclusive interval of ints as its Min and Max bounds, with the arithmetic of the double
 * interval plus range equality, bit shifts, a remainder, and scaling by a double with rounding.
 * Integer clamping goes through RangeDouble.Clip, so both types share one clamping rule. Bounds
 * can be checked by assertion (OutThrowException, whose instance forms then clamp) or by a message
 * box (OutShowMessage), and the Index variants treat max as exclusive. ToString(char) writes text
 * that ConvertFromString reads back, and both use the Separator constant. RangeFromWidth turns a
 * bit width into a range, and BitsWidth searches it to find the width a range needs.
 */
using System;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Analog.Data;


// RangeInt defines the data type of Range struct to Int.
// The primary usage is to define valid or avaible range for all kinds of data.

// The valid range of Int data type is [-2147483648, 2147483647].
// Note: The valid range is a subset of the avaible range.


namespace Analog.Data
{
    public struct RangeInt32
    {
        /// <summary>
        /// Inclusive lower bound; Length counts both ends of the range.
        /// </summary>
        public int Min;
        public int Max;

        /// <summary>
        /// Separates Min and Max in the text form.
        /// </summary>
        public const char Separator = ',';

        /// <summary>
        /// Gives the closing bracket for ToString(char). Any other character, such as '|', closes
        /// itself, giving "|1,3|".
        /// </summary>
        static char CloseBracket(char bracket)
        {
            switch (bracket)
            {
                case '[': return ']';
                case '(': return ')';
                case '{': return '}';
                case '<': return '>';
                default: return bracket;
            }
        }


        /*  Constructors  */
        /**********************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeInt32(bool fullRange) : this()
        {
        	// false leaves the default range [0, 0].
        	if (fullRange)
        	{
        	    Min = int.MinValue;
        	    Max = int.MaxValue;
        	}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeInt32(int min, int max) : this()
        {
        	Min = min;
        	Max = max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeInt32(int[] nums) : this()
        {
        	// An empty array throws IndexOutOfRangeException and a null array throws
        	// NullReferenceException; {5, 2, 8} gives [2, 8].
        	Min = nums[0];
        	Max = nums[0];
        	foreach (int num in nums)
        	{
        	    if (num < Min) Min = num;
        	    if (num > Max) Max = num;
        	}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeInt32(bool signed, int bitsWidth) : this()
        {
        	// Replaces the whole struct with the range of a bitsWidth-bit integer, so (false, 4)
        	// gives [0, 15].
        	this = RangeFromWidth(signed, bitsWidth);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Flip()
        {
        	int tmp = Min;
        	Min = Max;
        	Max = tmp;
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipInvert(int offset)
        {
        	// Mirrors the range at offset: [1, 3] with offset 10 gives [7, 9].
        	int tmp = Min;
        	Min = offset - Max;
        	Max = offset - tmp;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipAuto()
        {
        	// The scaling operators call this to restore the order of the bounds after a negative
        	// factor.
        	if (Min > Max)
        	    Flip();
        }



        /*  Operator overloadings  */
        /**************************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(RangeInt32 r1, RangeInt32 r2)
        {
        	// Value equality of two ranges; Equals relies on it.
        	return r1.Min == r2.Min && r1.Max == r2.Max;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(RangeInt32 r1, RangeInt32 r2)
        {
        	return r1.Min != r2.Min || r1.Max != r2.Max;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(int num, RangeInt32 range)
        {
        	// With an int on the left, the same symbol means membership: 3 == [1, 3] is true.
        	return range.Min <= num && range.Max >= num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(int num, RangeInt32 range)
        {
        	return !(range.Min <= num && range.Max >= num);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <=(int num, RangeInt32 range)
        {
        	// Compares with the lower bound only, so 0 <= [1, 3] is true.
        	return num <= range.Min;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >=(int num, RangeInt32 range)
        {
        	return num >= range.Max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(int num, RangeInt32 range)
        {
        	return num > range.Max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(int num, RangeInt32 range)
        {
        	return num < range.Min;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator +(RangeInt32 r1, RangeInt32 r2)
        {
        	return new RangeInt32(r1.Min + r2.Min, r1.Max + r2.Max);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator +(int num, RangeInt32 range)
        {
        	return new RangeInt32(num + range.Min, num + range.Max);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator -(RangeInt32 r1, RangeInt32 r2)
        {
        	// Gives the widest spread of differences: [5, 8] - [1, 2] gives [3, 7].
        	return new RangeInt32(r1.Min - r2.Max, r1.Max - r2.Min);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(RangeInt32 range, int scale)
        {
        	// [2, 4] * -3 first gives [-6, -12], and FlipAuto orders it as [-12, -6].
        	RangeInt32 result = new RangeInt32(range.Min * scale, range.Max * scale);
        	result.FlipAuto();
        	return result;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(int scale, RangeInt32 range)
        {
        	return range * scale;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(RangeInt32 range, double scale)
        {
        	// Each product is rounded by Math.Round's default round-half-to-even rule: [1, 3] *
        	// 1.5 gives 1.5 and 4.5, which round to [2, 4].
        	RangeInt32 result = new RangeInt32((int)Math.Round(range.Min * scale), (int)Math.Round(range.Max * scale));
        	result.FlipAuto();
        	return result;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(double scale, RangeInt32 range)
        {
        	return range * scale;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(RangeInt32 r1, RangeInt32 r2)
        {
        	// Corner products as in interval multiplication: [-1, 2] * [3, 4] yields -3, -4, 6 and
        	// 8, giving [-4, 8].
        	return new RangeInt32(new int[] { r1.Min * r2.Min, r1.Min * r2.Max, r1.Max * r2.Min, r1.Max * r2.Max });
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator %(RangeInt32 range, double divider)
        {
        	// Each remainder is truncated to int and keeps the sign of the dividend: [-7, 12] % 5
        	// gives [-2, 2].
        	return new RangeInt32((int)(range.Min % divider), (int)(range.Max % divider));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator >>(RangeInt32 range, int num)
        {
        	// >> on int keeps the sign, so [-8, 8] >> 1 gives [-4, 4].
        	return new RangeInt32(range.Min >> num, range.Max >> num);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator <<(RangeInt32 range, int num)
        {
        	// Each step doubles both bounds, so [1, 3] << 2 gives [4, 12].
        	return new RangeInt32(range.Min << num, range.Max << num);
        }



        /*  Functions  */
        /**************************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int OutThrowException(int num)
        {
        	// The assertion applies only when DEBUG is defined; in every build the method then
        	// returns num clamped to [Min, Max].
        	OutThrowException(num, Min, Max);
        	Clip(ref num);
        	return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int OutThrowException(int num, string message)
        {
        	OutThrowException(num, Min, Max, message);
        	Clip(ref num);
        	return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutThrowException(int num, int min, int max)
        {
        	System.Diagnostics.Debug.Assert(num >= min && num <= max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutThrowException(int num, int min, int max, string message)
        {
        	System.Diagnostics.Debug.Assert(num >= min && num <= max, message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutIndexThrowException(int num, int min, int max)
        {
        	// Index form with an exclusive max: for an array of length 5, pass max 5, and index 5
        	// fails.
        	System.Diagnostics.Debug.Assert(num >= min && num < max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutIndexThrowException(int num, int min, int max, string message)
        {
        	System.Diagnostics.Debug.Assert(num >= min && num < max, message);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OutShowMessage(int num)
        {
        	return OutShowMessage(num, Min, Max);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OutShowMessage(int num, string message)
        {
        	return OutShowMessage(num, Min, Max, message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OutShowMessage(int num, int min, int max)
        {
        	// Builds the default text, such as "12 is out of the range 0 - 10".
        	return OutShowMessage(num, min, max, num + " is out of the range " + min + " - " + max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OutShowMessage(int num, int min, int max, string message)
        {
        	// Shows the message and returns true when num is outside min - max.
        	if (num >= min && num <= max)
        	    return false;
        	// MessageBox.Show is modal and returns only after the user closes the box.
        	MessageBox.Show(message);
        	return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OutIndexShowMessage(int num, int min, int max)
        {
        	// The text shows max - 1, the last valid index: num 5, min 0 and max 5 read "Index 5
        	// is out of the range 0 - 4".
        	return OutIndexShowMessage(num, min, max, "Index " + num + " is out of the range " + min + " - " + (max - 1));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OutIndexShowMessage(int num, int min, int max, string message)
        {
        	// The upper bound is exclusive, as for an index.
        	if (num >= min && num < max)
        	    return false;
        	MessageBox.Show(message);
        	return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Clip(ref int num)
        {
        	return Clip(ref num, Min, Max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Clip(ref int[] nums)
        {
        	return Clip(ref nums, Min, Max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Clip(ref int num, int min, int max)
        {
        	// Every int converts to double exactly, so clamping through RangeDouble.Clip and
        	// casting back loses nothing.
        	double val = num;
        	bool clipped = RangeDouble.Clip(ref val, min, max);
        	num = (int)val;
        	return clipped;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Clip(ref int[] nums, int min, int max)
        {
        	bool changed = false;
        	// |= keeps clipping every element after the first change.
        	for (int i = 0; i < nums.Length; i++)
        	    changed |= Clip(ref nums[i], min, max);
        	return changed;
        }




        public int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Count of integers in the inclusive range: [3, 7] gives 5, where Delta gives 4.
                return Max - Min + 1;
            }
        }



        public int Delta
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Max - Min;
            }
        }


        public double Offset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Casting Max to double before adding keeps Min + Max from leaving int range; [1,
                // 4] gives 2.5 and the full range gives -0.5.
                return (Min + (double)Max) / 2;
            }
        }




        /// Sets the Min
        public int MinD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Min = value;
            }
        }



        /// Sets the Max
        public int MaxD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Max = value;
            }
        }


        /// Converts from a RangeData Struct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator RangeInt32(RangeData range)
        {
        	return new RangeInt32(Convert.ToInt32(range.Min), Convert.ToInt32(range.Max));
        }


        /// Converts from a RangeDouble Struct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator RangeInt32(RangeDouble range)
        {
        	// Convert.ToInt32 rounds to the nearest int with ties to even, so [1.5, 2.5] becomes
        	// [2, 2]; a bound beyond int range throws OverflowException.
        	return new RangeInt32(Convert.ToInt32(range.Min), Convert.ToInt32(range.Max));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(Object val)
        {
        	// Uses the range == range operator, so it matches exact bounds, and it agrees with
        	// GetHashCode.
        	return val is RangeInt32 && this == (RangeInt32)val;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
        	return Min * 31 + Max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
        	// Plain form "1 - 3"; ToString(char) gives the bracketed form that ConvertFromString
        	// reads.
        	return Min + " - " + Max;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(char bracket)
        {
        	// '[' gives "[min,max]"; the closing bracket matches the opening one.
        	return bracket.ToString() + Min + Separator + Max + CloseBracket(bracket);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 ConvertFromString(string source, int sourceOffset, int charDepth, ref int charToRemove)
        {
        	// Missing bounds default to the full int range, so "[,5]" reads as int.MinValue - 5.
        	return ConvertFromString(Separator, source, sourceOffset, charDepth, ref charToRemove, new RangeInt32(true));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 ConvertFromString(string source, int sourceOffset, int charDepth, ref int charToRemove, RangeInt32 fullRange)
        {
        	return ConvertFromString(Separator, source, sourceOffset, charDepth, ref charToRemove, fullRange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 ConvertFromString(char separator, string source, int sourceOffset, int charDepth, ref int charToRemove, RangeInt32 fullRange)
        {
        	// Reads "min<separator>max" after charDepth opening brackets at sourceOffset, and the
        	// closing brackets after it. A missing bound takes the bound of fullRange, so "[,7]"
        	// gives fullRange.Min - 7. charToRemove grows by the number of characters read.
        	int pos = sourceOffset + charDepth;
        	// ReadBound stops at the first character outside the number, so well-formed text
        	// leaves pos on the separator.
        	int min = ReadBound(source, ref pos, fullRange.Min);
        	// A wrong separator, or text that ends after the minimum, throws ArgumentException.
        	if (pos >= source.Length || source[pos] != separator)
        	    throw new ArgumentException("Can't find the separator '" + separator + "' in " + source);
        	pos++;
        	int max = ReadBound(source, ref pos, fullRange.Max);
        	// With source "x[3,7]", sourceOffset 1 and charDepth 1, pos ends at 5 and charToRemove
        	// grows by 5 - 1 + 1 = 5, covering "[3,7]". The added charDepth counts the closing
        	// brackets without checking them.
        	charToRemove += pos - sourceOffset + charDepth;
        	return new RangeInt32(min, max);
        }

        /// <summary>
        /// Reads an int (an optional '-' and digits) at pos and moves pos past it; none read gives missing.
        /// </summary>
        static int ReadBound(string source, ref int pos, int missing)
        {
        	int start = pos;
        	// A '-' is accepted only as the first character, so "-12" reads as -12 while "1-2"
        	// stops after the 1.
        	while (pos < source.Length && (char.IsDigit(source, pos) || (pos == start && source[pos] == '-')))
        	    pos++;
        	// A lone "-", or digits beyond int range, make int.Parse throw; if no characters were
        	// read, missing is returned.
        	return pos > start ? int.Parse(source.Substring(start, pos - start)) : missing;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RangeInt32 RangeFromWidth(bool signed, int bitsWidth)
        {
        	// Signed 8 bits give -128 - 127, unsigned 8 bits 0 - 255; limits beyond int are cut.
        	long max = signed ? (1L << (bitsWidth - 1)) - 1 : (1L << bitsWidth) - 1;
        	long min = signed ? -(1L << (bitsWidth - 1)) : 0;
        	// Working in long lets 32 unsigned bits give 4294967295 before the cap cuts it to
        	// int.MaxValue.
        	return new RangeInt32((int)Math.Max(min, int.MinValue), (int)Math.Min(max, int.MaxValue));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public int BitsWidth()
        {
        	return BitsWidth(Min, Max);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int BitsWidth(int min, int max)
        {
        	// Fewest bits whose range (signed when min is negative) holds min - max.
        	int bits = 1;
        	// Tries widths from 1 upward, signed when min is negative: 0 - 200 stops at 8 bits (0
        	// - 255) and -3 - 5 at 4 bits (-8 - 7). The loop ends at 32 whatever the bounds.
        	while (bits < 32 && !(RangeFromWidth(min < 0, bits).Min <= min && RangeFromWidth(min < 0, bits).Max >= max))
        	    bits++;
        	return bits;
        }
    }
}
