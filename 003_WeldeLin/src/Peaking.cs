/*
 * Builds a peaking-filter panel that turns a centre frequency, a boost, a Q and an output gain
 * into the five normalized biquad coefficients B0, B1, B2, A1 and A2 held by FilterBase. The
 * frequency lives in mySpinText1 and the boost on the slider's Y axis, while Q and gain are plain
 * fields. The pad, spin box, knob, Q box and On box all end in ParamChange1, which recomputes the
 * coefficients and then raises the coefficient-changed event. Settings persist through binary
 * serialization and through a hashtable of "Peaking"-prefixed keys.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Analog.BaseLib;


namespace WeldeLin
{
	[Serializable]
	public class Peaking : FilterBase
	{
		public MySpinText mySpinText1;
		public DoubleKnob doubleKnob1;
		public MySlider myslider1;
		public MyNumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.CheckBox checkBox1;
		private System.ComponentModel.Container components = null;

		private double gain = 0;
		private double q = 1;

		/// <summary>
		/// Exposes the base class's CoefficientChanged event under this panel's own name; handlers
		/// are added to and removed from that event directly.
		/// </summary>
		public event System.EventHandler CoefChanged
		{
			add { CoefficientChanged += value; }
			remove { CoefficientChanged -= value; }
		}

		public double Frequency
		{
			set { mySpinText1.Value = value; }
			get { return mySpinText1.Value; }
		}

		public double Boost
		{
			set { myslider1.YValue = value; }
			get { return myslider1.YValue; }
		}

		/// <summary>
		/// Setting Gain or Q stores the value and recomputes the coefficients at once, so callers
		/// need no separate update call.
		/// </summary>
		public double Gain
		{
			set { gain = value; ParamChange1(this); }
			get { return gain; }
		}


		public double Q
		{
			set { q = value; ParamChange1(this); }
			get { return q; }
		}

		public Peaking()
		{
			InitializeComponent();			

            myslider1.XValue = 0;
            myslider1.YValue = 0.1;            
		}

		/// <summary>
		/// The properties are restored before the coefficients because the Q and Gain setters
		/// recompute B0–A2 from the panel; the stored coefficients are read last and replace what
		/// those recomputations produced.
		/// </summary>
		public Peaking(SerializationInfo info, StreamingContext ctxt)
		{
			InitializeComponent();
			Frequency =	info.GetDouble("Frequency");
			Boost =		info.GetDouble("Boost");
			Q =			info.GetDouble("Q");
			Gain =		info.GetDouble("Gain");
			this.B0 =	info.GetDouble("B0");
			this.B1 =	info.GetDouble("B1");
			this.B2 =	info.GetDouble("B2");
			this.A1 =	info.GetDouble("A1");
			this.A2 =	info.GetDouble("A2");
		}

		/// <summary>
		/// The four panel values are added under the same names that the deserialization
		/// constructor reads back.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Frequency", Frequency);
			info.AddValue("Boost", Boost);
			info.AddValue("Q", Q);
			info.AddValue("Gain", Gain);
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
            this.doubleKnob1 = new WeldeLin.DoubleKnob();
            this.myslider1 = new WeldeLin.MySlider();
            this.numericUpDown1 = new WeldeLin.MyNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // mySpinText1
            // 
            this.mySpinText1.BackColor = System.Drawing.Color.White;
            this.mySpinText1.Location = new System.Drawing.Point(432, 96);
            this.mySpinText1.MaximumValue = 150000;
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.Size = new System.Drawing.Size(112, 16);
            this.mySpinText1.TabIndex = 39;
            this.mySpinText1.Value = 10;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
            // 
            // doubleKnob1
            // 
            this.doubleKnob1.BackColor = System.Drawing.Color.Black;
            this.doubleKnob1.DoubleValue = 0.451D;
            this.doubleKnob1.DValue = 0.451;
            this.doubleKnob1.Location = new System.Drawing.Point(440, 128);
            this.doubleKnob1.Name = "doubleKnob1";
            this.doubleKnob1.Size = new System.Drawing.Size(64, 80);
            this.doubleKnob1.TabIndex = 38;
            this.doubleKnob1.UserMode = true;
            this.doubleKnob1.DoubleValueChanged += new System.EventHandler(this.doubleKnob1_DoubleValueChanged);
            // 
            // myslider1
            // 
            this.myslider1.BackColor = System.Drawing.Color.White;
            this.myslider1.Location = new System.Drawing.Point(248, 40);
            this.myslider1.MaxXValue = 150000;
            this.myslider1.MaxYValue = 15;
            this.myslider1.MinXValue = 10;
            this.myslider1.MinYValue = -15;
            this.myslider1.Name = "myslider1";
            this.myslider1.Size = new System.Drawing.Size(176, 216);
            this.myslider1.TabIndex = 36;
            this.myslider1.Text = "myslider1";
            this.myslider1.XValue = 10;
            this.myslider1.YValue = -15;
            this.myslider1.XValueChanged += new System.EventHandler(this.myslider1_XValueChanged);
            this.myslider1.YValueChanged += new System.EventHandler(this.myslider1_YValueChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BackColor = System.Drawing.Color.White;
            this.numericUpDown1.DecimalPlaces = 2;
            this.numericUpDown1.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDown1.Location = new System.Drawing.Point(296, 256);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(72, 20);
            this.numericUpDown1.TabIndex = 40;
            this.numericUpDown1.Value = new decimal(new int[] {
            10,
            0,
            0,
            131072});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            this.numericUpDown1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown1_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(264, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 25);
            this.label1.TabIndex = 41;
            this.label1.Text = "Peaking Filter";
            this.label1.Font = new Font(label1.Font.FontFamily, 16);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(296, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Q=";
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.ForeColor = System.Drawing.Color.Black;
            this.checkBox1.Location = new System.Drawing.Point(480, 128);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 24);
            this.checkBox1.TabIndex = 43;
            this.checkBox1.Text = "On";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // Peaking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::CustomControls.Properties.Resources.p14;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.mySpinText1);
            this.Controls.Add(this.doubleKnob1);
            this.Controls.Add(this.myslider1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "Peaking";
            this.Size = new System.Drawing.Size(551, 293);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        /// <summary>
        /// Handles key down event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">KeyEventArgs</param>
        private void numericUpDown1_KeyDown(object sender, KeyEventArgs e)
        {
            // Q takes the box's value only when Enter is pressed; the box's ValueChanged handler
            // recomputes with the Q already stored.
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Q = (double)(numericUpDown1.Value);
                }
            }
            catch (Exception ex_)
            {
                ShowError.DebugRelease(ex_);
            }
        }

        /// <summary>
        /// Recomputing before raising the event means subscribers always read coefficients that
        /// match the current controls.
        /// </summary>
        private void ParamChange1(object sender)
        {
            UpdateParams();
            OnCoefficientChanged();
        }

        /// <summary>
        /// Updates filter parameters: the peaking biquad of the audio-EQ cookbook at Frequency
        /// with Boost dB and Q, scaled by Gain dB. While the "On" box is clear the boost is 0 dB,
        /// so only Gain remains.
        /// </summary>
        private void UpdateParams()
        {
            // Example: with the On box clear the boost is 0 dB and a = 1, so B0, B1 and B2 equal g
            // times 1, A1 and A2 and only g shapes the output.
            double boost = checkBox1.Checked ? Boost : 0;
            // w0 is the centre frequency in radians per sample; at a quarter of Enums.samplerate
            // it is π/2, cos(w0) is 0, and both B1 and A1 come out 0.
            double w0 = 2 * Math.PI * Frequency / Enums.samplerate;
            // a is the square root of the linear boost, e.g. 6 dB gives 10^0.15 ≈ 1.413.
            double a = Math.Pow(10, boost / 40);
            double alpha = Math.Sin(w0) / (2 * Q);
            // g turns Gain dB into a linear factor, e.g. 6 dB ≈ 1.995, and it multiplies only the
            // numerator terms.
            double g = Math.Pow(10, gain / 20);
            // Every term is divided by a0, which normalizes the leading denominator coefficient to
            // 1; that is why a0 itself is not stored.
            double a0 = 1 + alpha / a;
            B0 = g * (1 + alpha * a) / a0;
            B1 = g * -2 * Math.Cos(w0) / a0;
            B2 = g * (1 - alpha * a) / a0;
            A1 = -2 * Math.Cos(w0) / a0;
            A2 = (1 - alpha / a) / a0;
        }
        /// <summary>
        /// Handles XValueCHanged event of slider
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void myslider1_XValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Moving the pad only copies its X value into the spin box; the spin box's own
                // change handler does the recomputation.
                double f = myslider1.XValue;
                mySpinText1.Value = f;
            }
            catch (Exception ex_)
            {
                ShowError.DebugRelease(ex_);
            }
        }
        /// <summary>
        /// Handles YValueCHanged event of slider
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void myslider1_YValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The Y axis is the boost that UpdateParams reads, so a vertical move only needs a
                // recompute.
                ParamChange1(sender);
            }
            catch (Exception ex_)
            {
                ShowError.DebugRelease(ex_);
            }
        }
        /// <summary>
        /// Handles ValueChanged event of SpinText
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                
                // Writing back to the pad keeps its X position in step when the frequency is typed
                // into the spin box.
                myslider1.XValue = mySpinText1.Value;
                ParamChange1(sender);
            }
            catch (Exception ex_)
            {
                ShowError.DebugRelease(ex_);
            }
        }
        /// <summary>
        /// Handles ValueChanged event of numericalUpDown
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
        {
            ParamChange1(sender);
        }
        /// <summary>
        /// Handles DoubleValueChanged event of knob
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param> 
        private void doubleKnob1_DoubleValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Maps the knob position to boost: 0.451 gives 0 dB and 1.0 gives 15 dB, e.g. 0.7
                // gives 15 × 0.249 / 0.549 ≈ 6.8 dB, and positions below 0.451 go negative. The
                // result goes to the pad's Y axis, whose change handler recomputes.
                double gain = doubleKnob1.DoubleValue - 0.451;
                gain = 15 * gain / 0.549;
                myslider1.YValue = gain;

            }
            catch (Exception ex_)
            {
                ShowError.DebugRelease(ex_);
            }
        }
        /// <summary>
        /// Gets Deserializes the filter settings from stream and returns filter object
        /// </summary>
        /// <param name="fs">FileStream</param>
        /// <returns>Peaking</returns>
        public Peaking LoadFilter(FileStream fs)
        {
            // Returns a newly deserialized panel read from the stream; this instance is left
            // unchanged, and any deserialization error reaches the caller.
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new TypeBinder(typeof(Peaking));
            return (Peaking)bf.Deserialize(fs);
        }
        /// <summary>
        /// Sets the filter params to default
        /// </summary>
        public void SetDefault()
        {
        }


        /// <summary>
        /// Handles CheckedChanged event of checkbox
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggling On recomputes because UpdateParams replaces the boost with 0 dB while the
            // box is clear.
            ParamChange1(sender);
        }

        /// <summary>
        /// The panel's values under keys that start with "Peaking".
        /// </summary>
        public System.Collections.Hashtable GetValues()
        {
            // A new table is made on each call, so the Add calls never meet a duplicate key.
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            hash.Add("PeakingFrequency", Frequency);
            hash.Add("PeakingBoost", Boost);
            hash.Add("PeakingQ", Q);
            hash.Add("PeakingGain", Gain);
            return hash;
        }

        /// <summary>
        /// Takes the values of the keys GetValues writes; other keys are ignored.
        /// </summary>
        public void SetValues(System.Collections.Hashtable hash)
        {
            if (hash.Contains("PeakingFrequency")) Frequency = Convert.ToDouble(hash["PeakingFrequency"]);
            if (hash.Contains("PeakingBoost")) Boost = Convert.ToDouble(hash["PeakingBoost"]);
            if (hash.Contains("PeakingQ")) Q = Convert.ToDouble(hash["PeakingQ"]);
            if (hash.Contains("PeakingGain")) Gain = Convert.ToDouble(hash["PeakingGain"]);
        }
    }
}
