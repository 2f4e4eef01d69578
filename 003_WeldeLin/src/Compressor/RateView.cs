using System;
using System.Windows.Forms;
using WeldeLin.Graphing;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Holds a compressor curve editor; the editor reports to it when the user starts and ends
	/// dragging one of its points, and PointReleased tells the host the curve has been reshaped.
	/// </summary>
	public class RateView : System.Windows.Forms.UserControl
	{
		private DragPoint draggedpoint;

		/// <summary>
		/// The point being dragged, or null when none is.
		/// </summary>
		public DragPoint DraggedPoint
		{
			get { return draggedpoint; }
		}

		public event MouseEventHandler PointReleased;

		public void mp_MousePointDraggedStarted(object sender, MouseEventArgs e)
		{
			draggedpoint = sender as DragPoint;
		}

		public void mp_MousePointDraggedReleased(object sender, MouseEventArgs e)
		{
			draggedpoint = null;
			if(PointReleased != null)
				PointReleased(sender, e);
		}
	}
}
