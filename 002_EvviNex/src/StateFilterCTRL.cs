/*
 * A user control pairing a spin-text input with labels to edit one filter frequency and an on/off
 * state, announcing changes through CheckedChanged and FrequencyChanged. The Freq getter returns 0
 * and its setter discards the value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WeldeLin;

namespace EvviNex
{
	public class StateFilterCTRL : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Public, so the hosting form can reach the spin control directly instead of going through
		/// Freq.
		/// </summary>
		public WeldeLin.MySpinText mySpinText1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.Container components;
		private double frequency;
		private bool isChecked;

		public StateFilterCTRL()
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

		public event EventHandler FrequencyChanged;

		protected virtual void OnFrequencyChanged() {}

		private void mySpinText1_ValueChanged(object sender, EventArgs e)
		{
		}

		
	}
}
