/*
 * Draws a level as a horizontal bar filling part of a track. Setting Value or IndicatorValue
 * clamps the level to 0..100 and requests a repaint, and OnPaint draws everything with double
 * buffering.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Horizontal level bar from Min (left) to Max (right). Value and IndicatorValue are the same
	/// level, kept within 0..100; TrackVisible draws the empty track behind the bar.
	/// </summary>
	public class LevelIndicator : UserControl
	{
		private int level = 0;
		private bool trackvisible = true;

		public LevelIndicator()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			this.Size = new Size(136, 31);
		}

		public int Value
		{
			get{return level;}
			set
			{
				if(value < 0) value = 0;
				if(value > 100) value = 100;
				level = value;
				Invalidate();
			}
		}

		public int IndicatorValue
		{
			get{return Value;}
			set{Value = value;}
		}

		public bool TrackVisible
		{
			get{return trackvisible;}
			set{trackvisible = value; Invalidate();}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			// The track spans the middle third of the height, inset 2 pixels at the left; at the
			// default 136x31 it is (2, 10, 131, 10).
			Rectangle track = new Rectangle(2, Height/3, Width - 5, Height/3);
			// A control too small for a track draws nothing.
			if(track.Width <= 0 || track.Height <= 0) return;
			if(trackvisible)
			{
				g.FillRectangle(Brushes.DimGray, track);
				g.DrawRectangle(Pens.Gray, track);
			}
			// Integer math: level 50 on that track gives 131*50/100 = 65 pixels. The gradient
			// spans the whole track, so the colour at the bar's end shows the level.
			int w = track.Width*level/100;
			if(w > 0)
			{
				LinearGradientBrush lgb = new LinearGradientBrush(track, Color.LimeGreen, Color.Red, LinearGradientMode.Horizontal);
				g.FillRectangle(lgb, track.X, track.Y, w, track.Height);
				lgb.Dispose();
			}
		}
	}
}
