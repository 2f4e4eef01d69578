/*
 * Drives the single-curve crossfader editor on its own form with simulated mouse and key input,
 * then checks the breakpoint array it exposes after drags, undo, redo, copy, paste and the two X
 * modes. xUnit builds a new instance for each test, so every test gets a freshly shown form, which
 * Dispose releases. The helpers turn flat x, y lists into DataPoint arrays, map graph coordinates
 * to pixels through UiDriver, and compare points to six decimal places.
 */
using System;
using System.Windows.Forms;
using WeldeLin.Compressor;
using WeldeLin.Graphing;
using Xunit;

namespace Tests.WeldeLin003.Curves
{
	/// <summary>
	/// This collection name is shared with the other UI test classes, so xUnit never runs them in
	/// parallel with each other.
	/// </summary>
	[Collection("WeldeLin003Curves UI")]
	public class CurveEditorTests : IDisposable
	{
		private XFaderCurveEditorFormSingle form;
		private XFaderCurveEditorSingle editor;

		public CurveEditorTests()
		{
			form = new XFaderCurveEditorFormSingle();
			// The form is shown before the editor is read, so the editor is Visible and has a real
			// size, which the first test checks.
			form.Show();
			editor = form.CurveEditor;
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private void SetPoints(params double[] xy)
		{
			// Values are taken in x, y pairs: (-60, -60, -30, -30, 0, -20) gives three points, and
			// an odd trailing value is dropped by the integer division.
			DataPoint[] pts = new DataPoint[xy.Length / 2];
			for(int i = 0; i < pts.Length; i++)
				pts[i] = new DataPoint(xy[2 * i], xy[2 * i + 1]);
			editor.BreakPoints1 = pts;
		}

		private int Px(double x)
		{
			return UiDriver.Px(editor, x);
		}

		private int Py(double y)
		{
			return UiDriver.Py(editor, y);
		}

		private void DragPoint(double x1, double y1, double x2, double y2)
		{
			UiDriver.Drag(editor, Px(x1), Py(y1), Px(x2), Py(y2));
		}

		private void AssertPoints(params double[] xy)
		{
			DataPoint[] pts = editor.BreakPoints1;
			// The count is checked first, so a drag that adds or drops a point fails here before
			// any coordinate is compared.
			Assert.Equal(xy.Length / 2, pts.Length);
			for(int i = 0; i < pts.Length; i++)
			{
				Assert.Equal(xy[2 * i], pts[i].X, 6);
				Assert.Equal(xy[2 * i + 1], pts[i].Y, 6);
			}
		}

		[Fact]
		public void FormShowsEditor_DraggingAPointMovesAndReportsIt()
		{
			Assert.True(editor.Visible && editor.Width > 0 && editor.Height > 0);
			RateView view = Assert.IsType<RateView>(editor.Parent);
			SetPoints(-60, -60, -30, -30, 0, -20);
			// A paint that throws leaves the control disposed.
			form.Refresh();
			Assert.False(editor.IsDisposed);
			int changed = 0;
			editor.Curve1Changed += delegate { changed++; };
			object released = null;
			view.PointReleased += delegate(object s, MouseEventArgs e) { released = s; };

			// Pressing on the middle point (-30, -30) makes it the dragged point until the button
			// goes up.
			UiDriver.Mouse(editor, "Down", MouseButtons.Left, Px(-30), Py(-30));
			Assert.NotNull(view.DraggedPoint);
			UiDriver.Mouse(editor, "Move", MouseButtons.Left, Px(-40), Py(-25));
			UiDriver.Mouse(editor, "Up", MouseButtons.Left, Px(-40), Py(-25));

			DataPoint moved = editor.BreakPoints1[1];
			// The expected position is the release pixel turned back into graph units rather than
			// (-40, -25), because the target is rounded to a whole pixel.
			Assert.Equal(editor.ScreenToGraphX(Px(-40)), moved.X, 6);
			Assert.Equal(editor.ScreenToGraphY(Py(-25)), moved.Y, 6);
			Assert.True(changed > 0);
			Assert.IsType<DragPoint>(released);
			Assert.Null(view.DraggedPoint);
		}

		[Fact]
		public void UndoRestoresTheShapeBeforeTheDrag_RedoBringsTheDragBack()
		{
			SetPoints(-60, -60, -30, -30, 0, -20);
			DragPoint(-30, -30, -40, -25);
			DataPoint[] dragged = editor.BreakPoints1;
			// In the default lock mode, dragging point 1 also moves point 2, so both new X values
			// are kept for the redo check.
			double x1 = dragged[1].X, y1 = dragged[1].Y, x2 = dragged[2].X;

			UiDriver.Key(editor, Keys.Control | Keys.Z);
			AssertPoints(-60, -60, -30, -30, 0, -20);

			UiDriver.Key(editor, Keys.Control | Keys.Y);
			AssertPoints(-60, -60, x1, y1, x2, -20);

			UiDriver.Key(editor, Keys.Control | Keys.Z);
			// A second undo after the first leaves the shape from before the drag in place.
			UiDriver.Key(editor, Keys.Control | Keys.Z);
			AssertPoints(-60, -60, -30, -30, 0, -20);
		}

		[Fact]
		public void PasteRestoresTheCopiedShape_AndCanBeUndone()
		{
			SetPoints(-60, -60, -30, -30, 0, -20);
			// Menu item 2 is used as copy and item 3 as paste, so this test depends on that menu
			// order.
			editor.ContextMenu.MenuItems[2].PerformClick();
			DragPoint(-30, -30, -40, -25);
			DataPoint[] dragged = editor.BreakPoints1;
			double x1 = dragged[1].X, y1 = dragged[1].Y, x2 = dragged[2].X;

			editor.ContextMenu.MenuItems[3].PerformClick();
			AssertPoints(-60, -60, -30, -30, 0, -20);

			UiDriver.Key(editor, Keys.Control | Keys.Z);
			AssertPoints(-60, -60, x1, y1, x2, -20);
		}

		[Fact]
		public void LockShiftsTheNextPointOnly_PushShiftsAllPointsToTheRight()
		{
			SetPoints(-60, -60, -40, -40, -20, -25, 0, -20);
			DragPoint(-40, -40, -45, -40);
			// delta is the X move the drag really made, about -5 once the release pixel is mapped
			// back; in lock mode point 2 moves by delta and the last point stays at 0.
			double delta = editor.ScreenToGraphX(Px(-45)) + 40;
			AssertPoints(-60, -60, -40 + delta, editor.ScreenToGraphY(Py(-40)), -20 + delta, -25, 0, -20);

			SetPoints(-60, -60, -40, -40, -20, -25, 0, -20);
			editor.SetXMode = XFaderCurveEditorSingle.Mode.Push;
			DragPoint(-40, -40, -45, -40);
			// Push mode shifts every point after the dragged one, so the last point goes from 0 to
			// delta.
			AssertPoints(-60, -60, -40 + delta, editor.ScreenToGraphY(Py(-40)), -20 + delta, -25, delta, -20);
		}

		[Fact]
		public void LockDragInSteps_ShiftsTheNextPointByTheDrag_ReleaseLetsThePointGo()
		{
			SetPoints(-60, -60, -40, -40, -20, -25, 0, -20);
			UiDriver.Mouse(editor, "Down", MouseButtons.Left, Px(-40), Py(-40));
			UiDriver.Mouse(editor, "Move", MouseButtons.Left, Px(-42), Py(-40));
			UiDriver.Mouse(editor, "Move", MouseButtons.Left, Px(-45), Py(-40));
			UiDriver.Mouse(editor, "Up", MouseButtons.Left, Px(-45), Py(-40));
			double x = editor.ScreenToGraphX(Px(-45)), y = editor.ScreenToGraphY(Py(-40));
			// The two steps of about -2 and -3 add up, and the next point keeps its 20 gap from
			// the dragged one.
			AssertPoints(-60, -60, x, y, x + 20, -25, 0, -20);

			DragPoint(-50, -5, -55, -10);
			// The press at (-50, -5) is away from every point, so after the earlier release
			// nothing is held and the shape stays.
			AssertPoints(-60, -60, x, y, x + 20, -25, 0, -20);
		}

		[Fact]
		public void PressAwayFromThePoints_DragsNothing()
		{
			SetPoints(-60, -60, -30, -30, 0, -20);
			RateView view = (RateView)editor.Parent;

			UiDriver.Mouse(editor, "Down", MouseButtons.Left, Px(-50), Py(-5));
			Assert.Null(view.DraggedPoint);
			UiDriver.Mouse(editor, "Move", MouseButtons.Left, Px(-45), Py(-10));
			UiDriver.Mouse(editor, "Up", MouseButtons.Left, Px(-45), Py(-10));

			AssertPoints(-60, -60, -30, -30, 0, -20);
		}
	}
}
