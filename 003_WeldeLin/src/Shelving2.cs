/*
 * Builds a high-shelf filter panel whose frequency and boost are edited on a two-axis pad. The
 * frequency is mirrored in a spin box, the output gain sits on a knob that holds the negated gain,
 * and an On box zeroes the boost. Pad, spin box, knob and On box all reach ParamsChanged, which
 * recomputes the normalized biquad coefficients kept in FilterBase and raises the
 * coefficient-changed event. A pad move is passed through the spin box first, so the spin box
 * holds the frequency that UpdateParams reads. Settings persist through binary serialization and
 * through a hashtable of "Shelving"-prefixed keys.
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
	public class Shelving2 : FilterBase
	{
		public MySpinText mySpinText1;
		private System.Windows.Forms.Label label1;
		public  MyCombo comboBox1;
		private System.Windows.Forms.Label label3;
		public  newknob newknob1;
		public MySlider myslider1;
		public System.Windows.Forms.CheckBox checkBox1;
		private System.ComponentModel.Container components = null;


		private double slope = 10;

		/// <summary>
		/// Exposes the base class's CoefficientChanged event under this panel's own name.
		/// </summary>
		public event System.EventHandler CoefChanged
		{
			add { CoefficientChanged += value; }
			remove { CoefficientChanged -= value; }
		}

		/// <summary>
		/// Set through the pad, whose move copies the frequency into mySpinText1.
		/// </summary>
		public double Frequency
		{
			set { myslider1.XValue = value; }
			get { return mySpinText1.Value; }
		}

		public double Boost
		{
			set { myslider1.YValue = value; }
			get { return myslider1.YValue; }
		}

		/// <summary>
		/// The knob stores the gain negated and truncated to an integer, e.g. 6.7 dB is held as -6
		/// and reads back as 6.
		/// </summary>
		public double Gain
		{
			set { this.newknob1.IValue = ( int) -value; }
			get { return -this.newknob1.IValue; }
		}


		/// <summary>
		/// Shelf slope in dB/decade; 40 is the steepest slope that stays monotonic (cookbook S = 1).
		/// </summary>
		public double Slope
		{
			set { slope = value; ParamsChanged(this, null); }
			get { return slope; }
		}
		public Shelving2()
		{

			InitializeComponent();
			newknob1.IValue = 0;
		}

		/// <summary>
		/// Frequency goes to the pad. The Slope setter then recomputes, and the stored
		/// coefficients, read last, replace that result.
		/// </summary>
		public Shelving2(SerializationInfo info, StreamingContext ctxt)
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
		/// Sets the filter params to default
		/// </summary>
		public void SetDefault()
		{
			try
			{
				// The spin box takes the pad's frequency, and the knob ends at six times the pad's
				// boost, e.g. 3 dB gives 18, which Gain reads as -18.
				newknob1.IValue = 72;
				mySpinText1.Value = myslider1.XValue;
				newknob1.IValue = ( int) (myslider1.YValue * 6);


				this.Invalidate();
			}
			catch(Exception ex_)
			{
				ShowError.DebugRelease(ex_);
			}
		}

		/// <summary>
		/// Gets Deserializes the filter settings from stream and returns filter object
		/// </summary>
		/// <param name="fs">FileStream</param>
		/// <returns>Shelving2</returns>
		public Shelving2 LoadFilter(FileStream fs)
		{
			// Any deserialization error is passed to ShowError.DebugRelease and null is returned.
			try
			{
				BinaryFormatter bfr=new BinaryFormatter();
				bfr.Binder = new TypeBinder(typeof(Shelving2));
				Object obj = bfr.Deserialize(fs);
				Shelving2 p = null;
				p = (Shelving2)obj;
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
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new WeldeLin.MyCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.newknob1 = new WeldeLin.newknob();
            this.myslider1 = new WeldeLin.MySlider();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // mySpinText1
            // 
            this.mySpinText1.Font = new Font(Font.FontFamily, 9);
            this.mySpinText1.Location = new System.Drawing.Point(424, 48);
            this.mySpinText1.MaximumValue = 150000;
            this.mySpinText1.MinimumValue = 20;
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.Size = new System.Drawing.Size(104, 16);
            this.mySpinText1.TabIndex = 38;
            this.mySpinText1.Value = 150000;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(264, 0);
            this.label1.Font = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 25);
            this.label1.TabIndex = 41;
            this.label1.Text = "Shelving Filter";
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.BrightBorderColor = System.Drawing.SystemColors.ControlLightLight;
            this.comboBox1.DarkBorderColor = System.Drawing.SystemColors.ControlDark;
            this.comboBox1.DisplayMember = "";
            this.comboBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.comboBox1.Location = new System.Drawing.Point(356, 72);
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
            this.label3.Location = new System.Drawing.Point(424, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Frequecy(Hz)";
            // 
            // newknob1
            // 
            this.newknob1.BackColor = System.Drawing.Color.Black;
            this.newknob1.Font = new Font(Font.FontFamily, 9);
            this.newknob1.IValue = 0;
            this.newknob1.Location = new System.Drawing.Point(368, 104);
            this.newknob1.Name = "newknob1";
            this.newknob1.Size = new System.Drawing.Size(80, 88);
            this.newknob1.TabIndex = 46;
            this.newknob1.UserMode = true;
            this.newknob1.IValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // myslider1
            // 
            this.myslider1.BackColor = System.Drawing.Color.White;
            this.myslider1.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myslider1.Location = new System.Drawing.Point(152, 24);
            this.myslider1.MaxXValue = 150000;
            this.myslider1.MaxYValue = 15;
            this.myslider1.MinXValue = 20;
            this.myslider1.MinYValue = -15;
            this.myslider1.Name = "myslider1";
            this.myslider1.Size = new System.Drawing.Size(176, 216);
            this.myslider1.TabIndex = 47;
            this.myslider1.Text = "myslider1";
            this.myslider1.XValue = 150000;
            this.myslider1.YValue = 0;
            this.myslider1.XValueChanged += new System.EventHandler(this.ParamsChanged);
            this.myslider1.YValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(368, 200);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 24);
            this.checkBox1.TabIndex = 48;
            this.checkBox1.Text = "On";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // Shelving2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::CustomControls.Properties.Resources.shelv1_2;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.myslider1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mySpinText1);
            this.Controls.Add(this.newknob1);
            this.Name = "Shelving2";
            this.Size = new System.Drawing.Size(550, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The high-shelf biquad of the audio-EQ cookbook at Frequency with Boost dB and shelf slope
		/// S = Slope/40, scaled by Gain dB. While the "On" box is clear the boost is 0 dB.
		/// </summary>
		private void UpdateParams()
		{
			double w0 = 2 * Math.PI * Frequency / Enums.samplerate;
			// While the On box is clear the boost is 0 dB, so a = 1 and the filter reduces to the
			// flat gain g.
			double a = Math.Pow(10, (checkBox1.Checked ? Boost : 0) / 40);
			double cos = Math.Cos(w0);
			// Uses the same slope term as the low shelf: 40 / Slope is 1/S, e.g. Slope 40 gives
			// sqrt(2).
			double alpha = Math.Sin(w0) / 2 * Math.Sqrt((a + 1 / a) * (40 / Slope - 1) + 2);
			double sa = 2 * Math.Sqrt(a) * alpha;
			double g = Math.Pow(10, Gain / 20);
			// Compared with the low shelf, the cos terms change sign, which moves the shelf to the
			// high end. At 0 dB boost each numerator term equals its denominator term times g.
			double a0 = (a + 1) - (a - 1) * cos + sa;
			B0 = g * a * ((a + 1) + (a - 1) * cos + sa) / a0;
			B1 = g * -2 * a * ((a - 1) + (a + 1) * cos) / a0;
			B2 = g * a * ((a + 1) + (a - 1) * cos - sa) / a0;
			A1 = 2 * ((a - 1) - (a + 1) * cos) / a0;
			A2 = ((a + 1) - (a - 1) * cos - sa) / a0;
		}

		/// <summary>
		/// A pad move first copies its frequency into mySpinText1, whose change comes back here.
		/// </summary>
		private void ParamsChanged(object sender, System.EventArgs e)
		{
			// Once the spin box already equals the pad's X value, as after a boost-only move, a
			// pad event falls through and recomputes directly.
			if(sender == myslider1 && mySpinText1.Value != myslider1.XValue)
			{
				mySpinText1.Value = myslider1.XValue;
				return;
			}
			UpdateParams();
			OnCoefficientChanged();
		}
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rounds the knob's magnitude to the nearest multiple of 6 while keeping its sign.
			// Item 1 keeps that value; any other item pulls it 3 toward zero.
			double f =(double) newknob1.IValue;
			bool check_up=true;
			if(f<0)
				check_up=false;			

			f=System.Math.Abs(f);
			f=6*System.Math.Floor(f/6+0.5);
			if(comboBox1.SelectedIndex==1)
			{				
				if(check_up==false)
					newknob1.IValue = ( int) -f;
				else
					newknob1.IValue = ( int) f;
			}
			else
			{				
				if(check_up==false)
					newknob1.IValue = ( int) (-f+3);
				else
					newknob1.IValue = ( int) (f-3);
			}
			// f1 scales the rounded magnitude by 12/15, e.g. 12 gives 72 − 9.6 = 62.4. A positive
			// 12 then sets CurValue 9 and pad boost 6, and a negative one sets CurValue 134 and
			// boost −6.
			double f1 = 72 -(f/15)*(72/6);
			if(check_up==false)
				f=-f;

			if(f<0)
			{
				newknob1.CurValue = ( int) (72+f1);
				myslider1.YValue = f * 15 / 30;
			}
			else
			{
				if(f==0)
					newknob1.CurValue = 72;
				else
					newknob1.CurValue = ( int) (72-f1);
				myslider1.YValue = f * 15 / 30;
			}


		}



		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			ParamsChanged(sender, e);
		}

		/// <summary>
		/// The panel's values under keys that start with "Shelving".
		/// </summary>
		public System.Collections.Hashtable GetValues()
		{
			System.Collections.Hashtable hash = new System.Collections.Hashtable();
			hash.Add("ShelvingFrequency", Frequency);
			hash.Add("ShelvingBoost", Boost);
			hash.Add("ShelvingGain", Gain);
			hash.Add("ShelvingSlope", Slope);
			return hash;
		}

		/// <summary>
		/// Takes the values of the keys GetValues writes; other keys are ignored.
		/// </summary>
		public void SetValues(System.Collections.Hashtable hash)
		{
			// Frequency is written to the pad and reaches the spin box through ParamsChanged.
			// Missing keys keep their current values, and the Slope setter recomputes.
			if(hash.Contains("ShelvingFrequency")) Frequency = Convert.ToDouble(hash["ShelvingFrequency"]);
			if(hash.Contains("ShelvingBoost")) Boost = Convert.ToDouble(hash["ShelvingBoost"]);
			if(hash.Contains("ShelvingGain")) Gain = Convert.ToDouble(hash["ShelvingGain"]);
			if(hash.Contains("ShelvingSlope")) Slope = Convert.ToDouble(hash["ShelvingSlope"]);
		}
	}
}
