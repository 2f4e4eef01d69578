/*
 * Builds a grid row for a parameter whose data is an array of numbers edited in a separate table
 * window. The constructor sets up five sub items and five columns: a Format text editor validated
 * when focus leaves it, a Points combo, an 'S' button on sub item 3 and a Comment text handler. It
 * then seeds the cells with defaults. The button opens a TableEditor that is reused while it
 * lives, and that editor's TableChanged event copies new numbers into the values array sized by
 * the point count. Renames in the name cell are reported through NameChanged with the old and new
 * names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvviNex;
using Microsoft.Win32;
using CommonTools;
using DataTypes;
using BaseDataTypes;
using WeldeLin;
using WeldeLin.CustomGrid;

namespace EvviNex
{
	/// <summary>
	/// Grid item for a parameter that holds a table of values.
	/// </summary>
	public class NewMultiParameterGridItem : MyDataGridItem
	{
		private string name;
		private string title; 
		/// <summary>
		/// Number of table entries. It sizes values and limits how many entries TableValues copies
		/// in.
		/// </summary>
		private int points;
		private string format;
		/// <summary>
		/// Table data, allocated with points elements in the constructor and again by the
		/// NumberOfPoints setter.
		/// </summary>
		private double[] values;
		/// <summary>
		/// Table editor window, created lazily by ShowTableEditor and created again once it has
		/// been disposed.
		/// </summary>
		private WeldeLin.TableEditor table;

		/// <summary>
		/// Backing delegate for NameChanged.
		/// </summary>
		private NameChangeHandler nameChanged;

		/// <summary>
		/// Property name
		/// </summary>
		public string ParameterName
		{ 
			set
            {
                name = value;
                // The fresh sub item loses the constructor's handler, so it is attached again
                // here.
                subitems[0] = new GridSubItem(this, name);
                subitems[0].ValueChanged += new EventHandler(this.OnNameCellChanged);
            }
			get { return name; }
		}
        public string TitleText
        {
            set
            {
                title = value;
                // Replaces sub item 1 with the title text; no change handler is attached to this
                // cell.
                subitems[1] = new GridSubItem(this, title);
            }
            get { return title; }
        }

		/// <summary>
		/// The format specifier string
		/// </summary>
		public string Format
		{
			set
			{
				format = value;
				// Keeps the text in the field and also in the Format cell, which is the cell
				// FormatInt and FormatFractional parse.
				this["Format"] = format;
			}
			get { return format; }
		}
		/// <summary>
		/// Integer digits of the format
		/// </summary>
		public int FormatInt
		{
			// Requires digits before the first dot, e.g. a cell holding '12.34' gives 12. Text
			// without a dot makes Substring throw.
			get { string f = (string)this["Format"]; return Int32.Parse(f.Substring(0, f.IndexOf("."))); }
		}
		/// <summary>
		/// Fractional digits of the format
		/// </summary>
		public int FormatFractional
		{
			// Parses everything after the first dot, e.g. '12.34' gives 34.
			get { string f = (string)this["Format"]; return Int32.Parse(f.Substring(f.IndexOf(".") + 1)); }
		}
		/// <summary>
		/// NumberOfPoints
		/// </summary>
		public int NumberOfPoints
		{
			set 
			{
				// Writes the count to the Point cell as text. It then replaces values with a new
				// zeroed array, discarding any earlier table data.
				this["Point"] = value.ToString(); 
				points = value;
				values = new double[points];
			}
			get 
			{ 
				// Reads the count back from the Point cell, not from the points field.
				return Int32.Parse((string)this["Point"]); 
			}
		}
		/// <summary>
		/// The Comment property
		/// </summary>
        public string Comment
		{
			set
			{
				this["Comment"] = value;
			}
			get { return (string)this["Comment"]; }
		}
		/// <summary>
		/// Table values
		/// </summary>
		public double[] TableValues
		{	// NOTE: need to copy values rather than writing a setting routine.
			//       values of this table come from the target controller and
			//       may be set with a function call later.
			set
			{
				// Copies the first points entries into the existing array, so values keeps its
				// identity. A null source, or one shorter than points, makes Array.Copy throw.
				Array.Copy(value, values, points);
			}
			get 
			{ 
				// Returns the stored array itself, so callers can change entries in place.
				return values; 
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
        public NewMultiParameterGridItem(Control owner, string title, string name, int points, int maxbits) : base(owner, name, 0)
		{
			MenuItem mi;
			UltraGridColumn column;

			this.name = name;
            this.points = points;
            this.title = title;
            // values starts zeroed, with one slot per point.
            values = new double[points];

			subitems = new GridSubItem[5];
            subitems[0] = new GridSubItem(this, this.name);
            subitems[1] = new GridSubItem(this, this.title);
            subitems[2] = new GridSubItem(this, "0");
            subitems[3] = new GridSubItem(this, "0");
            subitems[4] = new GridSubItem(this, "0");
            // Only the name cell gets a change handler in this class.
            subitems[0].ValueChanged += new EventHandler(this.OnNameCellChanged);

			// All five columns start read-only. The lines below make Format and Edit editable,
			// while Points gets a combo but stays read-only.
			column = new UltraGridColumn(0, "Format");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(1, "Points");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(2, "Slider");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(3, "Comment");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(4, "Edit");
			column.CellActivation = Activation.NoEdit;
			column.ColumnFilterMode = ColumnFilterMode.AllRowsInBand;
			AddColumn(column);

            // The Format editor is validated by CheckFormat when focus leaves it.
            column = base.GetColumnByTag("Format");
            column.CellActivation = Activation.AllowEdit;
            column.Editor = new WeldeLin.UltraEditor();
            column.EditorComponent.Leave += new System.EventHandler(this.CheckFormat);
            column = base.GetColumnByTag("Points");
			// Points offers the powers of two from 1 to 256 as its choices.
			column.Editor = new WeldeLin.UltraCombo(new string[]{"1", "2", "4", "8", "16", "32", "64", "128", "256"});
			column.CellActivation = Activation.NoEdit;
            // The 'S' button on sub item 3 opens the table editor through ShowTableEditor.
            subitems[3].Editor = new EmbeddedButton();
            subitems[3].EditorButton.Text = "S";
            subitems[3].EditorButton.FlatStyle = FlatStyle.Popup;
            ((EmbeddedButton)subitems[3].Editor).Click +=new EventHandler(this.ShowTableEditor);
            column = base.GetColumnByTag("Comment");
            column.EditorComponent.TextChanged +=new EventHandler(this.OnCommentChanged);

            column = base.GetColumnByTag("Edit");
            column.CellActivation = Activation.AllowEdit;

            this[0] = this.name;
            // Index 1 receives the point count between '#' markers, e.g. 16 gives '#16#'.
            this[1] = string.Concat("#", points, "#");
            this["Format"] = "X01.XX";
            // Point stores the count as text so that NumberOfPoints can parse it back.
            this["Point"] = points.ToString();
            this["Comment"] = "Comment";

			ContextMenu = new ContextMenu();
			ContextMenu.RightToLeft = RightToLeft.Yes;
			mi = new MenuItem("Properties");
			ContextMenu.MenuItems.Add(mi);
			Status = -1;
		}

		/*****************************************************
		 * Handle cell mouse click event
		 ****************************************************/
		private void OnCellMouseClick(object sender, System.EventArgs e)
		{
		}

		private void OnCommentChanged(object sender, System.EventArgs e)
		{
            ((GridSubItem)sender).Value = ((WeldeLin.CustomTextBox)sender).Text;
		}

		/// <summary>
		/// Checks format
		/// </summary>
        private void CheckFormat(object sender, System.EventArgs e)
		{
            // Stores the editor text through Format first, then validates it: the text must be
            // four characters with a dot at index 1 or 2. For example, '1.23' and '12.3' pass,
            // while '123.' and '.123' fail. Failing text is replaced with the default in both the
            // item and the editor, and a message box is shown.
            Format = ((WeldeLin.UltraEditor)sender).Text;

			int dot = Format.IndexOf(".");

			if(Format.Length != 4 || dot == -1 || dot == 0 || dot >= 3)
			{
				Format = "X01.XX";
                ((WeldeLin.UltraEditor)sender).Text = "X01.XX";
				// display error dialog
				MessageBox.Show("The Format of this parameter is incorrect. It must have the form \"XNN.NN\",\n"+
					"Rset to X01.XX", "Invalid Format");
			}
		}

        private void OnTableValuesChanged(object sender, double[] newValues)
        {
            // Routes the editor's numbers through TableValues, so only the first points entries
            // are copied.
            TableValues = newValues;
        }
		/// <summary>
		/// NameChanged
		/// </summary>
		private void OnNameCellChanged(object sender, System.EventArgs e)
		{
			// Raises NameChanged before updating name, so handlers receive the previous name as
			// oldname.
			if(((GridSubItem)sender).Value != name)
				OnNameChanged(this, name, (string)((GridSubItem)sender).Value);
			// name takes the cell text even when no event was raised.
			name = (string)((GridSubItem)sender).Value;
		}
		/// <summary>
		/// NameChanged event
		/// </summary>
		public event NameChangeHandler NameChanged
		{
			add
			{
				this.nameChanged = (NameChangeHandler)System.Delegate.Combine(this.nameChanged, value);
			}
			remove
			{
				this.nameChanged = (NameChangeHandler)System.Delegate.Remove(this.nameChanged, value);
			}
		}
		/// <summary>
		/// Forwards the given sender and both names; nothing happens when no handler is attached.
		/// </summary>
		protected virtual void OnNameChanged(object sender, string oldname, string newname)
		{
			/*
			 * call the event handler
			 */
			if(this.nameChanged != null)
				this.nameChanged(sender, oldname, newname);
		}

		/// <summary>
		/// Show table editor
		/// </summary>
		private void ShowTableEditor(object sender, System.EventArgs e)
		{
			// A live window is reused and brought forward. A missing or disposed one is replaced
			// and its TableChanged is hooked, so each window gets the handler once.
			if(table == null || table.IsDisposed)
            {
                table = new WeldeLin.TableEditor();
                table.TableChanged += new TableEditorChanged(this.OnTableValuesChanged);
            }
            else
                table.BringToFront();
            // Uses the owner if it is a Form, otherwise the form that contains the owner.
            Form ctrl = this.owner as Form;
            if (ctrl == null)
                ctrl = this.owner.FindForm();
            table.NumberOfRows = this.points;
            // Places the editor 252 pixels left of that form's left edge, level with its top.
            table.Location = new Point(ctrl.Left - 252, ctrl.Top);
            table.ownerctrl = this;
            table.Values = this.TableValues;
            // Row count, owner, data and name are set on every call, also for a reused window, so
            // the window reflects the current points and name.
            table.Name = this.name;

            table.Show();
		}
	}
}
