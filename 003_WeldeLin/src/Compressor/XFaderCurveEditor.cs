/*
 * Edits two crossfader curves drawn together on one graph. A left press grabs a break point of
 * either curve near the pointer, and mouse moves drag it within the axis range. Each change
 * rebuilds both drawn curves and raises the changed event of the curve that moved. Both
 * break-point lists are snapshotted into a bounded undo stack before each grab and each paste, and
 * the context menu and keyboard walk that stack. The control must sit inside a RateView, which
 * receives the drag start and end.
 */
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
		/// Component container for the editor.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Break points of the first curve. Its drawn Points are rebuilt from this list, so edits
		/// go here and not to the curve.
		/// </summary>
		ArrayList dragpoints;
		ArrayList dragpoints2;
		/// <summary>
		/// Each entry is a flat list from GetState; the oldest entry comes first.
		/// </summary>
		ArrayList UndoRedo;
		System.Drawing.Point clickpoint;
		/// <summary>
		/// Number of snapshots at the end of UndoRedo that are undone and can be redone; it is
		/// reset to 0 by every AddState.
		/// </summary>
		int undoindex;
		bool softknee;

		/// <summary>
		/// In the drag only Push differs; Lock and None both shift just one point.
		/// </summary>
		Mode setxmode;
		Mode setymode;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;

		/// <summary>
		/// Break point being dragged. Its MouseDown sets it and its MouseUp clears it; while it is
		/// null, MouseMove changes nothing.
		/// </summary>
		WeldeLin.Graphing.DragPoint lastclickedpoint;

		public override double XMaximumValue
		{
			get{return base.XMaximumValue;}
			set {base.XMaximumValue = value;}

		}

		public override double XMinimumValue
		{
			get {return base.XMinimumValue;}
			set {base.XMinimumValue = value;}
		}

		public override double YMinimumValue
		{
			get {return base.YMinimumValue;}
			set {base.YMinimumValue = value;}
		}

		public override double YMaximumValue
		{
			get {return base.YMaximumValue;}
			set {base.YMaximumValue = value;}
		}

		public bool SoftKnee
		{
			get { return softknee;}
			// Copies the flag into each curve present now and repaints; DrawCurve reads the
			// per-curve flag.
			set {softknee = value; foreach(MyCurve c in this.Curves) c.softknee = value; this.Invalidate();}
		}

		public enum Mode
		{
			Lock,
			Push,
			None
		}

		public Mode SetXMode
		{
			get {return setxmode;}
			set {setxmode = value;}
		}
		public Mode SetYMode
		{
			get {return setymode;}
			set {setymode = value;}
		}

		/// <summary>
		/// The second curve, drawn with the first (the active one) in Curves.
		/// </summary>
		private MyCurve curve2;

		public XFaderCurveEditor()
		{
			InitializeComponent();
			UndoRedo = new ArrayList();
			dragpoints = new ArrayList();
			dragpoints2 = new ArrayList();
			// Appended after the base's first curve, which UpdatePoints and the mouse-down code
			// address as Curves[0].
			curve2 = new MyCurve("Curve2", new PointCollection());
			curve2.CurveColor = Color.Green;
			this.Curves.Add(curve2);
		}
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem3,
																						 this.menuItem5,
																						 this.menuItem6,
																						 this.menuItem7});
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "Undo";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "Copy";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "Paste";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			this.AddMouseWidth = 2F;
			this.ContextMenu = this.contextMenu1;
			this.HorzAxisGradations = 6;
			this.ShowVerticalLines = true;
			this.XMinimumValue = -60;
			this.YMaximumValue = 0;
			this.YMinimumValue = -60;
			this.Text = "Crossfader Curves";
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CompressorCurveEditor_MouseMove);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CompressorCurveEditor_KeyDown);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Set before the base paint so that what the base draws is antialiased.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			base.OnPaint(e);
		}

		protected override void DrawCurve(MyCurve curve, Graphics g)
		{
			// Chooses between the base's two drawing routines by the curve's own flag, which
			// SoftKnee sets.
			if(curve.softknee)
				base.DrawCurve(curve,g);
			else
				base.DrawCurveNoSoft(curve,g);
		}
		/// <summary>
		/// The break-point list of the curve a drag point belongs to.
		/// </summary>
		private ArrayList ListOf(DragPoint dp)
		{
			return dp.Owner == curve2 ? dragpoints2 : dragpoints;
		}

		private void CompressorCurveEditor_MouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && lastclickedpoint != null && this.is_editor)
			{
				// The pointer is clamped to the axis range.
				double x = Math.Min(Math.Max(ScreenToGraphX(e.X), this.XMinimumValue), this.XMaximumValue);
				double y = Math.Min(Math.Max(ScreenToGraphY(e.Y), this.YMinimumValue), this.YMaximumValue);
				// Kept as a reference, so the loop below still sees the point's old X.
				DataPoint dragged = lastclickedpoint.DataPoint;

				// Push shifts every point right of the dragged one by the same X step, Lock and
				// None only the first of them.
				foreach(DataPoint point in ListOf(lastclickedpoint))
				{
					if(point.X > dragged.X)
					{
						// The step uses dragged.X before MoveDataPoint changes it. Dragging from
						// -30 to -25 moves points at -20 and -10 to -15 and -5 with Push, but only
						// the first one met in list order with Lock or None.
						point.X = point.X + (x - dragged.X);
						if(this.setxmode != Mode.Push)
							break;
					}
				}

				// Rebuilds both drawn curves and repaints; only the owner's changed event is
				// raised afterwards.
				MoveDataPoint(dragged, x, y);
				if(lastclickedpoint.Owner == curve2)
					OnCurve2Changed();
				else
					OnCurve1Changed();
			}
		}

		protected override void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				// Undo is offered while a snapshot that is not undone remains: Count 3 with
				// undoindex 3 disables it. Paste needs an earlier Copy.
				menuItem3.Enabled = UndoRedo.Count - undoindex >= 1;
				menuItem7.Enabled = copy != null;
			}
			else if(e.Button == MouseButtons.Left && this.is_editor)
			{
				clickpoint = new Point(e.X,e.Y);
				DataPoint closest = this.GetClosest(clickpoint);
				DataPoint actualcurvepoint = this.GetClosestPointInActualCurve(clickpoint);
				// With no break point in range the distance stays MaxValue and no drag starts;
				// otherwise the grabbed point must also lie near the nearest drawn curve point,
				// both measured by GetDistance.
				double dist = closest == null ? double.MaxValue : this.GetDistance(closest,actualcurvepoint);
				if(dist < this.highlight_pixels)
				{
					// The owner decides which list ListOf searches and which changed event the
					// drag raises.
					MyCurve owner = dragpoints2.Contains(closest) ? curve2 : this.Curves[0];
					this.ChooseActiveCurve(owner);
					DragPoint dp = new DragPoint(closest, owner);
					dp.BaseObject = closest;
					// Position in the owner's list, or -1 if IndexOf does not find it.
					dp.Index = ListOf(dp).IndexOf(closest);
					dp.MouseDown += new MouseEventHandler(this.dp_MouseDown);
					dp.MouseUp += new MouseEventHandler(this.dp_MouseUp);
					// As in XFaderCurveEditorSingle, the parent is a RateView.
					dp.MouseDown += new MouseEventHandler(((WeldeLin.Compressor.RateView)this.Parent).mp_MousePointDraggedStarted);
					dp.MouseUp += new MouseEventHandler(((WeldeLin.Compressor.RateView)this.Parent).mp_MousePointDraggedReleased);

					draggingpoint = dp;
					// The snapshot is taken before the drag changes anything.
					this.AddState();
				}
			}
		}

		/// <summary>
		/// Runs when the DragPoint reports its press; only after this does MouseMove start moving
		/// the point.
		/// </summary>
		private void dp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && this.is_editor)
				lastclickedpoint = (DragPoint) sender;
		}

		private void dp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lastclickedpoint = null;
		}
		private void MoveDataPoint(DataPoint dp1,double xValue, double yValue)
		{
			dp1.X = xValue;
			dp1.Y = yValue;
			UpdatePoints();
		}
		public DataPoint[] BreakPoints1
		{
			set 
			{
				// The new ArrayList holds the given DataPoint objects themselves, so later drags
				// change those objects.
				dragpoints = new ArrayList(value);
				this.Points = UpdatePointsList(dragpoints);
				this.Invalidate();
			}
			get 
			{
				return dragpoints.ToArray(typeof(DataPoint)) as DataPoint[];
			}

		}

		public DataPoint[] BreakPoints2
		{
			set 
			{
				dragpoints2 = new ArrayList(value);
				curve2.Points = UpdatePointsList(dragpoints2);
				this.Invalidate();
			}
			get 
			{
				return dragpoints2.ToArray(typeof(DataPoint)) as DataPoint[];
			}

		}

		private void CompressorCurveEditor_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Both drawn curves are rebuilt whichever list changed.
		/// </summary>
		private void UpdatePoints()
		{
			this.Curves[0].Points = UpdatePointsList(dragpoints);
			curve2.Points = UpdatePointsList(dragpoints2);
			this.Invalidate();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
		}

        private void menuItem3_Click(object sender, System.EventArgs e)
		{
			this.Undo();
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			// A deep copy, so later drags do not change what Paste restores.
			this.copy = GetState();
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			// The snapshot is taken first so that the paste itself can be undone.
			this.AddState();
			SetState(copy);
		}

		/// <summary>
		/// Copies of the points of the first curve, then of the second.
		/// </summary>
		private ArrayList GetState()
		{
			ArrayList state = new ArrayList();
			foreach(DataPoint point in dragpoints)
				state.Add(new DataPoint(point));
			foreach(DataPoint point in dragpoints2)
				state.Add(new DataPoint(point));
			return state;
		}

		private void SetState(ArrayList state)
		{
			// Values are read by position. The first dragpoints.Count entries go to the first
			// curve and the rest to the second, so state must hold at least as many entries as
			// both lists together, or the indexer throws ArgumentOutOfRangeException. Existing
			// DataPoint objects are updated in place, so the lists and any DragPoint keep their
			// references.
			int count = 0;
			foreach(DataPoint point in dragpoints)
			{
				point.X = ((DataPoint) state[count]).X;
				point.Y = ((DataPoint) state[count++]).Y;
			}
			foreach(DataPoint point in dragpoints2)
			{
				point.X = ((DataPoint) state[count]).X;
				point.Y = ((DataPoint) state[count++]).Y;
			}
			UpdatePoints();
			// Both events are raised because either curve may have changed.
			OnCurve1Changed();
			OnCurve2Changed();
		}

		/// <summary>
		/// Snapshots are stacked with the newest last; undoindex counts those undone, which
		/// AddState drops. Undo and Redo swap a snapshot with the current shape.
		/// </summary>
		private void AddState()
		{
			// Drops the undone tail. With Count 5 and undoindex 2, entries 3 and 4 go, and the new
			// snapshot becomes entry 3.
			UndoRedo.RemoveRange(UndoRedo.Count - undoindex, undoindex);
			undoindex = 0;
			UndoRedo.Add(GetState());
			// When the stack is over max_undo, the oldest snapshot is discarded.
			if(UndoRedo.Count > this.max_undo)
				UndoRedo.RemoveAt(0);
		}
		private void Undo()
		{
			if(undoindex < UndoRedo.Count)
			{
				// Swap. With Count 3 and undoindex 0, entry 2 is applied and replaced by the
				// current shape, so Redo can bring that shape back from the same slot.
				ArrayList state = (ArrayList) UndoRedo[UndoRedo.Count-undoindex-1];
				UndoRedo[UndoRedo.Count-undoindex-1] = GetState();
				undoindex++;
				SetState(state);
			}
		}
		private void Redo()
		{
			if(undoindex > 0)
			{
				// Decremented first so that it addresses the slot the last Undo wrote.
				undoindex--;
				ArrayList state = (ArrayList) UndoRedo[UndoRedo.Count-undoindex-1];
				UndoRedo[UndoRedo.Count-undoindex-1] = GetState();
				SetState(state);
			}
		}

		/// <summary>
		/// The point of either drawn curve nearest to p.
		/// </summary>
		private DataPoint GetClosestPointInActualCurve(System.Drawing.Point p)
		{
			DataPoint closest = null;
			// The pointer is converted to graph units, the units the curve points use.
			DataPoint at = this.ScreenToGraphXY(p.X,p.Y);
			// Scans every drawn point of each curve; the result stays null when no curve has
			// points.
			foreach(MyCurve curve in this.Curves)
				foreach(DataPoint point in curve.Points)
					if(closest == null || GetDistance(at,point) < GetDistance(at,closest))
						closest = point;
			return closest;
		}

		/// <summary>
		/// The break point of either curve nearest to p within highlight_pixels, or null; it also
		/// becomes the highlight.
		/// </summary>
		private DataPoint GetClosest(System.Drawing.Point p)
		{
			DataPoint closest = null;
			DataPoint at = this.ScreenToGraphXY(p.X,p.Y);
			ArrayList points = new ArrayList(dragpoints);
			points.AddRange(dragpoints2);
			foreach(DataPoint point in points)
				if(GetDistance(at,point) < this.highlight_pixels && (closest == null || GetDistance(at,point) < GetDistance(at,closest)))
					closest = point;
			// The highlight is cleared when nothing is in range.
			this.highlight = closest == null ? null : new DragPoint(closest, closest);
			return closest;
		}

		/// <summary>
		/// Squared distance, as in XFaderCurveEditorSingle.
		/// </summary>
		private double GetDistance(DataPoint dp1, DataPoint dp2)
		{
			return (dp1.X - dp2.X)*(dp1.X - dp2.X) + (dp1.Y - dp2.Y)*(dp1.Y - dp2.Y);
		}

		// Events
		
        protected virtual void OnCurve1Changed()
		{
			// Raised after drags on the first curve and after each SetState, which covers undo,
			// redo and paste.
			if(curve1Changed != null)
				curve1Changed(this, new System.EventArgs());
		}
		private System.EventHandler curve1Changed;
		public event System.EventHandler Curve1Changed
		{
			add{curve1Changed += value;}
			remove{curve1Changed -= value;}
		}

		protected virtual void OnCurve2Changed()
		{
			if(curve2Changed != null)
				curve2Changed(this, new System.EventArgs());
		}
		private System.EventHandler curve2Changed;
		public event System.EventHandler Curve2Changed
		{
			add{curve2Changed += value;}
			remove{curve2Changed -= value;}
		}
		private void CompressorCurveEditor_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Z undoes, Ctrl+Y redoes.
			if(e.Control && e.KeyCode == Keys.Z)
				this.Undo();
			else if(e.Control && e.KeyCode == Keys.Y)
				this.Redo();
		}
	}
}
