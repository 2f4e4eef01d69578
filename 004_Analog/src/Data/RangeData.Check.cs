using System;
using System.Collections;

namespace Analog.Data
{
    public partial struct RangeData
    {
        /// <summary>
        /// Builds a range from a parsed value: a RangeData (or RangeInt32, RangeDouble) gives its
        /// bounds, any other value becomes Min. A missing bound takes the default given.
        /// </summary>
        public RangeData(object range, object defaultMin, object defaultMax)
        {
            _minExclusive = false;
            if (defaultMin is NaN) defaultMin = null;
            if (defaultMax is NaN) defaultMax = null;
            if (range is RangeInt32)
                range = (RangeData)(RangeInt32)range;
            else if (range is RangeDouble)
                range = (RangeData)(RangeDouble)range;
            if (range is RangeData)
            {
                this.Min = ((RangeData)range).Min ?? defaultMin;
                this.Max = ((RangeData)range).Max ?? defaultMax;
            }
            else
            {
                this.Min = range ?? defaultMin;
                this.Max = defaultMax;
            }
        }

        /// <summary>
        /// Whether Min itself belongs to the range. Max always does.
        /// </summary>
        public bool IsMinInclusive
        {
            get { return !_minExclusive; }
            set { _minExclusive = !value; }
        }

        /// <summary>
        /// True when no bound is set (default(RangeData)).
        /// </summary>
        public bool IsEmpty
        {
            get { return this.Min == null && this.Max == null; }
        }

        /// <summary>
        /// True when val lies in the range. A null bound leaves that side open; numbers of other
        /// types than a bound are compared as double, and text that is no number lies outside.
        /// </summary>
        public bool InRange(object val)
        {
            double d;
            if (val is string && !((this.Min ?? this.Max) is string) && !double.TryParse((string)val, out d))
                return false;
            if (this.Min != null)
            {
                int c = CompareBound(this.Min, val);
                if (c > 0 || (c == 0 && _minExclusive))
                    return false;
            }
            if (this.Max != null && CompareBound(this.Max, val) < 0)
                return false;
            return true;
        }

        static int CompareBound(object bound, object val)
        {
            if (val != null && val.GetType() != bound.GetType() && val is IConvertible && bound is IConvertible)
                return Convert.ToDouble(bound).CompareTo(Convert.ToDouble(val));
            return Comparer.Default.Compare(bound, val);
        }
    }
}
