using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Summary description for Field.
	/// </summary>
	public class Field : IDisposable
	{
		private string name;

		protected System.Drawing.Point location;
		/// <summary>
		/// Kept apart from location so a cell can hold both a stated position and an actual one.
		/// </summary>
		protected System.Drawing.Point actuallocation;
		protected System.Drawing.Point center;
		protected System.Drawing.Size size;
		protected System.Drawing.Rectangle clientrectangle;
		/// <summary>
		/// Hit-test and paint area of the cell; isregionempty records whether it is empty.
		/// </summary>
		protected System.Drawing.Region noderegion;
		protected bool isregionempty;

		/// <summary>
		/// Enclosing field, or null for a top-level cell.
		/// </summary>
		protected Field parentfield;
		/// <summary>
		/// Host control whose mouse and focus events drive this cell.
		/// </summary>
		protected System.Windows.Forms.Control parentcontrol;
		protected System.Drawing.Color backcolor;

		protected bool focused;
		protected bool _displayOnly;
		protected bool _enabled;

		/// <summary>
		/// hover and click record the pointer state between mouse events.
		/// </summary>
		protected bool hover;
		protected bool click;

		/// <summary>
		/// Set once Dispose has run, so a repeated Dispose can be detected.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Space kept left and right of the text inside a cell.
		/// </summary>
		protected int leftPad = 2;
		protected int rightPad = 2;
		/// <summary>
		/// Whether the cell redraws itself when its content changes.
		/// </summary>
		protected bool groupRedraw = true;
		protected bool m_IsEditing;
		private bool visible = true;
		private bool canedit = true;
		private bool allowedit = true;
		private System.Drawing.Font font;
		private System.Drawing.Color forecolor;
		private object val;
		/// <summary>
		/// Canvas of top-level fields: host-control coordinates as they are.
		/// </summary>
		private static readonly Field origin = new Field();

		public string Name
		{
			get{return name;}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Position in the enclosing field, or in the host control for a top-level cell. Every
		/// assignment raises LocationChanged.
		/// </summary>
		public virtual System.Drawing.Point Location
		{
			get {return location;}
			set {location = value; OnLocationChanged();}
		}
		public virtual System.Drawing.Point ActualLocation
		{
			get {return actuallocation;}
			set {actuallocation = value;}
		}
		public virtual System.Drawing.Point Center
		{
			get {return center;}
			set {center = value;}
		}
		public virtual System.Drawing.Size Size
		{
			get{ return size;}
			set{size = value; clientrectangle = new System.Drawing.Rectangle(System.Drawing.Point.Empty, size); OnResize();}
		}
		public virtual System.Drawing.Rectangle ClientRectangle
		{
			get {return clientrectangle;}	
		}
		public System.Drawing.Region NodeRegion
		{
			get{return noderegion;}
			set
			{
				noderegion = value;
				isregionempty = value == null;
			}
		}
		public bool IsRegionEmpty
		{
			get { return isregionempty;}
			set
			{
				isregionempty = value;
			}
		}
		/// <summary>
		/// Setting the enclosing field also hooks the cell to its host control.
		/// </summary>
		public Field ParentField
		{
			get{ return parentfield;}
			set
			{
				parentfield = value;
				if(parentcontrol == null && value != null && value.ParentControl != null) ParentControl = value.ParentControl;
			}
		}
		public System.Windows.Forms.Control ParentControl
		{
			get {return parentcontrol != null ? parentcontrol : (parentfield != null ? parentfield.ParentControl : null);}
			set 
			{
				UnRegisterEvents();
				parentcontrol = value;
				RegisterEvents();
			}
		}
		public Color BackColor
		{
			get{return backcolor;}
			set{backcolor = value; Invalidate();}
		}
		public Color ForeColor
		{
			get{return forecolor;}
			set{forecolor = value; Invalidate();}
		}
		/// <summary>
		/// An unset font comes from the enclosing field, then from the host control.
		/// </summary>
		public System.Drawing.Font Font
		{
			get
			{
				if(font != null) return font;
				if(parentfield != null) return parentfield.Font;
				return ParentControl != null ? ParentControl.Font : Control.DefaultFont;
			}
			set{font = value; Invalidate();}
		}
		public bool Focused
		{
			get {return focused;}
			set 
			{
				focused = value;
			}
		}
		public bool DisplayOnly
		{
			get{return _displayOnly;}
			set{_displayOnly = value;}
		}
		public bool Enabled
		{
			get{return _enabled;}
			set{_enabled = value; Invalidate();}
		}
		public bool Visible
		{
			get{return visible;}
			set{visible = value; Invalidate();}
		}
		public int Width
		{
			get{return size.Width;}
			set{Size = new System.Drawing.Size(value, size.Height);}
		}
		public int Height
		{
			get{return size.Height;}
			set{Size = new System.Drawing.Size(size.Width, value);}
		}
		/// <summary>
		/// Content can be changed by the user (false for read-only cells).
		/// </summary>
		public bool CanEdit
		{
			get{return canedit;}
			set{canedit = value;}
		}
		/// <summary>
		/// Editing is switched on for the cell.
		/// </summary>
		public bool AllowEdit
		{
			get{return allowedit;}
			set{allowedit = value;}
		}
		public bool Editing
		{
			get{return m_IsEditing;}
			set{m_IsEditing = value; Invalidate();}
		}
		/// <summary>
		/// A mouse button went down on the cell and is still held.
		/// </summary>
		public bool Pressed
		{
			get{return click;}
			set{click = value;}
		}
		public bool Hover
		{
			get{return hover;}
			set{hover = value;}
		}
		public bool Disposed
		{
			get{return disposed;}
		}
		/// <summary>
		/// The cell's content as the grid stores it.
		/// </summary>
		public object Value
		{
			get{return val;}
			set{val = value;}
		}
		public Field Parent
		{
			get{return parentfield;}
		}
		public Field Owner
		{
			get{return parentfield;}
			set{ParentField = value;}
		}
		/// <summary>
		/// The field itself; its LocationChanged and Resize events are the ones to follow.
		/// </summary>
		public Field Underlying
		{
			get{return this;}
		}
		/// <summary>
		/// The host control's controls, where edit boxes of the cells are put.
		/// </summary>
		public System.Windows.Forms.Control.ControlCollection Controls
		{
			get{return ParentControl != null ? ParentControl.Controls : null;}
		}
		public int RowHeight
		{
			get{return Height;}
		}
		/// <summary>
		/// The grid that starts and finishes editing of the cells, if the host control is one.
		/// </summary>
		public MyDataGrid ParentManager
		{
			get{return ParentControl as MyDataGrid;}
		}
		protected System.Windows.Forms.Control grid
		{
			get{return ParentControl;}
		}
		/// <summary>
		/// What this field's Location is measured in: the enclosing field, or the host control.
		/// </summary>
		public Field Canvas
		{
			get{return parentfield != null ? parentfield : origin;}
		}
		/// <summary>
		/// Turns a point in this field's inner coordinates (those of its child fields) into
		/// host-control coordinates.
		/// </summary>
		public System.Drawing.Point Translate(System.Drawing.Point point)
		{
			System.Drawing.Point topleft = Canvas == this ? location : Canvas.Translate(location);
			return new System.Drawing.Point(topleft.X + point.X, topleft.Y + point.Y);
		}
		/// <summary>
		/// Top-left corner of a field in host-control coordinates.
		/// </summary>
		public System.Drawing.Point GetFieldLocation(Field field)
		{
			return field.Canvas.Translate(field.Location);
		}
		public System.Drawing.Graphics CreateGraphics()
		{
			return ParentControl.CreateGraphics();
		}
		public System.Drawing.Point PointToClient(System.Drawing.Point point)
		{
			return ParentControl.PointToClient(point);
		}
		protected System.Drawing.Point MousePosition
		{
			get{return Control.MousePosition;}
		}


		/// <summary>
		/// A cell starts one text line high.
		/// </summary>
		public Field()
		{
			_enabled = true;
			backcolor = SystemColors.Window;
			forecolor = SystemColors.WindowText;
			size = new System.Drawing.Size(0, this.Font.Height+8);
			clientrectangle = new System.Drawing.Rectangle(System.Drawing.Point.Empty, size);
		}
		/// <summary>
		/// owner is typed as Object, so any kind of parent can be passed: a field to nest in or a
		/// host control. An empty size keeps the one-line default, as the other constructor gives.
		/// </summary>
		public Field(Object owner, Point location, Size size)
			: this()
		{
			this.location = location;
			if(!size.IsEmpty) this.Size = size;
			if(owner is Field) ParentField = (Field)owner;
			else if(owner is System.Windows.Forms.Control) ParentControl = (System.Windows.Forms.Control)owner;
		}

		public virtual void Paint(System.Windows.Forms.PaintEventArgs e)
		{
		}

		#region Event Triggers.

		/// <summary>
		/// Host-control mouse handlers: each cell tests the pointer against its own bounds and
		/// raises its events with the point in cell coordinates.
		/// </summary>
		protected virtual void MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!visible || !_enabled) return;
			bool inside = Contains(e.Location);
			if(inside != hover)
			{
				hover = inside;
				if(inside) OnMouseEnter(); else OnMouseLeave();
				Invalidate();
			}
			if(inside || click) OnMouseMove(ToCell(e));
		}
		/// <summary>
		/// A press on the cell selects it and, for an edit cell, makes it the grid's active cell,
		/// which starts editing.
		/// </summary>
		protected virtual void MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!visible || !_enabled || !Contains(e.Location)) return;
			click = true;
			Select();
			OnMouseDown(ToCell(e));
			if(this is IEditField && ParentManager != null) ParentManager.Active = this;
		}
		protected virtual void MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!click) return;
			click = false;
			OnMouseUp(ToCell(e));
		}
		private bool Contains(System.Drawing.Point point)
		{
			Field row = this;
			while(row.parentfield != null) row = row.parentfield;
			// A row taken out of the grid is still hooked to it, but no longer answers the pointer.
			if(ParentManager != null && !ParentManager.Items.Contains(row)) return false;
			return new System.Drawing.Rectangle(Canvas.Translate(location), size).Contains(point);
		}
		private MouseEventArgs ToCell(MouseEventArgs e)
		{
			System.Drawing.Point topleft = Canvas.Translate(location);
			return new MouseEventArgs(e.Button, e.Clicks, e.X - topleft.X, e.Y - topleft.Y, e.Delta);
		}

		protected virtual void OnMouseEnter()
		{
			if(mouseEnter != null) mouseEnter(this, EventArgs.Empty);
		}
		/// <summary>
		/// Backing delegate for MouseEnter.
		/// </summary>
		private System.EventHandler mouseEnter;
		public event System.EventHandler MouseEnter
		{
			add{mouseEnter += value;}
			remove{mouseEnter -= value;}
		}

		protected virtual void OnMouseLeave()
		{
			if(mouseLeave != null) mouseLeave(this, EventArgs.Empty);
		}
		private System.EventHandler mouseLeave;
		public event System.EventHandler MouseLeave
		{
			add{mouseLeave += value;}
			remove{mouseLeave -= value;}
		}

		protected virtual void OnMouseDown(MouseEventArgs e)
		{
			if(mouseDown != null) mouseDown(this, e);
		}
		
        private System.Windows.Forms.MouseEventHandler mouseDown;
		public event System.Windows.Forms.MouseEventHandler MouseDown
		{
			add{mouseDown += value;}
			remove{mouseDown -= value;}
		}

		protected virtual void OnMouseUp(MouseEventArgs e)
		{
			if(mouseUp != null) mouseUp(this, e);
		}
		private System.Windows.Forms.MouseEventHandler mouseUp;
		public event System.Windows.Forms.MouseEventHandler MouseUp
		{
			add{mouseUp += value;}
			remove{mouseUp -= value;}
		}

		protected virtual void OnMouseMove(MouseEventArgs e)
		{
			if(mouseMove != null) mouseMove(this, e);
		}
		private System.Windows.Forms.MouseEventHandler mouseMove;
		public event System.Windows.Forms.MouseEventHandler MouseMove
		{
			add{mouseMove += value;}
			remove{mouseMove -= value;}
		}

		protected virtual void OnLocationChanged()
		{
			if(locationChanged != null) locationChanged(this, EventArgs.Empty);
		}
		private System.EventHandler locationChanged;
		public event System.EventHandler LocationChanged
		{
			add{locationChanged += value;}
			remove{locationChanged -= value;}
		}
		protected virtual void OnResize()
		{
			if(resize != null) resize(this, EventArgs.Empty);
		}
        private System.EventHandler resize;
		public event System.EventHandler Resize
		{
			add{resize += value;}
			remove{resize -= value;}
		}

		protected virtual void OnGotFocus()
		{
			if(gotFocus != null) gotFocus(this, EventArgs.Empty);
		}
		private System.EventHandler gotFocus;
		public event System.EventHandler GotFocus
		{
			add{gotFocus += value;}
			remove{gotFocus -= value;}
		}
		protected virtual void OnLostFocus()
		{
			if(lostFocus != null) lostFocus(this, EventArgs.Empty);
		}
		private System.EventHandler lostFocus;
		public event System.EventHandler LostFocus
		{
			add {lostFocus += value;}
			remove {lostFocus -= value;}
		}
		/// <summary>
		/// Takes the focus mark off the cell and raises LostFocus; sender and e are not read.
		/// </summary>
		protected virtual void OnLostFocus(object sender, EventArgs e)
		{
			focused = false;
			OnLostFocus();
		}
		#endregion

		#region Focus and editing

		/// <summary>
		/// Marks the cell as the focused one and raises GotFocus.
		/// </summary>
		public void Select()
		{
			focused = true;
			OnGotFocus();
		}
		/// <summary>
		/// Gives the keyboard focus to the host control.
		/// </summary>
		public void Focus()
		{
			if(ParentControl != null) ParentControl.Focus();
		}
		public void Refresh()
		{
			Invalidate();
		}
		/// <summary>
		/// Redraws the cell after its content changed, when group redraw is on.
		/// </summary>
		public void UpdateCell()
		{
			if(groupRedraw) Invalidate();
		}
		public void RedrawButton()
		{
			Invalidate();
		}
		/// <summary>
		/// Puts a cell's edit box on the host control over the cell. A box docked to fill its
		/// cell is laid over the cell's bounds instead, as the cell has no window of its own.
		/// </summary>
		protected void ShowEditBox(System.Windows.Forms.Control box)
		{
			if(Controls == null) return;
			if(box.Parent != ParentControl) Controls.Add(box);
			box.Dock = DockStyle.None;
			box.Bounds = new System.Drawing.Rectangle(GetFieldLocation(this), size);
			box.BringToFront();
		}
		protected virtual void OnStartEdit()
		{
			m_IsEditing = true;
			Invalidate();
		}
		/// <summary>
		/// Tells the grid the edit is over.
		/// </summary>
		protected virtual void OnEndEdit()
		{
			m_IsEditing = false;
			if(ParentManager != null) ParentManager.EditGridField();
			Invalidate();
		}
		#endregion


		#region Parent control event handlers

		/// <summary>
		/// Host-control handler that subclasses can override to clear hover state when the pointer
		/// leaves the host.
		/// </summary>
		protected virtual void ParentControl_MouseLeave(object sender, System.EventArgs e)
		{
			if(hover)
			{
				hover = false;
				OnMouseLeave();
				Invalidate();
			}
		}
		protected virtual void ParentControl_LostFocus(object sender, System.EventArgs e)
		{
			if(focused) OnLostFocus(sender, e);
		}
		private void RegisterEvents()
		{
			if(parentcontrol == null) return;
			parentcontrol.MouseMove += new MouseEventHandler(MouseMoveHandler);
			parentcontrol.MouseDown += new MouseEventHandler(MouseDownHandler);
			parentcontrol.MouseUp += new MouseEventHandler(MouseUpHandler);
			parentcontrol.MouseLeave += new EventHandler(ParentControl_MouseLeave);
			parentcontrol.LostFocus += new EventHandler(ParentControl_LostFocus);
		}
		#endregion

		#region Invalidate function


		/// <summary>
		/// Overloads for redrawing the whole cell, a region or a rectangle, given in cell
		/// coordinates, on the host control.
		/// </summary>
		public void Invalidate()
		{
			Invalidate(new System.Drawing.Rectangle(System.Drawing.Point.Empty, size));
		}
		public void Invalidate(Region region)
		{
			if(ParentControl == null || region == null) return;
			Region r = region.Clone();
			System.Drawing.Point topleft = Canvas.Translate(location);
			r.Translate(topleft.X, topleft.Y);
			ParentControl.Invalidate(r);
		}
		public void Invalidate(System.Drawing.Rectangle rect)
		{
			if(ParentControl == null) return;
			System.Drawing.Point topleft = Canvas.Translate(location);
			rect.Offset(topleft);
			ParentControl.Invalidate(rect);
		}
		
		#endregion

		#region Dispose

		/// <summary>
		/// Public entry of the standard dispose pattern; the work belongs in Dispose(bool).
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		/// <summary>
		/// Hook for subclasses to detach from host-control events during disposal.
		/// </summary>
		protected virtual void UnRegisterEvents()
		{
			if(parentcontrol == null) return;
			parentcontrol.MouseMove -= new MouseEventHandler(MouseMoveHandler);
			parentcontrol.MouseDown -= new MouseEventHandler(MouseDownHandler);
			parentcontrol.MouseUp -= new MouseEventHandler(MouseUpHandler);
			parentcontrol.MouseLeave -= new EventHandler(ParentControl_MouseLeave);
			parentcontrol.LostFocus -= new EventHandler(ParentControl_LostFocus);
		}
		protected virtual void Dispose(bool disposing)
		{
			if(disposed) return;
			if(disposing) UnRegisterEvents();
			disposed = true;
		}

		#endregion
	}
}
