/*
 * Lets the user edit a curve on the base Graph by dragging its breakpoints with the left mouse
 * button. A left press picks the nearest editable point and snapshots the shape. Each move then
 * clamps the mouse to the axes, shifts points to the right according to SetXMode, moves the
 * matching point in the base list dragpoints and raises Curve1Changed; mouse up ends the drag.
 * Snapshots built by GetState are kept in UndoRedo, where undoindex counts the undone ones, and
 * Undo, Redo and SetState apply them through MoveDataPoint. BreakPoints1 must be set before
 * editing, and the parent must be a RateView.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WeldeLin;
using WeldeLin.Graphing;


namespace WeldeLin.Compressor
{
	public class XFaderCurveEditorSingle : WeldeLin.Graphing.Graph
	{

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Base breakpoint list set through BreakPoints1. The base curve is built from it, and
		/// drags write their counterparts into it through MoveDataPoint. Most methods read it, so
		/// BreakPoints1 must be set before the editor is used.
		/// </summary>
		private System.Collections.ArrayList dragpoints;
		private System.Collections.ArrayList dragpoints2;
		/// <summary>
		/// Undo history of GetState snapshots, oldest first, capped at max_undo entries.
		/// </summary>
		private ArrayList UndoRedo = new ArrayList();
		private Point clickpoint;
		/// <summary>
		/// How many snapshots at the end of UndoRedo hold undone shapes that Redo can bring back; 0
		/// when nothing has been undone.
		/// </summary>
		private int undoindex = 0;

		private bool softknee = false;

		public enum Mode { Lock, Push, None };

		/// <summary>
		/// Lock is the default. Dragging a point sideways moves only the next point to its right in
		/// each list, while Push moves every point to its right. MouseMove treats None the same as
		/// Lock.
		/// </summary>
		private Mode setxmode = Mode.Lock;

		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;

		private Mode setymode = Mode.None;
		/// <summary>
		/// The point being dragged. It is set on a left press and cleared on mouse up, and
		/// MouseMove does nothing while it is null.
		/// </summary>
		private DragPoint lastclickedpoint = null;

	
		public override double XMaximumValue { get{ return base.XMaximumValue;} set { base.XMaximumValue = value;} }
		public override double XMinimumValue { get{ return base.XMinimumValue;} set { base.XMinimumValue = value;} }
		public override double YMinimumValue { get{ return base.YMinimumValue;} set { base.YMinimumValue = value;} }
		public override double YMaximumValue { get{ return base.YMaximumValue;} set { base.YMaximumValue = value;} }
		/// <summary>
		/// Sets the flag on every curve, so DrawCurve picks the soft or hard drawing, then
		/// repaints.
		/// </summary>
		public bool SoftKnee { get{return softknee;} set { softknee = value; foreach(MyCurve c in this.Curves) c.softknee = value; this.Invalidate(); } }
		public XFaderCurveEditorSingle.Mode SetXMode {get{return setxmode;} set{setxmode = value;}}
		public XFaderCurveEditorSingle.Mode SetYMode {get{return setymode;} set{setymode = value;}}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public XFaderCurveEditorSingle()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem3,
																						 this.menuItem5,
																						 this.menuItem6,
																						 this.menuItem7});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "Undo";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "Copy";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "Paste";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// XFaderCurveEditorSingle
			// 
			this.AddMouseWidth = 2F;
			this.ContextMenu = this.contextMenu1;
			this.HorzAxisGradations = 6;
			this.ShowVerticalLines = true;
			this.XMinimumValue = -60;
			this.YMaximumValue = 0;
			this.YMinimumValue = -60;
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CompressorCurveEditor_MouseMove);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CompressorCurveEditor_KeyDown);
			this.Text = "Compressor Curve";
			this.Resize += new System.EventHandler(this.CompressorCurveEditor_Resize);

		}
		#endregion

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			this.Highlight_Closest_Point();
			Graphics g = e.Graphics;
			// Smoothing is set on the shared Graphics object before base.OnPaint draws, so the
			// base drawing uses it.
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;


			base.OnPaint (e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void DrawCurve(MyCurve curve, System.Drawing.Graphics g)
		{
			// Each curve's own softknee flag, kept in step by SoftKnee, decides between the two
			// base drawing routines.
			if(curve.softknee)
				base.DrawCurve(curve,g);
			else
				base.DrawCurveNoSoft(curve,g);
		}

		
	
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CompressorCurveEditor_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left-button drag that started on a point, in editor mode, changes the curve.
			if(e.Button == MouseButtons.Left && lastclickedpoint != null
				&& this.is_editor)
			{
				DataPoint p = new DataPoint() ;
				p.X = ScreenToGraphX(e.X);
				p.Y = ScreenToGraphY(e.Y);
				
				// The mouse position is clamped to the axis ranges. With the XMinimumValue of -60
				// and YMaximumValue of 0 set in InitializeComponent, a position of (-75, 5)
				// becomes (-60, 0).
				double x = p.X, y = p.Y;
				if(p.X < this.XMinimumValue) x = this.XMinimumValue;
				if(p.X > this.XMaximumValue) x = this.XMaximumValue;
				p.X = x;

				if(p.Y < this.YMinimumValue) y = this.YMinimumValue;
				if(p.Y > this.YMaximumValue) y = this.YMaximumValue;
				p.Y = y;

				
				
				
				double deltax = 0;
				bool moved_one = false;
				
				// The active curve as lists of live points. Every unity-knee loop here skips the
				// last four entries of UnitySlopeKnee.
				ActiveCurve dragpoints2 = (this.ChooseActiveCurve(lastclickedpoint.Owner));
				// Points to the right of the dragged point shift by the same X change. Example: a
				// point at -40 dragged to -35 gives a shift of 5. With points at -30 and -20, Push
				// moves them to -25 and -15, while other modes move only -30 to -25 and end the
				// loop by setting i past the end.
				for(int i = 0; i < dragpoints2.UnitySlopeKnee.Count-4; i++)
				{
					DataPoint point = (DataPoint)dragpoints2.UnitySlopeKnee[i];
					if(point.X > lastclickedpoint.DataPoint.X)
					{
						switch(this.setxmode)
						{
							case Mode.Push:
								moved_one = true;
								point.X = point.X + (p.X - lastclickedpoint.DataPoint.X);
								break;

							default:
								moved_one = true;
								point.X = point.X + (p.X - lastclickedpoint.DataPoint.X);
								i = dragpoints2.UnitySlopeKnee.Count ;
								break;
						}
					}

				}

				bool moved_two = false ;
				// Same shift for the compressor-knee list. This loop runs even when the first one
				// moved a point.
				for(int i = 0; i < dragpoints2.CompressorSlopeKnee.Count; i++)
				{
					DataPoint point = (DataPoint) dragpoints2.CompressorSlopeKnee[i] ;
					if(point.X > lastclickedpoint.DataPoint.X)
					{
						switch(this.setxmode)
						{
							case Mode.Push:
								moved_two = true ;
								point.X = point.X + (p.X - lastclickedpoint.DataPoint.X) ;
								break ;

							default:
								moved_two = true ;
								point.X = point.X + (p.X - lastclickedpoint.DataPoint.X) ;
								i = dragpoints2.CompressorSlopeKnee.Count ;
								break ;
						}
					}
				}

				ArrayList lastclickedpoints = null;
				// When both lists moved, the compressor list is the one used below.
				if(moved_two)
				{
					lastclickedpoints = dragpoints2.CompressorSlopeKnee;
				}
				else if(moved_one)
				{
					lastclickedpoints = dragpoints2.UnitySlopeKnee;
				}
		
				// Nothing lay to the right. The owning curve's first entry goes to (p.X,
				// YMinimumValue), its entry at UnitySlopeKnee.Count-4 goes to (XMaximumValue,
				// p.Y), and the base counterpart follows the mouse.
				if(!moved_one && !moved_two)
				{
					lastclickedpoint.Owner.Points[0] = new DataPoint(p.X,this.YMinimumValue);
					lastclickedpoint.Owner.Points[dragpoints2.UnitySlopeKnee.Count-4] = new DataPoint(this.XMaximumValue,p.Y);

					if(lastclickedpoint.BaseObject != null)
						MoveDataPoint((DataPoint)lastclickedpoint.BaseObject, p.X, p.Y);
					
					lastclickedpoint.DataPoint = p;
				}
				else
				{
					{
						// A point lay to the right. The dragged point is rebuilt from a copy of
						// the entry at its index in the list that moved, keeping Index and Owner.
						// That point object is then inserted at the same index, so the list gains
						// one entry for each such move, and the base counterpart moves to the
						// mouse position.
						int i = lastclickedpoint.Index;
						MyCurve owner = lastclickedpoint.Owner;
						DataPoint operableDp = lastclickedpoint.BaseObject as DataPoint;
						if(operableDp != null)
						{
							lastclickedpoint = new DragPoint(new DataPoint(((DataPoint) lastclickedpoints[i]).X,((DataPoint)lastclickedpoints[i]).Y),operableDp);
							lastclickedpoint.Index = i;
							lastclickedpoint.Owner = owner;
						}
						
						lastclickedpoints.Insert(i,(DataPoint) lastclickedpoint.DataPoint);
						MoveDataPoint((DataPoint)lastclickedpoint.BaseObject,p.X,p.Y);
						lastclickedpoint.DataPoint = p;
					}
				}

				// After either branch, the displayed points are replaced by the active curve's
				// full list, the control repaints, and Curve1Changed is raised on every move.
				Points = dragpoints2.AllPoints;
				this.Invalidate();
				OnCurve1Changed();
			}
		}

		

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				// Undo is enabled only when a snapshot not yet undone exists, and Paste only after
				// Copy has filled copy.
				if(UndoRedo.Count - undoindex < 1)
				{
					menuItem3.Enabled = false;
				}
				else
				{
					menuItem3.Enabled = true;
				}
				
				if(copy != null)
					menuItem7.Enabled = true;
				else
					menuItem7.Enabled = false;
			}
			else if(e.Button == MouseButtons.Left && this.is_editor)
			{
				// A drag starts only when the nearest editable point lies within highlight_pixels
				// of the nearest drawn point, measured as a squared distance. With no editable
				// point near the click, dist is MaxValue and nothing is picked.
				clickpoint = new Point(e.X,e.Y);
				DataPoint closest = this.GetClosest(clickpoint);
				DataPoint actualcurvepoint = this.GetClosestPointInActualCurve(clickpoint);
				double dist = closest == null ? double.MaxValue : this.GetDistance(closest,actualcurvepoint);
				ActiveCurve dragpoints2 = this.ChooseActiveCurve(null);
				// Base curve built from dragpoints. Its entries at the same index as the live
				// lists are the counterparts that a drag moves.
				ActiveCurve basecurve = this.CurveToList(this.CurveFromList(this.dragpoints));
				if(dist < this.highlight_pixels)
				{
					for(int i = 0; i < dragpoints2.UnitySlopeKnee.Count-4; i++)
					{
						DataPoint point = (DataPoint) dragpoints2.UnitySlopeKnee[i];
						// Points match by exact coordinate equality with the point GetClosest
						// returned.
						if(point.X == closest.X && point.Y == closest.Y)
						{
							DragPoint dp = new DragPoint(point,(DataPoint) basecurve.UnitySlopeKnee[i]);
							dp.Index = i;
							// Both loops set Owner to the curve of the unity-knee list, including
							// for compressor points.
							dp.Owner = this.CurveFromList(dragpoints2.UnitySlopeKnee);
							dp.MouseDown += new MouseEventHandler(this.dp_MouseDown);
							dp.MouseUp +=new MouseEventHandler(dp_MouseUp);
							
							// The parent must be a RateView, or the cast throws. Its handlers are
							// told when the drag starts and ends.
							dp.MouseDown +=new MouseEventHandler(((WeldeLin.Compressor.RateView)this.Parent).mp_MousePointDraggedStarted);
							dp.MouseUp +=new MouseEventHandler(((WeldeLin.Compressor.RateView)this.Parent).mp_MousePointDraggedReleased);

							draggingpoint = dp;
							lastclickedpoint = draggingpoint;
							i = dragpoints2.UnitySlopeKnee.Count;
						}
					}

					// This loop runs even after a unity match, so a compressor point with the same
					// coordinates replaces it.
					for(int i = 0; i < dragpoints2.CompressorSlopeKnee.Count; i++)
					{
						DataPoint point = (DataPoint) dragpoints2.CompressorSlopeKnee[i];
						if(point.X == closest.X && point.Y == closest.Y)
						{
							DragPoint dp = new DragPoint(point,(DataPoint) basecurve.CompressorSlopeKnee[i]);
							dp.Index = i;
							dp.Owner = this.CurveFromList(dragpoints2.UnitySlopeKnee);
							dp.MouseDown += new MouseEventHandler(this.dp_MouseDown);
							dp.MouseUp +=new MouseEventHandler(dp_MouseUp);
							
							dp.MouseDown +=new MouseEventHandler(((WeldeLin.Compressor.RateView)this.Parent).mp_MousePointDraggedStarted);
							dp.MouseUp +=new MouseEventHandler(((WeldeLin.Compressor.RateView)this.Parent).mp_MousePointDraggedReleased);


							draggingpoint = dp;
							lastclickedpoint = draggingpoint;
							i = dragpoints2.CompressorSlopeKnee.Count;
						}
					}
				}

				// A snapshot is taken so the drag can be undone; MouseMove alters points only
				// after this.
				if(draggingpoint != null)
				{
					this.AddState();
				}
			}

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void dp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && this.is_editor)
			{
				// A snapshot is taken only when no drag is in progress, so a drag already
				// snapshotted by Graph_MouseDown adds no second step.
				if(lastclickedpoint == null) AddState();
				lastclickedpoint = draggingpoint;
				
				ActiveCurve basecurve = this.CurveToList(this.CurveFromList(this.dragpoints));
				ActiveCurve list = CurveToList(((DragPoint) sender).Owner);
				// Builds the base field list. For each live point of the sender's curve (unity
				// points except the last four, then compressor points), it stores that point's
				// index in the base curve; IndexOf gives -1 where no equal entry exists.
				ArrayList newlist = new ArrayList();
				for(int i = 0; i < list.UnitySlopeKnee.Count - 4; i++)
					newlist.Insert(newlist.Count,basecurve.UnitySlopeKnee.IndexOf(list.UnitySlopeKnee[i]));

				for(int i = 0; i < list.CompressorSlopeKnee.Count ; i++)
					newlist.Insert(newlist.Count,basecurve.CompressorSlopeKnee.IndexOf(list.CompressorSlopeKnee[i]));

				// Two entries go in front: a leading 0, then 0 when the owner is the base unity
				// curve or 1 otherwise. Example: on the base curve, two unity points and one
				// compressor point give [0, 0, a, b, c].
				if(((DragPoint)sender).Owner == this.CurveFromList(basecurve.UnitySlopeKnee)) 
					newlist.Insert(0,0);
				else
					newlist.Insert(0,1);
			
				newlist.Insert(0,0);

				this.list = newlist;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void dp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Ends the drag: MouseMove ignores moves until a new point is pressed.
			lastclickedpoint = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void MoveDataPoint(DataPoint dp1, double xValue, double yValue)
		{
			// Coordinates are written before UpdatePoints runs. If anything throws, the message is
			// shown in a message box and the new coordinates stay.
			try
			{
				dp1.X = xValue;
				dp1.Y = yValue;
				UpdatePoints();
			}
			catch(Exception err)
			{				
				MessageBox.Show(err.Message + " error message " );
			}
		}

		public DataPoint[] BreakPoints1
		{
			// Returns a new array holding the same point objects, so changing an element changes
			// the curve.
			get { return dragpoints.ToArray(typeof(DataPoint)) as DataPoint[] ; }
			set 
			{ 
				// Copies the given sequence into a new list (null throws), rebuilds the displayed
				// points and repaints.
				dragpoints = new ArrayList(value); 
				this.Points = UpdatePointsList(dragpoints);
				this.Invalidate();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CompressorCurveEditor_Resize(object sender, System.EventArgs e)
		{
	
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdatePoints()
		{
			// While dragging, the owning curve's first and last entries are reset from copies of
			// the first unity point and the one at Count-4. Only then are the displayed points
			// rebuilt from dragpoints.
			if(lastclickedpoint != null)
			{
				ActiveCurve dragpoints2 = (this.ChooseActiveCurve(lastclickedpoint.Owner));
				lastclickedpoint.Owner.Points[0] = new DataPoint((DataPoint) dragpoints2.UnitySlopeKnee[0]);
				lastclickedpoint.Owner.Points[lastclickedpoint.Owner.Points.Length-1] = new DataPoint((DataPoint) dragpoints2.UnitySlopeKnee[dragpoints2.UnitySlopeKnee.Count - 4]);

			}

			Points = UpdatePointsList(dragpoints);

			this.Invalidate();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			this.Undo();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			ActiveCurve dragpoints2 = this.ChooseActiveCurve(null);
			// copy holds new point objects, so later edits leave it unchanged. A non-null copy
			// enables Paste in the menu.
			this.copy = new ArrayList();
			// Stores copies of the points of each list, unity-knee points first.
			for(int i = 0; i < dragpoints2.UnitySlopeKnee.Count-4; i ++)
			{
				copy.Insert(copy.Count,new DataPoint((DataPoint) dragpoints2.UnitySlopeKnee[i]));
			}

			for(int p = 0; p  < dragpoints2.CompressorSlopeKnee.Count; p++)
			{
				copy.Insert(copy.Count,new DataPoint((DataPoint) dragpoints2.CompressorSlopeKnee[p]));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			// Pasting can be undone; the copied points go back in the order Copy stored them.
			this.AddState();
			ActiveCurve dragpoints2 = this.ChooseActiveCurve(null);
			ArrayList points = new ArrayList();
			// Live points are gathered in the order Copy wrote them, and only as many as both
			// lists hold are moved. Example: three live points and five copied points move the
			// first three.
			for(int i = 0; i < dragpoints2.UnitySlopeKnee.Count-4; i++)
				points.Add(dragpoints2.UnitySlopeKnee[i]);
			points.AddRange(dragpoints2.CompressorSlopeKnee);

			for(int i = 0; i < points.Count && i < copy.Count; i++)
				this.MoveDataPoint((DataPoint) points[i], ((DataPoint) copy[i]).X, ((DataPoint) copy[i]).Y);

			this.Invalidate();
			OnCurve1Changed();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Hashtable GetState()
		{
			ActiveCurve dragpoints2 = this.ChooseActiveCurve(null);
			ActiveCurve basecurve = this.CurveToList(this.CurveFromList(this.dragpoints));
			
			// Keys run 0, 1, 2 and so on across the unity points, except the last four, and then
			// the compressor points. Each value holds a copy of the coordinates, the base
			// counterpart as BaseObject, and its index within its own list. Example: two unity and
			// three compressor points give keys 0–1 and 2–4.
			Hashtable curve = new Hashtable();

			int count = 0;
			for(int i = 0; i < dragpoints2.UnitySlopeKnee.Count-4; i++)
			{
				DataPoint pt = (DataPoint) dragpoints2.UnitySlopeKnee[i];
				
				DragPoint dpx = new DragPoint(new DataPoint(pt.X,pt.Y),this.CurveFromList(dragpoints2.UnitySlopeKnee));
				dpx.BaseObject = basecurve.UnitySlopeKnee[i];
				dpx.Index = i;
				curve[count++] = dpx ;
				
			}

			for(int i = 0; i < dragpoints2.CompressorSlopeKnee.Count; i++)
			{
				DataPoint pt = (DataPoint) dragpoints2.CompressorSlopeKnee[i];
				DragPoint dpx = new DragPoint(new DataPoint(pt.X,pt.Y),this.CurveFromList(dragpoints2.UnitySlopeKnee));
				dpx.BaseObject = basecurve.CompressorSlopeKnee[i];
				dpx.Index = i ;
				curve[count++] = dpx;
			}

			return curve;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddState()
		{
			Hashtable curve = GetState();

			// Pushes onto the end, after dropping the snapshots undone before, which can no longer
			// be redone; past max_undo the oldest snapshot is dropped.
			UndoRedo.RemoveRange(UndoRedo.Count - undoindex, undoindex);
			// Example: with five snapshots and undoindex 2, the last two are removed, undoindex
			// resets to 0, and adding the new snapshot leaves four.
			undoindex = 0;
			UndoRedo.Insert(UndoRedo.Count, curve);

			if(UndoRedo.Count > this.max_undo)
			{
				UndoRedo.RemoveAt(0);
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Undo()
		{
			// With more than one snapshot not yet undone, RemoveState is called first.
			if(undoindex < UndoRedo.Count - 1)
			{
				this.RemoveState();
			}

			if(undoindex < UndoRedo.Count)
			{
				// The snapshot is read from the end offset by undoindex and swapped for the current
				// shape, so Redo can bring that back.
				Hashtable curve = (Hashtable) UndoRedo[UndoRedo.Count-undoindex-1];
				// Example: with four snapshots and undoindex 1, the one at index 2 is applied and
				// undoindex becomes 2.
				UndoRedo[UndoRedo.Count-undoindex-1] = GetState();
				undoindex++;
				SetState(curve);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetState(Hashtable curve)
		{
			// Keys must follow the same unity-then-compressor order that GetState writes.
			{
				// Both branches pick the same active curve.
				ActiveCurve dragpoints2 = (undoindex == 0) ? this.ChooseActiveCurve(null) : this.ChooseActiveCurve(null);
				for(int i = 0; i < dragpoints2.UnitySlopeKnee.Count-4; i++)
				{
					// Live points take the snapshot coordinates, and MoveDataPoint moves the base
					// counterparts too, so both lists match the snapshot. A snapshot taken with
					// fewer points leaves a key missing, and dp is then null.
					DragPoint dp = (DragPoint) curve[i];					
					DataPoint dp2 = (DataPoint) dragpoints2.UnitySlopeKnee[i];
					dp2.X = dp.DataPoint.X;
					dp2.Y = dp.DataPoint.Y;
					this.MoveDataPoint((DataPoint)dp.BaseObject,dp2.X,dp2.Y);
				}

				for(int i = 0; i < dragpoints2.CompressorSlopeKnee.Count; i++)
				{
					// Compressor entries start after the unity entries, at offset
					// UnitySlopeKnee.Count-4.
					DragPoint dp = (DragPoint) curve[i+dragpoints2.UnitySlopeKnee.Count-4];
					DataPoint dp2 = (DataPoint) dragpoints2.CompressorSlopeKnee[i];
					dp2.X = dp.DataPoint.X;
					dp2.Y = dp.DataPoint.Y;
					this.MoveDataPoint((DataPoint) dp.BaseObject,dp2.X,dp2.Y) ;
				}

				this.Points = this.UpdatePointsList(this.dragpoints);

				

				this.Invalidate();
				OnCurve1Changed();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Redo()
		{
			// Steps back toward the end of the list. Example: with four snapshots and undoindex 2,
			// undoindex becomes 1 and the snapshot at index 2 is swapped in, reversing the Undo
			// example above.
			if(undoindex > 0)
			{
				undoindex--;
				Hashtable curve = (Hashtable) UndoRedo[UndoRedo.Count-undoindex-1];
				UndoRedo[UndoRedo.Count-undoindex-1] = GetState();
				SetState(curve);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DataPoint GetClosestPointInActualCurve(System.Drawing.Point p)
		{
			// The point of the drawn curve nearest to p, in the same squared graph units as
			// GetDistance.
			DataPoint closest = null;
			DataPoint at = this.ScreenToGraphXY(p.X,p.Y);
			// Ties keep the earlier point; with no points the result is null.
			foreach(DataPoint point in this.Points)
			{
				if(closest == null || this.GetDistance(at,point) < this.GetDistance(at,closest))
					closest = point;
			}
			return closest;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DataPoint GetClosest(System.Drawing.Point p)
		{
			DataPoint closest = null;
			ActiveCurve dragpoints2 = this.ChooseActiveCurve(null);
			ActiveCurve basecurve = this.CurveToList(this.CurveFromList(this.dragpoints));
			// Each editable point is tested with two squared distances: dist1 from its base
			// counterpart, and dist2 from the click in graph units.
			for(int i = 0; i < dragpoints2.UnitySlopeKnee.Count-4; i++)
			{
				DataPoint dp1 = (DataPoint) dragpoints2.UnitySlopeKnee[i];
				DataPoint dp2 = ((DataPoint) basecurve.UnitySlopeKnee[i]);
				double dist1 = this.GetDistance(dp1,dp2);
				double dist2 = this.GetDistance(this.ScreenToGraphXY(p.X,p.Y),dp1);
				// Near the click and near its base position: the point becomes the highlight and
				// the result, and the scan of this list stops.
				if(dist2 < this.highlight_pixels && dist1 < this.highlight_pixels)
				{
					this.highlight = new DragPoint(dp1,(DataPoint) basecurve.UnitySlopeKnee[i]);
					closest = dp1;
					i = dragpoints2.UnitySlopeKnee.Count;
				}
				else if(dist2 < this.highlight_pixels && dist1 > this.highlight_pixels)
				{
					// Near the click but moved away from its base position: the point becomes the
					// result, but scanning goes on and a later match replaces it. A dist1 exactly
					// equal to highlight_pixels fits neither case.
					closest = dp1;
				}
			}

			// The compressor list is scanned even after a match above and can override the result.
			for(int i = 0; i < dragpoints2.CompressorSlopeKnee.Count; i++)
			{
				DataPoint dp1 = (DataPoint) dragpoints2.CompressorSlopeKnee[i];
				DataPoint dp2 = ((DataPoint) basecurve.CompressorSlopeKnee[i]);
				double dist1 = this.GetDistance(dp1,dp2);
				double dist2 = this.GetDistance(this.ScreenToGraphXY(p.X,p.Y),dp1);
				if(dist2 < this.highlight_pixels && dist1 < this.highlight_pixels)
				{
					this.highlight = new DragPoint(dp1,(DataPoint) basecurve.CompressorSlopeKnee[i]);
					closest = dp1;
					i = dragpoints2.CompressorSlopeKnee.Count;
				}
				else if(dist2 < this.highlight_pixels && dist1 > this.highlight_pixels)
				{
					closest = dp1;
				}
			}
	
			return closest;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private double GetDistance(DataPoint dp1, DataPoint dp2)
		{
			// Squared distance with no square root, compared directly with highlight_pixels; (0,0)
			// to (3,4) gives 25.
			double dist = 0;
			dist = (dp1.X - dp2.X)*(dp1.X - dp2.X) + (dp1.Y - dp2.Y)*(dp1.Y - dp2.Y);			
			return dist;
		}
		
		public event System.EventHandler Curve1Changed;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCurve1Changed()
		{
			if(this.Curve1Changed != null)
				this.Curve1Changed(this,new System.EventArgs());
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CompressorCurveEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+Z undoes, Ctrl+Y redoes.
			if(e.Control && e.KeyCode == Keys.Z)
				this.Undo();
			else if(e.Control && e.KeyCode == Keys.Y)
				this.Redo();
		}
}
}
