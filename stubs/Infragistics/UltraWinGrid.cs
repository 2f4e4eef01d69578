// Stand-in for Infragistics.Win.UltraWinGrid, the grid 005's NewParameterGrid reaches through
// WeldeLin.CustomGrid.MyDataGrid.Grid; no registry serves it. Only the members 005 calls: the
// grid's colours, its selection colours and its rows, which are the rows of the control that owns
// it. Not the real library.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The grid view of a control: colours are the control's, Rows is the control's row list.
	/// </summary>
	public class UltraGrid
	{
		private Control owner;
		private RowsCollection rows;
		private UltraGridLayout layout = new UltraGridLayout();

		public UltraGrid(Control owner, IList rows)
		{
			this.owner = owner;
			this.rows = new RowsCollection(rows);
		}
		public Color BackColor
		{
			get { return owner.BackColor; }
			set { owner.BackColor = value; }
		}
		public Color ForeColor
		{
			get { return owner.ForeColor; }
			set { owner.ForeColor = value; }
		}
		public UltraGridLayout DisplayLayout
		{
			get { return layout; }
		}
		public RowsCollection Rows
		{
			get { return rows; }
		}
		public void Invalidate()
		{
			owner.Invalidate();
		}
	}

	public class UltraGridLayout
	{
		public UltraGridOverride Override = new UltraGridOverride();
	}

	public class UltraGridOverride
	{
		public Appearance SelectedRowAppearance = new Appearance();
		public Appearance SelectedCellAppearance = new Appearance();
	}

	public class Appearance
	{
		public Color BackColor;
	}

	public class RowsCollection
	{
		private IList list;

		public RowsCollection(IList list)
		{
			this.list = list;
		}
		public int Count
		{
			get { return list.Count; }
		}
		public object this[int index]
		{
			get { return list[index]; }
		}
		public int Add(object row)
		{
			return list.Add(row);
		}
	}
}
