// Stand-in for the design tool's grid layer (namespaces CommonTools, BaseDataTypes, DataTypes) that
// 005's New*GridItem rows are written against; no registry serves it. Only the members 005 calls,
// on plain WinForms controls: a cell (GridSubItem) keeps a value and the editor control that edits
// it, shows itself on the grid and is edited there with its column's editor; a column
// (UltraGridColumn) keeps its tag, index, activation and editor. Not the real library.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonTools
{
	/// <summary>
	/// One cell of a row, as the grid and its editors see it (an editor carries the cell it edits
	/// in its Tag). A value written "#text#" is a number: Value holds the double, Content the text.
	/// Any other value is kept as it is and shown as its text.
	/// </summary>
	public class UltraGridSubItem
	{
		private object owner;
		private object val;
		private string text;
		private Control editor;

		public UltraGridSubItem(object owner, object value)
		{
			this.owner = owner;
			Value = value;
		}
		public object Owner
		{
			get { return owner; }
		}
		public object Value
		{
			get { return val; }
			set
			{
				string s = value as string;
				double d;
				if (s != null && s.Length > 1 && s[0] == '#' && s[s.Length - 1] == '#'
					&& double.TryParse(s.Substring(1, s.Length - 2), out d))
				{
					val = d;
					text = s.Substring(1, s.Length - 2);
				}
				else
				{
					val = value;
					text = value + "";
				}
				if (editor is CheckBox && value is bool) ((CheckBox)editor).Checked = (bool)value;
				else if (editor != null && !(editor is ButtonBase)) editor.Text = text;
			}
		}
		/// <summary>
		/// Raised, with the cell as sender, when an edit of the cell on the grid has written Value;
		/// writing Value from code raises nothing, so a handler may write its cell.
		/// </summary>
		public event EventHandler ValueChanged;
		/// <summary>
		/// What the cell shows or its editor holds: a check box's tick, an editor's text, else the
		/// value's text.
		/// </summary>
		public object Content
		{
			get
			{
				if (editor is CheckBox) return ((CheckBox)editor).Checked;
				if (editor != null && !(editor is ButtonBase)) return editor.Text;
				return text;
			}
		}
		public Control Editor
		{
			get { return editor; }
			set { editor = value; }
		}
		public Button EditorButton
		{
			get { return editor as Button; }
		}

		/// <summary>
		/// Shows the cell in r of the grid, drawn with g whose origin lies at origin on the grid: a
		/// button of its own in the right half, put on the grid, and the Content text in the rest.
		/// </summary>
		public void Paint(Control grid, Graphics g, Point origin, Rectangle r, Font font, Color color)
		{
			if (editor is ButtonBase)
			{
				r.Width /= 2;
				if (grid != null && editor.Parent != grid) grid.Controls.Add(editor);
				editor.Bounds = new Rectangle(origin.X + r.Right, origin.Y + r.Y, r.Width, r.Height);
			}
			using (Brush brush = new SolidBrush(color))
				g.DrawString(Content + "", font, brush, r);
		}

		/// <summary>
		/// Opens the column's editor over r of the grid, holding the cell's content and the cell in
		/// its Tag. Leaving the editor writes its value (a slider's position, else its text) to the
		/// cell and raises ValueChanged; text the handlers leave in a cell that held a value of
		/// another type is then kept as that type, where it reads as one.
		/// </summary>
		public void Edit(Control grid, Rectangle r, UltraGridColumn column)
		{
			Control ed = column.EditorComponent;
			ed.Tag = this;
			if (ed is TrackBar) ((TrackBar)ed).Value = Convert.ToInt32(val);
			else ed.Text = Content + "";
			grid.Controls.Add(ed);
			ed.Bounds = r;
			ed.Show();
			ed.BringToFront();
			ed.Focus();
		}
		/// <summary>
		/// Hooked when the editor is given to its column, before any handler of a row, so the
		/// edit ends, once, before a row's own Leave check runs (which may show a modal box). The
		/// editor is taken off the grid and put back hidden: left as the grid's active control, it
		/// would leave again each time the grid is selected (as a paint of the grid does).
		/// </summary>
		internal static void EditorLeave(object sender, EventArgs e)
		{
			Control ed = (Control)sender;
			UltraGridSubItem cell = (UltraGridSubItem)ed.Tag;
			if (cell == null || !ed.Visible) return;
			object old = cell.val;
			Control grid = ed.Parent;
			ed.Hide();
			grid.Controls.Remove(ed);
			grid.Controls.Add(ed);
			cell.Value = ed is TrackBar ? (object)((TrackBar)ed).Value : ed.Text;
			if (cell.ValueChanged != null) cell.ValueChanged(cell, EventArgs.Empty);
			if (cell.val is string && old != null && !(old is string))
				try { cell.Value = Convert.ChangeType(cell.val, old.GetType()); }
				catch (FormatException) { }
		}
	}

	/// <summary>
	/// A cell as a row makes it.
	/// </summary>
	public class GridSubItem : UltraGridSubItem
	{
		public GridSubItem(object owner, object value) : base(owner, value)
		{
		}
	}

	/// <summary>
	/// A column of a row: the cell it edits is the row's sub item Index + 1 (sub item 0 is the
	/// row's name). Without an editor of its own a column edits with a text box.
	/// </summary>
	public class UltraGridColumn
	{
		private int index;
		private string tag;
		private Control editor;

		public UltraGridColumn(int index, string tag)
		{
			this.index = index;
			this.tag = tag;
			CellActivation = BaseDataTypes.Activation.AllowEdit;
		}
		public int Index
		{
			get { return index; }
		}
		public string Tag
		{
			get { return tag; }
		}
		public BaseDataTypes.Activation CellActivation;
		public string Format;
		public BaseDataTypes.ColumnFilterMode ColumnFilterMode;
		public Control Editor
		{
			get { return editor; }
			set
			{
				editor = value;
				if (value != null) value.Leave += new EventHandler(UltraGridSubItem.EditorLeave);
			}
		}
		public Control EditorComponent
		{
			get
			{
				if (editor == null) Editor = new TextBox();
				return editor;
			}
		}
	}

	/// <summary>
	/// A flat button shown in a cell.
	/// </summary>
	public class EmbeddedButton : Button
	{
	}

	/// <summary>
	/// Asks the grid to paint its rows again.
	/// </summary>
	public class RepaintGridEventArgs : EventArgs
	{
	}
}

