/*
 * Extends the single-frequency filter control with a Q value set by a knob, keeping frequency, Q
 * and checked state in fields and exposing a change event for each. The Freq and Q getters return
 * 0 and their setters discard values; the protected On methods are virtual so derived controls can
 * add behavior.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WeldeLin;

namespace EvviNex
{
	public class StateFilterCTRLwQ : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private WeldeLin.MySpinText freqSpinText;
		/// <summary>
		/// The knob drives Q while freqSpinText drives frequency; each has its own ValueChanged
		/// handler.
		/// </summary>
		private WeldeLin.KnobPlusText qKnob;
		private System.Windows.Forms.Label label5;
		private System.ComponentModel.Container components;
		private double frequency;
		private double q;
		private bool isChecked;

		public StateFilterCTRLwQ()
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
		}

		private void Control_CheckedChanged(object sender, EventArgs e)
		{
		}

		public event EventHandler CheckedChanged;

		protected virtual void OnCheckedChanged() {}
		
		public double Freq
		{
			get { return 0;}
			set {}
		}
		public double Q
		{
			get { return 0;}
			set {}
		}

		public event EventHandler FrequencyChanged;
		protected virtual void OnFrequencyChanged() {}

		public event EventHandler QChanged;
		protected virtual void OnQChanged() {}

		private void freqSpinText_ValueChanged(object sender, EventArgs e)
		{
		}

		private void qKnob_ValueChanged(object sender, EventArgs e)
		{
		}
	}
}
