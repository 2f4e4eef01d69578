using System;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Analog.Data;



namespace Analog.Data
{
    /// <summary>
    /// Value type with copy semantics, the same as RangeInt32. default(RangeDouble) has Min and Max
    /// both 0.0.
    /// </summary>
    public struct RangeDouble
    {
        public double Min;
        public double Max;


        /*  Constructors  */
        /**********************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeDouble(bool fullRange) : this()
        {
        }

        /// <summary>
        /// The this() call zero-fills Min and Max first, as C# requires for struct constructors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeDouble(double min, double max) : this()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeDouble(double[] nums) : this()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Flip()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipInvert(double offset)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipAuto()
        {
        }



        /*  Operator overloadings  */
        /**************************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(double num, RangeDouble range)
        {
            return false;
        }


        /// <summary>
        /// Declared as a pair with ==, since C# rejects one without the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(double num, RangeDouble range)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <=(double num, RangeDouble range)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >=(double num, RangeDouble range)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(double num, RangeDouble range)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(double num, RangeDouble range)
        {
            return false;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator +(RangeDouble range, double num)
        {
            return new RangeDouble();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator +(double num, RangeDouble range)
        {
            return new RangeDouble();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator +(RangeDouble r1, RangeDouble r2)
        {
            return new RangeDouble();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator -(RangeDouble range, double num)
        {
            return new RangeDouble();
        }


        /// <summary>
        /// Declared separately from range - num because the operand order differs. The two may give
        /// different results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator -(double num, RangeDouble range)
        {
            return new RangeDouble();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator -(RangeDouble r1, RangeDouble r2)
        {
            return new RangeDouble();
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator *(double scale, RangeDouble range)
        {
            return new RangeDouble();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator *(RangeDouble range, double scale)
        {
            return new RangeDouble();
        }


        /// <summary>
        /// Range-by-range multiplication has no int counterpart taking a double, so both operands
        /// must already be RangeDouble.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeDouble operator *(RangeDouble r1, RangeDouble r2)
        {
            return new RangeDouble();
        }




        /*  Functions  */
        /**************************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double OutThrowException(double num)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double OutThrowException(double num, string message)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutThrowException(double num, double min, double max)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutThrowException(double num, double min, double max, string message)
        {
        }


        /// <summary>
        /// Takes num by ref, so the caller's variable is what gets updated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Clip(ref double num)
        {
            return false;
        }


        /// <summary>
        /// The array is passed by ref, so the caller's reference can be replaced, not only its
        /// elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Clip(ref double[] nums)
        {
            return false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Clip(ref double num, double min, double max)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Clip(ref double[] nums, double min, double max)
        {
            return false;
        }



        /// <summary>
        /// Delta and Offset are double here, unlike the int Delta of RangeInt32.
        /// </summary>
        public double Delta
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }


        public double Offset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }

        /// Sets the Min
        public int MinD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }



        /// Sets the Max
        public int MaxD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }


        /// Converts from a RangeData Struct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator RangeDouble(RangeData range)
        {
            return new RangeDouble();
        }

        /// Converts from a RangeInt32 Struct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator RangeDouble(RangeInt32 range)
        {
            return new RangeDouble();
        }


        /// <summary>
        /// Paired with the operators above. A boxed RangeDouble compared as Object goes through
        /// this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(Object val)
        {
            return false;
        }


        /// <summary>
        /// Equal ranges must hash alike for hashed collections to find them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
    }
}
