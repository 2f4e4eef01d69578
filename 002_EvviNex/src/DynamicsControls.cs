/*
 * Three fixed-layout panels of settings and meters for dynamics processing. Each stacks its
 * controls in one column 120 pixels wide, starting at 8,8, with rows 24 pixels apart and tab order
 * running top to bottom. The fields are public so the owning code reads and writes the values
 * directly. PeakingCompNopostCtrl reuses the whole PeakingCompCtrl layout and only hides the gain
 * box once the base constructor has built it.
 */
namespace EvviNex
{
	/// <summary>
	/// Settings of the peak compressor: attack and release with their time constants, gain,
	/// threshold and ratio.
	/// </summary>
	public class PeakingCompCtrl : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.NumericUpDown m_nudAttack;
		public System.Windows.Forms.NumericUpDown m_tcAttack;
		public System.Windows.Forms.NumericUpDown m_nudRelease;
		public System.Windows.Forms.NumericUpDown m_tcRelease;
		public System.Windows.Forms.NumericUpDown m_nudGain;
		public System.Windows.Forms.NumericUpDown m_nudThreshold;
		/// <summary>
		/// Only gain and threshold get explicit ranges below; ratio, attack, release and their time
		/// constants keep the NumericUpDown default of 0 to 100 with no decimals.
		/// </summary>
		public System.Windows.Forms.NumericUpDown m_nudRatio;

