using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WeldeLin
{
	[Category("RequiresMouseEvents")] 
	public class NewButton : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;//holds components used in the control
        private float xblock;//height of the button
        private float yblock;//width of the button
		private PathGradientBrush pgb;//used on the button
		private LinearGradientBrush lgb;//used on the button for gradient fill
        private LinearGradientBrush lgb2;//used on the button for gradient fill
        private LinearGradientBrush lgb3;//used on the button for gradient fill
        private StringFormat sf1;//formatting to place the button text correctly
		/// <summary>
		/// MouseUp restores the colours MouseDown made see-through: ButtonDark and ButtonLight at
		/// full alpha, ButtonColor from upcolor.
		/// </summary>
		private Color buttoncolor=Color.FromArgb(255,125,125);
		private Color upcolor=Color.FromArgb(255,125,125);
		private Color buttondark=Color.FromArgb(240,180,180);
		private ArrowDirection arrowupordown;
		private Color buttonlight=Color.FromArgb(255,230,230);
		private bool showarrow=false;
		private bool showtext=false;
		private string btext;
		private GraphicsPath gp=new GraphicsPath();
		private PointF[] points=new System.Drawing.PointF[3];
		private GraphicsPath gp2=new GraphicsPath();
        private Region r1=new Region();
		private Font font1=new Font("arial",8);//default font
		private bool pressed=false;
		private Color pushedcolor=Color.FromArgb(255,125,125);
		/// <summary>
		/// Reset to 0 on every left-button release.
		/// </summary>
		public int count;//keeps track of the number of times the button is pressed
		public Color ButtonColor
		{//gets or sets the button color
			get{return(buttoncolor);}
			set{buttoncolor=upcolor=value;}
		}
		public Color ButtonDark
		{//gets or sets the dark button color
			get{return(buttondark);}
			set{buttondark=value;}
		}
		public ArrowDirection ArrowUpOrDown
		{//gets or sets the direction of the arrow
			get{return(arrowupordown);}
			set{arrowupordown=value;}
		}
		public Color ButtonLight
		{//gets or sets the color of the light part of the button
			get{return(buttonlight);}
			set{buttonlight=value;}
		}
		public bool ShowArrow
		{//gets or sets whether to show the arrow
			get{return(showarrow);}
			set{showarrow=value;}
		}
		public bool ShowText
		{//gets or sets whether to show the text
			get{return(showtext);}
			set{showtext=value;}
		}
		public string BText
		{//gets or sets the text to be displayed on the button
			get{return(btext);}
			set{btext=value;}
		}

		public string Label
		{//same as BText
			get{return(BText);}
			set{BText=value;}
		}
		public Color PushedColor
		{//gets or sets the color of the button while it is held down
			get{return(pushedcolor);}
			set{pushedcolor=value;}
		}

		EventHandler buttonPressed; // Event
		public event EventHandler ButtonPressed
			// This event will be triggered when the button has been pressed.
		{
			add {buttonPressed+=value;}
			remove {buttonPressed-=value;}
		}
		
		protected virtual void OnButtonPressed()
		//Invoke the event
		{
			if(buttonPressed!=null){buttonPressed(this,new EventArgs());}
		}


		
		
		public NewButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			UpdateParams();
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
				//force disposing
				if(pgb!=null)pgb.Dispose();
				if(lgb!=null)lgb.Dispose();
				if(lgb2!=null)lgb2.Dispose();
				if(lgb3!=null)lgb3.Dispose();
				if(sf1!=null)sf1.Dispose();
				font1.Dispose();
				gp.Dispose();
				gp2.Dispose();
				//horrible code, but I had to do it....
				this.ButtonColor=Color.FromKnownColor(KnownColor.Control);
				if(buttonPressed!=null)this.ButtonPressed-=new EventHandler(buttonPressed);
				if(buttonPressed!=null)this.ButtonPressed-=new EventHandler(buttonPressed);
				if(buttonPressed!=null)this.ButtonPressed-=new EventHandler(buttonPressed);
				if(buttonPressed!=null)this.ButtonPressed-=new EventHandler(buttonPressed);
				if(buttonPressed!=null)ButtonPressed-=new EventHandler(buttonPressed);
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
			// 
			// NewButton
			// 
			this.Name = "NewButton";
			this.Size = new System.Drawing.Size(88, 21);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.NewButton_Paint);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NewButton_MouseUp);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NewButton_MouseDown);
			this.MouseLeave += new System.EventHandler(this.NewButton_MouseLeave);
			this.Resize += new System.EventHandler(this.NewButton_Resize);
			this.MouseEnter += new System.EventHandler(this.NewButton_MouseEnter);
			this.ResumeLayout(false);

		}

		#endregion

		public bool Pressed
		{//checks if the button has been pressed
			get{return(pressed);}
			set{pressed=value;}
		}
		

		private void NewButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{//handles mouse down event
			if (e.Button==MouseButtons.Left)
			{
				// Alpha 10 makes all three colours almost transparent, so the button looks pressed
				// until MouseUp restores them.
				buttondark=Color.FromArgb(10,buttondark);
				buttonlight=Color.FromArgb(10,buttonlight);
				buttoncolor=Color.FromArgb(10,pushedcolor);
				Invalidate(); 
			}
		}

		private void NewButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{//handles mouse up

			buttondark=Color.FromArgb(255,buttondark);
			buttonlight=Color.FromArgb(255,buttonlight);
			buttoncolor=upcolor;
			Invalidate(); 

			// Only a left-button release raises ButtonPressed and sets Pressed. Any button release
			// restores the colours.
			if (e.Button==MouseButtons.Left)
			{
			  count=0;

			  OnButtonPressed();
			  Pressed=true;
			}
		}

		private void NewButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{//handles paint event, used to draw the button correctly
			// The brushes and StringFormat are created again on every paint. The fields only keep
			// the latest ones for Dispose.
			lgb= new LinearGradientBrush(points[0], points[2],
				buttondark,  buttonlight);
			// The path gradient uses the whole points array as its boundary, including entries set
			// by UpdateParams or by the last arrow draw.
			pgb = new PathGradientBrush(points);
			pgb.CenterPoint=new PointF((float)this.Width/2,(float)this.Height/2);
			pgb.CenterColor=buttonlight;
			ColorBlend surround=new ColorBlend();
			surround.Colors=new Color[] {buttoncolor,buttoncolor,buttoncolor,
											buttondark,buttoncolor,buttoncolor};
			surround.Positions=new float[] {(float)0.0,(float)0.2,(float)0.3,(float)0.5,
											(float)0.7,(float)1.0};
			pgb.InterpolationColors=surround;
			e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.FillPath(lgb,gp);
            sf1 = new StringFormat();
			sf1.FormatFlags=StringFormatFlags.NoWrap;
			sf1.Alignment = StringAlignment.Center;
			sf1.LineAlignment = StringAlignment.Center;
			e.Graphics.FillPath(pgb,gp);
			e.Graphics.DrawPath(new Pen(Color.FromArgb(150,140,140),1),gp);
			// The text is centred in the client rectangle on one line, because NoWrap is set.
			if(showtext==true)e.Graphics.DrawString(btext,font1,new SolidBrush(Color.FromArgb(0,0,0)),ClientRectangle,sf1);
			if(showarrow==true)
			{
			 lgb2=new LinearGradientBrush(new PointF(0,yblock*0.225f),new PointF(0,yblock*0.725f),Color.FromArgb(255,113,113,255),
				Color.FromArgb(255,195,195,255));
			 lgb3=new LinearGradientBrush(new PointF(0,yblock*0.225f),new PointF(0,yblock*0.725f),Color.FromArgb(255,195,195,255),
				Color.FromArgb(255,130,130,255));
			 // The arrow is a triangle between 22.5% and 72.5% of the height, with its tip at the
			 // middle of the width. Up puts the tip at the top.
			 points[0]=new PointF(xblock*0.38f, yblock*(arrowupordown==ArrowDirection.Up?0.725f:0.225f));
			 points[1]=new PointF(xblock*0.5f,yblock*(arrowupordown==ArrowDirection.Up?0.225f:0.725f));
			 points[2]=new PointF(xblock*0.621f, yblock*(arrowupordown==ArrowDirection.Up?0.725f:0.225f));
			 gp2.Reset();
			 gp2.AddPolygon(points);
			 e.Graphics.FillPath(lgb2,gp2);
			 // A second copy shifted 1px right with a lighter gradient gives the arrow a highlight
			 // edge.
			 points[0]=new PointF(xblock*0.38f+1, yblock*(arrowupordown==ArrowDirection.Up?0.725f:0.225f));
			 points[1]=new PointF(xblock*0.5f+1,yblock*(arrowupordown==ArrowDirection.Up?0.225f:0.725f));
			 points[2]=new PointF(xblock*0.62f+1, yblock*(arrowupordown==ArrowDirection.Up?0.725f:0.225f));
			 gp2=new GraphicsPath();
			 gp2.AddPolygon(points);
			 e.Graphics.FillPath(lgb3,gp2);
			 points[0]=new PointF(xblock*0.38f, yblock*(arrowupordown==ArrowDirection.Up?0.725f:0.225f));
			 points[1]=new PointF(xblock*0.5f,yblock*(arrowupordown==ArrowDirection.Up?0.225f:0.725f));
			 points[2]=new PointF(xblock*0.621f, yblock*(arrowupordown==ArrowDirection.Up?0.725f:0.225f));
			 gp2=new GraphicsPath();
			 gp2.AddPolygon(points);
			 e.Graphics.DrawPath(new Pen(Color.FromArgb(141,141,181),1),gp2);
			}

		}

		/// <summary>
		/// Builds a rounded rectangle from four quarter arcs, going clockwise from the top-left
		/// corner. The radius must be at most half the width and half the height for the corners to
		/// meet.
		/// </summary>
		protected GraphicsPath GetRoundRect(RectangleF rect, float radius)
		{//finally, an easy way to draw rounded rectangles
			RectangleF rectTmp = new RectangleF(rect.Left, rect.Top,
				radius*2, radius*2);
			GraphicsPath path = new GraphicsPath();
			path.AddArc(rectTmp, 180, 90);
			rectTmp.X = rect.Right - radius*2;
			path.AddArc(rectTmp, 270, 90);
			rectTmp.Y = rect.Bottom - radius*2;
			path.AddArc(rectTmp, 360, 90);
			rectTmp.X = rect.Left;
			path.AddArc(rectTmp, 90, 90);
			path.CloseFigure();
			return path;
		}

		private void NewButton_Resize(object sender, System.EventArgs e)
		{
			//update the parameters based on the new parameters
			UpdateParams();
		}

		private void UpdateParams()
		{
			//based on the new width and height of the button, determine
			//the geometry parameters for the rest of the control
			yblock=(float)(this.Height-2);
			xblock=(float)(this.Width-2);
			GraphicsPath path = new GraphicsPath();
			// The corner radius is a fifth of the height: a 21px-high button gets a radius of 4.2.
			path=GetRoundRect(new RectangleF(0,0,this.Width,this.Height), (float)this.Height/5);
			// Sets the arrow triangle's starting points. Paint recomputes them whenever the arrow
			// is shown.
			points[0]=new PointF(xblock*0.39f, yblock*(arrowupordown==ArrowDirection.Up?0.725f:0.225f));
			points[1]=new PointF(xblock*0.5f,yblock*(arrowupordown==ArrowDirection.Up?0.225f:0.725f));
			points[2]=new PointF(xblock*0.62f, yblock*(arrowupordown==ArrowDirection.Up?0.725f:0.225f));
			gp=new GraphicsPath();
			gp.AddPath(path,false);

		}

		private void NewButton_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void NewButton_MouseLeave(object sender, System.EventArgs e)
		{
		}

	}
}
