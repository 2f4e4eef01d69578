/*
 * Provides a user control that edits a cutoff frequency in a spin box and a level on a knob, keeps
 * each within its range, and raises ParamChanged whenever either control changes. Both values are
 * read straight from the controls, so no separate copy can drift from what is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib;
namespace WeldeLin
{
	/// <summary>
	/// Summary description for PhatStereoCtrl.
	/// </summary>
	public class PhatStereoCtrl : System.Windows.Forms.UserControl
	{
		private MySpinText mySpinText1;
		private KnobPlusText knobPlusText1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private EventHandler paramChanged;

		
		/// <summary>
		/// Values are clamped to 20–150000 before they reach the spin box, e.g. 10 becomes 20.
		/// </summary>
		public double CutoffFrequency
		{
			get
			{
				return mySpinText1.Value;
			}
			set
			{
				if(value>150000)
					value=150000;
				if(value<20)
					value=20;
				mySpinText1.Value=value;
			}
		}

		public double Level
		{
			get
			{
				return knobPlusText1.Level;
			}
			set
			{
				// Convert.ToInt32 rounds to the nearest integer, with halves going to the even
				// neighbour, e.g. 2.5 becomes 2.
				knobPlusText1.Level =System.Convert.ToInt32( value);
			}
		}
		public PhatStereoCtrl()
		{
			InitializeComponent();			

			    CutoffFrequency = 250;
				Level=0;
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
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.knobPlusText1 = new WeldeLin.KnobPlusText();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mySpinText1
            // 
            this.mySpinText1.Location = new System.Drawing.Point(168, 96);
            this.mySpinText1.MaximumValue = 150000;
            this.mySpinText1.MinimumValue = 20;
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.Size = new System.Drawing.Size(120, 16);
            this.mySpinText1.TabIndex = 38;
            this.mySpinText1.Value = 250;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
            // 
            // knobPlusText1
            // 
            this.knobPlusText1.Location = new System.Drawing.Point(152, 120);
            this.knobPlusText1.Name = "knobPlusText1";
            this.knobPlusText1.Size = new System.Drawing.Size(88, 128);
            this.knobPlusText1.TabIndex = 39;
            this.knobPlusText1.Text = "knobPlusText1";
            this.knobPlusText1.ValueChanged += new System.EventHandler(this.knobPlusText1_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "Image";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(72, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 41;
            this.label2.Text = "Depth";
            // 
            // PhatStereoCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::CustomControls.Properties.Resources.PhatUp;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.knobPlusText1);
            this.Controls.Add(this.mySpinText1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PhatStereoCtrl";
            this.Size = new System.Drawing.Size(360, 326);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public event EventHandler ParamChanged
		{
			add
			{
				paramChanged+=value;
			}
			remove
			{
				paramChanged-=value;
			}
		}


		/// <summary>
		/// Calls all the subscriber functions when data has changed
		/// </summary>
		protected virtual void OnParamChanged()
		{
			if(paramChanged!=null)
				paramChanged(this,new EventArgs());
		}

		/// <summary>
		/// Keeps the knob level within 0–80 before subscribers are told of the change.
		/// </summary>
		private void knobPlusText1_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(knobPlusText1.Level>80)
					knobPlusText1.Level=80;
				if(knobPlusText1.Level<0)
					knobPlusText1.Level=0;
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
				// Passing the value through CutoffFrequency applies the 20–150000 clamp to typed
				// values as well.
				CutoffFrequency=mySpinText1.Value;
				OnParamChanged();
			}
			catch(Exception ex_)
			{
				ShowError.DebugRelease(ex_);
			}
		}
	}
}