		public PeakingCompCtrl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// SuspendLayout and ResumeLayout(false) bracket the setup so the child controls are placed
		/// once rather than after every Add.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_nudAttack = new System.Windows.Forms.NumericUpDown();
			this.m_tcAttack = new System.Windows.Forms.NumericUpDown();
			this.m_nudRelease = new System.Windows.Forms.NumericUpDown();
			this.m_tcRelease = new System.Windows.Forms.NumericUpDown();
			this.m_nudGain = new System.Windows.Forms.NumericUpDown();
			this.m_nudThreshold = new System.Windows.Forms.NumericUpDown();
			this.m_nudRatio = new System.Windows.Forms.NumericUpDown();
			this.SuspendLayout();
			this.m_nudAttack.Location = new System.Drawing.Point(8, 8);
			this.m_nudAttack.Name = "m_nudAttack";
			this.m_nudAttack.Size = new System.Drawing.Size(120, 20);
			this.m_nudAttack.TabIndex = 0;
			this.m_tcAttack.Location = new System.Drawing.Point(8, 32);
			this.m_tcAttack.Name = "m_tcAttack";
			this.m_tcAttack.Size = new System.Drawing.Size(120, 20);
			this.m_tcAttack.TabIndex = 1;
			this.m_nudRelease.Location = new System.Drawing.Point(8, 56);
			this.m_nudRelease.Name = "m_nudRelease";
			this.m_nudRelease.Size = new System.Drawing.Size(120, 20);
			this.m_nudRelease.TabIndex = 2;
			this.m_tcRelease.Location = new System.Drawing.Point(8, 80);
			this.m_tcRelease.Name = "m_tcRelease";
			this.m_tcRelease.Size = new System.Drawing.Size(120, 20);
			this.m_tcRelease.TabIndex = 3;
			this.m_nudGain.Location = new System.Drawing.Point(8, 104);
			this.m_nudGain.Name = "m_nudGain";
			this.m_nudGain.Size = new System.Drawing.Size(120, 20);
			this.m_nudGain.TabIndex = 4;
			this.m_nudGain.Minimum = new decimal(-24);
			this.m_nudGain.Maximum = new decimal(24);
			this.m_nudThreshold.Location = new System.Drawing.Point(8, 128);
			this.m_nudThreshold.Name = "m_nudThreshold";
			this.m_nudThreshold.Size = new System.Drawing.Size(120, 20);
			this.m_nudThreshold.TabIndex = 5;
			this.m_nudThreshold.Minimum = new decimal(-90);
			this.m_nudThreshold.Maximum = new decimal(0);
			this.m_nudRatio.Location = new System.Drawing.Point(8, 152);
			this.m_nudRatio.Name = "m_nudRatio";
			this.m_nudRatio.Size = new System.Drawing.Size(120, 20);
			this.m_nudRatio.TabIndex = 6;
			this.Controls.Add(this.m_nudAttack);
			this.Controls.Add(this.m_tcAttack);
			this.Controls.Add(this.m_nudRelease);
			this.Controls.Add(this.m_tcRelease);
			this.Controls.Add(this.m_nudGain);
			this.Controls.Add(this.m_nudThreshold);
			this.Controls.Add(this.m_nudRatio);
			this.Name = "PeakingCompCtrl";
			this.Size = new System.Drawing.Size(136, 180);
			this.ResumeLayout(false);
		}
		#endregion
	}

	/// <summary>Settings of the peak compressor without gain: those of PeakingCompCtrl but the gain.</summary>
	public class PeakingCompNopostCtrl : PeakingCompCtrl
	{
		public PeakingCompNopostCtrl()
		{
			// The base constructor has already run InitializeComponent, so m_nudGain exists here;
			// the positions are absolute, so its row at y 104 stays empty.
			m_nudGain.Visible = false;
		}
	}

	/// <summary>Settings of the RMS table: attack and release with their time constants.</summary>
	public class RMSTableCtrl : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.NumericUpDown m_nudAttack;
		public System.Windows.Forms.NumericUpDown m_tcAttack;
		public System.Windows.Forms.NumericUpDown m_nudRelease;
		public System.Windows.Forms.NumericUpDown m_tcRelease;

		public RMSTableCtrl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_nudAttack = new System.Windows.Forms.NumericUpDown();
			this.m_tcAttack = new System.Windows.Forms.NumericUpDown();
			this.m_nudRelease = new System.Windows.Forms.NumericUpDown();
			this.m_tcRelease = new System.Windows.Forms.NumericUpDown();
			this.SuspendLayout();
			this.m_nudAttack.Location = new System.Drawing.Point(8, 8);
			this.m_nudAttack.Name = "m_nudAttack";
			this.m_nudAttack.Size = new System.Drawing.Size(120, 20);
			this.m_nudAttack.TabIndex = 0;
			this.m_tcAttack.Location = new System.Drawing.Point(8, 32);
			this.m_tcAttack.Name = "m_tcAttack";
			this.m_tcAttack.Size = new System.Drawing.Size(120, 20);
			this.m_tcAttack.TabIndex = 1;
			this.m_nudRelease.Location = new System.Drawing.Point(8, 56);
			this.m_nudRelease.Name = "m_nudRelease";
			this.m_nudRelease.Size = new System.Drawing.Size(120, 20);
			this.m_nudRelease.TabIndex = 2;
			this.m_tcRelease.Location = new System.Drawing.Point(8, 80);
			this.m_tcRelease.Name = "m_tcRelease";
			this.m_tcRelease.Size = new System.Drawing.Size(120, 20);
			this.m_tcRelease.TabIndex = 3;
			this.Controls.Add(this.m_nudAttack);
			this.Controls.Add(this.m_tcAttack);
			this.Controls.Add(this.m_nudRelease);
			this.Controls.Add(this.m_tcRelease);
			this.Name = "RMSTableCtrl";
			this.Size = new System.Drawing.Size(136, 108);
			this.ResumeLayout(false);
		}
		#endregion
	}

	/// <summary>
	/// Settings of the RMS compressor (time constant, gain, compression, threshold) and its meters:
	/// gain level, output RMS and output peak, each as a bar and a label. gainLevelLabel holds the
	/// index of the gain level to show next; the cell empties it once the meters show it.
	/// </summary>
	public class RmsPluginCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// m_nudTC and m_nudCompression keep the default 0 to 100 range with no decimals.
		/// </summary>
		public System.Windows.Forms.NumericUpDown m_nudTC;
		public System.Windows.Forms.NumericUpDown m_nudGain;
		public System.Windows.Forms.NumericUpDown m_nudCompression;
		public System.Windows.Forms.NumericUpDown m_nudThreshold;
		public System.Windows.Forms.Label gainLevelLabel;
		public System.Windows.Forms.ProgressBar progressBar1;
		public System.Windows.Forms.Label gainLabel;
		public System.Windows.Forms.ProgressBar progressBar2;
		public System.Windows.Forms.Label outputRmsLabel;
		public System.Windows.Forms.ProgressBar progressBar3;
		public System.Windows.Forms.Label outputPeakLabel;

		public RmsPluginCtrl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_nudTC = new System.Windows.Forms.NumericUpDown();
			this.m_nudGain = new System.Windows.Forms.NumericUpDown();
			this.m_nudCompression = new System.Windows.Forms.NumericUpDown();
			this.m_nudThreshold = new System.Windows.Forms.NumericUpDown();
			this.gainLevelLabel = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.gainLabel = new System.Windows.Forms.Label();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.outputRmsLabel = new System.Windows.Forms.Label();
			this.progressBar3 = new System.Windows.Forms.ProgressBar();
			this.outputPeakLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.m_nudTC.Location = new System.Drawing.Point(8, 8);
			this.m_nudTC.Name = "m_nudTC";
			this.m_nudTC.Size = new System.Drawing.Size(120, 20);
			this.m_nudTC.TabIndex = 0;
			this.m_nudGain.Location = new System.Drawing.Point(8, 32);
			this.m_nudGain.Name = "m_nudGain";
			this.m_nudGain.Size = new System.Drawing.Size(120, 20);
			this.m_nudGain.TabIndex = 1;
			this.m_nudGain.Minimum = new decimal(-24);
			this.m_nudGain.Maximum = new decimal(24);
			this.m_nudCompression.Location = new System.Drawing.Point(8, 56);
			this.m_nudCompression.Name = "m_nudCompression";
			this.m_nudCompression.Size = new System.Drawing.Size(120, 20);
			this.m_nudCompression.TabIndex = 2;
			this.m_nudThreshold.Location = new System.Drawing.Point(8, 80);
			this.m_nudThreshold.Name = "m_nudThreshold";
			this.m_nudThreshold.Size = new System.Drawing.Size(120, 20);
			this.m_nudThreshold.TabIndex = 3;
			this.m_nudThreshold.Minimum = new decimal(-90);
			this.m_nudThreshold.Maximum = new decimal(0);
			this.gainLevelLabel.Location = new System.Drawing.Point(8, 104);
			this.gainLevelLabel.Name = "gainLevelLabel";
			this.gainLevelLabel.Size = new System.Drawing.Size(120, 20);
			this.progressBar1.Location = new System.Drawing.Point(8, 128);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(120, 20);
			this.gainLabel.Location = new System.Drawing.Point(8, 152);
			this.gainLabel.Name = "gainLabel";
			this.gainLabel.Size = new System.Drawing.Size(120, 20);
			this.progressBar2.Location = new System.Drawing.Point(8, 176);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(120, 20);
			this.outputRmsLabel.Location = new System.Drawing.Point(8, 200);
			this.outputRmsLabel.Name = "outputRmsLabel";
			this.outputRmsLabel.Size = new System.Drawing.Size(120, 20);
			this.progressBar3.Location = new System.Drawing.Point(8, 224);
			this.progressBar3.Name = "progressBar3";
			this.progressBar3.Size = new System.Drawing.Size(120, 20);
			this.outputPeakLabel.Location = new System.Drawing.Point(8, 248);
			this.outputPeakLabel.Name = "outputPeakLabel";
			this.outputPeakLabel.Size = new System.Drawing.Size(120, 20);
			this.Controls.Add(this.m_nudTC);
			this.Controls.Add(this.m_nudGain);
			this.Controls.Add(this.m_nudCompression);
			this.Controls.Add(this.m_nudThreshold);
			this.Controls.Add(this.gainLevelLabel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.gainLabel);
			this.Controls.Add(this.progressBar2);
			this.Controls.Add(this.outputRmsLabel);
			this.Controls.Add(this.progressBar3);
			this.Controls.Add(this.outputPeakLabel);
			this.Name = "RmsPluginCtrl";
			this.Size = new System.Drawing.Size(136, 276);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
