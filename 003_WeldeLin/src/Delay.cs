/*
 * Lets the user pick a delay: choosing a combo box item copies its text into label2 and caps the
 * spin box so that index plus spin value stays below Maximum, then raises DelayChanged. While
 * Initializing is true, neither control raises DelayChanged. SelectLastItem reads Maximum and
 * MaxValue, so those and the combo items must be set before it is called.
 */
namespace WeldeLin
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	public class Delay : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ComboBox comboBox1;
		private MySpinText mySpinText1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;

		private int maximum;//for number of slots measured
		public bool Initializing;//prevents event firing when first setting values
		/// <summary>
		/// One more than the selected combo index, so 0 when nothing is selected.
		/// </summary>
		private int maxvalue;

		public Delay()
		{
			InitializeComponent();
		}

		public ComboBox ComboB
		{
			get{return comboBox1;}
		}

		public Label LabelSamps
		{get{return label1;}	}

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
		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.mySpinText1 = new MySpinText();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox1.Location = new System.Drawing.Point(20, 38);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(224, 24);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
			this.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
			// 
			// mySpinText1
			// 
			this.mySpinText1.Location = new System.Drawing.Point(148, 73);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.Size = new System.Drawing.Size(96, 28);
			this.mySpinText1.TabIndex = 0;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(148, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 1;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(28, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Delay (samples) = ";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(28, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 3;
			this.label3.Text = "Total samples =";
			// 
			// Delay
			// 
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.comboBox1);
			this.Name = "Delay";
			this.Size = new System.Drawing.Size(264, 112);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting it only raises MaximumChanged; the spin limit is recomputed on the next
		/// selection change or SelectLastItem.
		/// </summary>
		public int Maximum
		{
			get {return maximum;}
			set {maximum = value;
				OnMaximumChanged();}
		}

		public void SelectLastItem()
		{
			// Raised first, so a MaximumChanged handler that changes Maximum or MaxValue affects
			// the limits applied below.
			OnMaximumChanged();
			Initializing = true;
			this.mySpinText1.Maximum = maximum - 1;
			// With Initializing set, the selection handler only copies the item text and sets
			// maxvalue; an index outside the item list throws ArgumentOutOfRangeException.
			comboBox1.SelectedIndex = maxvalue - 1;
			label2.Text = "0.0";
			// If this changes the index, the handler runs again with a null SelectedItem, so the
			// label keeps "0.0" and maxvalue becomes 0.
			comboBox1.SelectedIndex = -1;
			this.mySpinText1.Value = 0;
			Initializing = false;
		}

		public int MaxValue
		{
			get{return maxvalue;}
			set {maxvalue = value;}
		}

		public double DelayValue
		{
			get	{return (Convert.ToDouble(label2.Text));}			
			set	{label2.Text = value.ToString();}			
		}


		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBox1.SelectedItem != null)
				label2.Text = comboBox1.SelectedItem.ToString();
			maxvalue = comboBox1.SelectedIndex + 1;
			if (!Initializing)
			{
			// Example: with Maximum 10 and index 3, the limit is 10 - 3 - 1 = 6, and a spin value
			// of 8 is pulled back to 6.
			this.mySpinText1.Maximum = maximum - comboBox1.SelectedIndex - 1;
			if (this.mySpinText1.Value > this.mySpinText1.Maximum) 
				this.mySpinText1.Value = this.mySpinText1.Maximum;
			OnDelayChanged();
			}
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			if (Initializing == false)
			OnDelayChanged();		
		}

		public event System.EventHandler DelayChanged;
		

		protected virtual void OnDelayChanged()
		{
			if (DelayChanged != null)
			{DelayChanged(this, null);}
		}


		public event System.EventHandler MaximumChanged;
		

		protected virtual void OnMaximumChanged()
		{
			if (MaximumChanged != null)
			{MaximumChanged(this, null);}
		}

		//declare a drop down event to trap when combo box is loaded to provide maximum programmatic limits
		public event System.EventHandler DropDown;
		protected virtual void OnDropDown()
		{if (DropDown != null){DropDown(this, null);}}

		private void comboBox1_DropDown(object sender, System.EventArgs e)
		{OnDropDown();}
		
		private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}


	}
}
