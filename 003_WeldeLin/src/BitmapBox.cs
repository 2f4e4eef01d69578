/*
 * Holds nine bitmaps in a list and paints the one at the current index, advancing one slot per
 * mouse press when ClickChange is set. The B1 to B9 properties write into and read from that list,
 * which is what Paint, Clear and Resize work on. Every assignment to Index raises IndexChanged.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for BitmapBox.
	/// </summary>
	public class BitmapBox : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// When true, a mouse press advances Index; the constructor sets it true.
		/// </summary>
		bool clickchange;
		Bitmap b1, b2, b3, b4, b5, b6, b7, b8, b9;
		int index;
		/// <summary>
		/// The B getters read this list, so after Resize they return the new blank bitmaps while
		/// the b fields still hold the old ones.
		/// </summary>
		ArrayList blist;
		EventHandler indexChanged;
	

		public bool ClickChange
		{
			set
			{
				clickchange = value;
			}
			get
			{
				return clickchange;
			}
		}
		public Bitmap B1
		{
			set
			{
				b1 = value;
				blist[0] = value;
			}
			get
			{
				return (Bitmap)blist[0];
			}

		}
		public Bitmap B2
		{
			set
			{
				b2 = value;
				blist[1] = value;
			}
			get
			{
				return (Bitmap)blist[1];
			}

		}
		public Bitmap B3
		{
			set
			{
				b3 = value;
				blist[2] = value;
			}
			get
			{
				return (Bitmap)blist[2];
			}

		}
		public Bitmap B4
		{
			set
			{
				b4 = value;
				blist[3] = value;
			}
			get
			{
				return (Bitmap)blist[3];
			}

		}
		public Bitmap B5
		{
			set
			{
				b5 = value;
				blist[4] = value;
			}
			get
			{
				return (Bitmap)blist[4];
			}

		}
		public Bitmap B6
		{
			set
			{
				b6 = value;
				blist[5] = value;
			}
			get
			{
				return (Bitmap)blist[5];
			}

		}
		public Bitmap B7
		{
			set
			{
				b7 = value;
				blist[6] = value;
			}
			get
			{
				return (Bitmap)blist[6];
			}

		}
		public Bitmap B8
		{
			set
			{
				b8 = value;
				blist[7] = value;
			}
			get
			{
				return (Bitmap)blist[7];
			}

		}
		public Bitmap B9
		{
			set
			{
				b9 = value;
				blist[8] = value;
			}
			get
			{
				return (Bitmap)blist[8];
			}

		}
		/// <summary>
		/// Clamps to the list: with nine bitmaps, -3 becomes 0 and 12 becomes 8; IndexChanged is
		/// raised in every case.
		/// </summary>
		public int Index
		{
			set
			{
				if (value<0)
				{
					index = 0;
				}
				else if (value>blist.Count-1)
				{
					index = blist.Count-1;
				}
				else
				{
					index = value;
					Invalidate();
				}
				this.OnIndexChanged();
			}
			get
			{
				return index;
			}

		}
		/// <summary>
		/// The image painted at the current Index.
		/// </summary>
		public Bitmap btmp
		{
			get
			{
				return (Bitmap)blist[index];
			}
		}
		public BitmapBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			clickchange = true;
			blist = new ArrayList(0);
			blist.Capacity = 9;
			blist.Add(new Bitmap(this.Size.Width, this.Size.Height));
			b1=((Bitmap)(blist[0]));
			// Slot 0 is added above, so this adds slots 1 to 8, each sized to the control at
			// construction.
			for (int i=1; i<blist.Capacity; i++)
			{
				blist.Add(new Bitmap(this.Size.Width, this.Size.Height));
			}
	
	}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "BitmapBox";
			this.Paint+=new System.Windows.Forms.PaintEventHandler(this.BitmapBox_Paint);
			this.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.BitmapBox_MouseDown);
			this.Resize+=new System.EventHandler(this.BitmapBox_Resize);

		}
		#endregion

		/// <summary>
		/// MakeTransparent alters the stored bitmap itself on each paint, before it is drawn at the
		/// top-left corner.
		/// </summary>
		private void BitmapBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
			((Bitmap)(blist[index])).MakeTransparent();
			e.Graphics.DrawImage((Bitmap)(blist[index]),0,0);
		}

		private void BitmapBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int index_temp;
			if (clickchange)
			{
				// Wraps past the last slot, so 8 goes to 0; assigning through Index raises
				// IndexChanged.
				index_temp = index+1;
				if (index_temp>blist.Count-1)
				{
					index_temp = 0;
				}
				Index = index_temp;
			}
		}

		public void Clear()
		{
			// Draws in place over every stored bitmap, including ones set through B1 to B9: a
			// ForeColor-to-BackColor vertical gradient, a ForeColor border, and a ForeColor band
			// from a quarter down for half the height, so a height of 40 gives y 10 to 30.
			for (int i = 0; i < blist.Count; i++)
			{
				Bitmap b = ((Bitmap)(blist[i]));
				Graphics g = Graphics.FromImage(b);

				LinearGradientBrush lgb = new LinearGradientBrush(new Point(0,0),new Point(0,this.Size.Height),this.ForeColor,this.BackColor);
				g.FillRectangle(lgb,0,0,this.Size.Width -1,this.Size.Height -1);
				g.DrawRectangle(new Pen(this.ForeColor,1),0,0,this.Size.Width - 1,this.Size.Height - 1);
				g.FillRectangle(new SolidBrush(this.ForeColor),0,this.Size.Height / 4,this.Size.Width -1,this.Size.Height / 2);
				g.DrawRectangle(new Pen(this.BackColor,1),0,this.Size.Height - (this.Size.Height / 4),this.Size.Width - 1,this.Size.Height / 2);

			}
				Invalidate();
				
		}

		private void BitmapBox_Resize(object sender, System.EventArgs e)
		{
			// Images set before a resize are dropped; reassigning Index afterward raises
			// IndexChanged.
			for (int i = 0; i < blist.Count; i++)
			{
				blist[i] = new Bitmap(this.Size.Width, this.Size.Height);
			}
			Index = index;
		}
		public event EventHandler IndexChanged{add{indexChanged+=value;}	remove{indexChanged-=value;}}	
		protected virtual void OnIndexChanged(){if (indexChanged!=null){indexChanged(this, null);}}

	}
}
