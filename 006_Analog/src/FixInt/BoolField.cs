using System;
using System.Globalization;

namespace Analog.FixInt
{
	#region BoolField
	/// <summary>
	/// A 1-bit field holding a bool. Its text form is "1" or "0".
	/// </summary>
	public class BoolField : BaseBitsField
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BoolField"/> class, cleared.
		/// </summary>
		/// <param name="name">The name.</param>
		public BoolField(string name) : base(name, 1)
		{
			_data = false;
		}

		/// <summary>
		/// Turns a bool, a number (non-zero is true) or a text ("1", "0", "true", "false") into a
		/// bool; null when it can't.
		/// </summary>
		private static object ToBool(object val)
		{
			string text = val as string;
			if (text != null)
			{
				text = text.Trim();
				bool b;
				if (text == "1" || text == "0")
					return text == "1";
				if (Boolean.TryParse(text, out b))
					return b;
				return null;
			}
			if (val is bool)
				return val;
			if (val is IConvertible)
				return Convert.ToDouble(val, CultureInfo.InvariantCulture) != 0;
			return null;
		}

		protected internal override void GetDataInWord()
		{
			word[wordEnd] = (bool)_data;
		}

		public override bool SetDataWithWord()
		{
			bool changed = word[wordEnd] != (bool)_data;
			_data = word[wordEnd];
			return changed;
		}

		public override bool PerformChange(object val, bool force, bool release)
		{
			object b = ToBool(val);
			if (b == null || _freeze)
			{
				OnDataReleased(EventArgs.Empty);
				return false;
			}
			bool changed = (bool)b != (bool)_data;
			if (changed || force)
			{
				_data = b;
				GetDataInWord();
				OnDataChanged(EventArgs.Empty);
			}
			if (release)
				OnDataReleased(EventArgs.Empty);
			return changed;
		}

		public override string DataString
		{
			get
			{
				return ToString(_defaultFormat, null);
			}
			set
			{
				PerformChange(value, false, _releaseOnChange);
			}
		}

		/// <summary>
		/// True when the bit equals PresetValue; setting true applies PresetValue.
		/// </summary>
		public override bool Preset
		{
			get
			{
				return _presetValue is bool && (bool)_presetValue == (bool)_data;
			}
			set
			{
				if (value && _presetValue != null)
					PerformChange(_presetValue, false, _releaseOnChange);
			}
		}

		public override string ToString(string format, IFormatProvider provider)
		{
			return (bool)_data ? "1" : "0";
		}

		protected internal override bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider)
		{
			int start = sourceOffset;
			while (start < source.Length && Char.IsWhiteSpace(source[start]))
				start++;
			int end = start;
			while (end < source.Length && Char.IsLetterOrDigit(source[end]))
				end++;
			object b = ToBool(source.Substring(start, end - start));
			if (b == null || _freeze)
				return false;
			_data = b;
			GetDataInWord();
			sourceOffset = end;
			return true;
		}
	}
	#endregion
}
