/*
 * Lays out the bass-boost parameter editors and exposes each one as a double property plus a
 * change event. Each MySpinText's ValueChanged is routed to a private handler that re-raises a
 * public event with the spin control as sender, so listeners can tell which field changed or read
 * the matching property. The bass-boost frequency and boost values are not spin fields; they are
 * read and written directly on the RatioView.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for BassBoost.
	/// </summary>
	public class BassBoost : System.Windows.Forms.UserControl
	{
		public MySlider mySlider1;
		private RatioView ratioView1;
		public AlphaLabel alphaLabel1;
		public AlphaLabel alphaLabel2;
		public AlphaLabel alphaLabel3;
		public AlphaLabel alphaLabel4;
		public AlphaLabel alphaLabel5;
		private AlphaLabel alphaLabel6;
		public AlphaPictureBox alphaPictureBox1;
		public MySpinText lowpass;
		public MySpinText timeconstant;
		public MySpinText threshold;
		public MySpinText mingain;
		public MySpinText ratio;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BassBoost()
		{
			// This call is required by the Windows.Forms Designer.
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
			this.ratio = new WeldeLin.MySpinText();
			this.mingain = new WeldeLin.MySpinText();
			this.threshold = new WeldeLin.MySpinText();
			this.timeconstant = new WeldeLin.MySpinText();
			this.lowpass = new WeldeLin.MySpinText();
			this.alphaLabel5 = new WeldeLin.AlphaLabel();
			this.alphaLabel4 = new WeldeLin.AlphaLabel();
			this.alphaLabel3 = new WeldeLin.AlphaLabel();
			this.alphaLabel2 = new WeldeLin.AlphaLabel();
			this.alphaLabel1 = new WeldeLin.AlphaLabel();
			this.ratioView1 = new WeldeLin.RatioView();
			this.mySlider1 = new WeldeLin.MySlider();
			this.alphaLabel6 = new WeldeLin.AlphaLabel();
			this.SuspendLayout();
			// 
			// alphaPictureBox1
			// 
			this.alphaPictureBox1.Location = new System.Drawing.Point(20, 12);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(128, 64);
			this.alphaPictureBox1.TabIndex = 1;
			this.alphaPictureBox1.TabStop = false;
			// 
			// ratio
			// 
			this.ratio.Location = new System.Drawing.Point(112, 267);
			this.ratio.Name = "ratio";
			this.ratio.Size = new System.Drawing.Size(128, 24);
			this.ratio.TabIndex = 11;
			this.ratio.ValueChanged += new System.EventHandler(this.CompressionRatioChange);
			// 
			// mingain
			// 
			this.mingain.Location = new System.Drawing.Point(24, 147);
			this.mingain.Name = "mingain";
			this.mingain.Size = new System.Drawing.Size(128, 24);
			this.mingain.TabIndex = 9;
			this.mingain.ValueChanged += new System.EventHandler(this.MinimumGainChanged);
			// 
			// threshold
			// 
			this.threshold.Location = new System.Drawing.Point(111, 201);
			this.threshold.Name = "threshold";
			this.threshold.Size = new System.Drawing.Size(128, 24);
			this.threshold.TabIndex = 8;
			this.threshold.ValueChanged += new System.EventHandler(this.ThresholdChanged);
			// 
			// timeconstant
			// 
			this.timeconstant.Location = new System.Drawing.Point(24, 101);
			this.timeconstant.Name = "timeconstant";
			this.timeconstant.Size = new System.Drawing.Size(128, 24);
			this.timeconstant.TabIndex = 7;
			this.timeconstant.ValueChanged += new System.EventHandler(this.TimeConstantChanged);
			// 
			// lowpass
			// 
			this.lowpass.Location = new System.Drawing.Point(33, 332);
			this.lowpass.Name = "lowpass";
			this.lowpass.Size = new System.Drawing.Size(128, 24);
			this.lowpass.TabIndex = 5;
			this.lowpass.ValueChanged += new System.EventHandler(this.LowPassFreqChanged);
			// 
			// alphaLabel5
			// 
			this.alphaLabel5.Location = new System.Drawing.Point(104, 84);
			this.alphaLabel5.Name = "alphaLabel5";
			this.alphaLabel5.Size = new System.Drawing.Size(104, 16);
			this.alphaLabel5.TabIndex = 15;
			this.alphaLabel5.Text = "Minimum Gain";
			// 
			// alphaLabel4
			// 
			this.alphaLabel4.Location = new System.Drawing.Point(96, 327);
			this.alphaLabel4.Name = "alphaLabel4";
			this.alphaLabel4.Size = new System.Drawing.Size(152, 40);
			this.alphaLabel4.TabIndex = 14;
			this.alphaLabel4.Text = "Time Constant";
			// 
			// alphaLabel3
			// 
			this.alphaLabel3.Location = new System.Drawing.Point(10, 179);
			this.alphaLabel3.Name = "alphaLabel3";
			this.alphaLabel3.Size = new System.Drawing.Size(112, 32);
			this.alphaLabel3.TabIndex = 13;
			this.alphaLabel3.Text = "Low Pass Cutoff (Hz)";
			// 
			// alphaLabel2
			// 
			this.alphaLabel2.Location = new System.Drawing.Point(120, 232);
			this.alphaLabel2.Name = "alphaLabel2";
			this.alphaLabel2.Size = new System.Drawing.Size(72, 40);
			this.alphaLabel2.TabIndex = 12;
			this.alphaLabel2.Text = "Inverse Ratio";
			// 
			// alphaLabel1
			// 
			this.alphaLabel1.Location = new System.Drawing.Point(160, 306);
			this.alphaLabel1.Name = "alphaLabel1";
			this.alphaLabel1.Size = new System.Drawing.Size(112, 16);
			this.alphaLabel1.TabIndex = 10;
			this.alphaLabel1.Text = "Threshold";
			// 
			// ratioView1
			// 
			this.ratioView1.ByPassRatio = false;
			this.ratioView1.Location = new System.Drawing.Point(24, 389);
			this.ratioView1.Name = "ratioView1";
			this.ratioView1.RatioColor = System.Drawing.Color.Red;
			this.ratioView1.RatioValue = 0;
			this.ratioView1.Size = new System.Drawing.Size(128, 168);
			this.ratioView1.TabIndex = 4;
			// 
			// mySlider1
			// 
			this.mySlider1.From = 0;
			this.mySlider1.Location = new System.Drawing.Point(33, 251);
			this.mySlider1.Name = "mySlider1";
			this.mySlider1.Size = new System.Drawing.Size(56, 128);
			this.mySlider1.TabIndex = 0;
			this.mySlider1.To = 100;
			// 
			// alphaLabel6
			// 
			this.alphaLabel6.AccessibleName = "GARLENOR_IA_BASSBOOST";
			this.alphaLabel6.Location = new System.Drawing.Point(24, 60);
			this.alphaLabel6.Name = "alphaLabel6";
			this.alphaLabel6.Size = new System.Drawing.Size(128, 48);
			this.alphaLabel6.TabIndex = 16;
			this.alphaLabel6.Text = "Bass Boost Settings";
			this.alphaLabel6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// BassBoost
			// 
			this.AccessibleName = "GARLENOR_IA_DELAY225";
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(0)));
			this.Controls.Add(this.alphaLabel6);
			this.Controls.Add(this.ratio);
			this.Controls.Add(this.mingain);
			this.Controls.Add(this.threshold);
			this.Controls.Add(this.timeconstant);
			this.Controls.Add(this.lowpass);
			this.Controls.Add(this.alphaLabel5);
			this.Controls.Add(this.alphaLabel4);
			this.Controls.Add(this.alphaLabel3);
			this.Controls.Add(this.alphaLabel2);
			this.Controls.Add(this.alphaLabel1);
			this.Controls.Add(this.ratioView1);
			this.Controls.Add(this.mySlider1);
			this.Controls.Add(this.alphaPictureBox1);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.Name = "BassBoost";
			this.Size = new System.Drawing.Size(178, 560);
			this.ResumeLayout(false);

		}
		#endregion

	
		public event System.EventHandler ThresholdChangedEvent;
		void ThresholdChanged(object sender, System.EventArgs e)
		{
			// The sender is passed through unchanged, so it is the threshold MySpinText and not
			// this control; the same holds for the other forwarding handlers.
			if(ThresholdChangedEvent != null) ThresholdChangedEvent(sender, e);
		}
		public event System.EventHandler CompressionRatioChangeEvent;
		void CompressionRatioChange(object sender, System.EventArgs e)
		{
			if(CompressionRatioChangeEvent != null) CompressionRatioChangeEvent(sender, e);
		}
		public event System.EventHandler BassBoostFrequencyChangedEvent;
		void BassBoostFrequencyChanged(object sender, System.EventArgs e)
		{
			if(BassBoostFrequencyChangedEvent != null) 
				BassBoostFrequencyChangedEvent(sender, e);
		}
		public event System.EventHandler TimeConstantChangedEvent;
		void TimeConstantChanged(object sender, System.EventArgs e)
		{
			if(TimeConstantChangedEvent != null) TimeConstantChangedEvent(sender, e);
		}
		public event System.EventHandler MinGainChangedEvent;
		void MinimumGainChanged(object sender, System.EventArgs e)
		{
			if(MinGainChangedEvent != null) MinGainChangedEvent(sender, e);
		}
		public event System.EventHandler LowPassFreqChangedEvent;
		void LowPassFreqChanged(object sender, System.EventArgs e)
		{
			if(LowPassFreqChangedEvent != null) LowPassFreqChangedEvent(sender, e);
		}
		public event System.EventHandler BoostGainChangeEvent;
		void BoostGainChange(object sender, System.EventArgs e)
		{
			if(BoostGainChangeEvent != null) BoostGainChangeEvent(sender, e);
		}

		/// <summary>
		/// These properties do no conversion or range checking of their own; reads and writes go
		/// straight to the spin control's Value.
		/// </summary>
		public double LowPassFrequency
		{
			get{return lowpass.Value;}
			set{lowpass.Value = value; }
		}

		public double MinimumGain
		{
			get{return mingain.Value;}
			set{mingain.Value = value;}
		}

		public double TimeConstant
		{
			get{return timeconstant.Value;}
			set{timeconstant.Value = value;}
		}
		public double Threshold
		{
			get{return threshold.Value;}
			set{threshold.Value = value;}
		}
		public double CompressionRatio
		{
			get{return ratio.Value;}
			set{ratio.Value = value;}
		}
		/// <summary>
		/// Backed by the RatioView rather than a spin control, and no handler in this class listens
		/// to the RatioView, so setting it raises none of the events above.
		/// </summary>
		public double BassBoostFrequency
		{
			get{return ratioView1.ByPassNearFrequency;}
			set{ratioView1.ByPassNearFrequency = value;}
		}
		public double BassBoostBoost
		{
			get{return ratioView1.ByPassCenterFrequencyBoost;}
			set{ratioView1.ByPassCenterFrequencyBoost = value;}
		}
	}
}
