/*
 * Base for small shapes on a control that follow the mouse. It keeps a top-left Location, a Center
 * and a Size, and exposes three mouse handlers for a host control to attach. Subclasses override
 * the protected handlers and Paint. OnMouseDown and OnMouseUp pass the event on to subscribers,
 * with the node as sender.
 */
using System.Windows.Forms;
using System.Drawing;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for Node.
	/// </summary>
	/// 
	public class Node
	{
		private PointF location;
		private PointF center;
		private Size size;
		private Region noderegion;
		public bool hover;
		public bool click;

		private MouseEventHandler moveHandler;
		private MouseEventHandler downHandler;
		private MouseEventHandler upHandler;
		private MouseEventHandler extraHandler;
				 
		public PointF Location
		{
			get { return location; }
			set { location = value; }
		}

		public PointF Center
		{
			get { return center; }
			set { center = value; }
		}

		public Size Size
		{
			get { return size; }
			set { size = value; }
		}

		public Region NodeRegion
		{
			get { return noderegion; }
			set { noderegion = value; }
		}

		public Node()
		{
			location = new PointF(0,0);
			Center = new PointF(0, 0);
			hover = false;
			click = false;
			// Each handler is created once and returned by the Register methods, so the same
			// instance can later be detached from a control's event. Because the handler binds to
			// a virtual method, a subclass override is what runs.
			moveHandler = new MouseEventHandler(MouseMoveHandler);
			downHandler = new MouseEventHandler(MouseDownHandler);
			upHandler = new MouseEventHandler(MouseUpHandler);
		}

		public Node(Point location, Size size)
		{
			this.location = location; 
			// Location and Center start at the same point; a subclass such as DragPoint then moves
			// Location so that the node is centred.
			Center = location;
			this.size = size;
			hover = false;
			click = false;
			moveHandler = new MouseEventHandler(MouseMoveHandler);
			downHandler = new MouseEventHandler(MouseDownHandler);
			upHandler = new MouseEventHandler(MouseUpHandler);
		}
		
		public virtual void Paint(PaintEventArgs e)
		{
			
		}

		public MouseEventHandler RegisterMouseMove()
		{
			return moveHandler;
		}

		public MouseEventHandler RegisterMouseDown()
		{
			return downHandler;
		}

		public MouseEventHandler RegisterMouseUp()
		{
			return upHandler;
		}

		protected virtual void MouseMoveHandler(object sender, MouseEventArgs e)
		{
		}

		protected virtual void MouseDownHandler(object sender, MouseEventArgs e)
		{
		}

		protected virtual void MouseUpHandler(object sender, MouseEventArgs e)
		{
		}

		public event MouseEventHandler MouseEnter;
		protected virtual void OnMouseEnter(MouseEventArgs e)
		{

		}
		public event MouseEventHandler MouseLeave;
		protected virtual void OnMouseLeave(MouseEventArgs e)
		{

		}
		public event MouseEventHandler MouseDown;
		protected virtual void OnMouseDown(MouseEventArgs e)
		{
			if(MouseDown != null)
				MouseDown(this, e);
		}
		public event MouseEventHandler MouseUp;
		protected virtual void OnMouseUp(MouseEventArgs e)
		{
			if(MouseUp != null)
				MouseUp(this, e);
		}
	}
}
