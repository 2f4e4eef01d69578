/*
 * A form that lets the user pick a filter type in a combo box and shows either the peaking or the
 * shelving panel for it. A new selection is stored in Index and raised as IndexChanged, and
 * CoefChanged from either panel is passed on as ParamChange. GetValues merges both panels' tables
 * into one, and SetValues hands one table to both panels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace WeldeLin 
{
	public class MySliderEQSettings : System.Windows.Forms.Form
	{
		public Peaking peaking1;
		public Shelving2 shelving21;
		public ComboBox comboBox1;

		private int index;

		public event System.EventHandler IndexChanged;

		private System.ComponentModel.Container components = null;

		public event System.EventHandler ParamChange;

		Hashtable hash1;

		public int Index
		{ 
			get 
			{ 
				return index; 
			}
			// Setting Index neither changes the combo box nor raises IndexChanged.
			set 
			{ 
				index = value;
			}
		}

		protected virtual void OnIndexChanged()
		{
			if (IndexChanged != null)
				IndexChanged(this, null);
		}

		public MySliderEQSettings()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.shelving21 = new WeldeLin.Shelving2();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// peaking1
			// 
			this.peaking1.Location = new System.Drawing.Point(544, 104);
			this.peaking1.Name = "peaking1";
			this.peaking1.TabIndex = 0;
			this.peaking1.CoefChanged += new System.EventHandler(this.peaking1_CoefChanged);
			// 
			// shelving21
			// 
			this.shelving21.Location = new System.Drawing.Point(984, 8);
			this.shelving21.Name = "shelving21";
			this.shelving21.TabIndex = 1;
			this.shelving21.Visible = false;
			this.shelving21.CoefChanged += new System.EventHandler(this.shelving21_CoefChanged);
			// 
			// comboBox1
			// 
			this.comboBox1.Items.AddRange(new object[] {
														   "Lo Shelf",
														   "Peaking",
														   "Hi Shelf",
														   "Spec. Peaking",
														   "MultiBand 1",
														   "MultiBand 2"});
			this.comboBox1.Location = new System.Drawing.Point(488, 184);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(120, 21);
			this.comboBox1.TabIndex = 21;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// MySliderEQSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(1094, 251);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.shelving21);
			this.Controls.Add(this.peaking1);
			this.MaximumSize = new System.Drawing.Size(1100, 400);
			this.MinimumSize = new System.Drawing.Size(600, 100);
			this.Name = "MySliderEQSettings";
			this.ResumeLayout(false);

		}
		#endregion


		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The shelf types show the shelving panel, the others the peaking panel.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Index = comboBox1.SelectedIndex;
			// Indices 0 and 2 are "Lo Shelf" and "Hi Shelf"; any other value, including -1 for no
			// selection, shows the peaking panel.
			shelving21.Visible = (Index == 0 || Index == 2);
			peaking1.Visible = !shelving21.Visible;
			OnIndexChanged();
		}

		protected virtual void OnParamChange()
		{
			if (ParamChange != null)
				ParamChange(this, null);
		}

		private void shelving21_CoefChanged(object sender, System.EventArgs e)
		{
			OnParamChange();
		}

		private void peaking1_CoefChanged(object sender, System.EventArgs e)
		{
			OnParamChange();
		}

		public Hashtable ControlValueTable
		{
			get
			{ 
				Hashtable hash = this.GetValues();
				return hash;
			}
		}

		public void SetValues(Hashtable hash)
		{

			// Both panels receive the same table.
			peaking1.SetValues(hash);
			shelving21.SetValues(hash);

		}

		public Hashtable GetValues()
		{
			Hashtable hash = new Hashtable();
			hash.Clear();

			Hashtable temp = peaking1.GetValues();

			IDictionaryEnumerator e = temp.GetEnumerator();
			while(e.MoveNext())
			{
				// Hashtable.Add throws on a key that is already present, so the two panels' tables
				// must not share keys.
				hash.Add(e.Key,e.Value);
			}

			temp = shelving21.GetValues();

			e = temp.GetEnumerator();
			while(e.MoveNext())
			{
				hash.Add(e.Key,e.Value);
			}

			return hash;
		}
	}
}
