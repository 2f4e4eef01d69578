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
    /// <summary>
    /// Value type, so assignment and argument passing copy it. Calling Flip or setting MinD on a
    /// copy leaves the original unchanged, and default(RangeInt32) has Min and Max both 0.
    /// </summary>
    public struct RangeInt32
    {
        /// <summary>
        /// Public fields can be written in any order, so code reading the struct cannot assume Min
        /// is not greater than Max.
        /// </summary>
        public int Min;
        public int Max;


        /*  Constructors  */
        /**********************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeInt32(bool fullRange) : this()
        {
        }

        /// <summary>
        /// The this() call zero-fills every field before the body runs, which C# requires before a
        /// struct constructor may use its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeInt32(int min, int max) : this()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeInt32(int[] nums) : this()
        {
        }

        /// <summary>
        /// The int parameter types cap bitsWidth, and the limits must fit the int span given at the
        /// top of the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeInt32(bool signed, int bitsWidth) : this()
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Flip()
        {
            
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipInvert(int offset)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipAuto()
        {
        }



        /*  Operator overloadings  */
        /**************************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(RangeInt32 r1, RangeInt32 r2)
        {
            return false;
        }


        /// <summary>
        /// C# requires == and != to be declared as a pair, so changing one signature means changing
        /// the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(RangeInt32 r1, RangeInt32 r2)
        {
            return false;
        }



        /// <summary>
        /// Only the (int, range) order is declared, so range == 5 does not compile. Put the number
        /// on the left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(int num, RangeInt32 range)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(int num, RangeInt32 range)
        {
            return false;
        }

        /// <summary>
        /// &lt;= and &gt;=, like &lt; and &gt;, must be declared in pairs, so removing one breaks
        /// the build.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <=(int num, RangeInt32 range)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >=(int num, RangeInt32 range)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(int num, RangeInt32 range)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(int num, RangeInt32 range)
        {
            return false;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator +(RangeInt32 r1, RangeInt32 r2)
        {
            return new RangeInt32();
        }


        /// <summary>
        /// Only the (int, range) order exists for addition with a number. range + 5 has no matching
        /// overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator +(int num, RangeInt32 range)
        {
            return new RangeInt32();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator -(RangeInt32 r1, RangeInt32 r2)
        {
            return new RangeInt32();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(RangeInt32 range, int scale)
        {
            return new RangeInt32();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(int scale, RangeInt32 range)
        {
            return new RangeInt32();
        }



        /// <summary>
        /// The double overloads let a fractional scale such as 0.5 be passed without a cast. The
        /// int overloads above take whole factors only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(RangeInt32 range, double scale)
        {
            return new RangeInt32();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(double scale, RangeInt32 range)
        {
            return new RangeInt32();
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator *(RangeInt32 r1, RangeInt32 r2)
        {
            return new RangeInt32();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator %(RangeInt32 range, double divider)
        {
            return new RangeInt32();
        }

        /// <summary>
        /// C# requires the right-hand operand of a shift operator to be int, which fixes this
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator >>(RangeInt32 range, int num)
        {
            return new RangeInt32();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 operator <<(RangeInt32 range, int num)
        {
            return new RangeInt32();
        }



        /*  Functions  */
        /**************************/

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int OutThrowException(int num)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int OutThrowException(int num, string message)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutThrowException(int num, int min, int max)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutThrowException(int num, int min, int max, string message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutIndexThrowException(int num, int min, int max)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OutIndexThrowException(int num, int min, int max, string message)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OutShowMessage(int num)
        {
            return false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OutShowMessage(int num, string message)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OutShowMessage(int num, int min, int max)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OutShowMessage(int num, int min, int max, string message)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OutIndexShowMessage(int num, int min, int max)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool OutIndexShowMessage(int num, int min, int max, string message)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Clip(ref int num)
        {
            return false;
        }

        /// <summary>
        /// Passed by ref, so the caller's variable itself can be reassigned here, not just the
        /// array elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Clip(ref int[] nums)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Clip(ref int num, int min, int max)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Clip(ref int[] nums, int min, int max)
        {
            return false;
        }




        /// <summary>
        /// Length, Delta and Offset are read-only. Length and Delta are int, while Offset is
        /// double.
        /// </summary>
        public int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }



        public int Delta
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
            // Write-only, with no getter. Read Min directly.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }



        /// Sets the Max
        public int MaxD
        {
            // Write-only, with no getter. Read Max directly.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }


        /// Converts from a RangeData Struct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator RangeInt32(RangeData range)
        {
            return new RangeInt32();
        }


        /// Converts from a RangeDouble Struct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator RangeInt32(RangeDouble range)
        {
            return new RangeInt32();
        }


        /// <summary>
        /// Needed alongside the == overload. Without it the compiler warns, and a boxed range
        /// passed as Object goes through this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(Object val)
        {
            return false;
        }


        /// <summary>
        /// Must stay consistent with Equals. Equal ranges must produce the same hash, or dictionary
        /// and hashtable lookups fail.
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



        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(char bracket)
        {
            return null;
        }


        /// <summary>
        /// charToRemove is ref, so the caller's variable can be updated. Pass a variable, not a
        /// literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 ConvertFromString(string source, int sourceOffset, int charDepth, ref int charToRemove)
        {
            return new RangeInt32();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 ConvertFromString(string source, int sourceOffset, int charDepth, ref int charToRemove, RangeInt32 fullRange)
        {
            return new RangeInt32();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RangeInt32 ConvertFromString(char separator, string source, int sourceOffset, int charDepth, ref int charToRemove, RangeInt32 fullRange)
        {
            return new RangeInt32();
        }



        /// <summary>
        /// Private, so only members of this struct can reach it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RangeInt32 RangeFromWidth(bool signed, int bitsWidth)
        {
            return new RangeInt32();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public int BitsWidth()
        {
            return 0;
        }


        /// <summary>
        /// The static form takes explicit limits, so it works without a RangeInt32 instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int BitsWidth(int min, int max)
        {
            return 0;
        }
    }
}
