/*
 * Slides the form between its starting point and a point 500 pixels lower, one ControlMover step
 * per timer tick. The first link click starts the timer, drops the border and makes white
 * see-through; later clicks hide the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Ui
{
	public partial class SlidingForm : Form
	{
		private Label Label1;
		private LinkLabel LinkLabel1;
		private PictureBox pictureBox1;
		private System.Windows.Forms.Timer Timer1;
		private bool opening = false;
		private IContainer components;
		private Point location;
		private Point location2;
		private ControlMover mover;
		private bool visible = false;
		public SlidingForm() 
		{
			//Required for Designer support.
			InitializeComponent();
			location = this.Location;
			this.location2 = this.Location;
			this.location2.Y += 500;
			mover = new ControlMover(this, 0, 100, location2, 3, false);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void Timer1_Tick(object sender, System.EventArgs e)
		{
			mover.Advance();
			// Each new mover measures from the form's current Location. The first leg ends at
			// location2 with opening false, so the next mover also targets location2 and holds
			// still for 100 ticks before the up and down legs alternate.
			if (mover.step == mover.totalSteps)
			{
				if (opening)
				{
					mover = new ControlMover(this, 0, 100, location, 2, false);
					opening = false;
				}
				else
				{
					mover = new ControlMover(this, 0, 100, location2, 2, false);
					opening = true;
				}
			}
		}
		private void LinkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (!visible)
			{
				Timer1.Enabled = true;
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				visible = true;
				this.Location = location;
				this.TransparencyKey = Color.White;
			}
			else
			{
				this.Hide();
			}
		}
	}
}
