/*
 * Shows a two-entry combo box, labelled 50 us and 75 us, beside a picture holding a bold letter e.
 * Each selection change, and the control's Load, redraws that picture, stores the selection
 * through DeEmphasisMode and raises DeEmphasisModeChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for DeEmphasis.
	/// </summary>
	public class DeEmphasis : System.Windows.Forms.UserControl
	{
		private AlphaPictureBox alphaPictureBox1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;
		EventHandler deEmphasisModeChanged;

		public int DeEmphasisMode
		{
			set
			{
				// 0 selects the first entry and any other value, including -1, selects the second.
				if (value == 0)
					comboBox1.SelectedIndex = 0;
				else
					comboBox1.SelectedIndex = 1;
			}
			get
			{
				return comboBox1.SelectedIndex;
			}
		}

		public DeEmphasis()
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
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.alphaPictureBox1 = new AlphaPictureBox();
			this.SuspendLayout();
			this.comboBox1.Items.AddRange(new object[] {
															   "50 us",
															   "75 us"});
			this.comboBox1.Location = new System.Drawing.Point(83, 2);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(64, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(51, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "1/";
			// 
			// DeEmphasis
			// 
			this.Controls.Add(this.alphaPictureBox1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label1);
			this.Name = "DeEmphasis";
			this.Size = new System.Drawing.Size(148, 28);
			this.Load += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			this.ResumeLayout(false);

		}
		#endregion

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Bitmap b = new Bitmap(44,22);
			Graphics g = Graphics.FromImage(b);
			Font f = new Font("TAHOMA",10,FontStyle.Bold);

			g.Clear(this.BackColor);
			g.DrawString("e",f,new SolidBrush(Color.Black),12,11);

			alphaPictureBox1.ValueBitmap = b;

			// When nothing is selected yet, as on Load, -1 maps to the second entry; setting a
			// different index re-enters this handler before the event below is raised.
			DeEmphasisMode=comboBox1.SelectedIndex;
			OnDeEmphasisModeChanged();
		}
		public event EventHandler DeEmphasisModeChanged{add{deEmphasisModeChanged+=value;}	remove{deEmphasisModeChanged-=value;}}	

		/// <summary>
		/// Raises the event with null arguments.
		/// </summary>
		protected void OnDeEmphasisModeChanged(){if (deEmphasisModeChanged!=null){deEmphasisModeChanged(this, null);}}
		}
}
