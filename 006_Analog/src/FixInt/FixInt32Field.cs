using System;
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
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fixSize">Size of the fix.</param>
		public FixInt32Field(string name, FixIntSize fixSize)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fixInt">The fix int.</param>
		public FixInt32Field(string name, FixInt32 fixInt)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="bitsWidth">Width of the bits.</param>
		/// <param name="fixSize">Size of the fix.</param>
		public FixInt32Field(string name, int bitsWidth, FixIntSize fixSize)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="FixInt32Field"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="bitsWidth">Width of the bits.</param>
		/// <param name="fixInt">The fix int.</param>
		public FixInt32Field(string name, int bitsWidth, FixInt32 fixInt)
		{
		}

		/// <summary>
		/// Inits the specified bits width.
		/// </summary>
		/// <param name="bitsWidth">Width of the bits.</param>
		/// <param name="fixInt">The fix int.</param>
		protected internal virtual void Init(int bitsWidth, FixInt32 fixInt)
		{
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
			return false;
		}

		/// <summary>
		/// Checks the set.
		/// </summary>
		/// <param name="val">The val.</param>
		/// <returns></returns>
		protected internal virtual bool CheckSet(int val)
		{
			// An int is checked directly against the fixed-point raw range.
			return false;
		}

		/// <summary>
		/// Checks the set.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns></returns>
		protected internal virtual bool CheckSet(string source)
		{
			// The text is parsed first and then checked as a number.
			return false;
		}

		/// <summary>
		/// Checks the set.
		/// </summary>
		/// <param name="val">The Value in double.</param>
		/// <returns></returns>
		protected internal virtual bool CheckSet(double val)
		{
			// A double may carry more precision than the fixed size can hold; see DataTruncated.
			return false;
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
			// field.
			return false;
		}

		/// <summary>
		/// Gets the data in word.
		/// </summary>
		protected internal override void GetDataInWord()
		{

		}

		/// <summary>
		/// Sets the data with word.
		/// </summary>
		/// <returns></returns>
		public override bool SetDataWithWord()
		{
			// Returns whether reading the parent word changed fixData.
			return false;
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
			return null;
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
				return 0;
			}
			set
			{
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
				return 0d;
			}
			set
			{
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
				return default(decimal);
			}
			set
			{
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
				return 0d;
			}
			set
			{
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
			}
			get
			{
				// The bounds are in the same units as Data, not in raw integer units.
				return default(RangeDouble);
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
				return null;
			}
			set
			{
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
				return 0d;
			}
			set
			{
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
				return false;
			}
			set
			{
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
				return default(FixIntSize);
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
			return null;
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
			return false;
		}
		#endregion
		#region IComparable methods


        /// <summary>Compares the data.</summary>
        /// <returns>Greater than 0 if the data is greater, 0 if equal, less than 0 if less.</returns>
        /// <param name="y">The value to be compared.</param>
		public override int CompareToData(object y)
		{
			// y is changed into this field's numeric form before it is compared with Data.
			return 0;
		}
		#endregion
	}
	#endregion
}
