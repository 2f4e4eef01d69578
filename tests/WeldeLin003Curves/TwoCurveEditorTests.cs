/*
 * Checks the two-curve crossfader editor form. Both breakpoint sets become two curves, and
 * dragging a point that belongs only to the second curve changes only BreakPoints2 and raises only
 * Curve2Changed. Ctrl+Z then puts the points back.
 */
using System;
using System.Windows.Forms;
using WeldeLin.Compressor;
using WeldeLin.Graphing;
using Xunit;

namespace Tests.WeldeLin003.Curves
{
	[Collection("WeldeLin003Curves UI")]
	public class TwoCurveEditorTests
	{
		[Fact]
		public void FormShowsBothCurves_DraggingAPointOfTheSecondReportsCurve2AndUndoes()
		{
			using (XFaderCurveEditorForm form = new XFaderCurveEditorForm())
			{
				form.Show();
				XFaderCurveEditor editor = form.CurveEditor;
				Assert.IsType<RateView>(editor.Parent);
				editor.BreakPoints1 = new DataPoint[] { new DataPoint(-60, -60), new DataPoint(0, 0) };
				editor.BreakPoints2 = new DataPoint[] { new DataPoint(-60, 0), new DataPoint(-30, -20), new DataPoint(0, -60) };
				Assert.Equal(2, editor.Curves.Count);
				int changed1 = 0, changed2 = 0;
				editor.Curve1Changed += delegate { changed1++; };
				editor.Curve2Changed += delegate { changed2++; };

				// (-30, -20) lies on curve 2 only; at that x, curve 1 runs through (-30, -30).
				int x1 = UiDriver.Px(editor, -30), y1 = UiDriver.Py(editor, -20);
				int x2 = UiDriver.Px(editor, -40), y2 = UiDriver.Py(editor, -10);
				UiDriver.Drag(editor, x1, y1, x2, y2);

				DataPoint moved = editor.BreakPoints2[1];
				Assert.Equal(editor.ScreenToGraphX(x2), moved.X, 6);
				Assert.Equal(editor.ScreenToGraphY(y2), moved.Y, 6);
				// The next point keeps the gap of 30 it had to the dragged point.
				Assert.Equal(moved.X + 30, editor.BreakPoints2[2].X, 6);
				Assert.Equal(0, changed1);
				Assert.True(changed2 > 0);

				UiDriver.Key(editor, Keys.Control | Keys.Z);
				// Undo restores the stored values, so they match to nine decimals with no pixel
				// rounding.
				Assert.Equal(-30, editor.BreakPoints2[1].X, 9);
				Assert.Equal(-20, editor.BreakPoints2[1].Y, 9);
				Assert.Equal(0, editor.BreakPoints2[2].X, 9);
			}
		}
	}
}
