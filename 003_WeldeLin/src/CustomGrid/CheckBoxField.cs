/*
 * Draws a check-box cell as a tick polygon with translucent hover and press overlays. A mouse down
 * flips the check state, writes it to Value, refreshes the cell and raises CheckedChanged.
 * UpdateParams recomputes the tick geometry from the field's Width and Height and the system
 * small-icon size. It runs at construction, on location change and on mouse moves and releases, so
 * the tick follows the cell's current size. Checked reads and writes the state through Value, so
 * code that fills the cell from data should use it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Important: On UpdateCell, the use of the Checked property is recommended.
	/// </summary>
	public class CheckBoxField : Field
	{
		#region Variables
		private bool border = false;
		private bool hover2 = false;
		private bool click2 = false;
		private LinearGradientBrush lgb;
		private LinearGradientBrush lgb2;
		private Region clickregion;
		private Point[] checkpoints;
		/// <summary>
		/// Local copy of the checked state; Paint reads only this, while Value carries the same
		/// state for the grid.
		/// </summary>
		private bool check = false;
		#endregion
		#region Constructors
		/// <summary>
		/// Width is set before UpdateParams because every tick point is computed from it.
		/// </summary>
		public CheckBoxField(Field owner, int width, string text)
		{
			this.ParentField = owner;
			this.Width = width;
			// Runs before any handler is attached, so checkpoints is filled before the first
			// Paint.
			UpdateParams();
			this.MouseDown += new MouseEventHandler(CheckBoxField_MouseDown);
			this.LocationChanged += new EventHandler(CheckBoxField_LocationChanged);
			this.MouseMove += new MouseEventHandler(CheckBoxField_MouseMove);
			this.MouseUp += new MouseEventHandler(CheckBoxField_MouseUp);
			this.MouseLeave += new EventHandler(CheckBoxField_MouseLeave);
		}

		public CheckBoxField(Field owner, int width, string text, bool border)
		{
			this.ParentField = owner;
			this.Width = width;
			this.border = border;
			UpdateParams();
			this.MouseDown += new MouseEventHandler(CheckBoxField_MouseDown);
			this.LocationChanged += new EventHandler(CheckBoxField_LocationChanged);
			this.MouseMove += new MouseEventHandler(CheckBoxField_MouseMove);
			this.MouseUp += new MouseEventHandler(CheckBoxField_MouseUp);
			this.MouseLeave += new EventHandler(CheckBoxField_MouseLeave);
		}
		#endregion
		#region Paint
		public override void Paint(PaintEventArgs e)
		{
			// Hover and press overlays are both alpha 50, so while both flags are set the colour
			// is laid on twice and looks darker.
			if(hover2)
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(50, Color.DarkSlateBlue)), 0, 0, Width, Height);
			if(click2)
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(50, Color.DarkSlateBlue)), 0, 0, Width, Height);
			if(check)
				e.Graphics.FillPolygon(new SolidBrush(Color.Black), checkpoints);
		}
		#endregion
		#region Mouse Handlers
		private void CheckBoxField_MouseDown(object sender, MouseEventArgs e)
		{
			Select();
			Focus();
			OnLostFocus(null, null);
			click2 = true;
			// Flips the state: true becomes false, false becomes true.
			if(check == true)
			{
				check = false;
			}
			else
			{
				check = true;
			}
			// Value is written before UpdateCell and CheckedChanged, so both see the new state.
			Value = check;
			UpdateParams();
			UpdateCell();
			OnCheckedChanged();
		}

		private void UpdateParams()
		{
			// Tick box size depends on row height. With a 16×16 small icon and Height 20, newwidth
			// is 18 and newheight is 16. With Height 14, newwidth is 16 and newheight is 14.
			int newwidth = this.Height > SystemInformation.SmallIconSize.Width+2 ? SystemInformation.SmallIconSize.Width+2 : SystemInformation.SmallIconSize.Width;
			int newheight = this.Height > SystemInformation.SmallIconSize.Height ? SystemInformation.SmallIconSize.Height : SystemInformation.SmallIconSize.Height-2;
			// Eight points trace the tick: a pair at Width/3, a pair at the box centre near its
			// bottom, and a pair near its top right. The last two repeat the first two to close
			// the shape. Example: Width 30, Height 20, box 18×16, top offset 2 gives
			// (10,10),(10,14),(15,16),(15,20),(21,4),(21,8).
			checkpoints = new Point[8]{new Point((int)(Width/3f), (int)((Height-newheight)/2f)+(int)(newheight/2f)), new Point((int)(Width/3f), (int)((Height-newheight)/2f)+(int)(newheight/2f)+4),
										   				new Point((int)((Width-newwidth)/2f)+(int)(newwidth/2f), (int)((Height-newheight)/2f)+newheight-2), new Point((int)((Width-newwidth)/2f)+(int)(newwidth/2f), (int)((Height-newheight)/2f)+newheight+2),
																		new Point((int)((Width-newwidth)/2f)+newwidth-3, (int)((Height-newheight)/2f)+2), new Point((int)((Width-newwidth)/2f)+newwidth-3, (int)((Height-newheight)/2f)+6),
																		new Point((int)(Width/3f), (int)((Height-newheight)/2f)+(int)(newheight/2f)),
																		new Point((int)(Width/3f), (int)((Height-newheight)/2f)+(int)(newheight/2f)+4)};
			clickregion = new Region(new Rectangle((int)((Width-newwidth)/2f), (int)((Height-newheight)/2f), newwidth, newheight));
			lgb = new LinearGradientBrush(new RectangleF(0, 0, Width, (int)(this.Height/2f)), Color.FromArgb(50, 255, 255, 255), Color.FromArgb(100, 0, 0, 0), 90);
			lgb2 = new LinearGradientBrush(new RectangleF(0, (int)(this.Height/2f)-2, Width, (int)(this.Height/2f)+2), Color.White, Color.FromArgb(255, 192, 192, 192), 90);
		}

		private void CheckBoxField_LocationChanged(object sender, EventArgs e)
		{
			UpdateParams();
		}

		private void CheckBoxField_MouseMove(object sender, MouseEventArgs e)
		{
			// Any movement over the field turns on the hover overlay; MouseLeave turns it off
			// again.
			hover2 = true;
			if(Pressed)
			{
				click2 = true;
				if(check == true)
				{
					check = false;
				}
				else
				{
					check = true;
				}
				UpdateParams();
				UpdateCell();
				OnCheckedChanged();
				RedrawButton();
			}
			else
			{
				click2 = false;
				UpdateParams();
				RedrawButton();
			}
			UpdateParams();
		}
		/// <summary>
		/// Use the Checked property for this if working in UpdateCell!!!
		/// </summary>
		public bool Checked
		{
			
			// Sets the state without calling UpdateCell or raising CheckedChanged, so filling
			// cells from data does not fire the event.
			set
			{
				check = value;
				Value = value;
			}
			
			// The getter reloads check from the cell Value, which the setter also writes.
			get
			{
				// Convert.ToBoolean gives false for a null Value and throws FormatException for a
				// string that is not "True" or "False".
				check = Convert.ToBoolean(Value);
				return check;
			}
		}

		private void CheckBoxField_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing the button drops the press overlay.
			click2 = false;
			UpdateParams();
		}
		#endregion

		#region Events
		public event EventHandler CheckedChanged;
		protected virtual void OnCheckedChanged()
		{
			if(CheckedChanged != null)
				CheckedChanged(this, EventArgs.Empty);
		}
		#endregion

		private void CheckBoxField_MouseLeave(object sender, EventArgs e)
		{
			// Only clears the flag; the overlay disappears at the next repaint.
			hover2 = false;
		}
	}
}
