using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Field that owns a FieldCollection of child fields and listens to their moves and resizes.
	/// </summary>
	public class ContainerField : Field
	{
		private FieldCollection childfields;
		
		public FieldCollection ChildFields
		{
			get
			{
				return childfields;
			}
		}
		public int ChildWidth
		{
			get
			{
				// Throws when there are no child fields.
				return ((Field)this.ChildFields[0]).Width;
			}
		}

		//*******************************************************************
		public ContainerField(object owner, System.Drawing.Point location, System.Drawing.Size size) : base(owner, location,size)
		{
			// Removes the handlers before adding them, so they are never registered twice.
			this.Underlying.LocationChanged-=new System.EventHandler(this.ContainerField_LocationChanged);
			this.Underlying.Resize-=new System.EventHandler(this.ContainerField_Resize);
			childfields=new FieldCollection();
			this.childfields.FieldAdded+=new System.EventHandler(this.ChildFields_FieldAdded);
			this.Underlying.LocationChanged+=new System.EventHandler(this.ContainerField_LocationChanged);
			this.Underlying.Resize+=new System.EventHandler(this.ContainerField_Resize);

		}
		/// <summary>
		/// Moving the container moves its children along, so their edit boxes follow.
		/// </summary>
		private void ContainerField_LocationChanged(object sender, System.EventArgs e)
		{
			LayoutChildren();
		}

		/// <summary>
		/// Paints each visible child at its place in the container, inside a graphics container so a
		/// child that resets the transform paints at this container's origin.
		/// </summary>
		public override void Paint(PaintEventArgs e)
		{
			foreach(Field fld in this.childfields)
			{
				if(!fld.Visible) continue;
				GraphicsContainer state = e.Graphics.BeginContainer();
				e.Graphics.TranslateTransform(fld.Location.X, fld.Location.Y);
				fld.Paint(e);
				e.Graphics.EndContainer(state);
			}
		}
		/// <summary>
		/// Children sit side by side from the left, each as wide as it is.
		/// </summary>
		private void LayoutChildren()
		{
			int x = 0;
			foreach(Field fld in this.childfields)
			{
				fld.Location = new Point(x, 0);
				x += fld.Width;
			}
		}
		//*******************************************************************
		protected override void Dispose(bool disposing)
		{
			if(this.Disposed==false)
			{
				// Clears only the list; the child fields themselves are not disposed here.
				this.childfields.Clear();
			}
			
			base.Dispose (disposing);
		}		
		//*******************************************************************
		private void ContainerField_Resize(object sender, System.EventArgs e)
		{
		}
		protected override void MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.MouseMoveHandler(sender, e);
		}
		
		protected override void MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.MouseDownHandler(sender, e);
		}

		protected override void MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.MouseUpHandler(sender, e);
		}

		//************************************************************
		private void ChildFields_FieldAdded(object sender, System.EventArgs e)
		{
			// The collection raises FieldAdded with the new field as sender, not the collection.
			Field fld = (Field)sender;
			// The new field is not stored yet and goes after the others.
			int x = 0;
			foreach(Field child in this.childfields) x += child.Width;
			fld.Location = new Point(x, 0);
			fld.Underlying.LocationChanged+=new EventHandler(ChildField_LocationChanged);
			fld.Underlying.Resize+=new EventHandler(ChildField_Resize);
		}

		private void ChildField_LocationChanged(object sender, System.EventArgs e)
		{
		}
		private void ChildField_Resize(object sender, System.EventArgs e)
		{
			LayoutChildren();
		}
	}
}
