using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// A slider that keeps MySlider's behaviour but turns off the value label, the dynamic change
	/// display and the ticks, and rounds the edges. Its paint, mouse and bitmap overrides draw and
	/// do nothing beyond what is shown here.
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
			
		}

		protected  override void myslider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{// Handles the control paint event

			//AA for Antialised
			e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			//HQ for high quality resampling
			e.Graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;

		}

		protected override void PaintTicks(Graphics g)
		{
			
		}

		protected override void myslider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		protected override void myslider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		protected override void myslider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}
		protected override void MoveButtons(PointF p)
		{//move button brushes
		  
		}
	}
}