namespace BaseDataTypes
{
	public enum Activation
	{
		AllowEdit,
		NoEdit
	}
	public enum ColumnFilterMode
	{
		Default,
		AllRowsInBand
	}

	/// <summary>
	/// What a properties dialog shows.
	/// </summary>
	public class ColumnStyle
	{
	}
}

namespace DataTypes
{
	/// <summary>
	/// The properties of a parameter row: its last four cells, in the grid they belong to.
	/// </summary>
	public class PropertyForm : BaseDataTypes.ColumnStyle
	{
		public CommonTools.GridSubItem[] Cells;
		public Control Grid;

		public PropertyForm(CommonTools.GridSubItem a, CommonTools.GridSubItem b, CommonTools.GridSubItem c, CommonTools.GridSubItem d, Control grid)
		{
			Cells = new CommonTools.GridSubItem[] { a, b, c, d };
			Grid = grid;
		}
	}

	/// <summary>
	/// A window that lists the values of the column style it is given.
	/// </summary>
	public class PropertiesDialog : Form
	{
		private BaseDataTypes.ColumnStyle tagcolumn;
		private ListBox list = new ListBox();

		public PropertiesDialog()
		{
			list.Dock = DockStyle.Fill;
			Controls.Add(list);
			Text = "Properties";
		}
		public BaseDataTypes.ColumnStyle TagColumn
		{
			get { return tagcolumn; }
			set
			{
				tagcolumn = value;
				list.Items.Clear();
				if (value is PropertyForm)
					foreach (CommonTools.GridSubItem cell in ((PropertyForm)value).Cells)
						list.Items.Add(cell.Content);
			}
		}
	}
}
