using System;
using System.Windows.Forms;

namespace WeldeLin.SurroundSound
{
	/// <summary>
	/// Lists the sources of a Surround control with their polar position and gain;
	/// RefreshList reads the list again.
	/// </summary>
	public class PositionWindow : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListBox listBox1;
		private Surround surround;

		/// <summary>
		/// The control whose sources are listed.
		/// </summary>
		public Surround Surround
		{
			get { return surround; }
			set { surround = value; }
		}

		public PositionWindow()
		{
			InitializeComponent();
		}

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

		private void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox1.Name = "listBox1";
			this.listBox1.TabIndex = 0;
			// 
			// PositionWindow
			// 
			this.ClientSize = new System.Drawing.Size(280, 160);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "PositionWindow";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// One line per source, lettered in list order as the control draws them.
		/// </summary>
		public void RefreshList()
		{
			listBox1.Items.Clear();
			if(surround == null)
				return;

			int i = 0;
			foreach(Source src in surround.SourceList)
			{
				listBox1.Items.Add(Convert.ToChar('A' + i).ToString() + ": " +
					src.PolarLocation.ToString() +
					", gain " + src.Gain.ToString("0.######"));
				i++;
			}
		}
	}
}
