/*
 * A form for sending a program to flash: the user picks a location, presses download, and sees
 * status and progress. Two native functions from AID.dll are bound, one to list devices and one to
 * query status. As written, ProgramLocation reads 0 and ignores writes, Progress returns null, and
 * CheckDevice returns false.
 */
using System;
using System.ComponentModel;
using WeldeLin;
using System.Runtime.InteropServices;


namespace EvviNex
{
	public class FlashDownloader : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label locationLabel;
		private System.Windows.Forms.NumericUpDown locationUpDown;
		private System.Windows.Forms.Button downloadButton;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.ComponentModel.Container components;

		// This attribute is needed to get a function from the DLL
		[DllImport("AID.dll", EntryPoint = "FT_ListDevices")] private static extern uint ListDevices(); 
		/// <summary>
		/// Both counters pass by reference so the native call can write its results into the
		/// caller's variables.
		/// </summary>
		[DllImport("AID.dll", EntryPoint = "FT_GetStatus")]private static extern uint GetStatus(ref ulong p0, ref ulong p1); 


		public FlashDownloader()
		{
		}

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

		private void downloadButton_Click(object sender, EventArgs e)
		{
			
		}

		public int ProgramLocation
		{
			get { return 0;}
			set {}
		}

		public event EventHandler DownloadToFlash;

		public System.Windows.Forms.ProgressBar Progress
		{
			get { return null;}
		}

		protected virtual void OnDownloadToFlash() {}
		
		private bool CheckDevice() { return false; }

	}
}
