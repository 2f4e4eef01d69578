using System;
using System.Windows.Forms;
using System.Collections;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// This is the template class that all selectable grid items must derive from.
	/// </summary>
	public class MyDataGridItem : ContainerField
	{
		/// <summary>
		/// Raised with null event args, so handlers must not read the args.
		/// </summary>
		public event EventHandler ChangesMade;
		//***********************************************************************
		/// <summary>
		/// Scroll offsets of the grid at its last paint.
		/// </summary>
		public int hoffset;
		public int voffset;

		/// <summary>
		/// The child field of the given name; else the cell of the column tagged so; else a value
		/// kept under that name (null when none was set).
		/// </summary>
		public object this[string name]
		{
			get
			{
				foreach(Field fld in this.ChildFields)
				{
					if(fld.Name==name) return fld;
				}
				CommonTools.UltraGridColumn column=GetColumnByTag(name);
				if(column!=null && subitems!=null && column.Index+1<subitems.Length) return subitems[column.Index+1].Value;
				// A flag never set reads as false.
				return named.Contains(name)?named[name]:false;
			}
			set
			{
				CommonTools.UltraGridColumn column=GetColumnByTag(name);
				if(column!=null && subitems!=null && column.Index+1<subitems.Length) subitems[column.Index+1].Value=value;
				else named[name]=value;
			}
		}
		/// <summary>
		/// The value of sub item i (0 is the row's name).
		/// </summary>
		public object this[int i]
		{
			get {return subitems[i].Value;}
			set {subitems[i].Value=value;}
		}

		// Rows written against the grid-layer API (005): cells, columns and row data.
		protected CommonTools.GridSubItem[] subitems;
		protected System.Windows.Forms.Control owner;
		protected System.Drawing.Color rowcolor;
		private System.Collections.ArrayList columns=new System.Collections.ArrayList();
		private System.Collections.Hashtable named=new System.Collections.Hashtable();
		private CommonTools.UltraGridColumn namecolumn=new CommonTools.UltraGridColumn(-1,null);
		private int status;
		public System.Windows.Forms.ContextMenu ContextMenu;
		public string ParameterName;
		public string Unit;
		public bool RuntimeControl;
		public CommonTools.GridSubItem[] SubItems
		{
			get {return subitems;}
		}
		public int Status
		{
			get {return status;}
			set {status=value;}
		}
		/// <summary>
		/// A row is valid when its value is a number.
		/// </summary>
		public bool IsValid
		{
			get
			{
				double d;
				return Value is double || double.TryParse(Value as string,out d);
			}
		}
		/// <summary>
		/// A column without an editor of its own edits with a CustomTextBox.
		/// </summary>
		public void AddColumn(CommonTools.UltraGridColumn column)
		{
			if(column.Editor==null) column.Editor=new CustomTextBox();
			columns.Add(column);
		}
		public CommonTools.UltraGridColumn GetColumnByTag(string tag)
		{
			foreach(CommonTools.UltraGridColumn column in columns)
				if(column.Tag==tag) return column;
			return null;
		}
		/// <summary>
		/// Asks the grid the row is in to paint again.
		/// </summary>
		public void FireAEvent(object sender, CommonTools.RepaintGridEventArgs e)
		{
			if(this.ParentControl!=null) this.ParentControl.Invalidate();
		}

		//***********************************************************************
		public MyDataGridItem():this(null,"",0)
		{
		}
		/// <summary>
		/// A height of 0 gives a row of one text line.
		/// </summary>
		public MyDataGridItem(System.Windows.Forms.Control owner,string name,int height):base(owner,System.Drawing.Point.Empty,new System.Drawing.Size(owner!=null?owner.Width:0,height))
		{
			this.Name=name;
			this.owner=owner;
			if(height==0) this.Height=this.Font.Height+8;
			this.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.MyDataGridItem_MouseDown);
			this.GotFocus+=new System.EventHandler(this.MyDataGridItem_GotFocus);
		}
		/// <summary>
		/// A row with sub items shows them side by side in equal parts of the row; one with none
		/// but a parameter name (a variable's row) shows its name, value and unit.
		/// </summary>
		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			base.Paint(e);
			if(subitems==null)
			{
				if(ParameterName!=null) using(System.Drawing.Brush brush=new System.Drawing.SolidBrush(this.ForeColor))
					e.Graphics.DrawString(ParameterName+" = "+Value+" "+Unit,this.Font,brush,0,0);
				return;
			}
			for(int i=0;i<subitems.Length;i++) subitems[i].Paint(this.ParentControl,e.Graphics,GetFieldLocation(this),CellBounds(i),this.Font,this.ForeColor);
		}
		private System.Drawing.Rectangle CellBounds(int i)
		{
			return new System.Drawing.Rectangle(i*(this.Width/subitems.Length),0,this.Width/subitems.Length,this.Height);
		}
		/// <summary>
		/// A left click on a sub item whose column allows editing (the name's always does) opens
		/// the column's editor over it, beside the sub item's own button.
		/// </summary>
		private void MyDataGridItem_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Select();
			if(subitems==null || e.Button!=System.Windows.Forms.MouseButtons.Left) return;
			int i=e.X/CellBounds(0).Width;
			if(i>=subitems.Length) return;
			CommonTools.UltraGridColumn column=i==0?namecolumn:null;
			foreach(CommonTools.UltraGridColumn c in columns) if(c.Index==i-1) column=c;
			if(column==null || column.CellActivation!=BaseDataTypes.Activation.AllowEdit) return;
			System.Drawing.Rectangle r=CellBounds(i);
			if(subitems[i].EditorButton!=null) r.Width/=2;
			r.Offset(GetFieldLocation(this));
			subitems[i].Edit(this.ParentControl,r,column);
		}
		private void MyDataGridItem_MouseEnter(object sender, System.EventArgs e)
		{
		
		}
		private void MyDataGridItem_MouseLeave(object sender, System.EventArgs e)
		{
		
		}
		private void ChildFields_FieldAdded(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// A selected row becomes the grid's selected item.
		/// </summary>
		private void MyDataGridItem_GotFocus(object sender, System.EventArgs e)
		{
			if(this.ParentManager!=null && this.ParentManager.SelectedItem!=this) this.ParentManager.SelectedItem=this;
		}


		/// <summary>
		/// Takes a local copy of the delegate so a handler removed by another thread between the
		/// test and the call cannot leave a null to invoke.
		/// </summary>
		protected virtual void OnChangesMade()
		{
			// Copy to a temporary variable to be thread-safe.
			EventHandler myChangesMade = ChangesMade;
			if(myChangesMade != null)
				myChangesMade(this, null);
		}
		/// <summary>
		/// A header row named "Header" with one title per column, each as wide as this row's
		/// child in the same column (an even share of the owner's width past the last child).
		/// </summary>
		public virtual MyDataGridItem Header(System.Windows.Forms.Control owner, System.Drawing.Color backcolor, int height, params string[] titles)
		{
			MyDataGridItem header=new MyDataGridItem(owner,"Header",height);
			header.BackColor=backcolor;
			for(int i=0;i<titles.Length;i++)
			{
				int width=i<this.ChildFields.Count?((Field)this.ChildFields[i]).Width:owner.Width/titles.Length;
				header.ChildFields.Add(new TitleField(header,width,titles[i],true));
			}
			return header;
		}
		private void GridItem_LostFocus(object sender, System.EventArgs e)
		{
		}
	}


	/// <summary>
	/// Grid row whose typed properties read and write its child fields by name: child0 filter type,
	/// child1 frequency, child2 Q, child3 bandwidth.
	/// </summary>
	public class LevelDetectorGridItem : MyDataGridItem
	{
		//***********************************************************************
		public int FilterType
		{
			get
			{
				// When child0 is missing or not a ComboBoxField the getter returns 0 and the setter
				// does nothing, so a half-built row never throws.
				if(this["child0"] is ComboBoxField)
				{
					return ((ComboBoxField)this["child0"]).SelectedIndex;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if(this["child0"] is ComboBoxField) ((ComboBoxField)this["child0"]).SelectedIndex=value;
			}
		}
		public double Frequency
		{
			get
			{
				// Falls back to 1000 when child1 is not a NumericControlField; a value set on such
				// a row is lost without any error.
				if(this["child1"] is NumericControlField)  return ((NumericControlField)this["child1"]).Value; else return 1000;
			}
			set
			{
				if(this["child1"] is NumericControlField)  ((NumericControlField)this["child1"]).Value=value;
			}
		}
		public double Q
		{
			get
			{
				// Falls back to 1 when child2 is missing or of another type.
				if(this["child2"] is NumericControlField)  return ((NumericControlField)this["child2"]).Value; else return 1;				
			}
			set
			{
				if(this["child2"] is NumericControlField)  ((NumericControlField)this["child2"]).Value=value;
			}
		}
		public double Bandwidth
		{
			get
			{
				if(this["child3"] is NumericControlField)  return ((NumericControlField)this["child3"]).Value; else return 1;
			}
			set
			{
				if(this["child3"] is NumericControlField)  ((NumericControlField)this["child3"]).Value=value;
			}
		}
		//***********************************************************************
		public LevelDetectorGridItem(System.Windows.Forms.Control owner, string name, int type, double frequency, double Q, double bandwidth):base(owner,name,owner.Font.Height+8)
		{
			this.FilterType=type;
			this.Frequency=frequency;
			this.Q=Q;
			this.Bandwidth=bandwidth;
		}

		/// <summary>
		/// Index 0 of child0 shows bandwidth (child3) and hides Q (child2); any other index does
		/// the reverse, so exactly one of the two is visible at a time.
		/// </summary>
		private void child1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this["child0"] is ComboBoxField)
			{
				if(((ComboBoxField)this["child0"]).SelectedIndex==0)
				{
					// Assumes child2 and child3 exist once child0 is a ComboBoxField; a missing one
					// throws here.
					((Field)this["child2"]).Visible=false;
					((Field)this["child3"]).Visible=true;
				}
				else
				{
					((Field)this["child2"]).Visible=true;
					((Field)this["child3"]).Visible=false;
				}
				// Raised only when child0 is a ComboBoxField, so a change on a row without it is
				// never reported.
				this.OnChangesMade();
			}
		}

	}

	/// <summary>
	/// Scrollable list of MyDataGridItem rows stacked top to bottom; row heights are summed to
	/// place rows and to size the scroll bars.
	/// </summary>
	public class MyDataGrid : System.Windows.Forms.UserControl, System.Collections.ICollection
	{
		public event System.EventHandler ChangesMade;
		//*********************************************
		protected System.ComponentModel.Container components;
		//**********************************************

		public System.Windows.Forms.VScrollBar vScrollBar1;
		public System.Windows.Forms.HScrollBar hScrollBar1;

		System.Drawing.Bitmap snapshot;
		private int voffset;
		private int hoffset;
		private int scroll;
		private MyDataGridItem selecteditem;
		private int selectedindex;
		protected System.Collections.ArrayList items;		
		private bool vscroll;
		private bool hscroll;
		private bool canselectitems;
		private bool candeleteitems;
		private bool autosize;
		private Field active;
		/// <summary>
		/// Height of a row of one text line, as a TextField is.
		/// </summary>
		public int ItemHeight
		{
			get
			{
				return this.Font.Height+8;
			}
		}
		/// <summary>
		/// The cell being edited. Setting another cell finishes the edit of the old one and
		/// starts the new one's; null just finishes.
		/// </summary>
		public Field Active
		{
			get
			{
				return active;
			}
			set
			{
				if(active==value) return;
				Field old=active;
				active=null;
				if(old is IEditField) ((IEditField)old).FinishEdit();
				active=value;
				if(value is IEditField) ((IEditField)value).StartEdit();
			}
		}
		/// <summary>
		/// Called by a cell whose edit is finished: no cell is edited any more and the change is
		/// reported.
		/// </summary>
		public void EditGridField()
		{
			active=null;
			this.OnChangesMade();
			this.Invalidate();
		}
		public MyDataGridItem SelectedItem
		{
			get
			{
				return selecteditem;
			}
			set
			{
				// Resets the colours of the previous selection only when a new item replaces it;
				// setting null keeps the old item's colours.
				if(value!=null && selecteditem !=null)
				{
					selecteditem.BackColor=System.Drawing.Color.Transparent;
					selecteditem.ForeColor=System.Drawing.Color.Black;
				}
				selecteditem=value;
				if(value!=null)
				{
					selectedindex=items.IndexOf(value);
					selecteditem.BackColor=System.Drawing.Color.Transparent;
				}
				this.Invalidate();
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
				selectedindex=value;
				// Clamped to 0..Count inclusive, so Count itself is accepted and is not a valid
				// index into Items.
				if(selectedindex>items.Count)selectedindex=items.Count;
				if(selectedindex<0)selectedindex=0;
			}
		}
		public System.Collections.ArrayList Items
		{
			get
			{
				return this.items;
			}
		}
		public bool CanSelectItems
		{
			get
			{
				return canselectitems;
			}
			set
			{
				canselectitems=value;
			}
		}
		public bool CanDeleteItems
		{
			get
			{
				return candeleteitems;
			}
			set
			{
				candeleteitems=value;
			}
		}
		public bool AutoSize
		{
			get
			{
				return autosize;
			}
			set
			{
				autosize=value;
			}
		}
		//***********************************************
		public MyDataGrid()
		{
			items = new System.Collections.ArrayList();

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Visible = false;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Visible = false;
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// MyDataGrid
			// 
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.hScrollBar1);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Name = "MyDataGrid";
			this.Size = new System.Drawing.Size(152, 208);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyDataGrid_KeyDown);
			this.Resize += new System.EventHandler(this.MyDataGrid_Resize);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MyDataGrid_MouseWheel);
			this.ResumeLayout(false);
		}
		#endregion
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// An edit box in the grid keeps the focus.
			if(!this.ContainsFocus) this.Select();
			int color;
			if (this.selecteditem!=null)
			{
				// Inverts the selected item's blue and green bytes into one number, then cubes it
				// for an RGB value. Example: B 0xF0 and G 0xF0 give 15*16+15 = 255, and 255 cubed
				// is 16581375.
				color = (0xFF - this.selecteditem.BackColor.B) * 16 + (0xFF - this.selecteditem.BackColor.G);
				this.BackColor = System.Drawing.Color.FromArgb(color*color*color);
			}
			else
				this.BackColor = System.Drawing.Color.FromArgb(0x3F3F3F);
			// Passes the last index as the stop item, but PaintToThis ignores both bounds and
			// walks the list by clip rectangle.
			if(items.Count>0)this.PaintToThis(e,0,items.Count-1);
		}

		//*****************************************************
		public virtual int Add(MyDataGridItem value)
		{
			int retval=items.Add(value);
			value.ChangesMade+=new EventHandler(value_ChangesMade);
			this.CheckScrollingState();

			return retval;
		}
		public virtual void Insert(MyDataGridItem value, int index)
		{
			items.Insert(index,value);
			value.ChangesMade+=new EventHandler(value_ChangesMade);
			this.CheckScrollingState();
		}
		public void Remove(MyDataGridItem value)
		{
			items.Remove(value);
			// Bring the scroll to 0 position when clearing the datagrid
			if (items.Count<1) voffset = 0;

			this.CheckScrollingState();
		}
		private void CheckScrollingState()
		{
			this.PlaceItems();
			// The vertical bar is needed only when the summed row height is greater than the
			// control height; an exact fit gives no bar.
			if (this.GetTotalHeight()>this.Height) vscroll=true; else vscroll=false;

			if (vscroll==true)
			{
				vScrollBar1.Visible=true;
				hScrollBar1.Visible=hscroll;			

				vScrollBar1.Width=16;
				vScrollBar1.Height=this.Height-vScrollBar1.Left;

				int largestHeight = this.GetTotalHeight();
				if (hscroll) largestHeight+=15;
				// Scroll range equals total content height minus the bar height minus 1, with 15
				// added when the horizontal bar also shows. Example: rows of 300 in a bar 200 high
				// give 300-200-1 = 99.
				vScrollBar1.Maximum = largestHeight - vScrollBar1.Height - 1;
				hScrollBar1.Maximum = this.GetLargestWidth() - vScrollBar1.Left;

				// Set the visible sizes to be sure we did the scrolling right
				vScrollBar1.LargeChange = 15;
				hScrollBar1.LargeChange = 15;

			}
			else
			{				
				// Resetting Value raises ValueChanged, which also sets voffset to 0 before the
				// explicit assignment below.
				this.vScrollBar1.Value=0;
				vScrollBar1.Visible=false;
				voffset=0;
			}
			if (hscroll)
			{
				hScrollBar1.Location = new System.Drawing.Point(0, this.Height-15);
				hScrollBar1.Width=this.Width - 16;
			}
			
			this.Invalidate();
		}

		/// <summary>
		/// Stacks the rows top to bottom, shifted by the scroll position.
		/// </summary>
		private void PlaceItems()
		{
			int offset=0;
			foreach(MyDataGridItem myitem in items)
			{
				myitem.Location=new System.Drawing.Point(-hoffset,offset-voffset);
				offset+=myitem.Height;
			}
		}

		/// <summary>
		/// Places the rows and sizes the scroll bars after rows were added through Grid.Rows.
		/// </summary>
		public void UpdateLocations()
		{
			this.CheckScrollingState();
		}
		/// <summary>
		/// The grid view of this control: its colours and its rows.
		/// </summary>
		public Infragistics.Win.UltraWinGrid.UltraGrid Grid
		{
			get
			{
				if(grid==null) grid=new Infragistics.Win.UltraWinGrid.UltraGrid(this,items);
				return grid;
			}
		}
		private Infragistics.Win.UltraWinGrid.UltraGrid grid;

		public int GetTotalHeight()
		{
			int height=0;
			foreach(MyDataGridItem myitem in items)
			{
				height+=myitem.Height;
			}
			return height;
		}

		/// <summary>
		/// Widest right edge among rows; only a row that sets a new maximum adds its first child's
		/// width.
		/// </summary>
		public int GetLargestWidth()
		{
			int largestwidth=0;
			foreach(Field fld in this.items)
			{
				if(fld.Location.X+fld.Width>largestwidth)
				{
					largestwidth=fld.Location.X+fld.Width;
					if(fld is ContainerField)
					{
						if(((ContainerField)fld).ChildFields.Count>0)
						{
							largestwidth+=((Field)((ContainerField)fld).ChildFields[0]).Width;
						}
					}
				}
			}
			return largestwidth;
		}
		private void MyDataGrid_Resize(object sender, System.EventArgs e)
		{
			// Both bars are hidden before the recount, so CheckScrollingState measures against the
			// new size without stale bars.
			this.vScrollBar1.Visible=false;
			this.hScrollBar1.Visible=false;
			this.CheckScrollingState();
			if(vscroll)
			{
				this.vScrollBar1.Visible=true;
			}
			if(hscroll)
			{
				this.hScrollBar1.Visible=true;
			}
		}

		private void GetSnapshot()
		{
			System.Drawing.Graphics g=this.CreateGraphics();			
			System.Drawing.Graphics h;		
			// Bitmap size follows the content; with no rows both sizes are 0 and Bitmap throws.
			snapshot = new System.Drawing.Bitmap(this.GetLargestWidth(),this.GetTotalHeight());
			h = System.Drawing.Graphics.FromImage(this.snapshot);
			this.PaintToThis(new PaintEventArgs(h,new System.Drawing.Rectangle(0,0,snapshot.Width,snapshot.Height)),0,this.items.Count);
			g.Dispose();
		}

		public void PaintToThis(System.Windows.Forms.PaintEventArgs evt,int startitem,int stopitem)
		{
			int offset=0;
			// The clip is in view coordinates, the row offsets in content coordinates.
			int ymin=evt.ClipRectangle.Y+this.voffset;
			int ymax=evt.ClipRectangle.Y+evt.ClipRectangle.Height+this.voffset;
			int xmin=evt.ClipRectangle.X;
			int xmax=evt.ClipRectangle.X+evt.ClipRectangle.Width;

			MyDataGridItem item;
			
			int i=0;
			
			// Skips rows that end above the clip top by summing their heights from the first row,
			// in the same order they are stacked; a row that reaches into the clip is painted.
			while(i<this.items.Count && offset+((MyDataGridItem)this.items[i]).Height<=ymin)
			{
				item=(MyDataGridItem)this.items[i];
				offset+=item.Height;
				i++;
			}
			// Loops while the offset is below ymax+ymin; the extra ymin paints rows past the clip
			// bottom when the clip does not start at 0.
			while((offset<(ymax+ymin)) && i<this.items.Count)
			{
				item=(MyDataGridItem)this.items[i];
				
				{
					System.Drawing.Graphics g=evt.Graphics;
					this.OnPaintBackground(new PaintEventArgs(g,new System.Drawing.Rectangle(0,offset-this.voffset,this.Width+2,item.Height)));
					
					// Moves the origin to the row's scrolled position, left by hoffset, before the
					// row paints at its own coordinates.
					g.TranslateTransform(-hoffset,offset-this.voffset);
					item.Paint(new PaintEventArgs(g,new System.Drawing.Rectangle(0,0,0,0)));
					g.ResetTransform();
					// Passes the grid's scroll offsets to the row, so the row holds the latest
					// offsets after each paint.
					item.hoffset=hoffset;
					item.voffset=voffset;
				}

				offset+=item.Height;
				i++;
			}
		}

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			this.voffset=this.vScrollBar1.Value;
			this.PlaceItems();
			this.Invalidate();
		}

		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			this.hoffset=this.hScrollBar1.Value;
			this.PlaceItems();
			this.Invalidate();
		}

		private void MyDataGrid_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (vScrollBar1.Visible)
			{
				// Half of the wheel delta scrolls the view: one standard notch of 120 moves 60
				// pixels, clamped to the bar range.
				int newvalue = vScrollBar1.Value - e.Delta/2;
				if (newvalue<vScrollBar1.Minimum) newvalue=vScrollBar1.Minimum;
				if (newvalue>vScrollBar1.Maximum) newvalue=vScrollBar1.Maximum;
				vScrollBar1.Value = newvalue;
			}
		}
		/// <summary>
		/// Tab stays in the grid and goes to its key handler instead of moving to the next control.
		/// </summary>
		protected override bool ProcessTabKey(bool forward)
		{
			this.MyDataGrid_KeyDown(this,new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Tab));
			return true;
		}
		private void GridItem_GotFocus(object sender, System.EventArgs e)
		{
			this.Select();
		}

		private void MyDataGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==System.Windows.Forms.Keys.Tab)
			{
				this.Active=null;
				// With no rows there is nothing to go to.
				if(this.Items.Count==0) return;
				this.SelectedIndex++;
				// Wraps past the last row to the first.
				if(this.SelectedIndex>=this.Items.Count)this.SelectedIndex-=this.Items.Count;
				this.SelectedItem=(MyDataGridItem)this.Items[this.SelectedIndex];
				this.SelectedItem.Select();
			}
		}


		//************ Functions for implementation of the ICollection class ***************
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}
		public int Count
		{
			get
			{
				return this.items.Count;
			}
		}
		public void CopyTo(System.Array array, int index)
		{
		}
		public object SyncRoot
		{
			get
			{
				// Returns a boxed 0, a new object on each call, so locking on it gives no mutual
				// exclusion.
				return 0;
			}
		}
		public System.Collections.IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
		public object this[int index]
		{
			get
			{
				return items[index];
			}
			set
			{
				items[index]=value;
			}
		}
		public int IndexOf(object value)
		{
			return items.IndexOf(value);
		}
		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
			this.PlaceItems();
			this.Invalidate();
		}
		public void Clear()
		{
			SelectedItem=null;
			items.Clear();
			this.Invalidate();
		}
		public void RemoveAt(string name)
		{
			// "HEADER" in any case removes the first row, whatever its name, and throws when the
			// grid is empty.
			if(name.ToUpper()=="HEADER")
			{
				items.Remove(items[0]);
			}
			else
			{
				for(int count=0;count<this.items.Count;count++)
				{
					if(((MyDataGridItem)items[count]).Name.ToUpper()==name.ToUpper())
					{
						items.RemoveAt(count);
						// Setting count to Count ends the loop after the first match; later rows
						// with the same name stay.
						count=this.items.Count;
					}
				}
			}
			this.PlaceItems();
		}
		public bool Contains(string name)
		{
			// Reports "HEADER" present even when the grid is empty.
			if(name.ToUpper()=="HEADER")
			{
				return true;
			}
			else
			{
				foreach(MyDataGridItem mygriditem in this.items)
				{
					if(mygriditem.Name.ToUpper()==name.ToUpper())
					{
						return true;
					}
				}
				return false;
			}
		}

		private void value_ChangesMade(object sender, EventArgs e)
		{
			this.OnChangesMade();
		}

		protected virtual void OnChangesMade()
		{
			// Copy to a temporary variable to be thread-safe.
			EventHandler myChangesMade = ChangesMade;
			if(myChangesMade != null)
				myChangesMade(this, null);
		}
	}
}
