/*
 * Builds eight knobs in two rows of four with seven line-and-arrow links, and re-raises any knob's
 * ValueChanged as its own ValueChanged. Callers read or set the knobs as whole numbers through the
 * KnobNValue properties or Value(int). AdviseParentCtrl flips the lower links between gray and
 * red, using arrow4's colour as the current state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Eight knobs joined by routing lines and arrows: knobs 1-4 in the upper chain, knobs 5-8 in
	/// the lower chain, which line4/arrow4 feed from the end of the upper one.
	/// </summary>
	public class EightChanXMixerCtrl : System.Windows.Forms.UserControl
	{
		private Arrow arrow2;
		private Line line1;
		private Line line2;
		private Arrow arrow1;
		/// <summary>
		/// InitializeComponent assigns these from its array in order, so newknob3 is the third knob
		/// even though the fields are declared out of order.
		/// </summary>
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
		/// Shaped as an EventHandler so it can be subscribed to another event. Each call toggles
		/// the colours, and because the lower links start gray, the first call turns them red.
		/// Links 1 to 3 are left unchanged.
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

		/// <summary>
		/// Both directions cast to int, which truncates toward zero: 37.8 reads back as 37, and
		/// setting -2.7 stores -2. Setting goes through newknob.Value, which also raises this
		/// control's ValueChanged.
		/// </summary>
		public double Knob1Value
		{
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
		/// Value of knob number control (1 to 8), truncated like the KnobNValue properties; 0 for
		/// any other number.
		/// </summary>
		public double Value(int control)
		{
			switch(control)
			{
				case 1: return Knob1Value;
				case 2: return Knob2Value;
				case 3: return Knob3Value;
				case 4: return Knob4Value;
				case 5: return Knob5Value;
				case 6: return Knob6Value;
				case 7: return Knob7Value;
				case 8: return Knob8Value;
			}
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

		/// <summary>
		/// Example: index 5 (newknob6) sits at (104, 104); link index 5 is row 1, column 1, with
		/// its line at (168, 134) and its arrow at (188, 128). Index 3 is the vertical link at x
		/// 368.
		/// </summary>
		private void InitializeComponent()
		{
			newknob[] knobs = new newknob[8];
			Line[] lines = new Line[7];
			Arrow[] arrows = new Arrow[7];
			this.SuspendLayout();
			for(int i = 0; i < 8; i++)
			{
				knobs[i] = new newknob();
				knobs[i].Name = "newknob" + (i + 1);
				// upper chain left to right, lower chain below it
				knobs[i].Location = new System.Drawing.Point(8 + (i % 4)*96, 8 + (i / 4)*96);
				knobs[i].Size = new System.Drawing.Size(64, 64);
				knobs[i].TabIndex = i;
				knobs[i].ValueChanged += new System.EventHandler(this.newknob_ValueChanged);
				this.Controls.Add(knobs[i]);
			}
			for(int i = 0; i < 7; i++)
			{
				lines[i] = new Line();
				arrows[i] = new Arrow();
				lines[i].Name = "line" + (i + 1);
				arrows[i].Name = "arrow" + (i + 1);
				if(i == 3)
				{
					// from the end of the upper chain down to the lower one
					lines[i].Location = new System.Drawing.Point(8 + 3*96 + 64 + 8, 40);
					lines[i].Size = new System.Drawing.Size(4, 96);
					arrows[i].Location = new System.Drawing.Point(8 + 3*96 + 64, 128);
				}
				else
				{
					int row = i < 3 ? 0 : 1, col = i < 3 ? i : i - 4;
					lines[i].Location = new System.Drawing.Point(8 + col*96 + 64, 38 + row*96);
					lines[i].Size = new System.Drawing.Size(20, 4);
					arrows[i].Location = new System.Drawing.Point(8 + col*96 + 84, 32 + row*96);
				}
				arrows[i].Size = new System.Drawing.Size(12, 16);
				lines[i].LineColor = i < 3 ? Color.Red : Color.Gray;
				arrows[i].ArrowColor = i < 3 ? Color.Red : Color.Gray;
				this.Controls.Add(lines[i]);
				this.Controls.Add(arrows[i]);
			}
			this.newknob1 = knobs[0];
			this.newknob2 = knobs[1];
			this.newknob3 = knobs[2];
			this.newknob4 = knobs[3];
			this.newknob5 = knobs[4];
			this.newknob6 = knobs[5];
			this.newknob7 = knobs[6];
			this.newknob8 = knobs[7];
			this.line1 = lines[0];
			this.line2 = lines[1];
			this.line3 = lines[2];
			this.line4 = lines[3];
			this.line5 = lines[4];
			this.line6 = lines[5];
			this.line7 = lines[6];
			this.arrow1 = arrows[0];
			this.arrow2 = arrows[1];
			this.arrow3 = arrows[2];
			this.arrow4 = arrows[3];
			this.arrow5 = arrows[4];
			this.arrow6 = arrows[5];
			this.arrow7 = arrows[6];
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(234)), ((System.Byte)(234)));
			this.Name = "EightChanXMixerCtrl";
			this.Size = new System.Drawing.Size(392, 176);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// All knobs share this handler and sender is dropped, so subscribers learn only that some
		/// knob changed, and they get null EventArgs.
		/// </summary>
		private void newknob_ValueChanged(object sender, System.EventArgs e)
		{
			OnValueChanged();
		}
		#endregion
		#endregion
	}
}
