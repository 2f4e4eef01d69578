/*
 * Edits distance and angle for up to six sound sources, with one row of NumericUpDown controls per
 * source. Each row's ValueChanged handler raises pchange with the zero-based row index, the
 * distance divided by 10 and the angle in degrees. The constructor builds the controls, then hides
 * the rows beyond the requested count.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvviNex
{
	public class floatingwindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Subscribers receive the row index, the scaled radius and the angle;
		/// SurroundCtrl.ChangeSourcePos matches this signature.
		/// </summary>
		public delegate void ParamChange(int paramindex, double radius, double angle);
		/// <summary>
		/// Starting with an empty delegate means pchange can be invoked without a null check even
		/// when nobody has subscribed.
		/// </summary>
		public event ParamChange pchange = delegate { };
		private System.Windows.Forms.Label source1Label;
		private System.Windows.Forms.Label source2Label;
		private System.Windows.Forms.Label source3Label;
		private System.Windows.Forms.Label source4Label;
		private System.Windows.Forms.Label source5Label;
		public System.Windows.Forms.NumericUpDown distance1;
		public System.Windows.Forms.NumericUpDown distance2;
		public System.Windows.Forms.NumericUpDown distance3;
		public System.Windows.Forms.NumericUpDown distance4;
		public System.Windows.Forms.NumericUpDown distance5;
		public System.Windows.Forms.NumericUpDown distance6;
		public System.Windows.Forms.NumericUpDown angle1;
		public System.Windows.Forms.NumericUpDown angle2;
		public System.Windows.Forms.NumericUpDown angle3;
		public System.Windows.Forms.NumericUpDown angle4;
		public System.Windows.Forms.NumericUpDown angle5;
		public System.Windows.Forms.NumericUpDown angle6;
		public System.Windows.Forms.NumericUpDown roomsize1;
		private System.Windows.Forms.Label source6Label;
		private System.Windows.Forms.Label distanceLabel;
		private System.Windows.Forms.Label angleLabel;
		private System.Windows.Forms.Label roomSizeLabel;
		/// <summary>
		/// These B labels share position and text with source4Label to source6Label, so hiding a
		/// row must hide both labels.
		/// </summary>
		private System.Windows.Forms.Label source4LabelB;
		private System.Windows.Forms.Label source5LabelB;
		private System.Windows.Forms.Label source6LabelB;
		private System.ComponentModel.Container components;

		/// <summary>
		/// numsources is the number of rows to leave visible; values of 1 or less still leave row 1
		/// shown, since no branch hides it.
		/// </summary>
		public floatingwindow(int numsources)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// InitializeComponent must run first because these branches touch the controls it
			// creates. The tests cascade: a smaller count enters every later block too, so rows
			// are hidden more than once. Example: numsources 4 enters only the <5 and <6 blocks,
			// hiding rows 5 and 6; numsources 2 also enters <3 and <4, hiding rows 3 through 6.
			if(numsources < 6) 
			{
				// hide some controls
				if(numsources < 2)
				{
					distance6.Visible = false;
					angle6.Visible = false;
					source6LabelB.Visible = false;
					distance5.Visible = false;
					angle5.Visible = false;
					source5LabelB.Visible = false;
					distance4.Visible = false;
					angle4.Visible = false;
					source4LabelB.Visible = false;
					distance3.Visible = false;
					angle3.Visible = false;
					source3Label.Visible = false;
					distance2.Visible = false;
					angle2.Visible = false;
					source2Label.Visible = false;
				}
				if(numsources < 3)
				{
					distance6.Visible = false;
					angle6.Visible = false;
					source6LabelB.Visible = false;
					distance5.Visible = false;
					angle5.Visible = false;
					source5LabelB.Visible = false;
					distance4.Visible = false;
					angle4.Visible = false;
					source4LabelB.Visible = false;
					distance3.Visible = false;
					angle3.Visible = false;
					source3Label.Visible = false;
				}
				if(numsources < 4)
				{
					distance6.Visible = false;
					angle6.Visible = false;
					source6LabelB.Visible = false;
					distance5.Visible = false;
					angle5.Visible = false;
					source5LabelB.Visible = false;
					distance4.Visible = false;
					angle4.Visible = false;
					source4LabelB.Visible = false;
					source4Label.Visible = false;
				}
				if(numsources < 5)
				{
					distance6.Visible = false;
					angle6.Visible = false;
					source6LabelB.Visible = false;
					distance5.Visible = false;
					angle5.Visible = false;
					source5LabelB.Visible = false;
					source5Label.Visible = false;
				}
				if(numsources < 6)
				{
					distance6.Visible = false;
					angle6.Visible = false;
					source6LabelB.Visible = false;
					source6Label.Visible = false;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.distance1 = new System.Windows.Forms.NumericUpDown();
			this.distance2 = new System.Windows.Forms.NumericUpDown();
			this.distance3 = new System.Windows.Forms.NumericUpDown();
			this.distance4 = new System.Windows.Forms.NumericUpDown();
			this.distance5 = new System.Windows.Forms.NumericUpDown();
			this.distance6 = new System.Windows.Forms.NumericUpDown();
			this.angle1 = new System.Windows.Forms.NumericUpDown();
			this.angle2 = new System.Windows.Forms.NumericUpDown();
			this.angle3 = new System.Windows.Forms.NumericUpDown();
			this.angle4 = new System.Windows.Forms.NumericUpDown();
			this.angle5 = new System.Windows.Forms.NumericUpDown();
			this.angle6 = new System.Windows.Forms.NumericUpDown();
			this.source1Label = new System.Windows.Forms.Label();
			this.source2Label = new System.Windows.Forms.Label();
			this.source3Label = new System.Windows.Forms.Label();
			this.source4Label = new System.Windows.Forms.Label();
			this.source5Label = new System.Windows.Forms.Label();
			this.roomsize1 = new System.Windows.Forms.NumericUpDown();
			this.source6Label = new System.Windows.Forms.Label();
			this.distanceLabel = new System.Windows.Forms.Label();
			this.angleLabel = new System.Windows.Forms.Label();
			this.roomSizeLabel = new System.Windows.Forms.Label();
			this.source4LabelB = new System.Windows.Forms.Label();
			this.source5LabelB = new System.Windows.Forms.Label();
			this.source6LabelB = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.distance1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.distance2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.distance3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.distance4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.distance5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.distance6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.angle1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.angle2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.angle3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.angle4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.angle5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.angle6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.roomsize1)).BeginInit();
			this.SuspendLayout();
			// 
			// distance1
			// 
			this.distance1.Location = new System.Drawing.Point(64, 32);
			this.distance1.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.distance1.Name = "distance1";
			this.distance1.Size = new System.Drawing.Size(72, 20);
			this.distance1.TabIndex = 0;
			this.distance1.ValueChanged += new System.EventHandler(this.source1_ValueChanged);
			// 
			// distance2
			// 
			this.distance2.Location = new System.Drawing.Point(64, 56);
			this.distance2.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.distance2.Name = "distance2";
			this.distance2.Size = new System.Drawing.Size(72, 20);
			this.distance2.TabIndex = 1;
			this.distance2.ValueChanged += new System.EventHandler(this.source2_ValueChanged);
			// 
			// distance3
			// 
			this.distance3.Location = new System.Drawing.Point(64, 80);
			this.distance3.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.distance3.Name = "distance3";
			this.distance3.Size = new System.Drawing.Size(72, 20);
			this.distance3.TabIndex = 2;
			this.distance3.ValueChanged += new System.EventHandler(this.source3_ValueChanged);
			// 
			// distance4
			// 
			this.distance4.Location = new System.Drawing.Point(64, 104);
			this.distance4.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.distance4.Name = "distance4";
			this.distance4.Size = new System.Drawing.Size(72, 20);
			this.distance4.TabIndex = 3;
			this.distance4.ValueChanged += new System.EventHandler(this.source4_ValueChanged);
			// 
			// distance5
			// 
			this.distance5.Location = new System.Drawing.Point(64, 128);
			this.distance5.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.distance5.Name = "distance5";
			this.distance5.Size = new System.Drawing.Size(72, 20);
			this.distance5.TabIndex = 4;
			this.distance5.ValueChanged += new System.EventHandler(this.source5_ValueChanged);
			// 
			// distance6
			// 
			this.distance6.Location = new System.Drawing.Point(64, 152);
			this.distance6.Maximum = new System.Decimal(new int[] {
																	  1000,
																	  0,
																	  0,
																	  0});
			this.distance6.Name = "distance6";
			this.distance6.Size = new System.Drawing.Size(72, 20);
			this.distance6.TabIndex = 5;
			this.distance6.ValueChanged += new System.EventHandler(this.source6_ValueChanged);
			// 
			// angle1
			// 
			this.angle1.Location = new System.Drawing.Point(144, 32);
			this.angle1.Maximum = new System.Decimal(new int[] {
																   360,
																   0,
																   0,
																   0});
			this.angle1.Name = "angle1";
			this.angle1.Size = new System.Drawing.Size(72, 20);
			this.angle1.TabIndex = 6;
			this.angle1.ValueChanged += new System.EventHandler(this.source1_ValueChanged);
			// 
			// angle2
			// 
			this.angle2.Location = new System.Drawing.Point(144, 56);
			this.angle2.Maximum = new System.Decimal(new int[] {
																   360,
																   0,
																   0,
																   0});
			this.angle2.Name = "angle2";
			this.angle2.Size = new System.Drawing.Size(72, 20);
			this.angle2.TabIndex = 7;
			this.angle2.ValueChanged += new System.EventHandler(this.source2_ValueChanged);
			// 
			// angle3
			// 
			this.angle3.Location = new System.Drawing.Point(144, 80);
			this.angle3.Maximum = new System.Decimal(new int[] {
																   360,
																   0,
																   0,
																   0});
			this.angle3.Name = "angle3";
			this.angle3.Size = new System.Drawing.Size(72, 20);
			this.angle3.TabIndex = 8;
			this.angle3.ValueChanged += new System.EventHandler(this.source3_ValueChanged);
			// 
			// angle4
			// 
			this.angle4.Location = new System.Drawing.Point(144, 104);
			this.angle4.Maximum = new System.Decimal(new int[] {
																   360,
																   0,
																   0,
																   0});
			this.angle4.Name = "angle4";
			this.angle4.Size = new System.Drawing.Size(72, 20);
			this.angle4.TabIndex = 9;
			this.angle4.ValueChanged += new System.EventHandler(this.source4_ValueChanged);
			// 
			// angle5
			// 
			this.angle5.Location = new System.Drawing.Point(144, 128);
			this.angle5.Maximum = new System.Decimal(new int[] {
																   360,
																   0,
																   0,
																   0});
			this.angle5.Name = "angle5";
			this.angle5.Size = new System.Drawing.Size(72, 20);
			this.angle5.TabIndex = 10;
			this.angle5.ValueChanged += new System.EventHandler(this.source5_ValueChanged);
			// 
			// angle6
			// 
			this.angle6.Location = new System.Drawing.Point(144, 152);
			this.angle6.Maximum = new System.Decimal(new int[] {
																   180,
																   0,
																   0,
																   0});
			this.angle6.Minimum = new System.Decimal(new int[] {
																   180,
																   0,
																   0,
																   -2147483648});
			this.angle6.Name = "angle6";
			this.angle6.Size = new System.Drawing.Size(72, 20);
			this.angle6.TabIndex = 11;
			this.angle6.ValueChanged += new System.EventHandler(this.source6_ValueChanged);
			// 
			// source1Label
			// 
			this.source1Label.Location = new System.Drawing.Point(16, 32);
			this.source1Label.Name = "source1Label";
			this.source1Label.Size = new System.Drawing.Size(48, 16);
			this.source1Label.TabIndex = 12;
			this.source1Label.Text = "Source1";
			this.source1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// source2Label
			// 
			this.source2Label.Location = new System.Drawing.Point(16, 56);
			this.source2Label.Name = "source2Label";
			this.source2Label.Size = new System.Drawing.Size(48, 16);
			this.source2Label.TabIndex = 13;
			this.source2Label.Text = "Source2";
			this.source2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// source3Label
			// 
			this.source3Label.Location = new System.Drawing.Point(16, 80);
			this.source3Label.Name = "source3Label";
			this.source3Label.Size = new System.Drawing.Size(48, 16);
			this.source3Label.TabIndex = 14;
			this.source3Label.Text = "Source3";
			this.source3Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// source4Label
			// 
			this.source4Label.Location = new System.Drawing.Point(16, 104);
			this.source4Label.Name = "source4Label";
			this.source4Label.Size = new System.Drawing.Size(48, 16);
			this.source4Label.TabIndex = 15;
			this.source4Label.Text = "Source4";
			this.source4Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// source5Label
			// 
			this.source5Label.Location = new System.Drawing.Point(16, 128);
			this.source5Label.Name = "source5Label";
			this.source5Label.Size = new System.Drawing.Size(48, 16);
			this.source5Label.TabIndex = 16;
			this.source5Label.Text = "Source5";
			this.source5Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// roomsize1
			// 
			this.roomsize1.Location = new System.Drawing.Point(88, 184);
			this.roomsize1.Maximum = new System.Decimal(new int[] {
																	  1000,
																	  0,
																	  0,
																	  0});
			this.roomsize1.Name = "roomsize1";
			this.roomsize1.Size = new System.Drawing.Size(72, 20);
			this.roomsize1.TabIndex = 18;
			this.roomsize1.ValueChanged += new System.EventHandler(this.roomsize1_ValueChanged);
			// 
			// source6Label
			// 
			this.source6Label.Location = new System.Drawing.Point(16, 152);
			this.source6Label.Name = "source6Label";
			this.source6Label.Size = new System.Drawing.Size(48, 16);
			this.source6Label.TabIndex = 19;
			this.source6Label.Text = "Source6";
			this.source6Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// distanceLabel
			// 
			this.distanceLabel.Location = new System.Drawing.Point(64, 8);
			this.distanceLabel.Name = "distanceLabel";
			this.distanceLabel.Size = new System.Drawing.Size(72, 16);
			this.distanceLabel.TabIndex = 20;
			this.distanceLabel.Text = "Distance";
			this.distanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// angleLabel
			// 
			this.angleLabel.Location = new System.Drawing.Point(144, 8);
			this.angleLabel.Name = "angleLabel";
			this.angleLabel.Size = new System.Drawing.Size(72, 16);
			this.angleLabel.TabIndex = 21;
			this.angleLabel.Text = "Angle";
			this.angleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// roomSizeLabel
			// 
			this.roomSizeLabel.Location = new System.Drawing.Point(24, 188);
			this.roomSizeLabel.Name = "roomSizeLabel";
			this.roomSizeLabel.Size = new System.Drawing.Size(64, 16);
			this.roomSizeLabel.TabIndex = 22;
			this.roomSizeLabel.Text = "Room Size";
			this.roomSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// source4LabelB
			// 
			this.source4LabelB.Location = new System.Drawing.Point(16, 104);
			this.source4LabelB.Name = "source4LabelB";
			this.source4LabelB.Size = new System.Drawing.Size(48, 16);
			this.source4LabelB.TabIndex = 23;
			this.source4LabelB.Text = "Source4";
			this.source4LabelB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// source5LabelB
			// 
			this.source5LabelB.Location = new System.Drawing.Point(16, 128);
			this.source5LabelB.Name = "source5LabelB";
			this.source5LabelB.Size = new System.Drawing.Size(48, 16);
			this.source5LabelB.TabIndex = 24;
			this.source5LabelB.Text = "Source5";
			this.source5LabelB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// source6LabelB
			// 
			this.source6LabelB.Location = new System.Drawing.Point(16, 152);
			this.source6LabelB.Name = "source6LabelB";
			this.source6LabelB.Size = new System.Drawing.Size(48, 16);
			this.source6LabelB.TabIndex = 25;
			this.source6LabelB.Text = "Source6";
			this.source6LabelB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// floatingwindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 214);
			this.Controls.Add(this.distanceLabel);
			this.Controls.Add(this.angleLabel);
			this.Controls.Add(this.roomSizeLabel);
			this.Controls.Add(this.source6LabelB);
			this.Controls.Add(this.source5LabelB);
			this.Controls.Add(this.source4LabelB);
			this.Controls.Add(this.source6Label);
			this.Controls.Add(this.source5Label);
			this.Controls.Add(this.source4Label);
			this.Controls.Add(this.source3Label);
			this.Controls.Add(this.source2Label);
			this.Controls.Add(this.source1Label);
			this.Controls.Add(this.angle6);
			this.Controls.Add(this.angle5);
			this.Controls.Add(this.angle4);
			this.Controls.Add(this.angle3);
			this.Controls.Add(this.angle2);
			this.Controls.Add(this.angle1);
			this.Controls.Add(this.roomsize1);
			this.Controls.Add(this.distance6);
			this.Controls.Add(this.distance5);
			this.Controls.Add(this.distance4);
			this.Controls.Add(this.distance3);
			this.Controls.Add(this.distance2);
			this.Controls.Add(this.distance1);
			this.Name = "floatingwindow";
			this.Text = "floatingwindow1";
			((System.ComponentModel.ISupportInitialize)(this.distance1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.distance2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.distance3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.distance4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.distance5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.distance6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.angle1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.angle2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.angle3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.angle4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.angle5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.angle6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.roomsize1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Values set by code also raise ValueChanged and so pchange.
		/// </summary>
		private void source1_ValueChanged(object sender, EventArgs e)
		{
			// Rows 1 to 5 allow distance 0 to 10 in whole steps, so dividing by 10 yields a radius
			// from 0 to 1.0 in tenths; distance 5 and angle 90 give pchange(0, 0.5, 90.0). The
			// cast applies to Value first, so the division is done in double.
			pchange(0, (double) distance1.Value/10, (double) angle1.Value);
		}

		private void source2_ValueChanged(object sender, EventArgs e)
		{
			pchange(1, (double) distance2.Value/10, (double) angle2.Value);

		}

		private void source3_ValueChanged(object sender, EventArgs e)
		{
			pchange(2, (double) distance3.Value/10, (double) angle3.Value);

		}

		private void source4_ValueChanged(object sender, EventArgs e)
		{
			pchange(3, (double) distance4.Value/10, (double) angle4.Value);

		}

		private void source5_ValueChanged(object sender, EventArgs e)
		{
			pchange(4, (double) distance5.Value/10, (double) angle5.Value);
		}

		private void source6_ValueChanged(object sender, EventArgs e)
		{
			// Row 6 is configured differently: distance goes up to 1000, giving a radius up to
			// 100, and the angle spans -180 to 180 instead of 0 to 360.
			pchange(5, (double) distance6.Value/10, (double) angle6.Value);
		}

		private void source1Label_Click(object sender, EventArgs e)
		{

		}

		private void source2Label_Click(object sender, EventArgs e)
		{

		}

		private void source3Label_Click(object sender, EventArgs e)
		{

		}

		private void source4Label_Click(object sender, EventArgs e)
		{

		}

		private void source5Label_Click(object sender, EventArgs e)
		{

		}

		private void source6Label_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The room size value is not forwarded through pchange; this handler has an empty body.
		/// </summary>
		private void roomsize1_ValueChanged(object sender, EventArgs e)
		{

		}

	}
}
