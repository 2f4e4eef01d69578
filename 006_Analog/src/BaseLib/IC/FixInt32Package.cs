using System;
using System.Collections.Generic;
using Analog.BaseLib;
using Analog.BaseLib.IC;
using Analog.FixInt;

namespace Analog.BaseLib.IC
{
    /// <summary>
    /// A Package specialised for a single fixed-point value, described by an integer width and a
    /// fraction width.
    /// </summary>
    public class FixInt32Package : Analog.BaseLib.IC.Package
    {
        //-------------------------------------------------------------------------------
        // ParameterName-specifying version of constructor.  Used to just pass foreBase instead of sender when it could simply accept null.
        /// <summary>Constructor for the FixInt32 Package data structure type that takes a parameter name, int width and int fractional width.</summary>
        /// <param name="sender">The initiator.</param>
        /// <param name="chip">The chip for whom this is being used.</param>
        /// <param name="parameterName">Name of parameter to see if there's an address in which to allow the inheritance of its defaults.</param>
        /// <param name="intWidth">The integer width.</param>
        /// <param name="fracWidth">The fractional width.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public FixInt32Package(object sender, object chip, string parameterName, int intWidth, int fracWidth) : base(sender, chip, parameterName)
        {
            fixInt = new FixInt32(intWidth, fracWidth);
            values = Values;
        }

        //-------------------------------------------------------------------------------
        // Address-specifying version of constructor.  Used to just pass foreBase instead of sender when it could simply accept null.
        /// <summary>Constructor for the FixInt32 package data structure type that takes an address, int width and int fractional width.</summary>
        /// <param name="sender">The initiator.</param>
        /// <param name="chip">The chip for whom this is being used.</param>
        /// <param name="address">Address (or offset from register base) of the parameter whose value we want to inherit.</param>
        /// <param name="intWidth">The integer width</param>
        /// <param name="fracWidth">The fractional width</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public FixInt32Package(object sender, object chip, UInt32 address, int intWidth, int fracWidth) : base(sender, chip, address)
        {
            fixInt = new FixInt32(intWidth, fracWidth);
            values = Values;
        }

        //-------------------------------------------------------------------------------
        /// <summary>Constructor for setting the FixInt32 to word-Length zero and the like, in the case of I don't know what I'm doing.</summary>
        /// <remarks>This has the context help filename for error help messages due to proper construction from parameter CrossReferencer.</remarks>
        /// <param name="parameterName">Name of parameter to see if there's an address in which to allow the inheritance of its defaults.</param>
        /// <param name="intWidth">The integer width.</param>
        /// <param name="fracWidth">The fractional width.</param>
        /// <param name="mode">Bit field width parameter as with the binary-field-specific F2.0 situation.</param>
        /// <param name="doubleval">The double value that goes into the enum output value.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public FixInt32Package(object sender, object chip, string parameterName, int intWidth, int fracWidth, int mode, double doubleval)
            : base(sender, chip, parameterName)
        {
            fixInt = new FixInt32(intWidth, fracWidth);
            this.mode = mode;
            DoubleValue = doubleval;
        }

        /// <summary>The value as the chip holds it.</summary>
        private FixInt32 fixInt;
        /// <summary>The value last asked for, before truncation.</summary>
        private double doubleValue;

        //-------------------------------------------------------------------------------
        /// <summary>Re-sign extends the FixInt32 object to the left when any text output value is too long for the associated register array.</summary>
        /// <param name="source">Parent space value that also gets passed to source of referenced bit fields.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public override void ChipCallback(byte[] source, int offsetSource, int atIndex)
        {
            fixInt.SetBytes(source, offsetSource);
            doubleValue = fixInt.Value;
            values = Values;
        }

        //-------------------------------------------------------------------------------
        /// <summary>Returns a copy of the value object.</summary>
        public FixInt32 FixInt
        {
            // Documented as returning a copy, so changing the returned object is not expected to
            // affect this package.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return fixInt.Clone();
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Returns the greatest number that CAN be represented.</summary>
        public double Max
        {
            // Max and Min depend only on the integer and fraction widths. For example, a signed
            // value with 1 integer bit and 15 fraction bits covers −1 up to 1 − 2^−15.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return fixInt.Size.Max;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Returns the smallest number that CAN be represented.</summary>
        public double Min
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return fixInt.Size.Min;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Returns what the number of the ObjectValue actually has in it.</summary>
        public double TruncatedValue
        {
            // TruncatedValue gives the value the device can actually hold after cutting to the
            // fraction width. It can differ from DoubleValue by less than one step of
            // 2^−fracWidth.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return fixInt.Value;
            }
        }

        //-------------------------------------------------------------------------------
        // Accessor method for the double value, which is valTrunc in its proper
        //  double representation instead of the string version (that was TruncatedValue).
        /// <summary>Accessor for the FixInt32's value.</summary>
        public double DoubleValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return doubleValue;
            }

