/*
 * Places up to six sound sources on a circular panner, where each SoundSource turns a radius and
 * an angle into pixel coordinates inside a drawing rectangle. SurroundCtrl owns the list of
 * sources and a floatingwindow editor; when a value is edited there, pchange calls
 * ChangeSourcePos, which moves the matching source and requests a repaint.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvviNex
{
	public class SoundSource
	{
		public double lastradius;
		public double lastangle;
		public int xpos;
		public int ypos;
		public int idtag;
		public Region reg1;

		/// <summary>
		/// Computes the position at once so xpos and ypos hold valid coordinates from construction
		/// onward.
		/// </summary>
		public SoundSource(double radius, double angle, Rectangle drawsurface, Graphics g, int id)
		{
			idtag = id;
			UpdatePosition(radius, angle, drawsurface);
		}

		public void PaintSource(Graphics g, Rectangle drawsurface)
		{
		}

		/// <summary>
		/// Maps polar input to pixels: radius scales half the width and height (0 is the centre, 1
		/// the edge), and angle is in degrees with 0 at the top and increasing clockwise. Example
		/// on a 200x100 rectangle at the origin with radius 0.5 and angle 90: xpos = 100 + 50 =
		/// 150, ypos = 50 - 0 = 50. Results are truncated to int.
		/// </summary>
		public void UpdatePosition(double radius, double angle, Rectangle drawsurface)
		{
			lastradius = radius;
			lastangle = angle;
			xpos = drawsurface.X + drawsurface.Width/2 + (int)(radius * drawsurface.Width/2 * Math.Sin(angle * Math.PI/180));
			ypos = drawsurface.Y + drawsurface.Height/2 - (int)(radius * drawsurface.Height/2 * Math.Cos(angle * Math.PI/180));
		}
	}

	public class SurroundCtrl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		public int d1;
		public int d2;
		public int xpos;
		public int ypos;
		public int width;
		public int height;
		public bool clicked;
		public bool clickedsource1;
		public bool clickedsource2;
		public bool clickedsource3;
		public bool clickedsource4;
		public bool clickedsource5;
		public bool clickedsource6;
		private Region region1;
		private Region region2;
		private int statusValue;
		private ArrayList sources;
		private GraphicsPath path1;
		private GraphicsPath path2;
		private int offsetX;
		private int offsetY;
		private int lastX;
		private int lastY;
		private Graphics graphics;
		private Rectangle boundsRect;
		private Rectangle rect2;
		private Rectangle rect3;
		private int centerX;
		private int centerY;
		private GraphicsPath path3;
		private ContextMenu contextMenu;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem menuItem4;
		private MenuItem menuItem5;
		private MenuItem menuItem6;
		private MenuItem menuItem7;
		private MenuItem menuItem8;
		private MenuItem menuItem9;
		private PathGradientBrush gradientBrush;
		private floatingwindow sourceWindow;

		public SurroundCtrl()
		{
			// The list is filled before the editor is created because its Count decides how many
			// rows the editor shows; all six start at the centre with radius 0.
			sources = new ArrayList();
			for(int i = 0; i < 6; i++)
				sources.Add(new SoundSource(0, 0, ClientRectangle, null, i));
			sourceWindow = new floatingwindow(sources.Count);
			// Every row edit in the window now reaches ChangeSourcePos with that row's zero-based
			// index.
			sourceWindow.pchange += new floatingwindow.ParamChange(ChangeSourcePos);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion

		private void SurroundCtrl_Load(object sender, EventArgs e)
		{

		}

		private void SurroundCtrl_Paint(object sender, PaintEventArgs e) 
		{

		}

		public void UserControl1_MouseDown(object sender, MouseEventArgs e)
		{

		}

		public void UserControl1_MouseMove(object sender, MouseEventArgs e)
		{

		}

		public void UserControl1_MouseUp(object sender, MouseEventArgs e)
		{

		}

		public void CenterCursor()
		{
		}


		private void menuItem1_Click(object sender, EventArgs e)
		{


		}

		private void menuItem2_Click(object sender, EventArgs e)
		{


		}

		public void CustomPaint()
		{
		}

		private void menuItem3_Click(object sender, EventArgs e)
		{


		}

		private void menuItem4_Click(object sender, EventArgs e)
		{


		}

		private void menuItem5_Click(object sender, EventArgs e)
		{

		}

		private void menuItem6_Click(object sender, EventArgs e)
		{

		}

		private void menuItem7_Click(object sender, EventArgs e)
		{

		}

		private void menuItem8_Click(object sender, EventArgs e)
		{

		}

		private void menuItem9_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// index must be 0 to 5, matching the window's rows; a larger value makes the ArrayList
		/// indexer throw. Position is recomputed against the current ClientRectangle, and
		/// Invalidate only queues a repaint rather than drawing immediately.
		/// </summary>
		public void ChangeSourcePos(int index, double rad, double angle)
		{
			((SoundSource)sources[index]).UpdatePosition(rad, angle, ClientRectangle);
			Invalidate();
		}



	}
}
