using System;
using WeldeLin.CustomGrid;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using WeldeLin.Graphing;

namespace WeldeLin.Compressor
{
	
	/// <summary>
	/// Editor for crossfader curves.
	/// </summary>
	public class XFaderCurveEditor : Graph
	{
		/// <summary>
		/// Component container for the editor; the shown code never fills it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Drag handles for the first curve; kept apart from dragpoints2 so each curve's handles
		/// can be handled separately.
		/// </summary>
		ArrayList dragpoints;
		ArrayList dragpoints2;
		/// <summary>
		/// Saved curve states for undo and redo; undoindex marks the current entry in this list.
		/// </summary>
		ArrayList UndoRedo;
		System.Drawing.Point clickpoint;
		int undoindex;
		bool softknee;

		/// <summary>
		/// How X edits are applied (Lock, Push or None); setymode does the same for Y.
		/// </summary>
		Mode setxmode;
		Mode setymode;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;

		/// <summary>
		/// Handle from the last mouse-down, kept so later mouse events act on the same point.
		/// </summary>
		WeldeLin.Graphing.DragPoint lastclickedpoint;

		/// <summary>
		/// The getter always returns 0.0 and the setter discards its value, so callers cannot
		/// change this range.
		/// </summary>
		public override double XMaximumValue
		{
			get{return 0.0;}
			set {;}

		}

		public override double XMinimumValue
		{
			get {return 0.0;}
			set {;}
		}

		public override double YMinimumValue
		{
			get {return 0.0;}
			set {;}
		}

		public override double YMaximumValue
		{
			get {return 0.0;}
			set {;}
		}

		/// <summary>
		/// Always reads false; assignments are ignored, so the softknee field is not reached
		/// through this property.
		/// </summary>
		public bool SoftKnee
		{
			get { return false;}
			set {;}
		}

		/// <summary>
		/// Rule for how a dragged point treats its neighbours on one axis.
		/// </summary>
		public enum Mode
		{
			Lock,
			Push,
			None
		}

		/// <summary>
		/// Always reports Lock whatever is assigned; SetYMode behaves the same way.
		/// </summary>
		public Mode SetXMode
		{
			get {return Mode.Lock;}
			set {;}
		}
		public Mode SetYMode
		{
			get {return Mode.Lock;}
			set {;}
		}

		public XFaderCurveEditor()
		{
		
		}
		protected override void Dispose( bool disposing )
		{
		}
		private void InitializeComponent()
		{
            
		}

		protected override void OnPaint(PaintEventArgs e)
		{
		
		}

		protected override void DrawCurve(MyCurve curve, Graphics g)
		{
		}
		private void CompressorCurveEditor_MouseMove(object sender, MouseEventArgs e)
		{
		}
		protected override void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void dp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void dp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void MoveDataPoint(DataPoint dp1,double xValue, double yValue)
		{
		}
		/// <summary>
		/// The getter always returns null, so callers must handle a null array; the setter ignores
		/// its value.
		/// </summary>
		public DataPoint[] BreakPoints1
		{
			set 
			{
			}
			get 
			{
				return null;
			}

		}

		public DataPoint[] BreakPoints2
		{
			set 
			{
			}
			get 
			{
				return null;
			}

		}

		private void CompressorCurveEditor_Resize(object sender, System.EventArgs e)
		{
		}

		private void UpdatePoints()
		{
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
		}

        private void menuItem3_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
		}

		private void AddState()
		{
			
		}
		private void Undo()
		{
		}
		private void Redo()
		{

		}

		/// <summary>
		/// Always returns null here; callers must check for null before using the result.
		/// </summary>
		private DataPoint GetClosestPointInActualCurve(System.Drawing.Point p)
		{
			return null;
		}

		private DataPoint GetClosest(System.Drawing.Point p)
		{
			return null;
		}

		/// <summary>
		/// Always returns 0, so every pair of points measures as equal.
		/// </summary>
		private double GetDistance(DataPoint dp1, DataPoint dp2)
		{
			return 0;
		}

		// Events
		
        protected virtual void OnCurve1Changed()
		{
		}
		/// <summary>
		/// Backing delegate for Curve1Changed; the event's add and remove accessors never touch it.
		/// </summary>
		private System.EventHandler curve1Changed;
		/// <summary>
		/// Subscribing has no effect, because both accessors are empty.
		/// </summary>
		public event System.EventHandler Curve1Changed
		{
			add{;}
			remove{;}
		}

		protected virtual void OnCurve2Changed()
		{
		}
		private System.EventHandler curve2Changed;
		public event System.EventHandler Curve2Changed
		{
			add{;}
			remove{;}
		}
		private void CompressorCurveEditor_KeyDown(object sender, KeyEventArgs e)
		{
			
		}
	}
}
