/*
 * A compact slider built on MySliderEQ whose constructor sets the typed-value limits to 0..15 and
 * the range to -10..10. It overrides the resize, path-building and painting steps: MakeBitmap
 * builds the side outline from whole polygons or from chosen segments depending on TickStyle2, and
 * PaintTicks draws dotted segments along the track in pairs of points instead of the base ticks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace WeldeLin
{
	/// <summary>
	/// MySliderEQMini is a compact equalizer slider
	/// </summary>
	[Category("RequiresMouseEvents")]
	public class MySliderEQMini : MySliderEQ
	{
		private System.ComponentModel.IContainer components = null;
		public MySliderEQMini() : base()
		{
			// MinMin is 0, so a minimum typed into the min box must be at least 0; the -10 set
			// below can only come from code.
			this.MaxMax = 15;
			this.MinMin = 0;		
			// Each range setter calls PlaceButton and raises its changed event.
			this.MaximumY = 10;
			this.MinimumY = -10;
			
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify the contents of
		/// this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// myslider
			// 
			this.DoubleClick += new System.EventHandler(this.OnDoubleClick);

		}

		#endregion

		protected override void myslider_Resize(object sender, System.EventArgs e)
		{ 
			sheight = this.Height;

 
			// Unlike the base, the two conditions are tested separately, so both boxes could move
			// in one call.
			if(Math.Round(points2[0].Y,0) == 0)
			{
				maxtext.Location = new Point(this.Width + 5, toppad - 1);
			}

			if(Math.Round(points2[0].Y,0) == (Height-(btmpad+8)))
			{
				mintext.Location = new Point(this.Width + 5, Height - toppad - this.btmpad + 6);
			}


		}

		protected override void MakeBitmap(Bitmap bmp,
			Color scolor1, Color scolor2, Color ccolor1, Color ccolor2, Color arrowcolor)
		{
			Graphics g = Graphics.FromImage(bmp);

			g.FillRectangle(new SolidBrush(Color.Transparent), Bounds);
			g.SmoothingMode = SmoothingMode.AntiAlias;

			slgb = new LinearGradientBrush(this.ClientRectangle, scolor1, scolor2,
				LinearGradientMode.Horizontal);
			clgb = new LinearGradientBrush(this.ClientRectangle, ccolor1, ccolor2,
				LinearGradientMode.Vertical);

			sides = new GraphicsPath();
			arrows = new GraphicsPath();
			center = new GraphicsPath();
			everything = new GraphicsPath();

			//define path for sides
			if(this.TickStyle2 == ticks2.left)
			{
				sides.AddPolygon(points1);
				sides.AddPolygon(points2);
			}
			else
			{
				sides.AddLine(points1[3],points1[4]);
				sides.AddLine(points1[4],points1[5]);
				sides.AddLine(points1[7],points1[8]);

				sides.AddLine(points2[3],points2[4]);
				sides.AddLine(points2[4],points2[5]);
				sides.AddLine(points2[7],points2[8]);
			}

			everything.AddPolygon(sides.PathPoints);

			//define region for sides
			SideRegion = new Region(sides);

			//define path for arrows
			ArrowBrush = new SolidBrush(arrowcolor);

			arrows.AddLines(points1);
			arrows.AddLines(points2);

			everything.AddLines(arrows.PathPoints);

			arrowregion =  new Region(arrows);

			//define path for center
			if(this.TickStyle2 == ticks2.left)
			{
				for(int i = 0; i < 10; i++)
					points[i] = Point.Round(points1[i]);
			}
			else
			{
				for(int i = 0; i < 10; i++)
					points[i] = Point.Round(points1[i]);
			}


			// Unlike the base, center holds the track lines as well as the button lines, so fills
			// and hit tests on center cover both.
			center.AddLines(points1);
			center.AddLines(points2);

			//define region for center
			CenterRegion = new Region(center);


			//all
			All = new Region(everything);

			BackGround = new Bitmap(Width,Height);
			g = Graphics.FromImage(BackGround);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.FillPath(slgb, GetRoundRect(new Rectangle(0,0,xdist,Height), 5));
			g.DrawPath(new Pen(Color.White, 0.0f), GetRoundRect(new Rectangle(0,0,xdist,Height), 5));

			g.FillPath(clgb, center);
			g.DrawPath(Pens.White, center);	

			g.Dispose();
		}



		protected override void myslider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			PaintLine(g);
			// Ticks are painted whatever ShowTicks says.
			PaintTicks(g);

			RectangleF rseg = new RectangleF(0, 0, xdist, Height);
			//This is used to create the rectangle that will hold the buttons 
			//when they are not moving

			//Draw the rounded rectangle
			g.FillPath(slgb, GetRoundRect(rseg, 5)); 
			g.DrawPath(new Pen(Color.FromArgb(150,97,71,39), 0), GetRoundRect(rseg, 5));

			g.FillPath(clgb, center);
			g.DrawPath(new Pen(Color.FromArgb(150,97,71,39), 0), center);
		}

		protected override void PaintTicks(Graphics g)
		{

			UpdateParams();

			Color dark = Color.FromArgb(150,243,145,60);
			Color light = Color.FromArgb(150,146,87,36);
			Pen p1 = new Pen(dark,1);
			Pen p2 = new Pen(light,1);
			Pen p3 = new Pen(Color.FromArgb(150,148,163,181), 1);

			p1.DashStyle = DashStyle.Dot;
			p2.DashStyle = DashStyle.Dot;
			p3.DashStyle = DashStyle.Dot;

			if(TickStyle1 == ticks.linear && TickStyle2 == ticks2.left)
			{
				// The loop adds 1 inside the body and 1 in the header, so it visits the point
				// pairs (0,1), (2,3), (4,5) and (6,7).
				for(int a = 0; a < 8; a++)
				{
					g.DrawLine(p1,points1[a],points1[a+1]);
					a+=1;

					// Covers every major tick value except the first and last.
					for(int i = 1; i <= MajorTickValues.Count - 2; i++)
					{
						g.DrawLine(p1,useDBDBs(i,a,false),useDBDBs(i,a+1,true));
					}


					g.DrawLine(p2,new PointF(points1[a].X, points1[4].Y - 1),
						new PointF(points1[a+1].X, points1[4].Y - 1));

					g.DrawLine(p3,new PointF(points1[a].X, points1[4].Y + 1),
						new PointF(points1[a+1].X, points1[4].Y + 1));
				}
			}
			else
			{
				if(TickStyle2 == ticks2.left)
				{
					for(int a = 0; a < 8; a++)
					{
						g.DrawLine(p1,points1[a],points1[a+1]);
						a+=1;

						for(int i = 1; i <= MajorTickValues.Count - 2; i++)
						{
							g.DrawLine(p1,useDBDBs(i,a,false),useDBDBs(i,a+1,true));
						}

						g.DrawLine(p2,new PointF(points1[4].X - 1, points1[a].Y),
							new PointF(points1[4].X - 1, points1[a+1].Y));

						g.DrawLine(p3,new PointF(points1[4].X + 1, points1[a].Y),
							new PointF(points1[4].X + 1, points1[a+1].Y));
					}
				}
				else
				{
					// Starting at 3 gives the pairs (3,4), (5,6) and (7,8).
					for(int a = 3; a <= 8; a++)
					{
						g.DrawLine(p1,points1[a],points1[a+1]);
						a+=1;

						for(int i = 1; i <= MajorTickValues.Count - 2; i++)
						{
							g.DrawLine(p1,useDBDBs(i,a,false),useDBDBs(i,a+1,true));
						}

						g.DrawLine(p2,new PointF(points1[4].X - 1, points1[a].Y),
							new PointF(points1[4].X - 1, points1[a+1].Y));

						g.DrawLine(p3,new PointF(points1[4].X + 1, points1[a].Y),
							new PointF(points1[4].X + 1, points1[a+1].Y));
					}
				}
			}
		}

		private void OnDoubleClick(object sender, System.EventArgs e)
		{

		}
	}
}
