using System;
using System.ComponentModel;
using System.Drawing; 
using System.Windows.Forms;


namespace WeldeLin
{	
	///<summary>User control that will be displayed within groupboxes to 
	///adjust volume of a source</summary>
	public class AdjustableVolumeCtrl : UserControl
	{
		/// <summary>
		/// Public so containers can reach the slider directly.
		/// </summary>
		public MySliderSimple mySliderSimple1;
		private ComboBox comboBox1;
		private ComboBox comboBox2;
		private System.ComponentModel.Container components;
		private EventHandler paramsChanged;
		/// <summary>Construct the VolumeCtrl with a slider, and two comboboxes</summary>
		public AdjustableVolumeCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>Method to return or set the level of the level of the gain slider</summary>
		public double Level
		{
			// Forwards straight to the slider with no range check here.
			get{return this.mySliderSimple1.LevelIndicatorPercent;}
			set{this.mySliderSimple1.LevelIndicatorPercent=value;}
		}

		/// <summary>Method to return or set the time constant of the adjustability object</summary>
		public int TimeConstant
		{
			// This is the selected index in a sorted list, so it depends on the items' sort order,
			// not the order they were added. It is -1 when nothing is selected.
			get{return this.comboBox1.SelectedIndex;}
			set{this.comboBox1.SelectedIndex=value;}
		}

		/// <summary>Method to return or set the curve type used by the adjustability object</summary>
		public int CurveType
		{
			// Same index rule as TimeConstant.
			get{return this.comboBox2.SelectedIndex;}
			set{this.comboBox2.SelectedIndex=value;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mySliderSimple1 = new MySliderSimple();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.AlterTrackColors = false;
			this.mySliderSimple1.Enabled = true;
			this.mySliderSimple1.Location = new System.Drawing.Point(8, 0);
			this.mySliderSimple1.Name = "mySliderSimple1";
			this.mySliderSimple1.Size = new System.Drawing.Size(56, 379);
			this.mySliderSimple1.SliderStyle = WeldeLin.MySliderStyle.Default;
			this.mySliderSimple1.TabIndex = 0;
			this.mySliderSimple1.ThumbWidth = 0;
			this.mySliderSimple1.YValueChanged += new System.EventHandler(this.ChangingParams);
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(0, 352);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(72, 21);
			this.comboBox1.Sorted = true;
			this.comboBox1.TabIndex = 1;
			this.comboBox1.Text = "comboBox1";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.ChangingParams);
			// 
			// comboBox2
			// 
			this.comboBox2.Location = new System.Drawing.Point(0, 381);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(72, 21);
			this.comboBox2.Sorted = true;
			this.comboBox2.TabIndex = 2;
			this.comboBox2.Text = "comboBox2";
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.ChangingParams);
			// 
			// AdjustableVolumeCtrl
			// 
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.mySliderSimple1);
			this.Name = "AdjustableVolumeCtrl";
			this.Size = new System.Drawing.Size(72, 405);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Gets fired when someone moves slider or combobox.
		/// </summary>
		public event EventHandler ParamsChanged
		{
			// Handlers are kept in paramsChanged, and only OnParamsChanged raises them.
			add {paramsChanged+=value;}
			remove {paramsChanged-=value;}
		}

		/// <summary>
		/// Raises the ParamsChanged event.
		/// </summary>
		protected virtual void OnParamsChanged()
		{
			if(paramsChanged!=null)
			{
				///You have to fire the event with an empty
				///EventArgs variable
				paramsChanged(this,new EventArgs());
			}
		}

		private void ChangingParams(object sender, System.EventArgs e)
		{
			OnParamsChanged();
		}

	}
}
