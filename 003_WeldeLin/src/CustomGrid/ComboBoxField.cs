/*
 * Drop-down cell that paints the selected item's text, a line across the cell and a small arrow. A
 * mouse down builds a fresh ContextMenu from Items and shows it just under the cell. Choosing an
 * entry stores its text, object and position, leaves only that entry checked, calls UpdateCell and
 * raises SelectedIndexChanged. SelectedIndex can also be set from code, which fills the text and
 * object from Items and raises the same event. The menu is rebuilt from Items on every open, so
 * changes to Items show up the next time it opens.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// A simple but expandable combo/drop down field.
	/// On UpdateCell property, access the values contained in this control using the
	/// SelectedText, SelectedObject and SelectedIndex properties.
	/// The Items property gives you the list of items shown in the drop down.
	/// </summary>
	public class ComboBoxField : Field
	{
		private bool border = false;
		private bool hover2 = false;
		private ContextMenu contextmenu;
		private LinearGradientBrush lgb;
		private LinearGradientBrush lgb2;
		private Region clickregion;
		private Point[] checkpoints;
		/// <summary>
		/// Same list instance that Items returns, so callers add entries to it directly.
		/// </summary>
		private ArrayList items;
		private string selectedtext;
		private object selectedobject;
		/// <summary>
		/// -1 means nothing selected. selectedtext stays null until the first selection, so Paint
		/// draws no text until then.
		/// </summary>
		private int selectedindex = -1;

		public ArrayList Items
		{
			get
			{
				return items;
			}
		}

		public string SelectedText
		{
			get
			{
				return selectedtext;
			}
		}

		public object SelectedObject
		{
			get
			{
				return selectedobject;
			}
		}

		public int SelectedIndex
		{
			get
			{
				return selectedindex;
			}
			set
			{
				// Any index of 0 or more is used to index items, so it must be below Items.Count
				// or ArrayList throws. A negative index clears the text to "" and the object to
				// null. The event fires even when the index has not changed.
				selectedindex = value;
				// Convert.ToString turns a null item into "", matching the text the menu shows for
				// it.
				selectedtext = selectedindex >= 0 ? Convert.ToString(items[selectedindex]) : "";
				selectedobject = selectedindex >= 0 ? items[selectedindex] : null;
				OnSelectedIndexChanged();
			}
		}

		#region Constructors
		public ComboBoxField(Field owner, int width, string text)
		{
			this.ParentField = owner;
			// The list is created before UpdateParams and the handlers, so a mouse down always has
			// a list to enumerate.
			items = new ArrayList();
			this.MouseDown += new MouseEventHandler(ComboBoxField_MouseDown);
			this.Width = width;
			UpdateParams();
			this.LocationChanged += new EventHandler(ComboBoxField_LocationChanged);
			this.MouseMove += new MouseEventHandler(ComboBoxField_MouseMove);
			this.MouseUp += new MouseEventHandler(ComboBoxField_MouseUp);
			this.MouseLeave += new EventHandler(ComboBoxField_MouseLeave);
			this.LostFocus += new EventHandler(ComboBoxField_LostFocus);
		}

		/// <summary>
		/// Copies the array's elements into a new ArrayList, so later changes to the array are not
		/// seen. A null array makes the foreach throw.
		/// </summary>
		public ComboBoxField(Field owner, int width, string text, object[] items)
		{
			this.ParentField = owner;
			this.items = new ArrayList();
			foreach(object o in items)
			{
				this.items.Add(o);
			}
			this.MouseDown += new MouseEventHandler(ComboBoxField_MouseDown);
			this.Width = width;
			UpdateParams();
			this.LocationChanged += new EventHandler(ComboBoxField_LocationChanged);
			this.MouseMove += new MouseEventHandler(ComboBoxField_MouseMove);
			this.MouseUp += new MouseEventHandler(ComboBoxField_MouseUp);
			this.MouseLeave += new EventHandler(ComboBoxField_MouseLeave);
			this.LostFocus += new EventHandler(ComboBoxField_LostFocus);
		}

		public ComboBoxField(Field owner, int width, string text, bool border)
		{
			this.ParentField = owner;
			items = new ArrayList();
			this.Width = width;
			this.border = border;
			UpdateParams();
			this.MouseDown += new MouseEventHandler(ComboBoxField_MouseDown);
			this.LocationChanged += new EventHandler(ComboBoxField_LocationChanged);
			this.MouseMove += new MouseEventHandler(ComboBoxField_MouseMove);
			this.MouseUp += new MouseEventHandler(ComboBoxField_MouseUp);
			this.MouseLeave += new EventHandler(ComboBoxField_MouseLeave);
			this.LostFocus += new EventHandler(ComboBoxField_LostFocus);
		}
		#endregion
		#region Paint
		public override void Paint(PaintEventArgs e)
		{
			if(hover2)
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(50, Color.DarkSlateBlue)), 0, 0, Width-1, Height-1);
			// Line sits just above the arrow. With Height 20, (int)17/2f - 2 gives y = 6.5, while
			// the arrow's top is at y 8.
			e.Graphics.DrawLine(new Pen(Color.Black), 4, (int)(Height-3f)/2f-2, Width-4, (int)(Height-3f)/2f-2);
			e.Graphics.FillPolygon(new SolidBrush(Color.Black), checkpoints);
			// Text is left aligned and vertically centred in the row using the field Font's
			// height.
			if(selectedtext != null)
				e.Graphics.DrawString(selectedtext, Font, new SolidBrush(Color.Black), 0, (Height-Font.Height)/2f);
		}
		#endregion
		#region Mouse Handlers
		private void ComboBoxField_MouseDown(object sender, MouseEventArgs e)
		{
			Select();
			Focus();
			OnLostFocus(null, null);
			// The previous menu is disposed before a new one is built, so ContextItemClicked
			// always works on the menu now shown.
			if(contextmenu != null)
				contextmenu.Dispose();
			contextmenu = new ContextMenu();
			foreach(object o in items)
			{
				MenuItem mi = new MenuItem(Convert.ToString(o), new EventHandler(ContextItemClicked));
				mi.Tag = o;
				// Count before Add equals the new entry's position, so only the entry whose
				// position equals selectedindex starts checked. Example: with selectedindex 1, the
				// second entry gets the check.
				mi.Checked = contextmenu.MenuItems.Count == selectedindex;
				contextmenu.MenuItems.Add(mi);
			}
			// Shown relative to grid at the field's location pushed down by one RowHeight, so the
			// menu opens just below the cell.
			contextmenu.Show(grid, new Point(Owner.GetFieldLocation(this).X, Owner.GetFieldLocation(this).Y+this.Owner.RowHeight));
			UpdateParams();
		}

		private void UpdateParams()
		{
			// Arrow triangle near the right edge. With Width 100 and Height 20, mid = (int)(17/2f)
			// = 8, giving (86,8), (92,8) and (90,10).
			checkpoints = new Point[3]{new Point(Width-14, (int)((Height-3)/2f)), new Point(Width-8, (int)((Height-3)/2f)),
										   				 new Point(Width-10, (int)((Height-3)/2f)+2)};
			clickregion = new Region(new Rectangle(0, 0, Width, Height));
			lgb = new LinearGradientBrush(new RectangleF(0, 0, Width, (int)(this.Height/2f)), Color.FromArgb(50, 255, 255, 255), Color.FromArgb(100, 0, 0, 0), 90);
			lgb2 = new LinearGradientBrush(new RectangleF(0, (int)(this.Height/2f)-2, Width, (int)(this.Height/2f)+2), Color.White, Color.FromArgb(255, 192, 192, 192), 90);
		}

		private void ComboBoxField_LocationChanged(object sender, EventArgs e)
		{
			UpdateParams();
		}

		private void ComboBoxField_MouseMove(object sender, MouseEventArgs e)
		{
			hover2 = true;
			UpdateParams();
		}

		public event EventHandler SelectedIndexChanged;
		protected virtual void OnSelectedIndexChanged()
		{
			if(SelectedIndexChanged != null)
				SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void ComboBoxField_MouseUp(object sender, MouseEventArgs e)
		{
			
			UpdateParams();
		}
		#endregion

		/// <summary>
		/// Builds a closed rounded rectangle: four straight edges joined clockwise by quarter arcs
		/// of diameter 2×radius, starting on the top edge.
		/// </summary>
		private GraphicsPath GetRoundRect(RectangleF rect, float radius)
		{
			GraphicsPath gp;
			gp=new GraphicsPath();
			
			float rect_x=rect.X;
			float rect_y=rect.Y;
			float rect_width=rect.Width;
			float rect_height=rect.Height;
		
			gp.AddLine(rect_x+radius,rect_y,rect_x+rect_width-(radius*2),rect_y);
			gp.AddArc(rect_x+rect_width-radius*2,rect_y,radius*2,radius*2,270,90);
			gp.AddLine(rect_x+rect_width,rect_y+radius,rect_x+rect_width,rect_y+rect_height-(radius*2));
			gp.AddArc(rect_x+rect_width-radius*2,rect_y+rect_height-radius*2,radius*2,radius*2,0,90);
			gp.AddLine(rect_x+rect_width-(radius*2),rect_y+rect_height,rect_x+radius,rect_y+rect_height);
			gp.AddArc(rect_x,rect_y+rect_height-radius*2,radius*2,radius*2,90,90);
			gp.AddLine(rect_x,rect_y+rect_height-(radius*2),rect_x,rect_y+radius);
			gp.AddArc(rect_x,rect_y,radius*2,radius*2,180,90);
			gp.CloseFigure();
			return gp;
		}

		private void ComboBoxField_LostFocus(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// MenuItem.Index is the entry's position in the menu. The menu was built in Items order,
		/// so the index matches Items as long as Items is not changed while the menu is open.
		/// </summary>
		private void ContextItemClicked(object sender, EventArgs e)
		{
			UpdateParams();
			selectedtext = ((MenuItem)(sender)).Text;
			selectedobject = ((MenuItem)(sender)).Tag;
			selectedindex = ((MenuItem)(sender)).Index;
			MenuItem mitemp = (MenuItem)sender;
			mitemp.Checked = true;
			// Clears every other entry so only the chosen one is checked.
			foreach(MenuItem mi in contextmenu.MenuItems)
			{
				if(mi != sender)
				{
					mi.Checked = false;
				}
			}
			// The cell is refreshed before the event, so handlers see the new selection.
			UpdateCell();
			OnSelectedIndexChanged();
		}

		private void ComboBoxField_MouseLeave(object sender, EventArgs e)
		{
			hover2 = false;
		}
	}
}
