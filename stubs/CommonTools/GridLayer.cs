// Stand-in for the design tool's grid layer (namespaces CommonTools, BaseDataTypes, DataTypes) that
// 005's New*GridItem rows are written against; no registry serves it. Only the members 005 calls,
// on plain WinForms controls: a cell (GridSubItem) keeps a value and the editor control that edits
// it, a column (UltraGridColumn) its tag, index, activation and editor. Not the real library.
using System;
using System.Windows.Forms;

namespace CommonTools
{
	/// <summary>
	/// One cell of a row. A value written "#text#" is a number: Value holds the double, Content
	/// the text. Any other value is kept as it is and shown as its text.
	/// </summary>
	public class GridSubItem
	{
		private object owner;
		private object val;
		private string text;
		private Control editor;

		public GridSubItem(object owner, object value)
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
				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Raised after each change of Value, with the cell as sender.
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
	}

	/// <summary>
	/// A cell that a grid editor control carries in its Tag.
	/// </summary>
	public class UltraGridSubItem : GridSubItem
	{
		public UltraGridSubItem(object owner, object value) : base(owner, value)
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
			set { editor = value; }
		}
		public Control EditorComponent
		{
			get
			{
				if (editor == null) editor = new TextBox();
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
