/*
 * Builds a low-shelf filter panel in which frequency and boost are typed into two spin boxes,
 * output gain sits on a knob that holds the negated gain, and slope is a plain field. Each of
 * those controls and the Slope setter run ParamsChanged, which recomputes the normalized biquad
 * coefficients kept in FilterBase and then raises the coefficient-changed event. Settings persist
 * through binary serialization.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Analog.BaseLib;


namespace WeldeLin
{
	[Serializable]
	public class Shelving1 : FilterBase
	{
		private MySpinText mySpinText1;
		private MySpinText mySpinText2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public  MyCombo comboBox1;
		private System.Windows.Forms.Label label3;
		public  newknob newknob1;
		public  newknob newknob2;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.Container components = null;

		private double slope = 10;

		public double Frequency
		{
			set { mySpinText1.Value = value; }
			get{ return mySpinText1.Value; }
		}

		public double Boost
		{
			set { mySpinText2.Value = value; }
			get{return mySpinText2.Value;}
		}

		/// <summary>
		/// The knob holds the negated gain as an integer, so setting 6.7 dB stores -6 and reads
		/// back as 6.
		/// </summary>
		public double Gain
		{
			set { newknob2.IValue = ( int) -value; }
			get {return -newknob2.IValue;}
		}

		/// <summary>
		/// Shelf slope in dB/decade; 40 is the steepest slope that stays monotonic (cookbook S = 1).
		/// </summary>
		public double Slope
		{
			set { slope = value; ParamsChanged(this, null); }
			get {return slope;}
		}

		public Shelving1()
		{
			InitializeComponent();	
			newknob2.IValue = 0;
		}

		/// <summary>
		/// The Slope setter recomputes the coefficients from the restored panel; the stored B0–A2
		/// are read afterwards and replace that result.
		/// </summary>
		public Shelving1(SerializationInfo info, StreamingContext ctxt)
		{
			InitializeComponent();
			Frequency =	info.GetDouble("Frequency");
			Boost =		info.GetDouble("Boost");
			Gain =		info.GetDouble("Gain");
			Slope =		info.GetDouble("Slope");
			this.B0 =	info.GetDouble("B0");
			this.B1 =	info.GetDouble("B1");
			this.B2 =	info.GetDouble("B2");
			this.A1 =	info.GetDouble("A1");
			this.A2 =	info.GetDouble("A2");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Frequency", Frequency);
			info.AddValue("Boost", Boost);
			info.AddValue("Gain", Gain);
			info.AddValue("Slope", Slope);
		}

		/// <summary>
		/// Gets Deserializes the filter settings from stream and returns filter object
		/// </summary>
		/// <param name="fs">FileStream</param>
		/// <returns>Shelving1</returns>
		public Shelving1 LoadFilter(FileStream fs)
		{
			// Any deserialization error is handed to ShowError.DebugRelease and null is returned,
			// so callers must check for null.
			try
			{
				BinaryFormatter bfr=new BinaryFormatter();
				bfr.Binder = new TypeBinder(typeof(Shelving1));
				Object obj = bfr.Deserialize(fs);
				Shelving1 p = null;
				p = (Shelving1)obj;
				return p;
			}
			catch(Exception ex_)
			{
				ShowError.DebugRelease(ex_);
				return null;
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.mySpinText2 = new WeldeLin.MySpinText();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new WeldeLin.MyCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.newknob1 = new WeldeLin.newknob();
            this.newknob2 = new WeldeLin.newknob();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mySpinText1
            // 
            this.mySpinText1.Location = new System.Drawing.Point(216, 88);
            this.mySpinText1.MaximumValue = 150000;
            this.mySpinText1.MinimumValue = 20;
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.Size = new System.Drawing.Size(120, 16);
            this.mySpinText1.TabIndex = 38;
            this.mySpinText1.Value = 20;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // mySpinText2
            // 
            this.mySpinText2.Location = new System.Drawing.Point(216, 112);
            this.mySpinText2.MaximumValue = 20;
            this.mySpinText2.MinimumValue = -20;
            this.mySpinText2.Name = "mySpinText2";
            this.mySpinText2.Size = new System.Drawing.Size(120, 16);
            this.mySpinText2.TabIndex = 39;
            this.mySpinText2.Value = 0;
            this.mySpinText2.ValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(264, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(174, 25);
            this.label1.TabIndex = 41;
            this.label1.Text = "Shelving Filter";
            this.label1.Font = new Font(label1.Font.FontFamily, 16);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(128, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Boost (dB)";
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.BrightBorderColor = System.Drawing.SystemColors.ControlLightLight;
            this.comboBox1.DarkBorderColor = System.Drawing.SystemColors.ControlDark;
            this.comboBox1.DisplayMember = "";
            this.comboBox1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.comboBox1.Location = new System.Drawing.Point(200, 136);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.RightText = "^";
            this.comboBox1.SelectedIndex = -1;
            this.comboBox1.SelectedItem = null;
            this.comboBox1.Size = new System.Drawing.Size(144, 24);
            this.comboBox1.TabIndex = 44;
            this.comboBox1.Text = "comboBox1";
            this.comboBox1.ValueMember = "";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(128, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Frequecy(Hz)";
            // 
            // newknob1
            // 
            this.newknob1.BackColor = System.Drawing.Color.Black;
            this.newknob1.IValue = 0;
            this.newknob1.Location = new System.Drawing.Point(200, 162);
            this.newknob1.Name = "newknob1";
            this.newknob1.Size = new System.Drawing.Size(65, 80);
            this.newknob1.TabIndex = 47;
            this.newknob1.UserMode = true;
            // 
            // newknob2
            // 
            this.newknob2.BackColor = System.Drawing.Color.Black;
            this.newknob2.IValue = -36;
            this.newknob2.Location = new System.Drawing.Point(288, 162);
            this.newknob2.Name = "newknob2";
            this.newknob2.Size = new System.Drawing.Size(65, 80);
            this.newknob2.TabIndex = 46;
            this.newknob2.UserMode = true;
            this.newknob2.IValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(120, 160);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "Slope(dB/dec)";
            // 
            // Shelving1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::CustomControls.Properties.Resources.shelv1_1;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.newknob1);
            this.Controls.Add(this.newknob2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mySpinText1);
            this.Controls.Add(this.mySpinText2);
            this.Name = "Shelving1";
            this.Size = new System.Drawing.Size(550, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The low-shelf biquad of the audio-EQ cookbook at Frequency with Boost dB and shelf slope
		/// S = Slope/40, scaled by Gain dB.
		/// </summary>
		private void UpdateParams()
		{
			double w0 = 2 * Math.PI * Frequency / Enums.samplerate;
			double a = Math.Pow(10, Boost / 40);
			double cos = Math.Cos(w0);
			// 40 / Slope is 1/S. The default slope 10 with 0 dB boost gives sqrt(2 × 3 + 2) =
			// sqrt(8) ≈ 2.83, and Slope 40 gives sqrt(2).
			double alpha = Math.Sin(w0) / 2 * Math.Sqrt((a + 1 / a) * (40 / Slope - 1) + 2);
			double sa = 2 * Math.Sqrt(a) * alpha;
			double g = Math.Pow(10, Gain / 20);
			// With Boost 0, a = 1 and each numerator term equals the matching denominator term
			// times g, so the filter is a flat gain of g.
			double a0 = (a + 1) + (a - 1) * cos + sa;
			B0 = g * a * ((a + 1) - (a - 1) * cos + sa) / a0;
			B1 = g * 2 * a * ((a - 1) - (a + 1) * cos) / a0;
			B2 = g * a * ((a + 1) - (a - 1) * cos - sa) / a0;
			A1 = -2 * ((a - 1) + (a + 1) * cos) / a0;
			A2 = ((a + 1) + (a - 1) * cos - sa) / a0;
		}

		private void ParamsChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
			OnCoefficientChanged();
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rounds the knob's magnitude to the nearest multiple of 6 while keeping its sign,
			// e.g. 10 becomes 12. Item 1 keeps that value; any other item pulls it 3 toward zero,
			// giving 9.
			double f=newknob2.IValue;
			bool check_up=true;
			if(f<0)
				check_up=false;
			f=System.Math.Abs(f);
			f=6*System.Math.Floor(f/6+0.5);
			if(comboBox1.SelectedIndex==1)
			{
				if(check_up==false)
					newknob2.IValue = ( int) -f;
				else
					newknob2.IValue = ( int) f;
			}
			else
			{
				if(check_up==false)
					newknob2.IValue = ( int) (-f+3);
				else
					newknob2.IValue = ( int) (f-3);
			}
			// f holds the rounded magnitude here, so CurValue is 36 minus it, e.g. 12 gives 24 and
			// 0 gives 36.
			if(f<0)
			{
				newknob2.CurValue = ( int) (36+f);
			}
			else
			{
				if(f==0)
					newknob2.CurValue = 36;
				else
					newknob2.CurValue = ( int) (36-f);
			}
		}

		/// <summary>
		/// Sets the filter params to default
		/// </summary>
		public void SetDefault()
		{
			// Sets the frequency to 20 Hz, the boost to 0 dB and the knob to 72, which Gain reads
			// as -72 dB (about 0.00025 linear).
			mySpinText1.Value =20;
			mySpinText2.Value =0;
			newknob2.IValue = 72;
			mySpinText1.Invalidate();
			mySpinText2.Invalidate();
		}



	}
}