            // A value set here is the requested value. What is stored on the chip is limited to
            // the range from Min to Max and to the step size of the widths.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            set
            {
                doubleValue = value;
                fixInt.Value = value;
                values = Values;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Values accessor get or set.</summary>
        public byte[] Values
        {
            // The bytes returned here are the ones written to or read from the device, so their
            // length and order must match what ChipCallback takes in.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                byte[] bytes = new byte[fixInt.Size.BytesCount];
                fixInt.GetBytes(bytes, 0, true);
                return bytes;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            set
            {
                ChipCallback(value, 0, 0);
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Values accessor get.</summary>
        /// <remarks>Returns the bytes as if no sign extension occurred. Probably should be done some other better way.</remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public byte[] GetValuesNoSignExtended()
        {
            // Unlike Values, these bytes have no sign extension into the upper bits. Use them
            // where the raw register bits are needed.
            byte[] bytes = new byte[fixInt.Size.BytesCount];
            fixInt.GetBytes(bytes, 0, false);
            return bytes;
        }
    }
}
namespace Analog.BaseLib.IC
{
    #region class FixInt32ArrayPackage
    /// <summary>Derived from a Analog.BaseLib.IC.Package, a generic package for array or 
    /// multi-word entities - what we call FixInt32 in this case - than can chop data up and down.</summary>
    /// <remarks> Intended as a tool for clumsy users of the software to help them obtain registers.
    /// They may prefer array searching, binary searching or string searching (String[] addresses), especially if 
    /// they don't realize that all besides this FixIntDP are derived from List of registers.</remarks>
    public class FixInt32ArrayPackage : Analog.BaseLib.IC.Package
    {
        #region constructors for ParameterName and address - forwarding directly to the Package base class constructors.
        //-------------------------------------------------------------------------------
        /// <summary> String-version constructor of FixInt32ArrayPackage. </summary>
        /// <param name="sender">The initiator.</param>
        /// <param name="chip">The chip for whom this is being used.</param>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="intWidth">The integer width.</param>
        /// <param name="fracWidth">The fractional width</param>
        /// <param name="numWord">Number of words</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public FixInt32ArrayPackage(object sender, object chip, String parameterName, int intWidth, int fracWidth, int numWord)
            : base(sender, chip, parameterName)
        {
            Init(intWidth, fracWidth, numWord);
        }

        //-------------------------------------------------------------------------------
        /// <summary> Address (or offset from register base) version constructor of FixInt32ArrayPackage. </summary>
        /// <param name="sender">The initiator.</param>
        /// <param name="chip">The chip for whom this is being used.</param>
        /// <param name="address">Address (or offset from register base) of the parameter whose value we want to inherit.</param>
        /// <param name="intWidth">The integer width.</param>
        /// <param name="fracWidth">The fractional width.</param>
        /// <param name="numWord">Number of words</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public FixInt32ArrayPackage(object sender, object chip, UInt32 address, int intWidth, int fracWidth, int numWord)
            : base(sender, chip, address)
        {
            Init(intWidth, fracWidth, numWord);
        }
        #endregion

        /// <summary>The values as the chip holds them.</summary>
        private FixInt32Array fixArray;
        /// <summary>The values last asked for, before truncation.</summary>
        private double[] doubleValues;

        private void Init(int intWidth, int fracWidth, int numWord)
        {
            fixArray = new FixInt32Array(new FixIntSize(intWidth, fracWidth), numWord);
            doubleValues = new double[numWord];
            values = new byte[fixArray.Size.BytesCount * numWord];
        }

        /// <summary>Brings the package bytes (values) up to date with word <paramref name="index"/>.</summary>
        private void UpdateValues(int index)
        {
            fixArray.GetBytes(values, index * fixArray.Size.BytesCount, index, true);
            doubleValues[index] = fixArray[index];
        }

        //-------------------------------------------------------------------------------
        /// <summary>Re-direct to SetBytes.</summary>
        /// <param name="offsetSource">Grab your value from this offset forward.</param>
        /// <param name="source">Parent space value that also gets passed to source of referenced bit fields.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public override void ChipCallback(byte[] source, int offsetSource, int atIndex)
        {
            SetBytes(source, offsetSource, atIndex);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Sets the bytes from the data FixInt32Array and must coordinate with the source.</summary>
        /// <param name="source">Array containing the bytes that will make up the data.</param>
        /// <param name="offsetSource">Grab your value from this offset forward.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public void SetBytes(byte[] source, int offsetSource, int atIndex)
        {
            // Words from atIndex on, as many as the source holds.
            int count = fixArray.Size.BytesCount;
            for (int i = atIndex; i < fixArray.Length && offsetSource + count <= source.Length; i++, offsetSource += count)
                SetBytesFor1Word(source, offsetSource, i);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Gets bytes from the value FixInt32Array.</summary>
        /// <remarks> This ended up not being as useful as I'd hoped.</remarks>
        /// <param name="destination">Array that will contain the bytes that made up the data.</param>
        /// <param name="offsetDestination">Parent space value that also gets passed to source of referenced bit fields.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public void GetBytes(ref byte[] destination, int offsetDestination, int atIndex)
        {
            // Words from atIndex to the end.
            int count = fixArray.Size.BytesCount;
            for (int i = atIndex; i < fixArray.Length; i++, offsetDestination += count)
                GetBytesFor1Word(ref destination, offsetDestination, i);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Sets the bytes from the data FixInt32Array and must coordinate with the source.</summary>
        /// <param name="source">Array containing the bytes that will make up the data.</param>
        /// <param name="offsetSource">Grab your value from this offset forward.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public void SetBytesFor1Word(byte[] source, int offsetSource, int atIndex)
        {
            fixArray.SetBytes(source, offsetSource, atIndex);
            UpdateValues(atIndex);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Gets bytes from the value FixInt32Array.</summary>
        /// <remarks> This ended up not being as useful as I'd hoped.</remarks>
        /// <param name="destination">Array that will contain the bytes that made up the data.</param>
        /// <param name="offsetDestination">Parent space value that also gets passed to source of referenced bit fields.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public void GetBytesFor1Word(ref byte[] destination, int offsetDestination, int atIndex)
        {
            int count = fixArray.Size.BytesCount;
            if (destination == null || destination.Length < offsetDestination + count)
                Array.Resize(ref destination, offsetDestination + count);
            fixArray.GetBytes(destination, offsetDestination, atIndex, true);
        }
        //-------------------------------------------------------------------------------
        /// <summary>Indexer.</summary>
        /// <param name="index">Index number that points to a location in the register array.</param>
        /// <returns>Value of the FixInt32Array at that index specifying the array entry.</returns>
        public virtual double this[int index]
        {
            // The index picks one word of the array. Together with numWord from the constructor,
            // it sets which slice of the device bytes is read or written.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return fixArray[index];
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            set
            {
                fixArray[index] = value;
                UpdateValues(index);
                doubleValues[index] = value;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Returns a copy of the FixInt32Array object.</summary>
        public FixInt32Array FixIntArray
        {
            // Documented as a copy, so editing the returned array object does not write back to
            // this package.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return fixArray.Clone();
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Returns the greatest number that CAN be represented.</summary>
        public double Max
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return fixArray.Size.Max;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Returns the smallest number that CAN be represented.</summary>
        public double Min
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return fixArray.Size.Min;
            }
        }

        //-------------------------------------------------------------------------------
        // Accessor method for the double values, which is valTrunc for each respective element within the total array,
        // in its proper double array representation instead of the string representation.
        /// <summary>Accessor for the FixInt32Array's value as a double array.</summary>
        public double[] TruncatedValues
        {
            // Each element is that word's value after truncation to the fraction width, as the
            // device holds it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                double[] truncated = new double[fixArray.Length];
                for (int i = 0; i < truncated.Length; i++)
                    truncated[i] = fixArray[i];
                return truncated;
            }
        }

        //-------------------------------------------------------------------------------
        // Accessor method for the double values, which is exactly each array FixInt32 element's double value.
        /// <summary>Accessor for the FixInt32Array's value as a double array.</summary>
        public double[] DoubleValues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return (double[])doubleValues.Clone();
            }

            // The values set here are held as one double per word. The number of elements is
            // expected to match numWord.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            set
            {
                for (int i = 0; i < value.Length && i < fixArray.Length; i++)
                    this[i] = value[i];
            }
        }
    }
    #endregion
}
