using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeldeLin.Graphing;

namespace ControlTest
{
	/// <summary>
	/// Shaded amplifier triangle of a register drawing, pointing right.
	/// </summary>
	public class Trianlge3D : Control
	{
		private Color trianglecolor = Color.SteelBlue;

		public Trianlge3D()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.Transparent;
			Size = new Size(24, 24);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(Width <= 1 || Height <= 1) return;
			float w = Width - 1, h = Height - 1;
			PointF[] p = new PointF[]{new PointF(0,0), new PointF(w,h/2), new PointF(0,h)};
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, ControlPaint.LightLight(trianglecolor), ControlPaint.Dark(trianglecolor), LinearGradientMode.Vertical);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.FillPolygon(lgb, p);
			lgb.Dispose();
		}
	}
}

namespace WeldeLin
{
	/// <summary>
	/// Plots the magnitude (dB, -60..+20) of up to two transfer functions over their frequency grid:
	/// TF1 in Gold, TF2 in Green. The arrays are drawn as they are at paint time.
	/// </summary>
	public class SimulationGraph : Control
	{
		public Analog.ComplexN.ComplexArr TF1;
		public Analog.ComplexN.ComplexArr TF2;

		public SimulationGraph()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			BackColor = Color.Black;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawRectangle(Pens.DimGray, 0, 0, Width - 1, Height - 1);
			DrawTF(e.Graphics, TF1, Color.Gold);
			DrawTF(e.Graphics, TF2, Color.Green);
		}

		private void DrawTF(Graphics g, Analog.ComplexN.ComplexArr tf, Color c)
		{
			if(tf == null || tf.Size < 2) return;
			double[] abs = tf.AbsArray;
			PointF[] p = new PointF[abs.Length];
			for(int i = 0; i < abs.Length; i++)
			{
				double db = Math.Max(-60, Math.Min(20, 20 * Math.Log10(Math.Max(abs[i], 1e-3))));
				p[i] = new PointF(i * (Width - 1f) / (abs.Length - 1), (float)((20 - db) * (Height - 1) / 80));
			}
			Pen pen = new Pen(c, 2);
			g.DrawLines(pen, p);
			pen.Dispose();
		}
	}
}

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Curve of a compressor panel: its break points as PointF, which callers may change in place.
	/// </summary>
	public class CurvePoints
	{
		public PointF[] Points = new PointF[0];
		public Color CurveColor;
	}

	/// <summary>
	/// Level graph of the compressor panels (input dB across, output dB up, XMinimum..0 both ways).
	/// Each of the two curves is drawn as its data points (GraphPointsCurve1/2, a line) and its
	/// break points (EDPointsCurve1/2, squares joined by a thin line); the break points are held by
	/// Curves[0] and Curves[1].
	/// </summary>
	public class CurveGraph : UserControl
	{
		private CurvePoints[] curves = new CurvePoints[]{new CurvePoints(), new CurvePoints()};
		private DataPoint[] graphpoints1 = new DataPoint[0];
		private DataPoint[] graphpoints2 = new DataPoint[0];
		public double XMinimum = -90;

		public CurveGraph()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			BackColor = Color.Black;
			curves[0].CurveColor = Color.Gold;
			curves[1].CurveColor = Color.Green;
		}

		public CurvePoints[] Curves
		{
			get { return curves; }
		}

		public DataPoint[] GraphPointsCurve1
		{
			get { return graphpoints1; }
			set { graphpoints1 = value; }
		}

		public DataPoint[] GraphPointsCurve2
		{
			get { return graphpoints2; }
			set { graphpoints2 = value; }
		}

		public DataPoint[] EDPointsCurve1
		{
			get { return ToData(curves[0].Points); }
			set { curves[0].Points = ToPoints(value); }
		}

		public DataPoint[] EDPointsCurve2
		{
			get { return ToData(curves[1].Points); }
			set { curves[1].Points = ToPoints(value); }
		}

		private static PointF[] ToPoints(DataPoint[] d)
		{
			PointF[] p = new PointF[d.Length];
			for(int i = 0; i < d.Length; i++)
				p[i] = new PointF((float)d[i].X, (float)d[i].Y);
			return p;
		}

		private static DataPoint[] ToData(PointF[] p)
		{
			DataPoint[] d = new DataPoint[p.Length];
			for(int i = 0; i < p.Length; i++)
				d[i] = new DataPoint(p[i].X, p[i].Y);
			return d;
		}

		/// <summary>
		/// Screen position of a level pair.
		/// </summary>
		public PointF ToScreen(double x, double y)
		{
			return new PointF((float)((x - XMinimum) * (Width - 1) / -XMinimum), (float)(y * (Height - 1) / XMinimum));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.DrawRectangle(Pens.DimGray, 0, 0, Width - 1, Height - 1);
			DataPoint[][] data = new DataPoint[][]{graphpoints1, graphpoints2};
			for(int c = 0; c < 2; c++)
			{
				Pen pen = new Pen(curves[c].CurveColor, 2);
				SolidBrush brush = new SolidBrush(curves[c].CurveColor);
				if(data[c] != null && data[c].Length > 1)
				{
					PointF[] p = new PointF[data[c].Length];
					for(int i = 0; i < p.Length; i++)
						p[i] = ToScreen(data[c][i].X, data[c][i].Y);
					g.DrawLines(pen, p);
				}
				PointF[] bp = new PointF[curves[c].Points.Length];
				for(int i = 0; i < bp.Length; i++)
				{
					bp[i] = ToScreen(curves[c].Points[i].X, curves[c].Points[i].Y);
					g.FillRectangle(brush, bp[i].X - 3, bp[i].Y - 3, 6, 6);
				}
				if(bp.Length > 1)
					g.DrawLines(new Pen(curves[c].CurveColor), bp);
				pen.Dispose();
				brush.Dispose();
			}
		}
	}
}

namespace EvviNex
{
	/// <summary>The register windows' plain layout.</summary>
	internal static class WindowLayout
	{
		/// <summary>Names c, places and sizes it, sets its text when one is given and adds it to parent.</summary>
		internal static void Place(Control c, Control parent, string name, int x, int y, int w, int h, string text)
		{
			c.Name = name;
			c.Location = new Point(x, y);
			c.Size = new Size(w, h);
			if (text != null)
				c.Text = text;
			parent.Controls.Add(c);
		}
	}
}
