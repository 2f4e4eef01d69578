/*
 * A grid field that paints its own text and edits it through a hidden TextBox added to the owner
 * field's controls. StartEdit shows, focuses and selects the box when both AllowEdit and CanEdit
 * are true. Pressing Return in the box calls FinishEdit, which copies the box text into Text,
 * hides the box and calls ParentManager.EditGridField. A mouse press on the box makes this field
 * ParentManager.Active when AutoStartEdit is set. The LocationChanged and Resize handlers keep the
 * box over the field. The two constructors differ only in the border flag; the first one sets it
 * to true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Summary description for TextField.
	/// </summary>
	public class TextField : Field, IEditField
	{
		#region Variables
		private TextBox			textbox;
		protected StringFormat	sf;
		private string			text;
		private	bool			border;
		/// <summary>
		/// Static, so one ToolTip instance is shared by every TextField.
		/// </summary>
		private static ToolTip	tt = new ToolTip();
		protected bool			_autoStartEdit;
		#endregion

		#region Control Parameters
		public StringAlignment Alignment {
			get { return sf.Alignment; }
			set { sf.Alignment = value; }
		}
		public StringAlignment LineAlignment {
			get { return sf.LineAlignment; }
			set { sf.LineAlignment = value; }
		}
		/// <summary>
		/// The setter writes both the stored text and the box, so the two stay equal, then repaints
		/// and raises TextChanged.
		/// </summary>
		public string Text {
			get { return this.text; }
			set { 
				this.text = value; 
				this.textbox.Text = value;
				this.Refresh(); 
				OnTextChanged();
			}
		}
		#endregion

		#region Constructors
		public TextField(Field owner, int width, string text, bool readOnly)
		{
			border = true;
			Owner	= owner;
			this.CanEdit = !readOnly;
			this.textbox = new TextBox();
			this.textbox.BackColor = Color.White;
			this.textbox.BorderStyle = BorderStyle.Fixed3D;
			if(this.Parent != null) this.textbox.Font = this.Parent.Font;
			this.textbox.Text = text;
			this.textbox.Size = new Size(width,this.Font.Height+8);
			this.textbox.Location = new Point(this.Location.X + this.leftPad,this.Location.Y);
			this.textbox.KeyDown += new KeyEventHandler(t_KeyDown);
			// The box belongs to the owner's Controls and not to this field, so Dispose has to
			// remove it from there.
			if(owner != null) owner.Controls.Add(this.textbox);
			sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.NoWrap;
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			this.text = text;
			// The box stays hidden until StartEdit.
			this.textbox.Visible = false;
			// The field is wider than the box by leftPad + rightPad. With a width of 100 and pads
			// of 2 each, the field is 104 and the box is 100; TextField_Resize keeps that
			// difference.
			this.Size = new Size(width+this.leftPad+this.rightPad, this.Font.Height+8);
			this.Resize += new EventHandler(TextField_Resize);
			this.LocationChanged += new EventHandler(TextField_LocationChanged);
			textbox.MouseDown += new MouseEventHandler(TextField_MouseDown);
			this.AllowEdit = true;
		}
		public TextField(Field owner, int width, string text, bool border, bool readOnly)
		{
			Owner	= owner;
			this.CanEdit = !readOnly;
			this.textbox = new TextBox();
			this.textbox.BackColor = Color.White;
			this.textbox.BorderStyle = BorderStyle.Fixed3D;
			if(this.Parent != null) this.textbox.Font = this.Parent.Font;
			this.textbox.Text = text;
			this.textbox.Size = new Size(width,this.Font.Height+8);
			this.textbox.Location = new Point(this.Location.X + this.leftPad,this.Location.Y);
			this.textbox.KeyDown += new KeyEventHandler(t_KeyDown);
			this.border = border;
			if(owner != null) owner.Controls.Add(this.textbox);
			sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.NoWrap;
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			this.text = text;
			this.textbox.Visible = false;
			this.Size = new Size(width+this.leftPad+this.rightPad, this.Font.Height+8);
			this.Resize += new EventHandler(TextField_Resize);
			this.LocationChanged += new EventHandler(TextField_LocationChanged);
			textbox.MouseDown += new MouseEventHandler(TextField_MouseDown);
			this.AllowEdit = true;
		}
		#endregion

		#region Paint Methods
		public override void Paint(PaintEventArgs e)
		{
			// While the box is shown the field draws nothing, so the box alone is visible.
			if(textbox.Visible) return;
			if(BackColor == Color.Transparent) e.Graphics.FillRectangle(new SolidBrush(this.Parent.BackColor), this.ClientRectangle);
			else e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
			// Editable fields draw their text in blue and read-only ones in black.
			if(CanEdit) e.Graphics.DrawString(this.text, this.Font, Brushes.Blue, this.ClientRectangle, sf);
			else e.Graphics.DrawString(this.text, this.Font, Brushes.Black, this.ClientRectangle, sf);
		}
		#endregion 

		#region Event Handlers
		private void TextField_MouseEnter(object sender, EventArgs e)
		{
			tt.Active = false;
			tt.Active = true;
		}

		private void TextField_MouseLeave(object sender, EventArgs e)
		{
			tt.Active = false;
		}

		#endregion

		#region IEditField Members
		public void StartEdit()
		{
			// CanEdit comes from the constructor's readOnly argument, and AllowEdit is set to true
			// by both constructors.
			if(AllowEdit && CanEdit)
			{
				textbox.Visible = true;
				textbox.Focus();
				// Selecting the whole text means the first keystroke replaces the old value.
				textbox.SelectAll();
			}
		}

		public bool AutoStartEdit
		{
			get
			{
				return _autoStartEdit;
			}
			set
			{
				_autoStartEdit = value;
			}
		}

		#endregion

		#region Cleanup Methods
		public void FinishEdit()
		{
			// When AllowEdit is false the box text is not copied back and the box stays as it is.
			if(!AllowEdit) return;
			this.Text = this.textbox.Text;
			textbox.Visible = false;
			OnTextChanged();
			ParentManager.EditGridField();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(textbox != null)
				{
					// The box is removed from the owner before it is disposed, and the field is
					// set to null so a second Dispose skips this block.
					if(Owner != null) Owner.Controls.Remove(textbox);
					textbox.Dispose();
					textbox = null;
				}
			}
			base.Dispose(disposing);
		}

		private void t_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return) FinishEdit();
		}
		#endregion

		#region ITextField Members

		public event EventHandler TextChanged;

		protected virtual void OnTextChanged()
		{
			if(TextChanged != null)
				TextChanged(this, new EventArgs());
		}
		#endregion

		#region HControl Members

		private void TextField_LocationChanged(object sender, EventArgs e)
		{
			// The field's Location is mapped through Canvas.Translate and then shifted right by
			// leftPad, the same offset the constructors use.
			textbox.Location = this.Canvas.Translate(this.Location);
			textbox.Location = new Point(textbox.Location.X+this.leftPad, textbox.Location.Y);
		}

		#endregion

		#region Resize Handlers
		private void TextField_Resize(object sender, EventArgs e)
		{
			// Only the width follows the field; the box keeps its own height.
			textbox.Size = new Size(this.Width - (this.leftPad + this.rightPad), textbox.Height);
		}

		#endregion

		private void TextField_MouseDown(object sender, MouseEventArgs e)
		{
			// _autoStartEdit defaults to false, so a mouse press does nothing until AutoStartEdit
			// is set.
			if(AutoStartEdit && AllowEdit)
				ParentManager.Active = this;
		}
	}
}
