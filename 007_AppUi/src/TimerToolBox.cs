using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	/// <summary>
	/// Moves a control's Y to endLocation over totalSteps calls to Advance. The first quarter is
	/// slow, the second runs at full speed, the third is faster to make up the slow start, and the
	/// fourth is full speed again.
	/// </summary>
	public class ControlMover
	{
		public Control target;
		public int step;
		public int totalSteps;
		public Point endLocation;
		public float stepDistance;
		public int speedFactor;
		public bool reverse;
		private int constant;
		public ControlMover(Control c2, int tickparam, int maxparam, Point dparam, int timeparam, bool startparam)
		{
			this.target = c2;
			this.step = tickparam;
			this.totalSteps = maxparam;
			this.endLocation = dparam;
			this.speedFactor = timeparam;
			this.reverse = startparam;
			Point origin = c2.Location;
			// Integer division drops the fraction before the float store, and the remainder is
			// kept in constant. For example, 503 px over 100 steps gives 5 and 3. A totalSteps of
			// zero throws here.
			this.stepDistance = (this.endLocation.Y - origin.Y)/this.totalSteps;
			this.constant = (this.endLocation.Y - origin.Y) % this.totalSteps;
		}
		public void Advance()
		{
			float g; int time = this.speedFactor;
			if (step < totalSteps / 4)
			{
				g = stepDistance/time;
			}
			else if (step < totalSteps / 2)
			{
				g = stepDistance;
			}
			else
			{
				// reverse only moves the boundary step at three quarters into the third quarter
				// instead of the fourth.
				if ((step <= totalSteps * 3 / 4 && reverse) ||
				        (!reverse && step < totalSteps * 3 / 4))
				{
					// This speed makes the pass add up. With 100 steps of 5 px and factor 3, the
					// quarters move about 41.7, 125, 208.3 and 125 px, 500 px in all.
					g = (totalSteps * stepDistance / 2 - stepDistance * totalSteps / (4 * time)) / (totalSteps / 4);
				}
				else
				{
					// The remainder is spread over the last quarter. Integer division drops it
					// when constant is below totalSteps / 4, and it divides by zero when
					// totalSteps is under 4.
					g = stepDistance + (constant / (totalSteps / 4));
				}
			}
			step++;
			// The cast truncates each step, so the running total falls short. The snap on the last
			// step covers the rest.
			Point h = target.Location; h.Y += (int)g;
			// This only fires when step reaches totalSteps exactly, so step must start at or below
			// it.
			if (step == totalSteps)
			{
				h.Y = this.endLocation.Y;
			}
			target.Location = h;
		}
	}
	/// <summary>
	/// Shrinks the control's height from its current size toward startSize while moving its Y
	/// toward endLocation, using the same quarter easing as ControlMover.
	/// </summary>
	public class ControlTransition
	{
		public Control target;
		public int step;
		public int totalSteps;
		public Size startSize;
		public Size endSize;
		public Point startLocation;
		public Point endLocation;
		public float sizeStep;
		public float moveStep;
		private bool end;
		public int speedFactor;
		public bool reverse;
		private int constanth;
		private int constant;
		public ControlTransition(Control c2, int tickparam, int maxparam, Size size1param, Point d, bool endparam, int timeparam, bool startparam)
		{
			this.target = c2;
			this.step = tickparam;
			this.totalSteps = maxparam;
			this.startSize = size1param;
			this.endLocation = d;
			this.end = endparam;
			this.speedFactor = timeparam;
			this.reverse = startparam;
			Point p = c2.Location;
			this.startLocation = p;
			// The size and position before the transition are kept so that a hiding pass can
			// restore them.
			this.endSize = c2.Size;
			this.sizeStep = (endSize.Height - startSize.Height)/this.totalSteps;
			this.constanth = (endSize.Height - startSize.Height) % this.totalSteps;
			this.moveStep = (endLocation.Y - startLocation.Y)/this.totalSteps;
			this.constant = (endLocation.Y - startLocation.Y) % this.totalSteps;
		}
		public void Advance()
		{
			// Unlike ControlMover, step is incremented before the speed is chosen, so the first
			// call already counts as step 1.
			this.step++; float h, w; int y = this.speedFactor;
			if (this.step < totalSteps / 4)
			{
				h = this.sizeStep/y;
				w = this.moveStep/y;
			}
			else if (this.step < totalSteps / 2)
			{
				h = sizeStep;
				w = moveStep;
			}
			else
			{
				if ((this.step <= totalSteps * 3 / 4 && reverse) ||
				        (!reverse && this.step < totalSteps * 3 / 4))
				{
					h = (this.totalSteps * this.sizeStep / 2 - this.sizeStep * this.totalSteps / (4 * y)) / (this.totalSteps / 4);
					w = (this.totalSteps * this.moveStep / 2 - this.moveStep * this.totalSteps / (4 * y)) / (this.totalSteps / 4);
				}
				else
				{
					h = sizeStep + (constanth / (totalSteps / 4));
					w = moveStep + (constant / (totalSteps / 4));
				}
			}
			Size s = target.Size; s.Height -= (int)h;
			Point d = target.Location; d.Y += (int)w;
			if (this.step == totalSteps)
			{
				// Without end, the control is hidden and reset to its original size and position.
				// With end, it is snapped to startSize and endLocation.
				if (!end)
				{
					target.Hide();
					s = endSize;
					d = startLocation;
				}
				else
				{
					s = startSize;
					d = endLocation;
				}
			}
			if (!end)
			{
				target.Size = s;
				target.Location = d;
			}
			else
			{
				target.Location = d;
				target.Size = s;
			}
		}
	}
}
