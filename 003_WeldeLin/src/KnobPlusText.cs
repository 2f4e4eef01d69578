using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// A newknob with its whole-number Level shown in a box below it. Turning the knob or setting
	/// Level raises ValueChanged.
	/// </summary>
	public class KnobPlusText : UserControl
	{
		private newknob knob;
		private Label leveltext;
		private EventHandler valueChanged;

		public KnobPlusText()
		{
			this.knob = new newknob();
			this.leveltext = new Label();
			this.SuspendLayout();
			this.knob.Dock = DockStyle.Fill;
			this.knob.Name = "knob";
			this.knob.ValueChanged += new EventHandler(this.knob_ValueChanged);
			this.leveltext.Dock = DockStyle.Bottom;
			this.leveltext.Height = 16;
			this.leveltext.TextAlign = ContentAlignment.MiddleCenter;
			this.leveltext.Text = "0";
			this.Controls.Add(this.knob);
			this.Controls.Add(this.leveltext);
			this.Name = "KnobPlusText";
			this.Size = new Size(88, 128);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The knob's value rounded to a whole number.
		/// </summary>
		public int Level
		{
			get{return (int)Math.Round(knob.Value);}
			set{knob.Value = value;}
		}

		public event EventHandler ValueChanged{add{valueChanged+=value;} remove{valueChanged-=value;}}

		protected virtual void OnValueChanged()
		{
			if(valueChanged != null) valueChanged(this, new EventArgs());
		}

		private void knob_ValueChanged(object sender, EventArgs e)
		{
			leveltext.Text = Level.ToString();
			OnValueChanged();
		}
	}
}
