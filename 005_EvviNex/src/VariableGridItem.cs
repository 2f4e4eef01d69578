/*
 * A row control with a name box, a number box that is read-only until double-clicked, and a check
 * box. ParameterName, Value and RuntimeControl read and write those child controls directly.
 * Number edits raise ValueChanged then ChangesMade. The check box raises RuntimeControlChanged
 * then ChangesMade, and leaving the name box raises SettingName. Serialisation writes item1 to
 * item4, and the serialisation constructor reads back the first three.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CustomControls;
using WeldeLin;
using System.Runtime.Serialization;
using Microsoft.Win32;

namespace EvviNex
{
	/// <summary>
	/// The signature used by name-change events: the sender, then the old and new names.
	/// </summary>
	public delegate void NameChangeHandler(object sender,string oldname,string newname);

    
	/// <summary>
	/// Summary description for VariableGridItem.
	/// </summary>
	[Serializable()]
	public class VariableGridItem : System.Windows.Forms.UserControl,ISerializable
	{
		public System.Windows.Forms.TextBox textBox1;
		/// <summary>
		/// Set only by the serialisation constructor; the name property reads textBox1.Text
		/// instead.
		/// </summary>
		string parametername="";
		public NumericTextBox numericTextBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.ComponentModel.Container components = null;
		public string ParameterName
		{
			set 
			{
				textBox1.Text=value;
			}
			get {return textBox1.Text;}
		}
		public bool RuntimeControl
		{
			set {checkBox1.Checked=value;}
			get {return checkBox1.Checked;}
		}
		public event EventHandler RuntimeControlChanged;
		protected virtual void OnRuntimeControlChanged()
		{
			EventHandler myevent=this.RuntimeControlChanged;
			if (myevent!=null)
				myevent(this,null);
		}
		public double Value
		{
			set {numericTextBox1.Value=value;}
			get {return numericTextBox1.Value;}
		}

		public VariableGridItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.OnValueChanged();
		}
		public VariableGridItem(string name,double val)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.textBox1.Text=name;
            // NaN leaves the number box empty instead of storing a value.
            if (double.IsNaN(val))
            {
                this.numericTextBox1.Text = "";
            }
            else
            {
                this.numericTextBox1.Value = val;
            }
			this.OnValueChanged();
		}
		public VariableGridItem(SerializationInfo info, StreamingContext ctxt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			parametername=(string)info.GetValue("item1",typeof(string));
			this.ParameterName=parametername;
			double tempvalue=(double)info.GetValue("item2",typeof(double));
			// A stored -1 is treated as no value, leaving the 0 set in InitializeComponent.
			if (tempvalue!=-1)
				this.Value=tempvalue;
			this.RuntimeControl=(bool)info.GetValue("item3",typeof(bool));
			this.OnValueChanged();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.numericTextBox1 = new NumericTextBox();
			this.checkBox1=new CheckBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(0, 3);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(75, 13);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.BackColor= System.Drawing.Color.FromName("Control");
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.numericTextBox1.ForeColor = System.Drawing.Color.FromName("ControlText");
			this.numericTextBox1.Location = new System.Drawing.Point(88, 3);
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ReadOnly = true;
			this.numericTextBox1.AcceptsReturn=false;
			this.numericTextBox1.Size = new System.Drawing.Size(75, 13);
			this.numericTextBox1.TabIndex = 1;
			this.numericTextBox1.Text = "";
			this.numericTextBox1.Value=0;
			this.numericTextBox1.DoubleClick+=new EventHandler(numericTextBox1_DoubleClick);
			this.numericTextBox1.TextChanged+=new EventHandler(numericTextBox1_TextChanged);

			// 
			// checkBox1
			// 
			this.checkBox1.Location=new System.Drawing.Point(176,3);
			this.checkBox1.Size=new System.Drawing.Size(20,13);
			this.checkBox1.Text="";
			this.checkBox1.CheckedChanged+=new EventHandler(checkBox1_CheckedChanged);
			// 
			// VariableGridItem
			// 
			this.AllowDrop=true;
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.numericTextBox1);
			this.Controls.Add(this.textBox1);
			this.Name = "VariableGridItem";
			this.Size = new System.Drawing.Size(0,20);
			this.Paint+=new PaintEventHandler(VariableGridItem_Paint);
			this.textBox1.LostFocus+=new EventHandler(textBox1_LostFocus);
			this.numericTextBox1.KeyDown+=new KeyEventHandler(numericTextBox1_KeyDown);
			this.ResumeLayout(false);

		}

		#endregion

		private void VariableGridItem_Paint(object sender, PaintEventArgs e)
		{
		}
		
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			this.OnRuntimeControlChanged();
			this.OnChangesMade();
		}
		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// Key names must match the serialisation constructor; item4 holds the size, which that
			// constructor does not read back.
			info.AddValue("item1",this.ParameterName);
			info.AddValue("item2",this.Value);
			info.AddValue("item3",this.RuntimeControl);
			info.AddValue("item4", this.Size);
		}

		private void textBox1_LostFocus(object sender, EventArgs e)
		{
			// VariableGrid answers SettingName by renaming or raising NameChanged.
			this.OnSettingName();
		}
		public event EventHandler SettingName;
		protected virtual void OnSettingName()
		{
			EventHandler myevent=this.SettingName;
			if (myevent!=null)
				myevent(this,null);
		}

		private void numericTextBox1_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete clears the box only once it is editable; the cleared text then raises
			// ValueChanged and ChangesMade.
			if (e.KeyCode==Keys.Delete && !this.numericTextBox1.ReadOnly)
				this.numericTextBox1.Text="";
		}

		public event EventHandler ChangesMade;
		protected virtual void OnChangesMade()
		{
			EventHandler myevent=this.ChangesMade;
			if (myevent!=null)
				myevent(this,null);
		}
		private void numericTextBox1_DoubleClick(object sender, EventArgs e)
		{
			this.numericTextBox1.ReadOnly=false;
		}

		private void numericTextBox1_TextChanged(object sender, EventArgs e)
		{
			this.OnValueChanged();
			this.OnChangesMade();
		}
		public event EventHandler ValueChanged;
		protected void OnValueChanged()
		{
			EventHandler myevent=this.ValueChanged;
			if (myevent!=null)
				myevent(this,null);
		}
	}
}
