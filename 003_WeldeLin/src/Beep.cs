/*
 * Builds an intercom control that pairs a frequency field with a push button. Frequency edits
 * raise FrequencyChanged, and the button's press, mouse-down and mouse-up are re-raised as
 * ButtonPressed, ButtonDown and ButtonUp, each with this control as sender and null event
 * arguments.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	public class Beep : System.Windows.Forms.UserControl
	{
		private MySpinText mySpinText1;
		private NewButton newButton1;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds a copy of the last value reported by the spin control's ValueChanged; the
		/// Frequency property reads the spin control directly instead.
		/// </summary>
		private double freq;

		public Beep()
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
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.label1 = new System.Windows.Forms.Label();
			this.newButton1 = new WeldeLin.NewButton();
			this.SuspendLayout();
			// 
			// mySpinText1
			// 
			this.mySpinText1.Location = new System.Drawing.Point(0, 24);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.Size = new System.Drawing.Size(168, 32);
			this.mySpinText1.TabIndex = 0;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 24);
			this.label1.Text = "Intercom Frequency";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// newButton1
			// 
			this.newButton1.Label = "Turn on intercom";
			this.newButton1.Location = new System.Drawing.Point(8, 64);
			this.newButton1.Name = "newButton1";
			this.newButton1.PushedColor = System.Drawing.Color.Blue;
			this.newButton1.Size = new System.Drawing.Size(160, 24);
			this.newButton1.TabIndex = 1;
			this.newButton1.ButtonPressed += new System.EventHandler(this.newButton1_ButtonPressed);
			this.newButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.newButton1_MouseDown);
			this.newButton1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.newButton1_MouseUp);
			// 
			// Beep
			// 
			this.AccessibleName = "GARLENOR_IA_INTERCOM";
			this.BackColor = System.Drawing.Color.Gray;
			this.Controls.Add(this.newButton1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mySpinText1);
			this.Name = "Beep";
			this.Size = new System.Drawing.Size(168, 96);
			this.ResumeLayout(false);

		}
		#endregion

		public double Frequency
		{
			get{ return mySpinText1.Value;}
			set{ mySpinText1.Value = value;}
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			freq = mySpinText1.Value;
			OnFrequencyChanged();
		}

		private void newButton1_ButtonPressed(object sender, System.EventArgs e)
		{
			OnButtonPressed();
		}

		public event System.EventHandler ButtonPressed;
		protected virtual void OnButtonPressed()
		{
			if(ButtonPressed != null)
				ButtonPressed(this,null);
		}

		
		public event System.EventHandler FrequencyChanged;
		protected virtual void OnFrequencyChanged()
		{
			if(FrequencyChanged != null)
				FrequencyChanged(this,null);
		}

		public event System.EventHandler ButtonDown;
		protected virtual void OnButtonDown()
		{
			if(ButtonDown != null)
				ButtonDown(this,null);
		}

		public event System.EventHandler ButtonUp;
		protected virtual void OnButtonUp()
		{
			if(ButtonUp != null)
				ButtonUp(this,null);
		}




		private void newButton1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Fires for any mouse button, not only the left one, because the MouseEventArgs are
			// not checked; the same applies to ButtonUp.
			OnButtonDown();
		}

		private void newButton1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnButtonUp();
		}


	}
}
