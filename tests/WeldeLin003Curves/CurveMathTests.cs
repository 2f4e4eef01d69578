/*
 * Checks the static MathCurves helpers without any UI: the smoothed curve through breakpoints,
 * segment slopes, segment angles, axis rotation, and strict X ordering. Double arrays are compared
 * with Assert.Equal, using the private Tol comparer where values only need to agree within 1e-9.
 */
using System;
using WeldeLin.Graphing;
using Xunit;

namespace Tests.WeldeLin003.Curves
{
	public class CurveMathTests
	{
		[Fact]
		public void SoftCurve_BendsThroughTheBreakpoints()
		{
			DataPoint[] breaks = { new DataPoint(-60, -60), new DataPoint(-30, -30), new DataPoint(0, -20) };

			DataPoint[] soft = MathCurves.SoftCurve(breaks, 1.0, 0.0, 100);

			Assert.Equal(13, soft.Length);
			Assert.Equal(-60, soft[0].X, 9);
			Assert.Equal(-60, soft[0].Y, 9);
			for(int i = 0; i < soft.Length; i++)
			{
				// Between the first two breaks the smoothed curve runs under the straight segment;
				// a step of 60/13 never moves it by more than 10.
				if(soft[i].X > -60 && soft[i].X < -30)
					Assert.True(soft[i].Y < soft[i].X);
				if(i > 0)
					Assert.InRange(Math.Abs(soft[i].Y - soft[i - 1].Y), 0.0, 10.0);
			}
		}

		[Fact]
		public void SoftCurve_KneeStaysUnderBothSegments_ForAnyRatio()
		{
			DataPoint[] breaks = { new DataPoint(-60, -60), new DataPoint(-30, -30), new DataPoint(0, -20) };
			foreach(double ratio in new[] { 1.0, 0.25 })
			{
				DataPoint[] soft = null;
				// The call runs on a background thread joined for up to 10 seconds, so a call that
				// never returns fails the test instead of hanging the run.
				System.Threading.Thread call = new System.Threading.Thread(() => soft = MathCurves.SoftCurve(breaks, ratio, 0.0, 100));
				call.IsBackground = true;
				call.Start();
				Assert.True(call.Join(10000));
				// The bound is the lower of the two segment lines: y = x through the first two
				// breaks, and y = -20 + x/3 through (-30, -30) and (0, -20).
				foreach(DataPoint p in soft)
					Assert.True(p.Y <= Math.Min(p.X, -20 + p.X / 3) + 1e-9);
			}
		}

		[Fact]
		public void Slopes_StopAtAVerticalSegment()
		{
			double[] slopes = null;
			DataPoint[] ok = { new DataPoint(0, 0), new DataPoint(2, 1), new DataPoint(3, 4) };
			// Slopes are dy/dx per segment: (1-0)/(2-0) = 0.5 and (4-1)/(3-2) = 3.
			Assert.True(MathCurves.Slopes(ref slopes, ok));
			Assert.Equal(new double[] { 0.5, 3 }, slopes);

			DataPoint[] vertical = { new DataPoint(0, 0), new DataPoint(0, 1), new DataPoint(3, 4) };
			// The first segment has dx 0, so the call returns false, and slopes[1] is 0 rather
			// than the 1 that (4-1)/(3-0) would give.
			Assert.False(MathCurves.Slopes(ref slopes, vertical));
			Assert.Equal(0, slopes[1]);
		}

		[Fact]
		public void AnglesAndAxesRotation()
		{
			DataPoint[] pts = { new DataPoint(0, 0), new DataPoint(1, 1), new DataPoint(1, 2) };

			// Segment (0,0)-(1,1) is 45 degrees from both axes; the vertical segment (1,1)-(1,2)
			// is 90 degrees from the horizon and 0 from the vertical.
			Assert.Equal(new double[] { 45, 90 }, MathCurves.RadiantToDegree(MathCurves.AngleToHorizon(pts)), new Tol());
			Assert.Equal(new double[] { 45, 0 }, MathCurves.RadiantToDegree(MathCurves.AngleToVertical(pts)), new Tol());
			Assert.Equal(Math.PI, MathCurves.DegreeToRadian(new double[] { 180 })[0], 12);

			DataPoint rotated = null;
			// Turning the axes by 90 degrees puts the point (1, 0) at (0, -1) in the new axes.
			MathCurves.AxesRotation(ref rotated, new DataPoint(1, 0), Math.PI / 2);
			Assert.Equal(0, rotated.X, 12);
			Assert.Equal(-1, rotated.Y, 12);
		}

		[Fact]
		public void XOrdering_IsStrict()
		{
			DataPoint[] sorted = { new DataPoint(1, 0), new DataPoint(2, 0), new DataPoint(3, 0) };
			// Equal X values, as in the first two points, count as disorder, and so does the drop
			// from 3 to 2.
			DataPoint[] unsorted = { new DataPoint(1, 0), new DataPoint(1, 5), new DataPoint(3, 0), new DataPoint(2, 0) };

			Assert.True(MathCurves.IsXordered(sorted));
			Assert.False(MathCurves.IsXordered(unsorted));
			Assert.Equal("", MathCurves.XdisorderedToString(sorted, ';'));
			Assert.Equal("1;2", MathCurves.XdisorderedToString(unsorted, ';'));

			double[] deltas = null;
			Assert.False(MathCurves.IsXordered(ref deltas, unsorted));
			// The deltas are the differences of neighbouring X values: 1-1, 3-1 and 2-3.
			Assert.Equal(new double[] { 0, 2, -1 }, deltas);
		}

		private class Tol : System.Collections.Generic.IEqualityComparer<double>
		{
			public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
			/// <summary>
			/// Every value hashes to 0, so hashing never separates values that Equals treats as
			/// equal.
			/// </summary>
			public int GetHashCode(double d) { return 0; }
		}
	}
}
