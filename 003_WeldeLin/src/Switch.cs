/*
 * A toggle that flips state on a left mouse press while enabled. Every set of OnOff, even to the
 * same value, repaints and raises the one shared event. Painting either stretches the image for
 * the current state over the client area or draws a track with a knob and two captions.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Two-state switch toggled by a click. OnOff and On are the same state, OnOffChanged and
	/// SwitchOnChanged the same event. It shows OnImage/OffImage when set, otherwise a drawn
	/// toggle in BaseColor with the CapTop/CapBottom captions in CapColor.
	/// </summary>
	public class Switch : UserControl
	{
		private bool onoff = false;
		private Image onimage;
		private Image offimage;
		private Color basecolor = Color.WhiteSmoke;
		private Color capcolor = Color.WhiteSmoke;
		private string captop = "";
		private string capbottom = "";
		/// <summary>
		/// One delegate backs both events, so a handler added through one can be removed through
		/// the other.
		/// </summary>
		private EventHandler onOffChanged;

		public Switch()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			this.Size = new Size(24, 24);
		}

		public bool OnOff
		{
			get{return onoff;}
			set
			{
				// There is no equality check, so setting the current value raises the event again.
				onoff = value;
				Invalidate();
				OnOnOffChanged();
			}
		}

		public bool On
		{
			get{return OnOff;}
			set{OnOff = value;}
		}

		public Image OnImage
		{
			get{return onimage;}
			set{onimage = value; Invalidate();}
		}

		public Image OffImage
		{
			get{return offimage;}
			set{offimage = value; Invalidate();}
		}

		public Color BaseColor
		{
			get{return basecolor;}
			set{basecolor = value; Invalidate();}
		}

		public Color CapColor
		{
			get{return capcolor;}
			set{capcolor = value; Invalidate();}
		}

		public string CapTop
		{
			get{return captop;}
			set{captop = value; Invalidate();}
		}

		public string CapBottom
		{
			get{return capbottom;}
			set{capbottom = value; Invalidate();}
		}

		public event EventHandler OnOffChanged{add{onOffChanged+=value;} remove{onOffChanged-=value;}}
		public event EventHandler SwitchOnChanged{add{onOffChanged+=value;} remove{onOffChanged-=value;}}

		protected virtual void OnOnOffChanged()
		{
			if(onOffChanged != null) onOffChanged(this, new EventArgs());
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Reacts on press, not click, and only to the left button.
			if(e.Button == MouseButtons.Left && Enabled)
				OnOff = !onoff;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// If only one image is set, the other state falls back to the drawn toggle.
			Image img = onoff ? onimage : offimage;
			if(img != null)
			{
				g.DrawImage(img, ClientRectangle);
				return;
			}
			// Track with the knob at the top when on and at the bottom when off.
			Rectangle track = new Rectangle(Width/4, 1, Width/2, Height - 3);
			if(track.Width <= 0 || track.Height <= 0) return;
			g.FillRectangle(new SolidBrush(basecolor), track);
			g.DrawRectangle(Pens.Gray, track);
			// The knob is half the track height and at least 1. At 24x24 the track is (6, 1, 12,
			// 21) and the knob is 10 high, at y 1 when on and at 22-10 = 12 when off.
			int knob = Math.Max(1, track.Height/2);
			Rectangle k = new Rectangle(track.X, onoff ? track.Y : track.Bottom - knob, track.Width, knob);
			g.FillRectangle(new SolidBrush(onoff ? Color.LimeGreen : Color.DimGray), k);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			Brush cb = new SolidBrush(capcolor);
			// The captions are centred in the top and bottom halves of the whole control, not just
			// the track. A null caption is skipped.
			if(captop != null) g.DrawString(captop, Font, cb, new RectangleF(0, 0, Width, Height/2f), sf);
			if(capbottom != null) g.DrawString(capbottom, Font, cb, new RectangleF(0, Height/2f, Width, Height/2f), sf);
		}
	}
}
