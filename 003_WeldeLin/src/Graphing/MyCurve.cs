/*
 * Holds one curve to be plotted: its points and how to draw them, namely marker style, line
 * colour, dash style, tension, line width, whether its points may be dragged, and the softknee
 * flag. Every constructor goes through Init, which fills whatever a constructor does not take with
 * circle markers, blue, a solid line, tension 0.25 and width 1.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for MyCurve.
	/// </summary>
	public class MyCurve
	{
		public enum PointType { Cross, Circle, Diamond, None };
		private PointCollection points;
		private bool dragpoints;
		private PointType pointstyle;
		private string name;
		private System.Drawing.Color curvecolor;
		private System.Drawing.Drawing2D.DashStyle linestyle;
		/// <summary>
		/// Tension is stored as given; this class places no range on it.
		/// </summary>
		private float tension;
		private float width;
		/// <summary>
		/// Set when the curve is to be drawn with soft knees.
		/// </summary>
		public bool softknee;

		public PointCollection Points
		{
			get { return points;  }
			set { points = value; }
		}

		public bool DragPoints
		{
			get { return dragpoints; }
			set { dragpoints = value;  }
		}

		public PointType PointStyle
		{
			get { return pointstyle;  }
			set { pointstyle = value; }
		}

		public string Name
		{
			get { return name; }
			set { name=value;  }
		}

		public System.Drawing.Color CurveColor
		{
			get { return curvecolor; }
			set { curvecolor=value;  }
		}

		public System.Drawing.Drawing2D.DashStyle LineStyle
		{
			get { return linestyle; }
			set { linestyle=value;  }
		}

		public float Tension
		{
			get { return tension; }
			set { tension=value;  }
		}

		public float Width
		{
			get { return width; }
			set { width = value; }
		}

		public MyCurve(string name)
		{
			PointCollection col = new PointCollection();
			// Only this constructor starts with an empty collection of its own and with dragging
			// off. The others take the caller's collection and allow dragging unless told
			// otherwise.
			Init(name, col, PointType.Circle,Color.Blue,DashStyle.Solid, 0.25f, 1,false);
		}

		public MyCurve(string name, PointCollection datapoints)
		{
			Init(name, datapoints, PointType.Circle,Color.Blue,DashStyle.Solid, 0.25f, 1, true);
		}

		public MyCurve(string name, PointCollection datapoints, PointType style, 
			DashStyle linestyle,float tension, float width) 
		{
			Init(name, datapoints, style, Color.Blue, linestyle, tension, width, true);
		}

		public MyCurve(string name, PointCollection datapoints, PointType style, System.Drawing.Color linecolor, DashStyle linestyle, 
			float tension,float width) 
		{
			Init(name, datapoints, style,linecolor,linestyle,tension,width,true);
		}

		public MyCurve(string name, PointCollection datapoints, PointType style, System.Drawing.Color linecolor, DashStyle linestyle, 
			float tension,float width, bool dragpoints) 
		{
			Init(name, datapoints, style,linecolor,linestyle,tension,width, dragpoints);
		}

		private void Init(string name, PointCollection datapoints, PointType style, System.Drawing.Color linecolor, DashStyle linestyle, 
			float tension,float width, bool draggablepoints) 
		{
			// The collection is stored as given, so points the caller later adds to it or removes
			// from it show up in this curve.
			points = datapoints;
			pointstyle = style;
			dragpoints = draggablepoints;
			this.name = name;
			this.linestyle = linestyle;
			this.tension = tension;
			this.width = width;
			this.curvecolor = linecolor;
		}
	}
}
