using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for DragPoint.
	/// </summary>
	/// 

	public class DragPoint : Node
	{
		/// <summary>
		/// The host control; its cursor is changed on construction and it is invalidated around
		/// this point on click and release.
		/// </summary>
		private Control Parent;
		SolidBrush fillcolor;
		public Color StartColor;

		public DragPoint(Control container, PointF center, Size size) : base(new Point(0,0),size)
		{
			Center = center;
			// Location is the top-left corner, so half the size is subtracted from Center; with
			// integer division a 5x5 point at (10,10) sits at (8,8).
			Location = new PointF(Center.X - size.Width/2,Center.Y - size.Height/2);
			Parent = container;
			Parent.Cursor = Cursors.SizeAll;
			
			fillcolor = new SolidBrush(Color.Blue);
		}

		/// <summary>
		/// This constructor leaves the brush unset, so BackColor must be assigned before Paint
		/// runs.
		/// </summary>
		public DragPoint(Control container, Size size) : base(new Point(0, 0), size)
		{
			Parent = container;
			Parent.Cursor = Cursors.Cross;
		}

		/// <summary>
		/// A point of a curve picked in a Graph, with no host control; baseobject is the point it
		/// stands for in the editor's break-point list.
		/// </summary>
		public DragPoint(DataPoint datapoint, DataPoint baseobject) : base()
		{
			this.datapoint = datapoint;
			this.baseobject = baseobject;
		}

		/// <summary>
		/// A point of a curve picked in a Graph, with no host control, owned by the given curve.
		/// </summary>
		public DragPoint(DataPoint datapoint, MyCurve owner) : base()
		{
			this.datapoint = datapoint;
			this.owner = owner;
		}

		private DataPoint datapoint;
		private object baseobject;
		private MyCurve owner;
		private int index;

		public DataPoint DataPoint
		{
			get { return datapoint; }
			set { datapoint = value; }
		}

		public object BaseObject
		{
			get { return baseobject; }
			set { baseobject = value; }
		}

		public MyCurve Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>
		/// Position of the point in its list.
		/// </summary>
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public SolidBrush BackColor
		{
			set { fillcolor = value; }
		}

		public override void Paint(PaintEventArgs e)
		{
			//the new position of this rectangle is at the mouse x y pos.
			base.Paint (e);
			// Location is recomputed from Center before drawing, so a Center changed elsewhere
			// still paints in the right place.
			Location = new PointF(Center.X - Size.Width/2,Center.Y - Size.Height/2);

			e.Graphics.FillRectangle(fillcolor,new Rectangle((int)Location.X, (int)Location.Y, Size.Width, Size.Height));
			
		}

		protected override  void MouseMoveHandler(object sender, MouseEventArgs e)
		{			
			// The point follows every mouse move, whether or not the button is down.
			Center = new PointF(e.X , e.Y);
			
			Location = new PointF(Center.X - Size.Width/2,Center.Y - Size.Height/2);
			fillcolor.Color = Color.Blue;
		}
		
		protected override void MouseDownHandler(object sender, MouseEventArgs e)
		{	
			click = true;
			OnMouseDown(e);
			Invalidate();
		}

		protected override void MouseUpHandler(object sender, MouseEventArgs e)
		{
			click = false;
			OnMouseUp(e);
			Invalidate();
		}

		private void container_Paint(object sender, PaintEventArgs e)
		{
		
		}

		private void Invalidate()
		{
			Rectangle rect;
			// Points picked in a Graph have no host control of their own; the Graph repaints them.
			if(Parent == null)
				return;
			// The rectangle is widened by 5 pixels so the edges of the square are repainted too.
			rect = new Rectangle((int)(Location.X), (int)(Location.Y), Size.Width + 5, Size.Height + 5);
			Parent.Invalidate(rect);
		}




	}
}
