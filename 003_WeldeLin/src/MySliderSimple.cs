using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// A slider that keeps MySlider's behaviour but turns off the value label, the dynamic change
	/// display and the ticks, and rounds the edges. It draws a plain control line with a thumb
	/// (along the width of a wide control, down a tall one) and a press or drag sets the value.
	/// </summary>
	public class MySliderSimple : MySlider //Inherit from MySlider
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        
		

		public MySliderSimple()//constructor
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// These four settings are applied after InitializeComponent, so they replace whatever
			// the base constructor set.
			this.ShowValue=false;
			this.ShowDynamicChange=false;
			this.ShowTicks=false;
			this.EdgeRounded=true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{if(components != null)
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
			this.SuspendLayout();
			this.Name = "MySliderSimple";
			this.ResumeLayout(false);

		}

		#endregion
		
    

		/// <summary>
		/// Rebuilds the geometry from the client size. For a 200x30 client: yblock = 28*1.2 = 33.6,
		/// sblockheight = 6, chl = 13, cwl = 186.
		/// </summary>
		protected override void myslider_Resize(object sender, System.EventArgs e)//overrides function used during constructions to adjust control size
		{

			//device is round
			if(this.ClientSize.Width>this.ClientSize.Height)yblock=(float)(this.ClientSize.Height-2)*(float)1.2;
			else yblock=(float)(this.ClientSize.Width-2)*(float)1.2;
            //device is rectangular
			if(this.ClientSize.Width>this.ClientSize.Height)
			{sblockwidth=ScaleRange((float)0.1,0,1,yblock,(float)this.ClientSize.Width);
                sblockheight = (int)(this.ClientSize.Height*(float)0.2);            
			}
			else
			{sblockheight=ScaleRange((float)0.1,0,1,yblock,(float)this.ClientSize.Height);
                sblockwidth = (int)(this.ClientSize.Width*(float)0.2);                
			}
			chl=(float)(this.ClientSize.Height*0.5-2);//height of control line
			cwl=(float)this.ClientSize.Width-14;//width of control line
			MyLabelSize = new System.Drawing.Size(this.ClientSize.Width, 20);
			MyLabel.Size=new Size(this.ClientSize.Width,20);
			MyLabel.Location=new Point(0,2);

			// The bitmaps are rebuilt here because every size they depend on has just changed.
			MakeBitmap(mybitmap,scolor1,scolor2,ccolor1,ccolor2,arrowcolor);//remake bitmaps

			

		}

        protected override void MakeBitmap(Bitmap bmp, Color scolor1, Color scolor2, 
   		 Color ccolor1, Color ccolor2, Color arrowcolor)
		{//handles drawing the bitmaps
			// Draws the track (the control line) into bmp: along the width when the control is
			// wider than high, else along the height.
			if(bmp==null)return;
			Graphics g=Graphics.FromImage(bmp);
			g.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			g.Clear(Color.Transparent);
			RectangleF track=TrackRect();
			if(track.Width>0 && track.Height>0)
			{
				Color c1=AlterTrackColors?scolor2:scolor1;
				Color c2=AlterTrackColors?scolor1:scolor2;
				System.Drawing.Drawing2D.LinearGradientBrush lgb=new System.Drawing.Drawing2D.LinearGradientBrush(track,c1,c2,
					Horizontal()?System.Drawing.Drawing2D.LinearGradientMode.Vertical:System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
				System.Drawing.Drawing2D.GraphicsPath path=GetRoundRect(track,EdgeRounded?Math.Min(track.Width,track.Height)/2:0);
				g.FillPath(lgb,path);
				g.DrawPath(new Pen(arrowcolor,1),path);
				lgb.Dispose();
			}
			g.Dispose();
		}

		protected  override void myslider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{// Handles the control paint event

			//AA for Antialised
			e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			//HQ for high quality resampling
			e.Graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;

			if(mybitmap!=null)e.Graphics.DrawImage(mybitmap,0,0);
			RectangleF track=TrackRect();
			// level bar along the track, from its low end
			double level=Math.Max(0,Math.Min(100,LevelIndicatorPercent))/100.0;
			if(level>0)
			{
				Brush lb=new SolidBrush(Color.FromArgb(160,Color.LimeGreen));
				if(Horizontal())e.Graphics.FillRectangle(lb,track.X,track.Y,(float)(track.Width*level),track.Height);
				else e.Graphics.FillRectangle(lb,track.X,(float)(track.Bottom-track.Height*level),track.Width,(float)(track.Height*level));
				lb.Dispose();
			}
			// the thumb, centred on the value
			float tw=Horizontal()?(ThumbWidth>0?ThumbWidth:sblockwidth*0.1f+4):sblockwidth*2;
			float th=Horizontal()?sblockheight*2:(ThumbWidth>0?ThumbWidth:sblockheight*0.1f+4);
			PointF c=ValuePoint();
			RectangleF thumb=new RectangleF(c.X-tw/2,c.Y-th/2,tw,th);
			if(thumb.Width>0 && thumb.Height>0)
			{
				System.Drawing.Drawing2D.LinearGradientBrush tb=new System.Drawing.Drawing2D.LinearGradientBrush(thumb,ccolor1,ccolor2,System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				System.Drawing.Drawing2D.GraphicsPath tp=GetRoundRect(thumb,EdgeRounded?Math.Min(tw,th)/4:0);
				e.Graphics.FillPath(tb,tp);
				e.Graphics.DrawPath(new Pen(arrowcolor,1),tp);
				tb.Dispose();
			}
		}

		private bool Horizontal()
		{
			return this.ClientSize.Width>this.ClientSize.Height;
		}

		/// <summary>
		/// The control line: cwl long and centred on chl across a wide control, or running 7 px in
		/// from the ends down a tall one.
		/// </summary>
		private RectangleF TrackRect()
		{
			if(Horizontal())return new RectangleF(7,chl+2-sblockheight/2,cwl,sblockheight);
			return new RectangleF((this.ClientSize.Width-sblockwidth)/2,7,sblockwidth,this.ClientSize.Height-14);
		}

		//point on the control line where the value lies
		private PointF ValuePoint()
		{
			RectangleF track=TrackRect();
			double f=Math.Max(0,Math.Min(1,Fraction()));
			if(Horizontal())return new PointF((float)(track.X+f*track.Width),track.Y+track.Height/2);
			return new PointF(track.X+track.Width/2,(float)(track.Bottom-f*track.Height));
		}

		protected override void PlaceButton()
		{
			if(this.Width>0 && this.Height>0)
			{
				mybitmap=new Bitmap(this.Width,this.Height);
				MakeBitmap(mybitmap,scolor1,scolor2,ccolor1,ccolor2,arrowcolor);
			}
			MyLabel.Text=Math.Round(Value,2).ToString();
			Invalidate();
		}

		protected override void PaintTicks(Graphics g)
		{
			
		}

		protected override void myslider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A press anywhere on the control takes the thumb there and starts a drag.
			if(e.Button!=System.Windows.Forms.MouseButtons.Left)return;
			centerclicked=true;
			MoveButtons(new PointF(e.X,e.Y));
		}

		protected override void myslider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			centerclicked=false;
		}

		protected override void myslider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(centerclicked)MoveButtons(new PointF(e.X,e.Y));
		}
		protected override void MoveButtons(PointF p)
		{//move button brushes
			// The value follows the point's place along the control line (linear, or log when
			// TickStyle1 is log and the range is positive), then YValueChanged is raised.
			RectangleF track=TrackRect();
			double f;
			if(Horizontal())f=track.Width>0?(p.X-track.X)/track.Width:0;
			else f=track.Height>0?(track.Bottom-p.Y)/track.Height:0;
			f=Math.Max(0,Math.Min(1,f));
			double v;
			if(TickStyle1==ticks.log && MinimumY>0 && MaximumY>0)
				v=MinimumY*Math.Pow(MaximumY/MinimumY,f);
			else
				v=MinimumY+f*(MaximumY-MinimumY);
			Value=v;
		}
	}
}
