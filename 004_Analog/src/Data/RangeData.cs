/*
 * Holds an inclusive range as two boxed bounds, and compares, checks and clips values against it
 * through Comparer.Default. Bounds and tested values must therefore be mutually comparable. Each
 * comparison operator takes a value on the left and a range on the right, and reports where that
 * value lies relative to the bounds. The OutThrowException overloads assert a value in debug
 * builds and then pass it through Clip, which swaps an out-of-range value for the nearer bound.
 * Int32 and double ranges convert implicitly into this type.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace Analog.Data
{
    public partial struct RangeData
    {
        /// <summary>
        /// Comparer.Default throws if the types do not match, such as a boxed int bound tested
        /// against a boxed double.
        /// </summary>
        public object Min, Max;
        // False by default, so a range is inclusive at both ends unless told otherwise.
        bool _minExclusive;

        // With normal constructors now all the fields of a Range data struct member
        // variable are set correctly.
        public RangeData(object min, object max) : this()
        {
            // In debug builds a reversed pair such as (10, 0) stops here.
            Debug.Assert(Comparer.Default.Compare(min, max) <= 0);
            // Chaining to this() has already zeroed every field, including _minExclusive.
            this.Min = min;
            this.Max = max;
        }

        /// <summary>
        /// True when num lies within Min..Max inclusive; with 0..10, both 0 and 10 match but 11
        /// does not.
        /// </summary>
        public static bool operator ==(object num, RangeData range)
        {
            return Comparer.Default.Compare(range.Min, num) <= 0 &&
                   Comparer.Default.Compare(range.Max, num) >= 0;
        }
        /// <summary>
        /// The exact negation of ==.
        /// </summary>
        public static bool operator !=(object num, RangeData range)
        {
            return !(Comparer.Default.Compare(range.Min, num) <= 0 &&
                     Comparer.Default.Compare(range.Max, num) >= 0);
        }
        /// <summary>
        /// True when num is at or below Min, so with 0..10, both 0 and -1 give true while 1 gives
        /// false.
        /// </summary>
        public static bool operator <=(object num, RangeData range)
        {
            return Comparer.Default.Compare(range.Min, num) >= 0;
        }
        /// <summary>
        /// True when num is at or above Max.
        /// </summary>
        public static bool operator >=(object num, RangeData range)
        {
            return Comparer.Default.Compare(range.Max, num) <= 0;
        }
        /// <summary>
        /// Strict form: true only when num lies beyond Max.
        /// </summary>
        public static bool operator >(object num, RangeData range)
        {
            return Comparer.Default.Compare(range.Max, num) < 0;
        }
        public static bool operator <(object num, RangeData range)
        {
            // Strict form: true only when num lies below Min.
            return Comparer.Default.Compare(range.Min, num) > 0;
        }

        // Replaces 'value' input with closest point within the range.
        public object OutThrowException(object num)
        {
            // The assertion runs only in debug builds; the value is then clipped in every build.
            OutThrowException(num, this.Min, this.Max);

            // Clip needs a ref variable; this local receives the nearer bound when num is out of
            // range.
            object clipped = num;
            this.Clip(ref clipped);
            return clipped;
        }
        public object OutThrowException(object num, string message)
        {
            OutThrowException(num, this.Min, this.Max, message);

            object clipped = num;
            this.Clip(ref clipped);
            return clipped;
        }

        /// <summary>
        /// Asserts min &lt;= num &lt;= max, with both ends inclusive.
        /// </summary>
        public static void OutThrowException(object num, object min, object max)
        {
            Debug.Assert(Comparer.Default.Compare(num, min) >= 0 &&
                         Comparer.Default.Compare(num, max) <= 0);
        }
        public static void OutThrowException(object num, object min,
                                             object max, string message)
        {
            Debug.Assert(Comparer.Default.Compare(num, min) >= 0 &&
                         Comparer.Default.Compare(num, max) <= 0, message);
        }

        /// <summary>
        /// The upper bound is exclusive, like an array index: with min 0 and max 5, the value 4
        /// passes and 5 fails.
        /// </summary>
        public static void OutIndexThrowException(object num, object min, object max)
        {
            Debug.Assert(Comparer.Default.Compare(num, min) >= 0 &&
                         Comparer.Default.Compare(num, max) < 0);
        }
        public static void OutIndexThrowException(object num, object min,
                                                  object max, string message)
        {
            Debug.Assert(Comparer.Default.Compare(num, min) >= 0 &&
                         Comparer.Default.Compare(num, max) < 0, message);
        }

        // Replaces 'value' input with closest point within the range.
        public bool Clip(ref object num)
        {
            // With 0..10, -3 becomes 0 and returns true, while 7 is left as it is and returns
            // false.
            if (Comparer.Default.Compare(num, this.Min) < 0)
            {
                num = this.Min;
                return true;
            }
            else if (Comparer.Default.Compare(num, this.Max) > 0)
            {
                num = this.Max;
                return true;
            }
            return false;
        }
        public bool Clip(ref object[] nums)
        {
            bool changed = false;

            // Elements are replaced in place: 0..10 turns {-3, 4, 12} into {0, 4, 10} and returns
            // true.
            for (int i = 0; i < nums.Length; i++)
                if (Comparer.Default.Compare(nums[i], this.Max) > 0)
                {
                    nums[i] = this.Max;
                    changed = true;
                }
                else if (Comparer.Default.Compare(nums[i], this.Min) < 0)
                {
                    nums[i] = this.Min;
                    changed = true;
                }

            return changed;
        }
        public static bool Clip(ref object num, object min, object max)
        {
            // Same as the instance version with explicit bounds, plus a bound-order check in debug
            // builds.
            Debug.Assert(Comparer.Default.Compare(min, max) <= 0);

            if (Comparer.Default.Compare(num, min) < 0)
            {
                num = min;
                return true;
            }
            else if (Comparer.Default.Compare(num, max) > 0)
            {
                num = max;
                return true;
            }
            return false;
        }
        public static bool Clip(ref object[] nums, object min, object max)
        {
            Debug.Assert(Comparer.Default.Compare(min, max) <= 0);
            bool changed = false;

            for (int i = 0; i < nums.Length; i++)
                if (Comparer.Default.Compare(nums[i], max) > 0)
                {
                    nums[i] = max;
                    changed = true;
                }
                else if (Comparer.Default.Compare(nums[i], min) < 0)
                {
                    nums[i] = min;
                    changed = true;
                }

            return changed;
        }

        public static implicit operator RangeData(RangeInt32 range)
        {
            // Int32 bounds stay boxed ints, so they compare with int data.
            return new RangeData(range.Min, range.Max);
        }
        /// <summary>
        /// Same conversion for double bounds, which then compare only with double values.
        /// </summary>
        public static implicit operator RangeData(RangeDouble range)
        {
            return new RangeData(range.Min, range.Max);
        }

        public override bool Equals(object val)
        {
            // Any value that is not a RangeData, null included, is unequal.
            if (!(val is RangeData))
                return false;
            // Object.Equals on boxed bounds also compares their types, so an int range 0..10
            // differs from a double range 0..10; _minExclusive takes no part.
            return Object.Equals(this.Min, ((RangeData)val).Min) &&
                   Object.Equals(this.Max, ((RangeData)val).Max);
        }

        // Get a hash code so array functions will work.
        /// <summary>
        /// Serves as a hash function for a particular type, suitable for use in hashing
        /// algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // A constant hash keeps equal ranges hashing alike, and hashed collections then rely
            // on Equals to tell ranges apart.
            return 0;
        }

        public override string ToString()
        {
            // A range 0..10 gives "0 - 10".
            return this.Min + " - " + this.Max;
        }
    }
}
