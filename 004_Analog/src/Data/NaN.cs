using System;
using System.Globalization;

namespace Analog.Data
{
	/// <summary>
	/// Marks a UIData that holds no number. IsTrueData tells a NaN the user gave (the text
	/// strNaN) from a placeholder for a missing value.
	/// </summary>
	[Serializable()]
	public class NaN : IConvertible
	{
		public static string strNaN = "NaN";
		bool _isTrueData;

		public NaN()
		{
		}

		public NaN(bool isTrueData)
		{
			_isTrueData = isTrueData;
		}

		public bool IsTrueData
		{
			get { return _isTrueData; }
		}

		public override bool Equals(object obj)
		{
			return obj is NaN;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public override string ToString()
		{
			return strNaN;
		}

		#region IConvertible Members
		public TypeCode GetTypeCode()
		{
			return TypeCode.Object;
		}
		public string ToString(IFormatProvider provider)
		{
			return strNaN;
		}
		public double ToDouble(IFormatProvider provider)
		{
			return double.NaN;
		}
		public float ToSingle(IFormatProvider provider)
		{
			return float.NaN;
		}
		public object ToType(Type conversionType, IFormatProvider provider)
		{
			if (conversionType == typeof(double))
				return double.NaN;
			if (conversionType == typeof(float))
				return float.NaN;
			if (conversionType == typeof(string))
				return strNaN;
			if (conversionType.IsInstanceOfType(this))
				return this;
			throw new InvalidCastException(strNaN + " can't be converted to " + conversionType.Name);
		}
		public bool ToBoolean(IFormatProvider provider) { throw new InvalidCastException(); }
		public byte ToByte(IFormatProvider provider) { throw new InvalidCastException(); }
		public char ToChar(IFormatProvider provider) { throw new InvalidCastException(); }
		public DateTime ToDateTime(IFormatProvider provider) { throw new InvalidCastException(); }
		public decimal ToDecimal(IFormatProvider provider) { throw new InvalidCastException(); }
		public short ToInt16(IFormatProvider provider) { throw new InvalidCastException(); }
		public int ToInt32(IFormatProvider provider) { throw new InvalidCastException(); }
		public long ToInt64(IFormatProvider provider) { throw new InvalidCastException(); }
		public sbyte ToSByte(IFormatProvider provider) { throw new InvalidCastException(); }
		public ushort ToUInt16(IFormatProvider provider) { throw new InvalidCastException(); }
		public uint ToUInt32(IFormatProvider provider) { throw new InvalidCastException(); }
		public ulong ToUInt64(IFormatProvider provider) { throw new InvalidCastException(); }
		#endregion
	}

	/// <summary>
	/// Turns a value into text.
	/// </summary>
	public class Format : IFormattable
	{
		public static readonly Format Default = new Format(null);
		string _format;

		public Format(string format)
		{
			_format = format;
		}

		public string Convert(object data)
		{
			return Convert(data, _format, CultureInfo.CurrentCulture);
		}

		public string Convert(ref object data)
		{
			return Convert(data, _format, CultureInfo.CurrentCulture);
		}

		public string Convert(object data, string format, IFormatProvider provider)
		{
			if (data == null)
				return "";
			if (format == null || format.Length == 0)
				format = _format;
			if (data is IFormattable && format != null && format.Length > 0)
				return ((IFormattable)data).ToString(format, provider);
			if (data is IConvertible)
				return ((IConvertible)data).ToString(provider);
			return data.ToString();
		}

		/// <summary>
		/// The given format if there is one, else a plain format for ordinary magnitudes and an
		/// exponent format for very small or very large values.
		/// </summary>
		public static Format BestFormat(string format, ref double value)
		{
			if (format != null && format.Length > 0)
				return new Format(format);
			double abs = Math.Abs(value);
			if (abs == 0 || double.IsNaN(abs) || double.IsInfinity(abs) || (abs >= 1e-4 && abs < 1e9))
				return new Format("0.######");
			return new Format("0.####E+0");
		}

		public string ToString(string format, IFormatProvider provider)
		{
			return format != null ? format : (_format != null ? _format : "");
		}
	}

	/// <summary>
	/// Reads values from text, one token at a time.
	/// </summary>
	public class FromFormat
	{
		public static readonly FromFormat Default = new FromFormat();
		/// <summary>
		/// Given back when the end of the text is reached and that is allowed: a NaN that is no
		/// true data.
		/// </summary>
		public object defaultValue = new NaN();
		public const string RangeSeparator = "..";

		/// <summary>
		/// Reads the token at sourceOffset (leading blanks skipped) and moves sourceOffset past it.
		/// A token is NaN, true/false, an int, a double, a range "min..max" or else the text itself.
		/// At the end of the text it gives defaultValue and true if useEndOfString, else false.
		/// </summary>
		public bool Convert(ref string source, ref int sourceOffset, bool useEndOfString, out object data)
		{
			data = null;
			if (source == null)
				source = "";
			while (sourceOffset < source.Length && char.IsWhiteSpace(source[sourceOffset]))
				sourceOffset++;
			if (sourceOffset >= source.Length)
			{
				data = defaultValue;
				return useEndOfString;
			}
			int end = sourceOffset;
			while (end < source.Length && !char.IsWhiteSpace(source[end]))
				end++;
			string token = source.Substring(sourceOffset, end - sourceOffset);
			sourceOffset = end;
			int split = token.IndexOf(RangeSeparator);
			if (split > 0)
			{
				data = new RangeData(Parse(token.Substring(0, split)), Parse(token.Substring(split + RangeSeparator.Length)));
				return true;
			}
			data = Parse(token);
			return true;
		}

		static object Parse(string token)
		{
			int i;
			double d;
			bool b;
			if (string.Compare(token, NaN.strNaN, true) == 0)
				return new NaN(true);
			if (bool.TryParse(token, out b))
				return b;
			if (int.TryParse(token, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				return i;
			if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return d;
			return token;
		}
	}

	/// <summary>
	/// Texts shown to the user.
	/// </summary>
	public class LocaleSupport
	{
		public const string Preset = "Preset";

		public static string GetString(string key)
		{
			return key;
		}
	}

	/// <summary>
	/// Raised with UIData.DataChanged; Release tells that the change is final.
	/// </summary>
	public class DataChangedEventArgs : EventArgs
	{
		bool _release;

		public DataChangedEventArgs(bool release)
		{
			_release = release;
		}

		public bool Release
		{
			get { return _release; }
		}
	}

	/// <summary>
	/// A UIData could not be bound to a control.
	/// </summary>
	public class BindingException : Exception
	{
		public BindingException(object source, object ctrl, string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A form that holds UI data; UIDataNavigator walks its controls.
	/// </summary>
	public class UIForm : System.Windows.Forms.Form
	{
	}
}
