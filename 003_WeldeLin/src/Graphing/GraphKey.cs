/*
 * Draws a legend as a scrollable user control: each GraphKeyItem in Items becomes a small coloured
 * square with its text beside it, and rows are stacked from top to bottom. OnPaint reads only
 * Items and shifts every row by AutoScrollPosition. While drawing, it widens and lengthens
 * AutoScrollMinSize so that the scroll bars reach each row. Nothing is drawn while Items is null.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for GraphKey.
	/// </summary>
	public class GraphKey : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private MyCurveCollection curves;
		private ArrayList items;

		public MyCurveCollection Curves
		{
			get { return curves; }
			set { curves = value; }
		}

		public ArrayList Items
		{
			get { return items; }
			set { items = value; }
		}

		public GraphKey()
		{
			InitializeComponent();
			// Together the three styles make the control do all of its painting in OnPaint through
			// an off-screen buffer, rather than erasing the background separately on each repaint.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			SolidBrush br;
			Point p;
			int yoffset = 0;
			int width;
			int keysize = 5;

			if(items == null)
				return;
			
			// Loop through the legend items...
			foreach(GraphKeyItem item in items)
			{
				br = new SolidBrush(item.KeyColor);

				p = AutoScrollPosition;

				e.Graphics.FillRectangle(br, 0, yoffset + p.Y, keysize, keysize);

				e.Graphics.DrawString(item.Text, Font, Brushes.Black, keysize + 2, yoffset + p.Y);

				// The row advance is the item's Height plus 2 when Height exceeds 9, and 11
				// otherwise: an item of Height 12 moves the next row down 14 pixels, one of Height
				// 8 moves it down 11.
				if(item.Height > keysize+4)
					yoffset += item.Height+2;
				else
					yoffset += keysize+6;

				width = (int)e.Graphics.MeasureString(item.Text, Font).Width;

				// The scrollable width is raised to the measured text width only when that width
				// exceeds the current minimum width plus 11.
				if(width > keysize+6 + AutoScrollMinSize.Width)
					AutoScrollMinSize = new System.Drawing.Size(width, AutoScrollMinSize.Height);

				
			}
		
			// Update the minimum scrollable area...
			AutoScrollMinSize = new System.Drawing.Size(AutoScrollMinSize.Width, yoffset);
		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			// 
			// GraphKey
			// 
			this.Name = "GraphKey";
		}
		#endregion
	}

	public class GraphKeyItem
	{
		private Color keycolor;
		private int   height;
		private string text;

		public Color KeyColor
		{
			get { return keycolor; }
			set { keycolor = value; }
		}

		public int Height
		{
			get { return height; }
		}

		public string Text
		{
			get { return text; }
		}

		public GraphKeyItem(string text, int height,Color keycolor)
		{
			this.keycolor = keycolor;
			this.height = height;
			this.text = text;
		}
	}
}
