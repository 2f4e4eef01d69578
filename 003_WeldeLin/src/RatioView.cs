/*
 * Draws a dotted grid of 81 by 81 cells crossed by two horizontal lines, leaving gaps where
 * visible child controls sit. The cell marks live in the shared Envelope.allzero array: each paint
 * clears the cells marked 1, marks the cells under child controls, then draws a dot for every cell
 * still at 0. Every property setter and every resize invalidates the control, so the next paint
 * reflects the change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace WeldeLin
{
	/// <summary>
	/// Summary description for RatioView.
	/// </summary>
	public class RatioView : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		private double ratio=1.0;

		public double Ratio
		{
			get
			{
				return ratio;
			}
			set
			{
				ratio = value;
				this.Invalidate();
			}
		}


		private bool bypassratio=false;
		private Color ratiocolor=Color.Red;
		private double bypassnearfrequency=0;
		private double bypasscenterfrequencyboost=0;

		/// <summary>
		/// Same as Ratio.
		/// </summary>
		public double RatioValue
		{
			get{return Ratio;}
			set{Ratio = value;}
		}

		public bool ByPassRatio
		{
			get{return bypassratio;}
			set{bypassratio = value; this.Invalidate();}
		}

		public Color RatioColor
		{
			get{return ratiocolor;}
			set{ratiocolor = value; this.Invalidate();}
		}

		/// <summary>
		/// Bass boost frequency held for the panel that shows this view.
		/// </summary>
		public double ByPassNearFrequency
		{
			get{return bypassnearfrequency;}
			set{bypassnearfrequency = value; this.Invalidate();}
		}

		/// <summary>
		/// Bass boost gain held for the panel that shows this view.
		/// </summary>
		public double ByPassCenterFrequencyBoost
		{
			get{return bypasscenterfrequencyboost;}
			set{bypasscenterfrequencyboost = value; this.Invalidate();}
		}

		public RatioView()
		{
			
			InitializeComponent();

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
		

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// RatioView
			// 
			this.BackColor = System.Drawing.Color.DarkGray;
			this.Name = "RatioView";
			this.Resize += new System.EventHandler(this.RatioView_Resize);

		}
		#endregion


		/// <summary>
		/// Repainting on resize keeps the drawing in step with the control's new size.
		/// </summary>
		private void RatioView_Resize(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			
			int p,q,i;

				for(p=0;p<81;p++)
				{
					for(q=0;q<81;q++)
					{
						// Only cells holding 1 are cleared; a cell holding any other value is
						// neither reset here nor drawn below.
						if(Envelope.allzero[p,q]==1)
							Envelope.allzero[p,q]=0;
					}
				}

			for(i=0;i<this.Controls.Count;i++)
				if (this.Controls[i].Visible == true)
			{				
				// Only children lying wholly inside the grid are marked: their right and bottom
				// edges must stay below 81, so a child that reaches cell 81 leaves no gap at all.
				// Child positions in pixels are used directly as cell indices.
				if(
					this.Controls[i].Location.X >=0 && 
                    this.Controls[i].Location.X + this.Controls[i].Size.Width < 81 && 
                    this.Controls[i].Location.Y>=0 &&
                    this.Controls[i].Location.Y+this.Controls[i].Size.Height<81
                   )
				{
					for(p=this.Controls[i].Location.X;p<this.Controls[i].Location.X+this.Controls[i].Size.Width;p++)
					{
						for(q=this.Controls[i].Location.Y;q<this.Controls[i].Location.Y+this.Controls[i].Size.Height;q++)
						{
							Envelope.allzero[p,q]=1;
						}
					}
				}
			}

			using (Pen gridPen = new Pen(Color.FromArgb(255,123,188,232)))
			for(p=0;p<81;p++)
			{
				for(q=0;q<81;q++)
				{
					// Cells are spaced 1.25 pixels apart with integer division, e.g. cell 3 lands
					// at 150 / 40 = 3 and cell 4 at 5, and each one is drawn as a one-pixel
					// diagonal dot.
					if(Envelope.allzero[p,q]==0)
					     e.Graphics.DrawLine(gridPen,p*50/40,q*50/40,p*50/40+1,q*50/40+1);
				}
			}

            using (Pen axisPen = new Pen(Color.FromArgb(255, 10, 136, 255)))
            {
                // The two lines sit at y = 37 and y = 81 (30 × 50 / 40 and 65 × 50 / 40 in integer
                // arithmetic) and run from x = 0 to 100.
                e.Graphics.DrawLine(axisPen, 0, 30 * 50 / 40, 80 * 50 / 40, 30 * 50 / 40);
                e.Graphics.DrawLine(axisPen, 0, 65 * 50 / 40, 80 * 50 / 40, 65 * 50 / 40);
            }

            if (Ratio > 1.3)
                Ratio = 0.8;
        }



        private System.Drawing.Drawing2D.GraphicsPath GetRoundRect(Rectangle rect, int radius)
        {
            try
            {
                System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
                int dia;
                dia = radius * 2;
                p.StartFigure();
                p.AddArc(rect.X, rect.Y, 2 * radius, 2 * radius, 180, 90);
                p.AddLine(rect.X + radius, rect.Y, rect.Right - radius, rect.Y);
                p.AddArc(rect.Right - dia, rect.Y, 2 * radius, 2 * radius, 270, 90);
                p.AddLine(rect.Right, rect.Y + radius, rect.Right, rect.Bottom - radius);
                p.AddArc(rect.Right - dia, rect.Bottom - dia, 2 * radius, 2 * radius, 0, 90);
                p.AddLine(rect.Right - radius, rect.Bottom, rect.X + radius, rect.Bottom);
                p.AddArc(rect.X, rect.Bottom - dia, 2 * radius, 2 * radius, 90, 90);
                p.CloseFigure();
                return p;
            }
            catch
            {
                return null;
            }
        }

        private System.Drawing.PointF[] GetPoints(double rtval)
		{
			try
			{
				System.Drawing.PointF[] points=new PointF[121];
				int p;
				double rinc;

				rinc=Math.PI/120;

				for(p=0;p<=120;p++)
				{
					points[p].X=(float)(rtval*100+100.0+100.0*(1.0-Math.Cos(p*rinc)));
					points[p].Y=(float)(100.0+100.0*(1.0-Math.Sin(p*rinc)));
					if(p>0)
					{
						points[p].Y=(float)(2*100.0-points[p].Y);
					}
				}
				return points;
			}
			catch
			{
				return null;
			}
		}
	}
}
