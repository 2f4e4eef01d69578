using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Raised by a table editor with the values it was closed with.
	/// </summary>
	public delegate void TableEditorChanged(object sender, double[] values);
}

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Window listing a table of values one per line. OK checks that every line is a number
	/// between the minimum and maximum given, then hands the table back through TableChanged and
	/// closes; a wrong line is named below the list and the window stays open.
	/// </summary>
	public class TableEditorRMS : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label errorLabel;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;

		private int minimum;
		private int maximum;

		public event TableEditorChanged TableChanged;

		public TableEditorRMS(double[] values, int min, int max, int x, int y, string cell)
		{
			InitializeComponent();

			minimum = min;
			maximum = max;
			this.Location = new Point(x, y);
			this.Text = "RMS Table " + cell;

			if(values != null)
				foreach(double val in values)
					this.textBox1.AppendText(val.ToString("###0.0#########", CultureInfo.InvariantCulture) + "\r\n");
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.errorLabel = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(8, 8);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(192, 240);
			this.textBox1.TabIndex = 0;
			// 
			// errorLabel
			// 
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new System.Drawing.Point(8, 252);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(192, 16);
			this.errorLabel.TabIndex = 3;
			// 
			// OK
			// 
			this.OK.Location = new System.Drawing.Point(48, 272);
			this.OK.Name = "OK";
			this.OK.TabIndex = 1;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(128, 272);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// TableEditorRMS
			// 
			this.ClientSize = new System.Drawing.Size(208, 302);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TableEditorRMS";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			string[] lines = textBox1.Text.Split(new char[] { '\n' });
			double[] values = new double[lines.Length];
			int count = 0;

			for(int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if(line.Length == 0)
					continue;

				double val;
				if(!double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out val)
					|| val < minimum || val > maximum)
				{
					errorLabel.Text = "Line " + (i + 1) + ": not a number from " + minimum + " to " + maximum;
					return;
				}
				values[count++] = val;
			}

			double[] table = new double[count];
			Array.Copy(values, table, count);
			if(TableChanged != null)
				TableChanged(this, table);
			this.Close();
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
