/*
 * Edits a bass boost and cutoff on a two-axis slider, plus a harmonic amount in a second spin box.
 * ParamChanged is raised when the slider's vertical axis or either spin box changes. The cutoff
 * spin box feeds the slider's horizontal axis, which has no handler of its own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib;
namespace WeldeLin
{
	/// <summary>
	/// Summary description for PureBassControl.
	/// </summary>
	public class PureBassControl : System.Windows.Forms.UserControl
	{
		private MySliderSimple mySliderSimple1;
		private MySpinText mySpinText1;
		private MySpinText mySpinText2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private EventHandler paramChanged;

		public double Boost
		{
			set 
			{
				// Clamped to 0–5, which is the designer range of the slider's vertical axis.
				if(value>5)
					value=5;
				if(value<0)
					value=0;
				mySliderSimple1.YValue=value;
				
			}
			get 
			{
				return mySliderSimple1.YValue;
			}
		}

		public double CutoffFrequency
		{
			set 
			{
				// Clamped to 20–150000 and written only to the slider, so mySpinText1 keeps its
				// previous value.
				if(value>150000)
					value=150000;
				if(value<20)
					value=20;
				mySliderSimple1.XValue=value;
			}
			get 
			{
				return mySliderSimple1.XValue;
			}
		}

		public double HarmonicContent
		{
			// Designer range 0 to 10; the spin box's change raises ParamChanged.
			set {mySpinText2.Value =value;}
			get {return mySpinText2.Value;}
		}
		public event EventHandler ParamChanged
		{
			add{paramChanged+=value;}
			remove{paramChanged-=value;}
		}

		private void OnParamChanged()
		{
			if(paramChanged!=null)
				paramChanged(this,new EventArgs());
		}
		public PureBassControl()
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
            this.mySliderSimple1 = new WeldeLin.MySliderSimple();
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.mySpinText2 = new WeldeLin.MySpinText();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mySliderSimple1
            // 
            this.mySliderSimple1.BackColor = System.Drawing.Color.White;
            this.mySliderSimple1.Location = new System.Drawing.Point(192, 56);
            this.mySliderSimple1.MaxXValue = 150000;
            this.mySliderSimple1.MaxYValue = 5;
            this.mySliderSimple1.MinYValue = 0;
            this.mySliderSimple1.Name = "mySliderSimple1";
            this.mySliderSimple1.Size = new System.Drawing.Size(168, 168);
            this.mySliderSimple1.TabIndex = 36;
            this.mySliderSimple1.Text = "mySliderSimple1";
            this.mySliderSimple1.XValue = 20;
            this.mySliderSimple1.YValue = 5;
            this.mySliderSimple1.YValueChanged += new System.EventHandler(this.mySliderSimple1_YValueChanged);
            // 
            // mySpinText1
            // 
            this.mySpinText1.Location = new System.Drawing.Point(208, 40);
            this.mySpinText1.MaximumValue = 150000;
            this.mySpinText1.MinimumValue = 1;
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.Size = new System.Drawing.Size(128, 16);
            this.mySpinText1.TabIndex = 37;
            this.mySpinText1.Value = 20;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
            // 
            // mySpinText2
            // 
            this.mySpinText2.Location = new System.Drawing.Point(144, 248);
            this.mySpinText2.MaximumValue = 10;
            this.mySpinText2.MinimumValue = 0;
            this.mySpinText2.Name = "mySpinText2";
            this.mySpinText2.Size = new System.Drawing.Size(128, 16);
            this.mySpinText2.TabIndex = 38;
            this.mySpinText2.Value = 0;
            this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText2_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Harmonic Frq";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(136, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "Cutoff Frq";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(152, 240);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "Harmonic";
            // 
            // PureBassControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::CustomControls.Properties.Resources.BassUp;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mySpinText2);
            this.Controls.Add(this.mySpinText1);
            this.Controls.Add(this.mySliderSimple1);
            this.Font = new System.Drawing.Font("Arial", 12.75F);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "PureBassControl";
            this.Size = new System.Drawing.Size(364, 272);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void mySliderSimple1_YValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Of the slider's two axes, only a vertical change raises ParamChanged.
				OnParamChanged();
			}
			catch(Exception ex_)
			{
				ShowError.DebugRelease(ex_);
			}
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The spin box allows values down to 1, and its value reaches the slider without
				// the 20 Hz clamp of CutoffFrequency.
				mySliderSimple1.XValue =mySpinText1.Value;
				OnParamChanged();
			}
			catch(Exception ex_)
			{
				ShowError.DebugRelease(ex_);
			}
		}

		private void mySpinText2_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				OnParamChanged();
			}
			catch(Exception ex_)
			{
				ShowError.DebugRelease(ex_);
			}
		}


	}
}
