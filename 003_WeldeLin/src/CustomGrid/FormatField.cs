/*
 * Number cell that shows Value through a FormatTextBox's Mask. Editing places the same box over
 * the cell. StartEdit fills the box with Value formatted by the format string. FinishEdit, also
 * reached by pressing Return, parses the text as a double. Only a successful parse replaces Value
 * and raises ValueChanged. OnEndEdit runs either way.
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
	public class FormatField : Field, IEditField
	{
		/// <summary>
		/// One box per field, reused for every edit and disposed with the field.
		/// </summary>
		FormatTextBox numericbox;
		string format;
		private int intwidth;
		private int fracwidth;
		bool border = false;
		private StringFormat sf = new StringFormat();
		protected bool _autoStartEdit;

		public string Format
		{
			get
			{
				return format;
			}
			set
			{
				format = value;
			}
		}

		public int IntegerWidth
		{
			get
			{
				return intwidth;
			}
		}

		public int FractionalWidth
		{
			get
			{
				return fracwidth;
			}
		}

		#region Constructors
		public FormatField(Field owner, int width, string format, bool readOnly)
		{
			this.ParentField = owner;
			this.Width = width;
			this.format = format;
			this.MouseDown += new MouseEventHandler(FormatField_MouseDown);
			this.Resize += new EventHandler(FormatField_Resize);
			numericbox = new FormatTextBox(format);
			numericbox.ReadOnly = readOnly;
			numericbox.Dock = DockStyle.Fill;
			numericbox.BorderStyle = BorderStyle.None;
			numericbox.KeyDown += new KeyEventHandler(t_KeyDown);
			// Widths are read from the box once. Setting Format later does not rebuild the box, so
			// these and the Mask used by Paint keep the constructor's format.
			intwidth = numericbox.IntegerWidth;
			fracwidth = numericbox.FracWidth;
		}

		/// <summary>
		/// This and the maxbits constructor also follow LocationChanged to move the box; the first
		/// constructor does not.
		/// </summary>
		public FormatField(Field owner, int width, string format, bool border, bool readOnly)
		{
			this.ParentField = owner;
			this.Width = width;
			this.format = format;
			this.border = border;
			this.MouseDown += new MouseEventHandler(FormatField_MouseDown);
			this.Resize += new EventHandler(FormatField_Resize);
			numericbox = new FormatTextBox(format);
			numericbox.ReadOnly = readOnly;
			numericbox.Dock = DockStyle.Fill;
			numericbox.BorderStyle = BorderStyle.None;
			numericbox.KeyDown += new KeyEventHandler(t_KeyDown);
			this.LocationChanged += new EventHandler(FormatField_LocationChanged);
			intwidth = numericbox.IntegerWidth;
			fracwidth = numericbox.FracWidth;
		}
		/// <summary>
		/// Builds the format "#,#" followed by maxbits zeros. Example: maxbits 3 gives "#,#000",
		/// which shows 1234 as "1,234" and 5 as "005". Zero or negative maxbits leaves "#,#".
		/// </summary>
		public FormatField(Field owner, int width, int maxbits, bool readOnly)
		{
			this.ParentField = owner;
			this.Width = width;
			format = "#,#";
			for(int i = 0; i < maxbits; i++)
			{
				format += "0";
			}
			this.MouseDown += new MouseEventHandler(FormatField_MouseDown);
			this.Resize += new EventHandler(FormatField_Resize);
			numericbox = new FormatTextBox(format);
			numericbox.ReadOnly = readOnly;
			numericbox.Dock = DockStyle.Fill;
			numericbox.BorderStyle = BorderStyle.None;
			numericbox.KeyDown += new KeyEventHandler(t_KeyDown);
			this.LocationChanged += new EventHandler(FormatField_LocationChanged);
			intwidth = numericbox.IntegerWidth;
			fracwidth = numericbox.FracWidth;
		}
		#endregion
		#region Paint
		public override void Paint(PaintEventArgs e)
		{
			// Builds a composite format such as "{0:#,#000}" from the box's Mask. A null Value
			// formats to an empty string.
			e.Graphics.DrawString(String.Format("{0:" + numericbox.Mask + "}", Value), Font, new SolidBrush(Color.Black), new RectangleF(0,0,Width-8,Height), sf);
		}
		#endregion

		#region Text Handlers
		private void t_KeyDown(object sender, KeyEventArgs e)
		{
			// Only a plain Return ends the edit; Return with a modifier key does not match
			// KeyData.
			if(e.KeyData == Keys.Return)
			{
				FinishEdit();
			}
		}
		#endregion

		private void FormatField_LocationChanged(object sender, EventArgs e)
		{
			numericbox.Location = GetFieldLocation(this);
		}

		public void StartEdit()
		{
			// OnStartEdit runs before the box is shown and Editing is set.
			OnStartEdit();
			this.Editing = true;
			ShowEditBox(numericbox);
			numericbox.Visible = true;
			numericbox.Text = "";
			numericbox.Focus();
			// Filled with the format field, not the box's Mask, after focus moves to the box.
			numericbox.Text = String.Format("{0:" + format + "}", Value);
		}

		public void FinishEdit()
		{
			// The typed number becomes the Value.
			this.Editing = false;
			numericbox.Visible = false;
			double typed;
			// double.TryParse uses the current culture and accepts group separators, so "1,234"
			// parses to 1234 where the comma is the group separator. Unparsable text keeps the old
			// Value and raises no ValueChanged.
			if(double.TryParse(numericbox.Text, out typed))
			{
				Value = typed;
				OnValueChanged();
			}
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

		/// <summary>
		/// Disposes the box whatever the disposing flag, then lets the base class clean up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			numericbox.Dispose();
			base.Dispose(disposing);
		}
	
		private void FormatField_Resize(object sender, EventArgs e)
		{
			// A size change refreshes the cell so the text is redrawn at the new width.
			UpdateCell();
		}
		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged()
		{
			if(ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		private void FormatField_MouseDown(object sender, MouseEventArgs e)
		{
		}
	}
}
