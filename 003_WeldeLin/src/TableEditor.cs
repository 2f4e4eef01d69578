using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Window listing a table of NumberOfRows values, one per line. OK checks that every line is a
	/// number and that there are NumberOfRows of them, then hands the table back through
	/// TableChanged (sender is ownerctrl, the row that opened it) and closes; a wrong line is named
	/// below the list and the window stays open. FormatIndex, FormatInt and FormatFractional keep
	/// the number format of the table (0 integer.fraction digits, 1 fractional, 2 integer).
	/// </summary>
	public class TableEditor : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.TextBox textBox1;
		protected System.Windows.Forms.Label errorLabel;
		protected System.Windows.Forms.Button OK;
		protected System.Windows.Forms.Button Cancel;
		/// <summary>The range a value must lie in; open unless a kind of table sets it.</summary>
		protected double minimum = double.MinValue, maximum = double.MaxValue;

		private int rows;
		private int formatindex;
		private int formatint;
		private int formatfractional;

		/// <summary>
		/// The row the table belongs to; passed as sender of TableChanged.
		/// </summary>
		public object ownerctrl;

		public event TableEditorChanged TableChanged;

		public TableEditor()
		{
			InitializeComponent();
		}

		public int NumberOfRows
		{
			get {return rows;}
			set {rows = value;}
		}
		public int FormatIndex
		{
			get {return formatindex;}
			set {formatindex = value;}
		}
		public int FormatInt
		{
			get {return formatint;}
			set {formatint = value;}
		}
		public int FormatFractional
		{
			get {return formatfractional;}
			set {formatfractional = value;}
		}

		/// <summary>
		/// The numbers listed, one per line; lines that are no number are left out.
		/// </summary>
		public double[] Values
		{
			get
			{
				double[] values;
				Parse(out values);
				return values;
			}
			set
			{
				textBox1.Text = "";
				if(value != null)
					foreach(double val in value)
						textBox1.AppendText(val.ToString("###0.0#########", CultureInfo.InvariantCulture) + "\r\n");
			}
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
			this.textBox1.Size = new System.Drawing.Size(232, 280);
			this.textBox1.TabIndex = 0;
			// 
			// errorLabel
			// 
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new System.Drawing.Point(8, 292);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(232, 16);
			this.errorLabel.TabIndex = 3;
			// 
			// OK
			// 
			this.OK.Location = new System.Drawing.Point(88, 312);
			this.OK.Name = "OK";
			this.OK.TabIndex = 1;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(168, 312);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// TableEditor
			// 
			this.ClientSize = new System.Drawing.Size(248, 342);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TableEditor";
			this.Text = "Table Editor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Reads the numbers; returns the 1-based line that is no number, or 0.
		/// </summary>
		private int Parse(out double[] table)
		{
			string[] lines = textBox1.Text.Split(new char[] { '\n' });
			double[] values = new double[lines.Length];
			int count = 0;
			int bad = 0;

			for(int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if(line.Length == 0)
					continue;
				if(!double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out values[count])
					|| values[count] < minimum || values[count] > maximum)
				{
					if(bad == 0) bad = i + 1;
					continue;
				}
				count++;
			}
			table = new double[count];
			Array.Copy(values, table, count);
			return bad;
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			double[] table;
			int bad = Parse(out table);
			if(bad != 0)
			{
				errorLabel.Text = "Line " + bad + ": not a number" + (minimum > double.MinValue ? " from " + minimum + " to " + maximum : "");
				return;
			}
			if(rows > 0 && table.Length != rows)
			{
				errorLabel.Text = rows + " values needed, " + table.Length + " given";
				return;
			}
			if(TableChanged != null)
				TableChanged(ownerctrl, table);
			this.Close();
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
