using System;
using System.Globalization;

namespace Analog.FixInt
{
	#region FixIntSize
	/// <summary>
	/// Format of a fixed-point number: integer width (sign bit included when signed) and fraction
	/// width. 1.15 is a signed 16-bit value from -1 to 1-2^-15.
	/// </summary>
	public struct FixIntSize
	{
		int _intWidth;
		int _fracWidth;
		bool _unsigned;

		/// <summary>
		/// A signed two's complement format.
		/// </summary>
		public FixIntSize(int intWidth, int fracWidth) : this(intWidth, fracWidth, true)
		{
		}

		public FixIntSize(int intWidth, int fracWidth, bool signed)
		{
			int bits = intWidth + fracWidth;
			if (intWidth < 0 || fracWidth < 0 || bits < 1 || bits > (signed ? 32 : 31))
				throw new ArgumentOutOfRangeException("intWidth", "Fixed-point format " + intWidth + "." + fracWidth + " does not fit 32 bits.");
			_intWidth = intWidth;
			_fracWidth = fracWidth;
			_unsigned = !signed;
		}

		public int BitsWidth
		{
			get { return _intWidth + _fracWidth; }
		}

		/// <summary>
		/// Bytes needed for one value.
		/// </summary>
		public int BytesCount
		{
			get { return (BitsWidth + 7) / 8; }
		}

		public int RawMin
		{
			get { return _unsigned ? 0 : (int)(-(1L << (BitsWidth - 1))); }
		}

		public int RawMax
		{
			get { return (int)((1L << (_unsigned ? BitsWidth : BitsWidth - 1)) - 1); }
		}

		/// <summary>
		/// Value of one raw step, 2^-FracWidth.
		/// </summary>
		public double Step
		{
			get { return 1.0 / (1L << _fracWidth); }
		}

		public double Min
		{
			get { return RawMin * Step; }
		}

		public double Max
		{
			get { return RawMax * Step; }
		}

		/// <summary>
		/// Cuts a value down to the raw step below it (two's complement truncation) and clips it to
		/// the format's range.
		/// </summary>
		public int Truncate(double val)
		{
			double raw = Math.Floor(val * (1L << _fracWidth));
			if (double.IsNaN(raw) || raw < RawMin)
				return RawMin;
			if (raw > RawMax)
				return RawMax;
			return (int)raw;
		}

		/// <summary>
		/// Takes the low BitsWidth bits of <paramref name="bits"/> as a raw value, sign extended when
		/// signed.
		/// </summary>
		public int FromBits(long bits)
		{
			int width = BitsWidth;
			long mask = (1L << width) - 1;
			bits &= mask;
			if (!_unsigned && (bits & (1L << (width - 1))) != 0)
				bits -= 1L << width;
			return (int)bits;
		}

		/// <summary>
		/// Writes a raw value as BytesCount bytes, most significant first. With signExtend the
		/// bits above BitsWidth repeat the sign; without it they are 0.
		/// </summary>
		public void GetBytes(int raw, byte[] destination, int offset, bool signExtend)
		{
			long bits = raw;
			if (!signExtend)
				bits &= (1L << BitsWidth) - 1;
			int count = BytesCount;
			for (int i = count - 1; i >= 0; i--, bits >>= 8)
				destination[offset + i] = (byte)bits;
		}

		/// <summary>
		/// Reads a raw value from BytesCount bytes, most significant first.
		/// </summary>
		public int SetBytes(byte[] source, int offset)
		{
			long bits = 0;
			int count = BytesCount;
			for (int i = 0; i < count; i++)
				bits = (bits << 8) | source[offset + i];
			return FromBits(bits);
		}

		public override string ToString()
		{
			return (_unsigned ? "u" : "") + _intWidth + "." + _fracWidth;
		}
	}
	#endregion

	#region FixInt32
	/// <summary>
	/// A fixed-point value of up to 32 bits: a raw integer and its <see cref="FixIntSize"/>.
	/// </summary>
	public class FixInt32
	{
		FixIntSize _size;
		int _raw;

		public FixInt32(FixIntSize size)
		{
			_size = size;
		}

		public FixInt32(int intWidth, int fracWidth) : this(new FixIntSize(intWidth, fracWidth))
		{
		}

		public FixIntSize Size
		{
			get { return _size; }
		}

		/// <summary>
		/// The raw integer. A value out of the format's range throws.
		/// </summary>
		public int Raw
		{
			get { return _raw; }
			set
			{
				if (value < _size.RawMin || value > _size.RawMax)
					throw new ArgumentOutOfRangeException("value", value, "Raw value out of range for " + _size);
				_raw = value;
			}
		}

		/// <summary>
		/// The value as a double; a value set is truncated to the raw step and clipped to the range.
		/// </summary>
		public double Value
		{
			get { return _raw * _size.Step; }
			set { _raw = _size.Truncate(value); }
		}

		/// <summary>
		/// The raw value as its BitsWidth bits (no sign extension).
		/// </summary>
		public int Bits
		{
			get { return (int)(_raw & ((1L << _size.BitsWidth) - 1)); }
			set { _raw = _size.FromBits(value); }
		}

		public void GetBytes(byte[] destination, int offset, bool signExtend)
		{
			_size.GetBytes(_raw, destination, offset, signExtend);
		}

		public void SetBytes(byte[] source, int offset)
		{
			_raw = _size.SetBytes(source, offset);
		}

		public FixInt32 Clone()
		{
			FixInt32 copy = new FixInt32(_size);
			copy._raw = _raw;
			return copy;
		}

		public override string ToString()
		{
			return Value.ToString(CultureInfo.InvariantCulture);
		}
	}
	#endregion

	#region FixInt32Array
	/// <summary>
	/// A row of fixed-point values sharing one <see cref="FixIntSize"/>.
	/// </summary>
	public class FixInt32Array
	{
		FixIntSize _size;
		int[] _raws;

		public FixInt32Array(FixIntSize size, int length)
		{
			_size = size;
			_raws = new int[length];
		}

		public FixIntSize Size
		{
			get { return _size; }
		}

		public int Length
		{
			get { return _raws.Length; }
		}

		/// <summary>
		/// Value at <paramref name="index"/>; a value set is truncated and clipped as in FixInt32.
		/// </summary>
		public double this[int index]
		{
			get { return _raws[index] * _size.Step; }
			set { _raws[index] = _size.Truncate(value); }
		}

		/// <summary>
		/// Writes the word at <paramref name="index"/> as BytesCount bytes, most significant first.
		/// </summary>
		public void GetBytes(byte[] destination, int offset, int index, bool signExtend)
		{
			_size.GetBytes(_raws[index], destination, offset, signExtend);
		}

		public void SetBytes(byte[] source, int offset, int index)
		{
			_raws[index] = _size.SetBytes(source, offset);
		}

		public FixInt32Array Clone()
		{
			FixInt32Array copy = new FixInt32Array(_size, _raws.Length);
			_raws.CopyTo(copy._raws, 0);
			return copy;
		}
	}
	#endregion
}
