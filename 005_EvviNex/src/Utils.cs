using System;
using System.Drawing;

namespace EvviNex
{
	/// <summary>
	/// Works out a value of a parameter from the arguments given to compiled code.
	/// </summary>
	public delegate double Evaluator(object[] args);

	/// <summary>
	/// Shared helpers of the grids and editors.
	/// </summary>
	public class Utils
	{
		/// <summary>
		/// Writes tracing lines of the editors when set.
		/// </summary>
		public static bool Debug = false;

		/// <summary>
		/// The display colour of a 0xRGB code, one hex digit per channel: 0 is black, 0xFFF
		/// white, 0xAA teal. Digits above the third are left out.
		/// </summary>
		public static Color GetDisplayColor(int rgb)
		{
			return Color.FromArgb(((rgb >> 8) & 0xF) * 17, ((rgb >> 4) & 0xF) * 17, (rgb & 0xF) * 17);
		}
	}

	/// <summary>
	/// Chooses the number format of a table: integer.fraction digits ("0204"), fractional or
	/// integer.
	/// </summary>
	public class IntegerFractionalSelector : System.Windows.Forms.ComboBox
	{
		public static string[] formatStrings = { "0204", "Fractional", "Integer" };

		public IntegerFractionalSelector()
		{
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Items.AddRange(formatStrings);
			this.SelectedIndex = 0;
		}
		public int SelectedFormat
		{
			get { return this.SelectedIndex; }
			set { this.SelectedIndex = value; }
		}
	}
}
