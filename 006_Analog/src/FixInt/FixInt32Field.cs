using System;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Analog;
using Analog.Data;
using Analog.Utility;

namespace Analog.FixInt
{
	#region FixInt32Field
	/// <summary>
	/// Bits field holding fixed-width integer data of up to 32 bits.
	/// FixInt32 class also supply a quick-accessing int-type data property, getting
	/// and setting int data directly.
	/// </summary>
	public class FixInt32Field : BaseBitsField
	{
		#region Field Variable
		/// <summary>
		/// The fix int data.
		/// </summary>
		private FixInt32 fixData;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public FixInt32Field(string name)
		{
			_name = name;
			Init(32, new FixInt32(new FixIntSize(32, 0)));
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fixSize">Size of the fix.</param>
		public FixInt32Field(string name, FixIntSize fixSize)
		{
			_name = name;
			Init(fixSize.BitsWidth, new FixInt32(fixSize));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fixInt">The fix int.</param>
		public FixInt32Field(string name, FixInt32 fixInt)
		{
			_name = name;
			Init(fixInt.Size.BitsWidth, fixInt.Clone());
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="bitsWidth">Width of the bits.</param>
		/// <param name="fixSize">Size of the fix.</param>
		public FixInt32Field(string name, int bitsWidth, FixIntSize fixSize)
		{
			_name = name;
			Init(bitsWidth, new FixInt32(fixSize));
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="bitsWidth">Width of the bits.</param>
		/// <param name="fixInt">The fix int.</param>
		public FixInt32Field(string name, int bitsWidth, FixInt32 fixInt)
		{
			_name = name;
			Init(bitsWidth, fixInt.Clone());
		}

		/// <summary>
		/// Inits the specified bits width.
		/// </summary>
		/// <param name="bitsWidth">Width of the bits.</param>
		/// <param name="fixInt">The fix int.</param>
		protected internal virtual void Init(int bitsWidth, FixInt32 fixInt)
		{
			InitWidth(bitsWidth, 32);
			fixData = fixInt;
			_data = fixData.Value;
			GetDataInWord();
		}

		/// <summary>
		/// Reads a number from <paramref name="source"/> at <paramref name="offset"/>, skipping
		/// leading blanks, and moves the offset past it.
		/// </summary>
		private static bool ParseNumber(string source, ref int offset, IFormatProvider provider, out double val)
		{
			val = 0;
			if (source == null)
				return false;
			int start = offset;
			while (start < source.Length && Char.IsWhiteSpace(source[start]))
				start++;
			int end = start;
			while (end < source.Length && (Char.IsLetterOrDigit(source[end]) || "+-.,".IndexOf(source[end]) >= 0))
				end++;
			if (end == start || !Double.TryParse(source.Substring(start, end - start), NumberStyles.Float,
				provider != null ? provider : CultureInfo.InvariantCulture, out val))
				return false;
			offset = end;
			return true;
		}
		#endregion

		#region CheckSet
		/// <summary>
		/// Checks the set using specified decimal value.
		/// </summary>
		/// <param name="val">The val.</param>
		/// <returns></returns>
		protected internal virtual bool CheckSet(decimal val)
		{
			// The decimal form avoids rounding error in the range check.
			return CheckSet((double)val);
		}

		/// <summary>
		/// Checks the set.
		/// </summary>
		/// <param name="val">The val.</param>
		/// <returns></returns>
		protected internal virtual bool CheckSet(int val)
		{
			// An int is checked directly against the fixed-point raw range.
			FixIntSize size = fixData.Size;
			return val >= size.RawMin && val <= size.RawMax && CheckSet(val * size.Step);
		}

		/// <summary>
		/// Checks the set.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns></returns>
		protected internal virtual bool CheckSet(string source)
		{
			// The text is parsed first and then checked as a number.
			int offset = 0;
			double val;
			return ParseNumber(source, ref offset, null, out val) && CheckSet(val);
		}

		/// <summary>
		/// Checks the set.
		/// </summary>
		/// <param name="val">The Value in double.</param>
		/// <returns></returns>
		protected internal virtual bool CheckSet(double val)
		{
			// A double may carry more precision than the fixed size can hold; see DataTruncated.
			RangeDouble range = Range;
			return !_freeze && val >= range.Min && val <= range.Max;
		}
		#endregion

		#region SetIntData
		/// <summary>
		/// Performs the change.
		/// </summary>
		/// <param name="val">The val.</param>
		/// <param name="force">if set to <c>true</c> [force].</param>
		/// <param name="release">if set to <c>true</c> [release].</param>
		/// <returns></returns>
		public override bool PerformChange(object val, bool force, bool release)
		{
			// val may be a number or a string; force and release behave as they do in the base
			// field. An int is taken as the raw value.
			bool ok;
			int raw;
			if (val is int)
			{
				raw = (int)val;
				ok = CheckSet(raw);
			}
			else
			{
				double dval = 0;
				int offset = 0;
				if (val is string)
					ok = ParseNumber((string)val, ref offset, null, out dval) && CheckSet(dval);
				else
				{
					dval = val is FixInt32 ? ((FixInt32)val).Value : Convert.ToDouble(val, CultureInfo.InvariantCulture);
					ok = CheckSet(dval);
				}
				raw = fixData.Size.Truncate(dval);
			}
			if (!ok)
			{
				OnDataReleased(EventArgs.Empty);
				return false;
			}
			bool changed = raw != fixData.Raw;
			if (changed || force)
			{
				fixData.Raw = raw;
				_data = fixData.Value;
				GetDataInWord();
				OnDataChanged(EventArgs.Empty);
			}
			if (release)
				OnDataReleased(EventArgs.Empty);
			return changed;
		}

		/// <summary>
		/// Gets the data in word.
		/// </summary>
		protected internal override void GetDataInWord()
		{
			int lsb = wordEnd - _bitsWidth + 1;
			int bits = fixData.Bits;
			for (int i = 0; i < _bitsWidth; i++)
				word[lsb + i] = ((bits >> i) & 1) != 0;
		}

		/// <summary>
		/// Sets the data with word.
		/// </summary>
		/// <returns></returns>
		public override bool SetDataWithWord()
		{
			// Returns whether reading the parent word changed fixData.
			int lsb = wordEnd - _bitsWidth + 1;
			long bits = 0;
			for (int i = 0; i < _bitsWidth; i++)
				if (word[lsb + i])
					bits |= 1L << i;
			int raw = fixData.Size.FromBits(bits);
			bool changed = raw != fixData.Raw;
			fixData.Raw = raw;
			_data = fixData.Value;
			return changed;
		}
		#endregion
		#region SpecMethods
		/// <summary>
		/// Binds the data decimal.
		/// </summary>
		/// <param name="upDown">The up down.</param>
		/// <returns></returns>
		public EventHandler BindDataDecimal(NumericUpDown upDown)
		{
			// Binds through DataDecimal, since NumericUpDown.Value is a decimal.
			return Bind(upDown, "Value", "DataDecimal");
		}
		#endregion
		#region ProperTies

		/// <summary>
		/// Gets or sets the data in integer form.
		/// </summary>
		/// <value>The fix data int.</value>
		public int FixDataInt
		{
			get
			{
				// The raw integer form, with no fixed-point scaling.
				return fixData.Raw;
			}
			set
			{
				PerformChange(value, true, false);
			}
		}

		/// <summary>
		/// Gets or sets the truncated data in double form.
		/// </summary>
		/// <value>The truncated data.</value>
		private double DataTruncated
		{
			get
			{
				// The double value cut down to what the fixed size can represent.
				return fixData.Value;
			}
			set
			{
				PerformChange(value, true, false);
			}
		}

		/// <summary>
		/// Gets or sets the data in decimal form.
		/// </summary>
		/// <value>The data decimal.</value>
		public decimal DataDecimal
		{
			get
			{
				// The decimal form of Data, for controls that need exact decimals.
				return (decimal)fixData.Value;
			}
			set
			{
				PerformChange(value, true, false);
			}
		}

		/// <summary>
		/// double Gets or sets the data of R/W Register in double form.
		/// </summary>
		/// <value>The data.</value>
		public double Data
		{
			get
			{
				// This hides the base object Data with a double.
				return fixData.Value;
			}
			set
			{
				PerformChange(value, true, false);
			}
		}
		
		/// <summary>
		/// Gets or sets the range of the <see cref="Data"/>.
		/// </summary>
		/// <value>The range of the data.</value>
		public RangeDouble Range
		{
			// This hides the base RangeData with a RangeDouble in Data units.
			set
			{
				_range = new RangeData(value.Min, value.Max);
			}
			get
			{
				// The bounds are in the same units as Data, not in raw integer units.
				RangeDouble range;
				if (_range.Min != null && _range.Max != null)
				{
					range.Min = Convert.ToDouble(_range.Min);
					range.Max = Convert.ToDouble(_range.Max);
				}
				else
				{
					range.Min = fixData.Size.Min;
					range.Max = fixData.Size.Max;
				}
				return range;
			}
		}

		/// <summary>
		/// Gets or sets string Format of the <see cref="Data"/>.
		/// </summary>
		/// <value>The string data of the reg instance.</value>
		public override string DataString
		{
			get
			{
				// The text uses DefaultFormat and is parsed back by ConvertFromString.
				return ToString(_defaultFormat, null);
			}
			set
			{
				PerformChange(value, false, _releaseOnChange);
			}
		}
		/// <summary>
		/// Gets or sets preset value for property <see cref="Data"/>.
		/// </summary>
		/// <value>The preset value.</value>
		public virtual double PresetValue
		{
			get
			{
				// Given in the same double units as Data.
				return _presetValue is double ? (double)_presetValue : 0d;
			}
			set
			{
				_presetValue = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether R/W Register is preset.
		/// </summary>
		/// <value><c>true</c> if preset; otherwise, <c>false</c>.</value>
		public override bool Preset
		{
			get
			{
				// True when Data equals PresetValue.
				return _presetValue is double && fixData.Raw == fixData.Size.Truncate((double)_presetValue);
			}
			set
			{
				if (value && _presetValue != null)
					PerformChange(_presetValue, false, _releaseOnChange);
			}
		}

		/// <summary>
		/// Gets the type of the FixIntSize of this instance.
		/// </summary>
		/// <value>The type of the FixIntSize.</value>
		public FixIntSize FixSize
		{
			get
			{
				// FixSize is fixed at construction and has no setter.
				return fixData.Size;
			}
		}
		#endregion

		#region IFormatString
		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="format">The format string that specifies how to format.</param>
		/// <param name="provider">Reserved format provider for supporting additional format rule.</param>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
		public override string ToString(string format, IFormatProvider provider)
		{
			// Formats the double data; format overrides DefaultFormat.
			if (format == null)
				format = _defaultFormat != null ? _defaultFormat : "R";
			return fixData.Value.ToString(format, provider != null ? provider : CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts the string to this type instance.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="sourceOffset">The source offset.</param>
		/// <param name="provider">The provider.</param>
		/// <returns>true source is converted</returns>
		protected internal override bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider)
		{
			// Parses a number from source at sourceOffset and moves the offset past it.
			int offset = sourceOffset;
			double val;
			if (!ParseNumber(source, ref offset, provider, out val) || !CheckSet(val))
				return false;
			fixData.Value = val;
			_data = fixData.Value;
			GetDataInWord();
			sourceOffset = offset;
			return true;
		}
		#endregion
		#region IComparable methods


        /// <summary>Compares the data.</summary>
        /// <returns>Greater than 0 if the data is greater, 0 if equal, less than 0 if less.</returns>
        /// <param name="y">The value to be compared.</param>
		public override int CompareToData(object y)
		{
			// y is changed into this field's numeric form before it is compared with Data.
			return fixData.Value.CompareTo(Convert.ToDouble(y, CultureInfo.InvariantCulture));
		}
		#endregion
	}
	#endregion
}
