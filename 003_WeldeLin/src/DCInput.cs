/*
 * Pairs a numeric text box with a picture whose small drawing changes with the entered value. Each
 * value change, and the control's Load, redraws the drawing into a new 54 by 31 bitmap, hands it
 * to the picture box, then raises ValueChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.ComplexN;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for DCInput.
	/// </summary>
	public class DCInput : System.Windows.Forms.UserControl
	{
		public NumericTextBox numericTextBox1;
		private AlphaPictureBox alphaPictureBox1;
		private System.ComponentModel.Container components = null;
		EventHandler valueChanged;

		public DCInput()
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
			this.alphaPictureBox1 = new AlphaPictureBox();
			this.numericTextBox1 = new NumericTextBox();
			this.SuspendLayout();
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.Location = new System.Drawing.Point(54, 6);
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.TabIndex = 0;
			this.numericTextBox1.Text = "0";
			this.numericTextBox1.ValueChanged += new System.EventHandler(this.numericTextBox1_ValueChanged);
			// 
			// DCInput
			// 
			this.Controls.Add(this.alphaPictureBox1);
			this.Controls.Add(this.numericTextBox1);
			this.Name = "DCInput";
			this.Size = new System.Drawing.Size(123, 32);
			this.Load += new System.EventHandler(this.numericTextBox1_ValueChanged);
			this.ResumeLayout(false);

		}
		#endregion

	
		public event EventHandler ValueChanged{add{valueChanged+=value;}	remove{valueChanged-=value;}}	
		protected virtual void OnValueChanged(){if (valueChanged!=null){valueChanged(this, null);}}

		private void numericTextBox1_ValueChanged(object sender, System.EventArgs e)
		{
			Bitmap b = new Bitmap(54,31);
			Graphics g = Graphics.FromImage(b);
			Pen p = new Pen(Color.Black,3);
			double val;
			// An empty box or a lone sign counts as 0 so partial typing still draws; any other
			// text goes to double.Parse, which throws on text it cannot read.
			if (numericTextBox1.Text == "")
				val = 0;
			else if (numericTextBox1.Text == "+")
				val = 0;
			else if (numericTextBox1.Text == "-")
				val = 0;
			else
				val = double.Parse(numericTextBox1.Text);
			
			g.DrawLine(p,2,16,8,16);

			// Negative values draw a fixed vertical line from y 23 to 9. Otherwise the line's top
			// is 8 plus 15 minus min(15, 15*(val/255)^2), truncated: 0 gives 23, 127.5 gives 19,
			// and 255 or more gives 8, always ending at y 24.
			if (val < 0)
				g.DrawLine(p,8,23,8,9);
			else
				g.DrawLine(p,8,8 + (int)((15.00 + ((double)(val >= 0 ? -1 : 1)* Math.Min(15,15*Math.Pow((val/255.0),2)))))  ,8,24);

			g.DrawLine(p,8,16,20,16);
			// The remaining segments do not depend on the value.
			g.DrawLine(new Pen(Color.Black,1),20,10,20,24);
			g.DrawLine(new Pen(Color.Black,1),20,10,23,10);
			g.DrawLine(new Pen(Color.Black,1),20,24,23,24);
			g.DrawLine(new Pen(Color.Black,1),20,16,31,16);
            g.DrawLine(new Pen(Color.Black,1),31,16,31,24);
			g.DrawLine(new Pen(Color.Black,1),31,24,38,24);
			g.DrawLine(new Pen(Color.Black,1),38,24,38,9);
			g.DrawLine(new Pen(Color.Black,1),38,9,45,9);
			g.DrawLine(new Pen(Color.Black,1),45,9,45,16);
			g.DrawLine(new Pen(Color.Black,1),45,16,52,16);
			g.DrawLine(new Pen(Color.Black,1),52,16,52,28);
			g.DrawLine(new Pen(Color.Black,1),52,28,59,28);
			g.DrawLine(new Pen(Color.Black,1),59,28,59,16);
			g.DrawLine(new Pen(Color.Black,1),59,16,66,16);
			g.DrawLine(new Pen(Color.Black,1),66,16,66,31);
		
	

	alphaPictureBox1.ValueBitmap = b;
	OnValueChanged();
		}
	}
}
