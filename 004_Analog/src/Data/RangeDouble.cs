/*
 * Holds a closed interval of doubles as its Min and Max bounds and offers interval arithmetic,
 * membership tests and clamping. The arithmetic operators build new values through the (min, max)
 * constructor. Scaling and the range product put the bounds back in order, through FlipAuto or
 * through the array constructor, which picks the smallest and largest of its inputs. An operator
 * that takes a single number on the left tests it against the range: == means membership, < and <=
 * compare it with Min, and > and >= compare it with Max. OutThrowException asserts only when DEBUG
 * is defined and then clamps through Clip, so other builds clamp silently.
 */
using System;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Analog.Data;



namespace Analog.Data
{
    public struct RangeDouble
    {
        /// <summary>
        /// Callers keep Min &lt;= Max; only FlipAuto and the array constructor put the bounds in
        /// order.
        /// </summary>
        public double Min;
        public double Max;


        /*  Constructors  */
        /**********************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeDouble(bool fullRange) : this()
        {
        	// false leaves both bounds at 0 from this(), giving [0, 0].
        	if (fullRange)
        	{
        	    Min = double.MinValue;
        	    Max = double.MaxValue;
        	}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeDouble(double min, double max) : this()
        {
        	Min = min;
        	Max = max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeDouble(double[] nums) : this()
        {
        	// Both bounds start at the first element, so an empty array throws
        	// IndexOutOfRangeException and a null array throws NullReferenceException; {4, -1, 9}
        	// gives [-1, 9].
        	Min = nums[0];
        	Max = nums[0];
        	foreach (double num in nums)
        	{
        	    if (num < Min) Min = num;
        	    if (num > Max) Max = num;
        	}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Flip()
        {
        	double tmp = Min;
        	Min = Max;
        	Max = tmp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipInvert(double offset)
        {
        	// Mirrors the range at offset: [1, 3] with offset 10 gives [7, 9].
        	double tmp = Min;
        	Min = offset - Max;
        	Max = offset - tmp;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipAuto()
        {
        	// A range that is already ordered, or whose bounds are equal, is left as it is.
        	if (Min > Max)
        	    Flip();
        }



        /*  Operator overloadings  */
        /**************************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(double num, RangeDouble range)
        {
        	// This is membership, not equality: 2 == [1, 3] is true, and both bounds count as
        	// inside.
        	return range.Min <= num && range.Max >= num;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(double num, RangeDouble range)
        {
        	return !(range.Min <= num && range.Max >= num);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <=(double num, RangeDouble range)
        {
        	// Compares with the lower bound only, so 1 <= [1, 3] is true and 2 <= [1, 3] is false.
        	return num <= range.Min;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >=(double num, RangeDouble range)
        {
        	// Compares with the upper bound only, so 3 >= [1, 3] is true.
        	return num >= range.Max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(double num, RangeDouble range)
        {
        	return num > range.Max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(double num, RangeDouble range)
        {
        	return num < range.Min;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator +(RangeDouble range, double num)
        {
        	return new RangeDouble(range.Min + num, range.Max + num);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator +(double num, RangeDouble range)
        {
        	return new RangeDouble(num + range.Min, num + range.Max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator +(RangeDouble r1, RangeDouble r2)
        {
        	// Adds bound to bound: [1, 2] + [10, 20] gives [11, 22].
        	return new RangeDouble(r1.Min + r2.Min, r1.Max + r2.Max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator -(RangeDouble range, double num)
        {
        	return new RangeDouble(range.Min - num, range.Max - num);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator -(double num, RangeDouble range)
        {
        	// Subtracting a range swaps its bounds so the result stays ordered: 10 - [2, 5] gives
        	// [5, 8].
        	return new RangeDouble(num - range.Max, num - range.Min);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator -(RangeDouble r1, RangeDouble r2)
        {
        	// Gives the widest spread of differences: [5, 8] - [1, 2] gives [3, 7].
        	return new RangeDouble(r1.Min - r2.Max, r1.Max - r2.Min);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator *(double scale, RangeDouble range)
        {
        	return range * scale;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator *(RangeDouble range, double scale)
        {
        	// A negative scale reverses the bounds: [1, 3] * -2 first gives [-2, -6], and FlipAuto
        	// turns that into [-6, -2].
        	RangeDouble result = new RangeDouble(range.Min * scale, range.Max * scale);
        	result.FlipAuto();
        	return result;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator *(RangeDouble r1, RangeDouble r2)
        {
        	// Takes the smallest and largest of the four corner products, so [-2, 3] * [4, 5]
        	// yields -8, -10, 12 and 15, giving [-10, 15].
        	return new RangeDouble(new double[] { r1.Min * r2.Min, r1.Min * r2.Max, r1.Max * r2.Min, r1.Max * r2.Max });
        }




        /*  Functions  */
        /**************************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double OutThrowException(double num)
        {
        	// Returns a clamped copy; num is passed by value, so the caller's variable is left
        	// unchanged.
        	OutThrowException(num, Min, Max);
        	Clip(ref num);
        	return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double OutThrowException(double num, string message)
        {
        	OutThrowException(num, Min, Max, message);
        	Clip(ref num);
        	return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutThrowException(double num, double min, double max)
        {
        	// A NaN num also fails the assertion, because every comparison with NaN is false.
        	System.Diagnostics.Debug.Assert(num >= min && num <= max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutThrowException(double num, double min, double max, string message)
        {
        	System.Diagnostics.Debug.Assert(num >= min && num <= max, message);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Clip(ref double num)
        {
        	return Clip(ref num, Min, Max);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Clip(ref double[] nums)
        {
        	return Clip(ref nums, Min, Max);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Clip(ref double num, double min, double max)
        {
        	// Returns true only when a bound replaced num; a NaN passes both tests unchanged and
        	// gives false.
        	if (num < min)
        	{
        	    num = min;
        	    return true;
        	}
        	else if (num > max)
        	{
        	    num = max;
        	    return true;
        	}
        	return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Clip(ref double[] nums, double min, double max)
        {
        	bool changed = false;
        	for (int i = 0; i < nums.Length; i++)
        	    changed |= Clip(ref nums[i], min, max);
        	return changed;
        }



        public double Delta
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Width of the interval: [2, 6] gives 4, and the full range overflows to positive
                // infinity.
                return Max - Min;
            }
        }


        public double Offset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Midpoint: [2, 6] gives 4, and the full range gives 0.
                return (Min + Max) / 2;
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
        public static explicit operator RangeDouble(RangeData range)
        {
        	return new RangeDouble(Convert.ToDouble(range.Min), Convert.ToDouble(range.Max));
        }

        /// Converts from a RangeInt32 Struct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator RangeDouble(RangeInt32 range)
        {
        	return new RangeDouble(range.Min, range.Max);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(Object val)
        {
        	// Compares the bounds exactly. For two ranges this method, not ==, is value equality,
        	// and GetHashCode hashes the same two fields so the two stay consistent.
        	return val is RangeDouble && ((RangeDouble)val).Min == Min && ((RangeDouble)val).Max == Max;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
        	return Min.GetHashCode() * 31 + Max.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
        	// Produces text such as "1.5 - 3", with numbers in the current culture's format.
        	return Min + " - " + Max;
        }
    }
}
