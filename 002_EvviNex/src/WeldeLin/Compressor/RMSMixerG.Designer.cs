using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
	public partial class RMSMixerG
	{
		/// <summary>
		/// Both curves: the data points and break points set through this control.
		/// </summary>
		private CurveGraph Graph1;

		private void InitializeComponent()
		{
			this.Graph1 = new CurveGraph();
			this.simsgraph = new SimulationGraph();
			this.graphtitle = new Label();
			this.button3 = new Button();
			this.button4 = new Button();
			this.label12 = new Label();
			this.mySpinBox2 = new MySpinText();
			this.numericTextBox1 = new NumericTextBox();
			this.gainmatch = new CheckBox();
			this.TFinput1 = new Analog.ComplexN.ComplexArr();
			this.TFinput2 = new Analog.ComplexN.ComplexArr();
			this.SuspendLayout();
			// 
			// graphtitle
			// 
			this.graphtitle.Location = new Point(8, 4);
			this.graphtitle.Size = new Size(200, 16);
			this.graphtitle.Text = "Compressor Curves";
			// 
			// Graph1
			// 
			this.Graph1.Location = new Point(8, 24);
			this.Graph1.Name = "Graph1";
			this.Graph1.Size = new Size(200, 200);
			this.Graph1.MouseMove += new MouseEventHandler(this.OnMouseMove);
			// 
			// simsgraph
			// 
			this.simsgraph.Location = new Point(216, 24);
			this.simsgraph.Name = "simsgraph";
			this.simsgraph.Size = new Size(200, 200);
			this.simsgraph.TF1 = this.TFinput1;
			this.simsgraph.TF2 = this.TFinput2;
			// 
			// button3
			// 
			this.button3.BackColor = Color.LightGray;
			this.button3.Location = new Point(8, 232);
			this.button3.Name = "button3";
			this.button3.Size = new Size(48, 23);
			this.button3.Text = "Soft";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.BackColor = Color.DimGray;
			this.button4.Location = new Point(60, 232);
			this.button4.Name = "button4";
			this.button4.Size = new Size(48, 23);
			this.button4.Text = "Hard";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// label12
			// 
			this.label12.Location = new Point(116, 236);
			this.label12.Size = new Size(84, 16);
			this.label12.Text = "Time Constant";
			// 
			// mySpinBox2
			// 
			this.mySpinBox2.Location = new Point(200, 232);
			this.mySpinBox2.Name = "mySpinBox2";
			this.mySpinBox2.Size = new Size(64, 24);
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.Location = new Point(268, 232);
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.Size = new Size(56, 20);
			this.numericTextBox1.Decimals = 2;
			this.numericTextBox1.TextChanged += new System.EventHandler(this.TimeConstantTextbox_TextChanged);
			// 
			// gainmatch
			// 
			this.gainmatch.Location = new Point(332, 232);
			this.gainmatch.Size = new Size(84, 24);
			this.gainmatch.Text = "Gain Match";
			// 
			// RMSMixerG
			// 
			this.Controls.Add(this.graphtitle);
			this.Controls.Add(this.Graph1);
			this.Controls.Add(this.simsgraph);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.mySpinBox2);
			this.Controls.Add(this.numericTextBox1);
			this.Controls.Add(this.gainmatch);
			this.Name = "RMSMixerG";
			this.Size = new Size(424, 264);
			this.ResumeLayout(false);
		}
	}
}
