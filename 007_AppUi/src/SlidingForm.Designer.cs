using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public partial class SlidingForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.Label1 = new Label();
			this.LinkLabel1 = new LinkLabel();
			this.pictureBox1 = new PictureBox();
			this.Timer1.Interval = 10;
			this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			this.pictureBox1.Location = new Point(8, 8);
			this.pictureBox1.Size = new Size(32, 32);
			this.Label1.Location = new Point(48, 8);
			this.Label1.Size = new Size(200, 20);
			this.LinkLabel1.Location = new Point(48, 32);
			this.LinkLabel1.Size = new Size(200, 20);
			this.LinkLabel1.Text = "Slide";
			this.LinkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
			this.ClientSize = new Size(260, 60);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.LinkLabel1);
			this.Name = "SlidingForm";
			this.Text = "SlidingForm";
		}
	}
}
