/*
 * Number cell with its own double Value, clamped to Minimum and Maximum when set and rounded to
 * two decimals when read. Each assignment also copies the value into the NumericTextBox, if it
 * exists, and raises ValueChanged. Editing shows that box over the cell. Return or FinishEdit
 * reads the typed text back through the same setter, so typed values are clamped too. Paint shows
 * the rounded value.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// A numerical field for entering/editing/displaying numerical values.
	/// </summary>
	public class NumericField : Field, IEditField
	{
		double val;
		/// <summary>
		/// Full double range by default, so only the min/max constructor limits values.
		/// </summary>
		double min = double.MinValue;
		double max = double.MaxValue;
		bool border = false;
		private StringFormat sf = new StringFormat();
		private NumericTextBox numericbox;
		protected bool _autoStartEdit;
		
		/// <summary>
		/// The value
		/// </summary>
		public double Value
		{
			get
			{
				try
				{
					// The rounded result is written back to val, so each read also changes the
					// stored value. Example: 3.14159 becomes 3.14.
					val = Math.Round(val, 2);
				}
				catch(Exception) { }
				return (val);
			}
			set
			{
				val = value;
				// Clamps to the range. Example: with min 0 and max 10, setting 12 stores 10. NaN
				// fails both comparisons and is stored unchanged.
				if(val < min)
					val = min;
				if(val > max)
					val = max;
				// The box is still null while a constructor assigns Value, so each constructor
				// sets the box text itself afterwards.
				if(numericbox != null)
					numericbox.Text = this.Value.ToString();
				// Raised on every assignment, including the one in the constructor, before any
				// handler can be attached.
				OnValueChanged();
			}
		}

		public double Minimum
		{
			get
			{
				return min;
			}
			set
			{
				min = value;
			}
		}

		public double Maximum
		{
			get
			{
				return max;
			}
			set
			{
				max = value;
			}
		}
		

		#region Constructors
		public NumericField(Field owner, int width, double val, bool readOnly, double min, double max)
		{
			this.ParentField = owner;
			this.Width = width;
			// Limits are set before Value so the initial value is clamped.
			this.min = min;
			this.max = max;
			this.Value = val;
			this.MouseDown += new MouseEventHandler(NumericField_MouseDown);
			this.Resize += new EventHandler(NumericField_Resize);
			numericbox = new NumericTextBox();
			numericbox.ReadOnly = readOnly;
			numericbox.Dock = DockStyle.Fill;
			numericbox.BorderStyle = BorderStyle.None;
			numericbox.KeyDown += new KeyEventHandler(t_KeyDown);
			numericbox.Text = this.Value.ToString();
		}
		
		public NumericField(Field owner, int width, double val, bool readOnly)
		{
			this.ParentField = owner;
			this.Width = width;
			this.Value = val;
			this.MouseDown += new MouseEventHandler(NumericField_MouseDown);
			this.Resize += new EventHandler(NumericField_Resize);

			numericbox = new NumericTextBox();
			numericbox.ReadOnly = readOnly;
			numericbox.Dock = DockStyle.Fill;
			numericbox.BorderStyle = BorderStyle.None;
			numericbox.KeyDown += new KeyEventHandler(t_KeyDown);
			numericbox.Text = this.Value.ToString();
		}

		/// <summary>
		/// Only this constructor follows LocationChanged to move the box with the field.
		/// </summary>
		public NumericField(Field owner, int width, double value, bool border, bool readOnly)
		{
			this.ParentField = owner;
			this.Width = width;
			this.Value = value;
			this.border = border;
			this.MouseDown += new MouseEventHandler(NumericField_MouseDown);
			this.Resize += new EventHandler(NumericField_Resize);
			this.LocationChanged += new EventHandler(NumericField_LocationChanged);

			numericbox = new NumericTextBox();
			numericbox.ReadOnly = readOnly;
			numericbox.Dock = DockStyle.Fill;
			numericbox.BorderStyle = BorderStyle.None;
			numericbox.KeyDown += new KeyEventHandler(t_KeyDown);
			numericbox.Text = this.Value.ToString();
		}
		#endregion
		#region Paint
		public override void Paint(PaintEventArgs e)
		{
			// Uses the current culture's decimal format.
			e.Graphics.DrawString(this.Value.ToString(), Font, new SolidBrush(Color.Black), new RectangleF(0,0,Width-8,Height), sf);
		}
		#endregion
		#region Mouse Handlers
		private void NumericField_MouseDown(object sender, MouseEventArgs e)
		{
		}
		#endregion
		#region Text Handlers
		private void t_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyData == Keys.Return)
			{
				FinishEdit();
			}
		}
		#endregion

		private void NumericField_LocationChanged(object sender, EventArgs e)
		{
			numericbox.Location = GetFieldLocation(this);
		}

		public void StartEdit()
		{
			OnStartEdit();
			ShowEditBox(numericbox);
			// The box takes as many decimals as Value keeps, so a typed fraction passes its check.
			numericbox.Decimals = 2;
			numericbox.Visible = true;
			numericbox.Text = "";
			numericbox.Focus();
			this.Editing = true;
			// Text is cleared before focus and filled after Editing is set.
			numericbox.Text = this.Value.ToString();
		}

		public void FinishEdit()
		{
			this.Editing = false;
			numericbox.Visible = false;
			// Empty text counts as 0, which is then clamped. Example: with Minimum 5, an emptied
			// box stores 5.
			if(numericbox.Text == "")
			{
				this.Value = 0;
			}
			else
			{
				// Goes through the setter, so the parsed value is clamped and ValueChanged is raised. Text
				// that fails to parse leaves 0.
				double parsed;
				double.TryParse(numericbox.Text, out parsed);
				this.Value = parsed;
			}
			// OnEndEdit runs after Value has been updated and ValueChanged raised.
			OnEndEdit();
		}

		public bool AutoStartEdit
		{
			set
			{
				_autoStartEdit = value;
			}
			get
			{
				return _autoStartEdit;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the box whatever the disposing flag.
			numericbox.Dispose();
			base.Dispose(disposing);
		}

		private void NumericField_Resize(object sender, EventArgs e)
		{
			UpdateCell();
		}

		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged()
		{
			if(ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}
	}
}
