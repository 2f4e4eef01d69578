/*
 * A password-prompt form with a text box, an OK button and a label; its constructor and event
 * handlers have empty bodies, and the Password property returns null regardless of any stored
 * text.
 */
using System;
using System.ComponentModel;



namespace EvviNex
{
	public class DebugWnd : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label promptLabel;
		private System.ComponentModel.Container components;
		private string password;

		public DebugWnd()
		{
		}

		public string Password
		{
			get { return null;}
		}

		/// <summary>
		/// Releases the component container only on explicit disposal, then always defers to
		/// Form.Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
		}
		
		private void okButton_Click(object sender, EventArgs e)
		{
			

		}

		private void passwordTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}


	}
}
