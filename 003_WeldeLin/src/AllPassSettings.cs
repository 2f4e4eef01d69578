/*
 * Hosts a Peaking editor in a form and turns its CoefficientChanged into ParamsChanged, so a
 * subscriber such as AllPass hears every coefficient edit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	public class AllPassSettings : System.Windows.Forms.Form
	{
		private Peaking peaking1;
		public Peaking Peaking
		{
			get{return peaking1;}
		}

		public AllPassSettings(Control owner)
		{
			InitializeComponent();
			// Ties the form's lifetime to its owner: when the owner is disposed, the form closes
			// unless it is already disposed. The owner must not be null.
			owner.Disposed +=new EventHandler(owner_Disposed);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			this.peaking1 = new WeldeLin.Peaking();
			this.SuspendLayout();
			// 
			// peaking1
			// 
			this.peaking1.Name = "peaking1";
			this.peaking1.Size = new System.Drawing.Size(112, 136);
			this.peaking1.CoefficientChanged += new System.EventHandler(this.peaking1_CoefficientChanged);
			// 
			// AllPassSettings
			// 
			this.AccessibleName = "GARLENOR_IA_BIQUAD";
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.ClientSize = new System.Drawing.Size(123, 141);
			this.Controls.Add(this.peaking1);
			this.Name = "AllPassSettings";
			this.Text = "AllPass Settings";
			this.ResumeLayout(false);

		}
		#endregion

		public event System.EventHandler ParamsChanged;
		protected virtual void OnParamsChanged()
		{
			if(ParamsChanged != null)
				ParamsChanged(this,null);
		}

		private void peaking1_CoefficientChanged(object sender, System.EventArgs e)
		{
			OnParamsChanged();
		}

		private void owner_Disposed(object sender, System.EventArgs e)
		{
			if(!this.IsDisposed) this.Close();
		}
	}
}
