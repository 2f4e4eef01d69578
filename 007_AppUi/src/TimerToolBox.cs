/*
 * Animates a control's vertical position over a fixed number of Advance calls, using a speed
 * profile split into quarters. The first quarter is a slow start and the second runs at full
 * speed. The third quarter is faster and makes up the slow start, and the last runs at full speed
 * plus a share of the leftover pixels. ControlTransition also shrinks the height along the same
 * profile. On its last step it either hides the control and restores its original geometry, or
 * sets the requested final size and place. Each class reads the control's geometry when
 * constructed, so it must be built with the control at the start point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	public class ControlMover
	{
		public Control target;
		public int step;
		public int totalSteps;
		public Point endLocation;
		public float stepDistance;
		public int speedFactor;
		public bool reverse;
		private int remainder;
		public ControlMover(Control control, int step, int totalSteps, Point endLocation, int speedFactor, bool reverse)
		{
			this.target = control;
			this.step = step;
			this.totalSteps = totalSteps;
			this.endLocation = endLocation;
			this.speedFactor = speedFactor;
			this.reverse = reverse;
			Point origin = control.Location;
			// Integer division drops the fraction before the float store, and the remainder is
			// kept in remainder. For example, 503 px over 100 steps gives 5 and 3. A totalSteps of
			// zero throws here.
			this.stepDistance = (this.endLocation.Y - origin.Y)/this.totalSteps;
			this.remainder = (this.endLocation.Y - origin.Y) % this.totalSteps;
		}
		public void Advance()
		{
			float speed;
			// For example, with 100 steps, stepDistance 5 and speedFactor 2: steps 0 to 24 move
			// 2.5, truncated to 2 px; 25 to 49 move 5; 50 to 74 move (250 - 62.5) / 25 = 7.5,
			// truncated to 7; 75 to 99 move 5 plus the share of the remainder.
			if (step < totalSteps / 4)
			{
				speed = stepDistance/speedFactor;
			}
			else if (step < totalSteps / 2)
			{
				speed = stepDistance;
			}
			else
			{
				if ((step <= totalSteps * 3 / 4 && reverse) ||
				        (!reverse && step < totalSteps * 3 / 4))
				{
					// The first and third quarters together cover the distance of two quarters at
					// full speed: 25 times 2.5 plus 25 times 7.5 is 250 in the example. With
					// reverse set, step 75 itself also falls in this phase.
					speed = (totalSteps * stepDistance / 2 - stepDistance * totalSteps / (4 * speedFactor)) / (totalSteps / 4);
				}
				else
				{
					// The remainder is spread over the last quarter. Integer division drops it
					// when remainder is below totalSteps / 4, and it divides by zero when
					// totalSteps is under 4.
					speed = stepDistance + (remainder / (totalSteps / 4));
				}
			}
			step++;
			Point location = target.Location; location.Y += (int)speed;
			// Snapping to the end point on the last step absorbs the pixels lost to the int casts.
			if (step == totalSteps)
			{
				location.Y = this.endLocation.Y;
			}
			target.Location = location;
		}
	}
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
		private int heightRemainder;
		private int remainder;
		public ControlTransition(Control control, int step, int totalSteps, Size startSize, Point endLocation, bool end, int speedFactor, bool reverse)
		{
			this.target = control;
			this.step = step;
			this.totalSteps = totalSteps;
			this.startSize = startSize;
			this.endLocation = endLocation;
			this.end = end;
			this.speedFactor = speedFactor;
			this.reverse = reverse;
			this.startLocation = control.Location;
			this.endSize = control.Size;
			this.sizeStep = (endSize.Height - startSize.Height)/this.totalSteps;
			this.heightRemainder = (endSize.Height - startSize.Height) % this.totalSteps;
			this.moveStep = (endLocation.Y - startLocation.Y)/this.totalSteps;
			this.remainder = (endLocation.Y - startLocation.Y) % this.totalSteps;
		}
		public void Advance()
		{
			// Unlike ControlMover, the step is incremented before the phase is chosen, so with 100
			// steps the slow phase gets 24 calls and the last quarter gets 26.
			this.step++; float shrink, move;
			if (this.step < totalSteps / 4)
			{
				shrink = this.sizeStep/speedFactor;
				move = this.moveStep/speedFactor;
			}
			else if (this.step < totalSteps / 2)
			{
				shrink = sizeStep;
				move = moveStep;
			}
			else
			{
				if ((this.step <= totalSteps * 3 / 4 && reverse) ||
				        (!reverse && this.step < totalSteps * 3 / 4))
				{
					shrink = (this.totalSteps * this.sizeStep / 2 - this.sizeStep * this.totalSteps / (4 * speedFactor)) / (this.totalSteps / 4);
					move = (this.totalSteps * this.moveStep / 2 - this.moveStep * this.totalSteps / (4 * speedFactor)) / (this.totalSteps / 4);
				}
				else
				{
					shrink = sizeStep + (heightRemainder / (totalSteps / 4));
					move = moveStep + (remainder / (totalSteps / 4));
				}
			}
			Size size = target.Size; size.Height -= (int)shrink;
			Point location = target.Location; location.Y += (int)move;
			if (this.step == totalSteps)
			{
				if (!end)
				{
					target.Hide();
					size = endSize;
					location = startLocation;
				}
				else
				{
					size = startSize;
					location = endLocation;
				}
			}
			if (!end)
			{
				target.Size = size;
				target.Location = location;
			}
			else
			{
				target.Location = location;
				target.Size = size;
			}
		}
	}
}
