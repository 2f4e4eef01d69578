/*
 * Five painted controls for routing and register drawings: a flat arrow and line, and a shaded
 * pipe, block and elbow. Each sets UserPaint and ResizeRedraw, so it draws itself in OnPaint and
 * repaints whenever it is resized. Arrow, Line and Elbow3D have a transparent background. Pipe3D
 * and Block3D fill their whole client area with a gradient from a light to a dark shade of
 * SteelBlue. Line and Pipe3D choose their direction from whichever side is longer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Routing arrow of a signal-flow drawing, pointing right, filled with ArrowColor.
	/// </summary>
	public class Arrow : Control
	{
		private Color arrowcolor = Color.Gray;

		public Arrow()
		{
			// The SupportsTransparentBackColor style has to be on before BackColor is set to
			// Transparent, because WinForms throws otherwise.
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.Transparent;
			Size = new Size(16, 16);
		}

		public Color ArrowColor
		{
			get{return arrowcolor;}
			set{arrowcolor = value; Invalidate();}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Pixels run from 0 to Width-1, so taking one off keeps the tip and the lower corner
			// inside the control; a 16x16 control gives the triangle (0,0), (15,7.5), (0,15).
			float w = Width - 1, h = Height - 1;
			PointF[] p = new PointF[]{new PointF(0,0), new PointF(w,h/2), new PointF(0,h)};
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.FillPolygon(new SolidBrush(arrowcolor), p);
		}
	}

	/// <summary>
	/// Routing line of a signal-flow drawing: a stroke in LineColor along the longer side of the
	/// control.
	/// </summary>
	public class Line : Control
	{
		private Color linecolor = Color.Gray;

		public Line()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.Transparent;
			Size = new Size(40, 4);
		}

		public Color LineColor
		{
			get{return linecolor;}
			set{linecolor = value; Invalidate();}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Brush b = new SolidBrush(linecolor);
			// A square control counts as horizontal. The 2-pixel stroke is centred with integer
			// division, so a height of 4 or 5 puts it at y = 1.
			if(Width >= Height)
				e.Graphics.FillRectangle(b, 0, (Height - 2)/2, Width, 2);
			else
				e.Graphics.FillRectangle(b, (Width - 2)/2, 0, 2, Height);
			b.Dispose();
		}
	}

	/// <summary>
	/// Shaded pipe of a register drawing, along the longer side of the control.
	/// </summary>
	public class Pipe3D : Control
	{
		private Color pipecolor = Color.SteelBlue;	// shading base colour

		public Pipe3D()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Size = new Size(40, 8);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// LinearGradientBrush throws on an empty rectangle, so a control with no area paints
			// nothing.
			if(Width <= 0 || Height <= 0) return;
			// The shading runs across the pipe's thickness, so a horizontal pipe goes light to
			// dark from top to bottom.
			LinearGradientMode mode = Width >= Height ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, ControlPaint.LightLight(pipecolor), ControlPaint.Dark(pipecolor), mode);
			e.Graphics.FillRectangle(lgb, ClientRectangle);
			lgb.Dispose();
		}
	}

	/// <summary>
	/// Shaded block of a register drawing, with its Text in the middle.
	/// </summary>
	public class Block3D : Control
	{
		private Color blockcolor = Color.SteelBlue;

		public Block3D()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Size = new Size(40, 40);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(Width <= 0 || Height <= 0) return;
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, ControlPaint.LightLight(blockcolor), ControlPaint.Dark(blockcolor), LinearGradientMode.ForwardDiagonal);
			e.Graphics.FillRectangle(lgb, ClientRectangle);
			lgb.Dispose();
			// The border is drawn after the fill so the gradient doesn't cover it.
			ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Raised);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), ClientRectangle, sf);
		}
	}

	/// <summary>
	/// Shaded quarter bend joining two Pipe3D pieces.
	/// </summary>
	public class Elbow3D : Control
	{
		private Color pipecolor = Color.SteelBlue;	// shading base colour

		public Elbow3D()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.Transparent;
			Size = new Size(16, 16);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(Width <= 0 || Height <= 0) return;
			// The stroke is half the shorter side, with a minimum of 1; a 16x16 elbow gets a width
			// of 8.
			Pen p = new Pen(pipecolor, Math.Max(1, Math.Min(Width, Height)/2));
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The ellipse is centred at (Width/4, Height), and the arc runs clockwise from its top
			// to its right end. For 16x16 that is a radius of 12, going from (4,4) to (16,16).
			e.Graphics.DrawArc(p, -Width/2f, Height/4f, Width*1.5f, Height*1.5f, 270, 90);
			p.Dispose();
		}
	}
}
