using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvviNex
{
	/// <summary>
	/// Auto-repeat of the spin control: while a mouse button is held on it, the shared timer
	/// steps the value again on every tick, faster after the first.
	/// </summary>
	public partial class MySpinText
	{
		private bool held;

		/// <summary>
		/// Gives the arrows their shape, colour and speed, and hooks the mouse and paint handlers.
		/// </summary>
		private void HookHandlers()
		{
			this.size = this.Width;
			this.ButtonPosition = ButtonPos.left;
			this.SetSpeed = 1;
			this.buttoncolor = new SolidBrush(Color.SteelBlue);
			this.selectcolor = new SolidBrush(Color.Orange);
			this.Paint += new PaintEventHandler(this.OnPaint_main);
			this.MouseDown += new MouseEventHandler(this.OnMouseDown);
			this.MouseMove += new MouseEventHandler(this.OnMouseMove);
			this.MouseEnter += new EventHandler(this.OnMouseEnter);
			this.MouseLeave += new EventHandler(this.OnMouseLeave);
			this.MouseDown += new MouseEventHandler(this.StartRepeat);
			this.MouseUp += new MouseEventHandler(this.StopRepeat);
		}

		private void StartRepeat(object sender, MouseEventArgs e)
		{
			held = true;
			Button_timer.Tick -= new EventHandler(b_Tick);
			Button_timer.Tick += new EventHandler(b_Tick);
			Button_timer.Interval = (int)counttime;
			Button_timer.Start();
		}

		private void StopRepeat(object sender, MouseEventArgs e)
		{
			held = false;
			Button_timer.Tick -= new EventHandler(b_Tick);
			Stop();
		}

		/// <summary>
		/// One repeated step while the button is held; the timer then runs at the held interval,
		/// counttime / 10 * 2.
		/// </summary>
		private void SuperSpeed(object sender, EventArgs e)
		{
			if (!held)
				return;
			Button_timer.Interval = (int)(counttime / 10 * 2);
			MinPlus_1(sender);
		}
	}
}
