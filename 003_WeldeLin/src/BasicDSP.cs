using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for BasicDSP.
	/// </summary>
	public class BasicDSP : System.Windows.Forms.UserControl
	{
		private AlphaPictureBox alphaPictureBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string bitmapname;
		/// <summary>
		/// This property is write-only. The picture box back color and its TransparentColor are set
		/// together so that they always match.
		/// </summary>
		public Color TransparentColor
		{
			set{this.alphaPictureBox1.BackColor = value;
				this.alphaPictureBox1.TransparentColor = value;}
		}
		/// <summary>
		/// The file is loaded as soon as the name is set. Bitmap.FromFile throws if the file is
		/// missing or not an image, and GDI+ keeps the file locked while the image is in use.
		/// </summary>
		public string BitmapName
		{
			get{ return bitmapname;}
			set{bitmapname = value;
				this.alphaPictureBox1.Image = Bitmap.FromFile(bitmapname);}
		}

		public BasicDSP()
		{
			InitializeComponent();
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
			this.alphaPictureBox1 = new WeldeLin.AlphaPictureBox();
			this.SuspendLayout();
			// 
			// alphaPictureBox1
			// 
			this.alphaPictureBox1.Location = new System.Drawing.Point(16, 48);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(80, 64);
			this.alphaPictureBox1.TabIndex = 1;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(0)));
			// 
			// BasicDSP
			// 
			this.AccessibleName = "GARLENOR_IA_DELAY225";
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(0)));
			this.Controls.Add(this.alphaPictureBox1);
			this.Name = "BasicDSP";
			this.Size = new System.Drawing.Size(120, 144);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
