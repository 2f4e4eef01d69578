/*
 * Builds a small filter-block control: a textured rounded panel, a spin control whose value is
 * echoed into a read-only text box, and a settings dialog opened on double-click. Changes from the
 * spin control, from F1–F6 key nudges in the text box and from the settings form all end up
 * raising this control's ParamsChanged. The spin and key handlers do nothing until APSettings has
 * been assigned, so that property should be set before the control is used.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for AllPass.
	/// </summary>
	public class AllPass : System.Windows.Forms.UserControl
	{
		private BitmapBox bitmapBox1;
		private System.Windows.Forms.TextBox textBox1;
		private MySpin mySpin1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		private AllPassSettings apsettings;
		private bool showsettings;
		public int goo;

		public AllPassSettings APSettings
		{
			get{ return apsettings;}
			set{ apsettings = value;
				// Every assignment adds a new subscription, so assigning the same settings object
				// twice makes each change raise ParamsChanged twice; a null value throws here.
				apsettings.ParamsChanged += new System.EventHandler(APSettings_ParamsChanged);
				}
		}

		public bool ShowSettings
		{
			get{return showsettings;}
			set{showsettings = value;}
		}

		public AllPass()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			

		}
		/// <summary>
		/// Traces the outline clockwise from the top edge, and each corner arc sits in a
		/// radius-by-radius square that GraphicsPath joins to the neighbouring lines. With radius 8
		/// on a 104-wide rectangle, the top line runs from x 8 to x 96.
		/// </summary>
		private void FillRoundedRectangle(RectangleF rect,float radius,Graphics g,Brush b)
		{
			float left = rect.Left;
			float width = rect.Width;
			float top = rect.Top;
			float height = rect.Height;
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddLine(left + radius, top, left + width - radius, top);
			path.AddArc(left + width - radius, top, radius, radius, 270, 90);
			path.AddLine(left + width, top + radius, left + width, top + height - radius);
			path.AddArc(left + width - radius, top + height - radius, radius, radius, 0.0f, 90);
			path.AddLine(left + width - radius, top + height, left + radius, top + height);
			path.AddArc(left, top + height - radius, radius, radius, 90, 90);
			path.AddLine(left, top + height - radius, left, top + radius);
			path.AddArc(left, top, radius,radius, 180, 90);
			path.CloseFigure();
			g.FillPath(b,path);
			path.Dispose();
            
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.bitmapBox1 = new WeldeLin.BitmapBox();
			this.mySpin1 = new WeldeLin.MySpin();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// bitmapBox1
			// 
			this.bitmapBox1.Location = new System.Drawing.Point(0, 16);
			this.bitmapBox1.Name = "bitmapBox1";
			this.bitmapBox1.Size = new System.Drawing.Size(104, 48);
			this.bitmapBox1.TabIndex = 0;
			this.bitmapBox1.TabStop = false;
			this.bitmapBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPass_Paint);
			this.bitmapBox1.DoubleClick += new System.EventHandler(this.AllPass_DoubleClick);
			// 
			// mySpin1
			// 
			this.mySpin1.Location = new System.Drawing.Point(0, 96);
			this.mySpin1.Name = "mySpin1";
			this.mySpin1.Size = new System.Drawing.Size(104, 24);
			this.mySpin1.TabIndex = 1;
			this.mySpin1.ValueChanged += new System.EventHandler(this.mySpin1_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(56, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 16);
			this.label1.TabIndex = 2;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(48, 120);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(64, 20);
			this.textBox1.TabIndex = 3;
			this.textBox1.Text = "";
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// AllPass
			// 
			this.AccessibleName = "GARLENOR_IA_BIQUAD";
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mySpin1);
			this.Controls.Add(this.bitmapBox1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "AllPass";
			this.Size = new System.Drawing.Size(104, 152);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPass_Paint);
			this.DoubleClick += new System.EventHandler(this.AllPass_DoubleClick);
			this.ResumeLayout(false);

		}
		#endregion
		public event System.EventHandler ParamsChanged;
		protected virtual void OnParamsChanged()
		{
			if(ParamsChanged != null)
				ParamsChanged(this,null);
		}

		private void AllPass_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = new Rectangle(0,0,this.Width,this.Height);
			// The same handler serves bitmapBox1 and the control itself, so the rectangle is
			// always the full control size and the texture always comes from bitmapBox1's bitmap.
			TextureBrush b = new TextureBrush(bitmapBox1.btmp);
			FillRoundedRectangle(r,8,g,b);
			
		}

		private void mySpin1_ValueChanged(object sender, System.EventArgs e)
		{
			if(apsettings != null)
			{
				textBox1.Text = mySpin1.ValueString;
				OnParamsChanged();
			}
		}

		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(apsettings != null)
				if(textBox1.Text.IndexOf("*") != -1)
				{
					// Only text that carries an asterisk is acted on, and the asterisks are
					// removed before parsing. For example, "2*" with F1 gives 2.2 and with F2
					// about 1.818, while other keys send the value unchanged.
					double value = Convert.ToDouble(textBox1.Text.Replace("*",""));
					MyFormat format = MyFormat.Fixed24;
					if(e.KeyCode == Keys.F1) value = value*1.1;
					if(e.KeyCode == Keys.F2) value = value/1.1;
					if(e.KeyCode == Keys.F3) value = value*1.01;
					if(e.KeyCode == Keys.F4) value = value/1.01;
					if(e.KeyCode == Keys.F5) value = value*1.001;
					if(e.KeyCode == Keys.F6) value = value/1.001;
					Value_ChangeRequestEventArgs v = new Value_ChangeRequestEventArgs(value,false,format, MyChangeParam.Value);
					mySpin1.value_ChangeRequest(v);
				}

		}

		private void AllPass_DoubleClick(object sender, System.EventArgs e)
		{
			if(ShowSettings) apsettings.ShowDialog(this);

		}

		private void APSettings_ParamsChanged(object sender, System.EventArgs e)
		{
			OnParamsChanged();
		}

	}
}
