using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Plots curves on a frame with a minimum and maximum on each axis. The first curve is the
	/// active one and Points are its points; subclasses move them while dragging. A press near a
	/// point makes it the dragging point, which gets the press and the release as its own
	/// MouseDown and MouseUp.
	/// </summary>
	public class Graph : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		private double xmaximum = 0;
		private double xminimum = -100;
		private double ymaximum = 20;
		private double yminimum = -100;
		private float addmousewidth = 1F;
		private int horzaxisgradations = 4;
		private bool showverticallines = false;

		private MyCurveCollection curves;
		private MyCurve activecurve;

		/// <summary>
		/// Whether the user may drag points.
		/// </summary>
		protected bool is_editor = true;
		protected DragPoint draggingpoint;
		protected DragPoint highlight;
		/// <summary>
		/// Squared distance, in graph units, within which a point counts as under the mouse.
		/// </summary>
		protected double highlight_pixels = 4;
		protected ArrayList copy;
		protected ArrayList list;
		protected int max_undo = 10;

		/// <summary>
		/// Space left around the plot for the axis labels.
		/// </summary>
		private const int leftmargin = 30;
		private const int rightmargin = 8;
		private const int topmargin = 8;
		private const int bottommargin = 16;

		public virtual double XMaximumValue
		{
			get { return xmaximum; }
			set { xmaximum = value; Invalidate(); }
		}

		public virtual double XMinimumValue
		{
			get { return xminimum; }
			set { xminimum = value; Invalidate(); }
		}

		public virtual double YMaximumValue
		{
			get { return ymaximum; }
			set { ymaximum = value; Invalidate(); }
		}

		public virtual double YMinimumValue
		{
			get { return yminimum; }
			set { yminimum = value; Invalidate(); }
		}

		/// <summary>
		/// Extra pen width of the mark drawn round the point under the mouse.
		/// </summary>
		public float AddMouseWidth
		{
			get { return addmousewidth; }
			set { addmousewidth = value; Invalidate(); }
		}

		/// <summary>
		/// Number of divisions of the horizontal axis.
		/// </summary>
		public int HorzAxisGradations
		{
			get { return horzaxisgradations; }
			set { horzaxisgradations = value; Invalidate(); }
		}

		public bool ShowVerticalLines
		{
			get { return showverticallines; }
			set { showverticallines = value; Invalidate(); }
		}

		public MyCurveCollection Curves
		{
			get { return curves; }
		}

		/// <summary>
		/// The points of the active curve.
		/// </summary>
		public PointCollection Points
		{
			get { return activecurve.Points; }
			set { activecurve.Points = value; }
		}

		public Graph()
		{
			InitializeComponent();
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);

			curves = new MyCurveCollection();
			activecurve = new MyCurve("Curve", new PointCollection());
			curves.Add(activecurve);

			this.MouseDown += new MouseEventHandler(this.Graph_MouseDown);
		}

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

		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.White;
			this.Name = "Graph";
			this.Size = new System.Drawing.Size(240, 200);
		}

		#region coordinates

		private Rectangle PlotArea
		{
			get
			{
				return new Rectangle(leftmargin, topmargin,
					Math.Max(1, ClientSize.Width - leftmargin - rightmargin),
					Math.Max(1, ClientSize.Height - topmargin - bottommargin));
			}
		}

		public double ScreenToGraphX(int x)
		{
			Rectangle area = PlotArea;
			return XMinimumValue + (x - area.Left) * (XMaximumValue - XMinimumValue) / area.Width;
		}

		public double ScreenToGraphY(int y)
		{
			Rectangle area = PlotArea;
			return YMaximumValue - (y - area.Top) * (YMaximumValue - YMinimumValue) / area.Height;
		}

		public DataPoint ScreenToGraphXY(int x, int y)
		{
			return new DataPoint(ScreenToGraphX(x), ScreenToGraphY(y));
		}

		private PointF GraphToScreen(DataPoint point)
		{
			Rectangle area = PlotArea;
			return new PointF(
				(float)(area.Left + (point.X - XMinimumValue) * area.Width / (XMaximumValue - XMinimumValue)),
				(float)(area.Top + (YMaximumValue - point.Y) * area.Height / (YMaximumValue - YMinimumValue)));
		}

		#endregion

		#region curves and lists

		/// <summary>
		/// Makes the curve that holds the first point of the given one active (the given curve may
		/// be a copy built by CurveFromList) and returns the active curve as lists. A null curve
		/// keeps the active curve.
		/// </summary>
		public ActiveCurve ChooseActiveCurve(MyCurve curve)
		{
			if(curve != null && curve.Points.Count > 0)
			{
				foreach(MyCurve c in curves)
				{
					if(c.Points.Contains(curve.Points[0]))
					{
						activecurve = c;
						break;
					}
				}
			}
			return CurveToList(activecurve);
		}

		/// <summary>
		/// A curve drawn like the active one through the points of the list; the points are shared.
		/// </summary>
		public MyCurve CurveFromList(ArrayList points)
		{
			return new MyCurve(activecurve.Name, UpdatePointsList(points), activecurve.PointStyle,
				activecurve.CurveColor, activecurve.LineStyle, activecurve.Tension, activecurve.Width);
		}

		public ActiveCurve CurveToList(MyCurve curve)
		{
			ArrayList unity = new ArrayList(curve.Points);
			ArrayList compressor = new ArrayList();

			double firsty = curve.Points.Count > 0 ? curve.Points[0].Y : YMinimumValue;
			double lasty = curve.Points.Count > 0 ? curve.Points[curve.Points.Count - 1].Y : YMinimumValue;
			unity.Add(new DataPoint(XMaximumValue, lasty));
			unity.Add(new DataPoint(XMaximumValue, YMinimumValue));
			unity.Add(new DataPoint(XMinimumValue, YMinimumValue));
			unity.Add(new DataPoint(XMinimumValue, firsty));

			return new ActiveCurve(unity, compressor, curve.Points);
		}

		public PointCollection UpdatePointsList(ArrayList points)
		{
			PointCollection col = new PointCollection();
			if(points != null)
				col.AddRange(points);
			return col;
		}

		#endregion

		#region highlight, dragging and undo states

		/// <summary>
		/// Marks the point of the active curve closest to the mouse, if it is within
		/// highlight_pixels.
		/// </summary>
		public void Highlight_Closest_Point()
		{
			Point mouse = PointToClient(Control.MousePosition);
			highlight = ClosestPoint(ScreenToGraphXY(mouse.X, mouse.Y));
		}

		private DragPoint ClosestPoint(DataPoint at)
		{
			DragPoint closest = null;
			double best = highlight_pixels;
			for(int i = 0; i < activecurve.Points.Count; i++)
			{
				DataPoint p = activecurve.Points[i];
				double dist = (p.X - at.X) * (p.X - at.X) + (p.Y - at.Y) * (p.Y - at.Y);
				if(dist < best)
				{
					best = dist;
					closest = new DragPoint(p, activecurve);
					closest.Index = i;
				}
			}
			return closest;
		}

		/// <summary>
		/// Drops the drag in progress and the highlight.
		/// </summary>
		protected void RemoveState()
		{
			draggingpoint = null;
			highlight = null;
		}

		/// <summary>
		/// A left press near a point of the active curve makes it the dragging point.
		/// </summary>
		protected virtual void Graph_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && is_editor)
				draggingpoint = ClosestPoint(ScreenToGraphXY(e.X, e.Y));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if(draggingpoint != null && e.Button == MouseButtons.Left)
				draggingpoint.RegisterMouseDown()(draggingpoint, e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(draggingpoint != null)
			{
				draggingpoint.RegisterMouseUp()(draggingpoint, e);
				draggingpoint = null;
			}
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Invalidate();
		}

		#endregion

		#region drawing

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle area = PlotArea;

			DrawAxes(g, area);

			foreach(MyCurve curve in curves)
			{
				if(curve.Points != null && curve.Points.Count > 0)
					DrawCurve(curve, g);
			}

			if(highlight != null)
			{
				PointF p = GraphToScreen(highlight.DataPoint);
				using(Pen pen = new Pen(Color.Red, activecurve.Width + addmousewidth))
					g.DrawEllipse(pen, p.X - 4, p.Y - 4, 8, 8);
			}
		}

		private void DrawAxes(Graphics g, Rectangle area)
		{
			g.DrawRectangle(Pens.Black, area);

			int divisions = Math.Max(1, horzaxisgradations);
			for(int i = 0; i <= divisions; i++)
			{
				float x = area.Left + (float)area.Width * i / divisions;
				double value = XMinimumValue + (XMaximumValue - XMinimumValue) * i / divisions;
				if(showverticallines && i > 0 && i < divisions)
					g.DrawLine(Pens.LightGray, x, area.Top + 1, x, area.Bottom - 1);
				g.DrawString(value.ToString("0.#"), Font, Brushes.Black, x - 8, area.Bottom + 1);
			}

			g.DrawString(YMaximumValue.ToString("0.#"), Font, Brushes.Black, 0, area.Top);
			g.DrawString(YMinimumValue.ToString("0.#"), Font, Brushes.Black, 0, area.Bottom - Font.Height);
		}

		private PointF[] ScreenPoints(MyCurve curve)
		{
			PointF[] pts = new PointF[curve.Points.Count];
			for(int i = 0; i < pts.Length; i++)
				pts[i] = GraphToScreen(curve.Points[i]);
			return pts;
		}

		private Pen CurvePen(MyCurve curve)
		{
			Pen pen = new Pen(curve.CurveColor, curve.Width);
			pen.DashStyle = curve.LineStyle;
			return pen;
		}

		/// <summary>
		/// Draws the curve smoothed through its points, with the curve's tension.
		/// </summary>
		protected virtual void DrawCurve(MyCurve curve, Graphics g)
		{
			PointF[] pts = ScreenPoints(curve);
			using(Pen pen = CurvePen(curve))
			{
				if(pts.Length > 1)
					g.DrawCurve(pen, pts, curve.Tension);
			}
			DrawMarkers(curve, pts, g);
		}

		/// <summary>
		/// Draws the curve as straight segments between its points.
		/// </summary>
		protected void DrawCurveNoSoft(MyCurve curve, Graphics g)
		{
			PointF[] pts = ScreenPoints(curve);
			using(Pen pen = CurvePen(curve))
			{
				if(pts.Length > 1)
					g.DrawLines(pen, pts);
			}
			DrawMarkers(curve, pts, g);
		}

		private void DrawMarkers(MyCurve curve, PointF[] pts, Graphics g)
		{
			using(Pen pen = new Pen(curve.CurveColor, 1))
			{
				foreach(PointF p in pts)
				{
					switch(curve.PointStyle)
					{
						case MyCurve.PointType.Cross:
							g.DrawLine(pen, p.X - 3, p.Y - 3, p.X + 3, p.Y + 3);
							g.DrawLine(pen, p.X - 3, p.Y + 3, p.X + 3, p.Y - 3);
							break;
						case MyCurve.PointType.Circle:
							g.DrawEllipse(pen, p.X - 3, p.Y - 3, 6, 6);
							break;
						case MyCurve.PointType.Diamond:
							g.DrawPolygon(pen, new PointF[] { new PointF(p.X, p.Y - 3), new PointF(p.X + 3, p.Y),
																new PointF(p.X, p.Y + 3), new PointF(p.X - 3, p.Y) });
							break;
					}
				}
			}
		}

		#endregion
	}
}
