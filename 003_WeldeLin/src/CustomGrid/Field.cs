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

		public string Name
		{
			get{return null;}
			set
			{
			}
		}

		public virtual System.Drawing.Point Location
		{
			// Returns Point.Empty (0, 0) on every read, and assignments are discarded.
			get {return new System.Drawing.Point();}
			set {;}
		}
		public virtual System.Drawing.Point ActualLocation
		{
			get {return new System.Drawing.Point();}
			set {;}
		}
		public virtual System.Drawing.Point Center
		{
			get {return new System.Drawing.Point();}
			set {;}
		}
		public virtual System.Drawing.Size Size
		{
			get{ return new System.Drawing.Size();}
			set{;}
		}
		public virtual System.Drawing.Rectangle ClientRectangle
		{
			// Read-only; always an empty rectangle at (0, 0) with zero size.
			get {return new System.Drawing.Rectangle();}	
		}
		public System.Drawing.Region NodeRegion
		{
			// Always null, so callers must handle a missing region.
			get{return null;}
			set
			{
			}
		}
		public bool IsRegionEmpty
		{
			get { return false;}
			set
			{
			}
		}
		public Field ParentField
		{
			get{ return null;}
			set{;}
		}
		public System.Windows.Forms.Control ParentControl
		{
			get {return null;}
			set 
			{
			}
		}
		public Color BackColor
		{
			get{return new Color();}
			set{;}
		}
		/// <summary>
		/// Always reads false; the setter does nothing.
		/// </summary>
		public bool Focused
		{
			get {return false;}
			set 
			{
			}
		}
		public bool DisplayOnly
		{
			get{return false;}
			set{;}
		}
		public bool Enabled
		{
			get{return false;}
			set{;}
		}


		public Field()
		{
		}
		/// <summary>
		/// owner is typed as Object, so any kind of parent can be passed; the body sets none of the
		/// fields.
		/// </summary>
		public Field(Object owner, Point location, Size size)
		{
		}

		public virtual void Paint(System.Windows.Forms.PaintEventArgs e)
		{
		}

		#region Event Triggers.

		protected virtual void MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		protected virtual void MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		protected virtual void MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		protected virtual void OnMouseEnter()
		{
		}
		/// <summary>
		/// Backing delegate for MouseEnter; the empty add and remove accessors mean no handler is
		/// ever stored.
		/// </summary>
		private System.EventHandler mouseEnter;
		public event System.EventHandler MouseEnter
		{
			add{;}
			remove{;}
		}

		protected virtual void OnMouseLeave()
		{
		}
		private System.EventHandler mouseLeave;
		public event System.EventHandler MouseLeave
		{
			add{;}
			remove{;}
		}

		protected virtual void OnMouseDown(MouseEventArgs e)
		{
		}
		
        private System.Windows.Forms.MouseEventHandler mouseDown;
		public event System.Windows.Forms.MouseEventHandler MouseDown
		{
			add{;}
			remove{;}
		}

		protected virtual void OnMouseUp(MouseEventArgs e)
		{
		}
		private System.Windows.Forms.MouseEventHandler mouseUp;
		public event System.Windows.Forms.MouseEventHandler MouseUp
		{
			add{;}
			remove{;}
		}

		protected virtual void OnMouseMove(MouseEventArgs e)
		{
		}
		private System.Windows.Forms.MouseEventHandler mouseMove;
		public event System.Windows.Forms.MouseEventHandler MouseMove
		{
			add{;}
			remove{;}
		}

		protected virtual void OnLocationChanged()
		{
		}
		private System.EventHandler locationChanged;
		public event System.EventHandler LocationChanged
		{
			add{;}
			remove{;}
		}
		protected virtual void OnResize()
		{
		}
        private System.EventHandler resize;
		public event System.EventHandler Resize
		{
			add{;}
			remove{;}
		}

		protected virtual void OnGotFocus()
		{
		}
		private System.EventHandler gotFocus;
		public event System.EventHandler GotFocus
		{
			add{;}
			remove{;}
		}
		protected virtual void OnLostFocus()
		{
		}
		private System.EventHandler lostFocus;
		public event System.EventHandler LostFocus
		{
			add {;}
			remove {;}
		}
		#endregion


		#region Parent control event handlers

		/// <summary>
		/// Host-control handler that subclasses can override to clear hover state when the pointer
		/// leaves the host.
		/// </summary>
		protected virtual void ParentControl_MouseLeave(object sender, System.EventArgs e)
		{
		}
		protected virtual void ParentControl_LostFocus(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Invalidate function


		/// <summary>
		/// Overloads for redrawing the whole cell, a region or a rectangle; none of them does
		/// anything here.
		/// </summary>
		public void Invalidate()
		{
		}
		public void Invalidate(Region region)
		{
		}
		public void Invalidate(System.Drawing.Rectangle rect)
		{
		}
		
		#endregion

		#region Dispose

		/// <summary>
		/// Public entry of the standard dispose pattern; the work belongs in Dispose(bool).
		/// </summary>
		public void Dispose()
		{
		}
		/// <summary>
		/// Hook for subclasses to detach from host-control events during disposal.
		/// </summary>
		protected virtual void UnRegisterEvents()
		{
		}
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion
	}
}
