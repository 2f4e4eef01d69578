using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Eight knobs joined by routing lines and arrows; InitializeComponent never creates the knobs,
	/// lines or arrows, so they stay null.
	/// </summary>
	public class EightChanXMixerCtrl : System.Windows.Forms.UserControl
	{
		private Arrow arrow2;
		private Line line1;
		private Line line2;
		private Arrow arrow1;
		public newknob newknob1;
		public newknob newknob3;
		public newknob newknob2;
		public newknob newknob4;
		public newknob newknob5;
		public newknob newknob6;
		public newknob newknob7;
		public newknob newknob8;
		private Line line3;
		private Arrow arrow3;
		private Line line4;
		private Arrow arrow4;
		private Line line5;	
		private Arrow arrow5;
		private Line line6;
		private Arrow arrow6;
		private Line line7;
		private Arrow arrow7;
		private System.ComponentModel.Container components = null;

		public EightChanXMixerCtrl()
		{
			InitializeComponent();
		}

		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
			{ValueChanged(this, null);}
		}

		#region parent communication
		/// <summary>
		/// This toggles the lower routing chain between red and gray, using arrow4's color as the
		/// state; any color other than gray counts as on.
		/// </summary>
		public void AdviseParentCtrl(object sender, System.EventArgs args)
		{
			if(arrow4.ArrowColor == Color.Gray)
			{
				arrow4.ArrowColor = Color.Red;
				line4.LineColor = Color.Red;
				line5.LineColor = Color.Red;
				line6.LineColor = Color.Red;
				line7.LineColor = Color.Red;

				arrow5.ArrowColor = Color.Red;
				arrow6.ArrowColor = Color.Red;
				arrow7.ArrowColor = Color.Red;
			}
			else
			{
				arrow4.ArrowColor = Color.Gray;
				line4.LineColor = Color.Gray;
				line5.LineColor = Color.Gray;
				line6.LineColor = Color.Gray;
				line7.LineColor = Color.Gray;

				arrow5.ArrowColor = Color.Gray;
				arrow6.ArrowColor = Color.Gray;
				arrow7.ArrowColor = Color.Gray;
			}
		}
		#endregion

		#region Declare Properties

		public double Knob1Value
		{
			// Knob values are truncated toward zero both when read and when written, so 7.9
			// becomes 7.
			get{return  ((int)newknob1.Value);}
			set{newknob1.Value = (int)value;}
		}
		public double Knob2Value
		{
			get{return  ((int)newknob2.Value);}
			set{newknob2.Value = (int)value;}
		}
		public double Knob3Value
		{
			get{return  ((int)newknob3.Value);}
			set{newknob3.Value = (int)value;}
		}
		public double Knob4Value
		{
			get{return  ((int)newknob4.Value);}
			set{newknob4.Value = (int)value;}
		}
		public double Knob5Value
		{
			get{return  ((int)newknob5.Value);}
			set{newknob5.Value = (int)value;}
		}
		public double Knob6Value
		{
			get{return  ((int)newknob6.Value);}
			set{newknob6.Value = (int)value;}
		}
		public double Knob7Value
		{
			get{return  ((int)newknob7.Value);}
			set{newknob7.Value = (int)value;}
		}
		public double Knob8Value
		{
			get{return  ((int)newknob8.Value);}
			set{newknob8.Value = (int)value;}
		}
		/// <summary>
		/// This returns 0 whatever the argument.
		/// </summary>
		public double Value(int control)
		{
			return 0;
		}
		#endregion
		#region declare components
		protected override void Dispose( bool disposing )
		{
			//clean up all the resources being used. 
			if( disposing )
			{if(components != null) {components.Dispose();}}
			base.Dispose( disposing );
		}
		#region Initialize

		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(234)), ((System.Byte)(234)));
		}
		#endregion
		#endregion
	}
}
