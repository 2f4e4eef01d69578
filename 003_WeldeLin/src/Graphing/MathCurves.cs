/*
 * Turns a polyline of break points into a softened, evenly sampled curve, and supplies small
 * helpers for DataPoint arrays. SoftCurve first builds one Knee per break point with Knee.Init,
 * which fits a parabola round each interior corner. It then walks x from the first break point's X
 * in equal steps, taking y from the first knee whose arc covers x and otherwise from the straight
 * segment around x. The other static methods compute slopes, segment angles, degree and radian
 * conversions, axis rotations, joined X or Y text and checks that X increases.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace WeldeLin.Graphing
{
	public class MathCurves
	{
#region Methods
		/*	*********	*************	*********	SoftCurve	********************	*****************	*	*	*	
							input breakpoints, output soft points, with n-Arcs domination on the delta angle per breakpoint ( deltaXRatio ),
							return the softened curve 
		***********************************************************************************************	*	*	*	*	*/
		static public DataPoint[] SoftCurve( DataPoint[] breakPoints, double deltaXratio, 
			double tension, int softCurveLength ) {

			double x;
			int num;
			DataPoint[] points;
			MathCurves.Knee[] knees;

			num = breakPoints.Length;
			knees = new MathCurves.Knee[num];
						
			// Init runs for every index; for the last one it returns without writing, so that slot
			// keeps a default Knee.
			for( int i = 0; i < num; i++ )
				MathCurves.Knee.Init( breakPoints, i, ref knees, deltaXratio, tension );
	
			// With softCurveLength 100 the curve takes 13 steps; 200 takes 26.
			int numIterat = 13;
			int iterat;
			double numSegmentRatio = softCurveLength / 100.0;
			double xMax = breakPoints[num-1].X;
			double xMin = breakPoints[0].X;

			// With softCurveLength 150 the ratio is 1.5, so iterat becomes (int)19.5 = 19.
			iterat = (int)(numSegmentRatio * numIterat);

			double dx = 0;
			bool repeat;

			do
			{
				repeat = false;
				x = xMin;
				// The post-increment means dx uses the current iterat. Example: x from 0 to 13
				// with iterat 13 gives dx 1 and count 13, so samples fall at 0 through 12,
				// stopping short of xMax.
				dx = (xMax - xMin)/iterat++;	//increase accuracy
				int i2, count = (int)((xMax - xMin)/dx);	//recalc length
				points = new DataPoint[count];
			
				for( int i = 0; i < count; i++){
					double y;
					i2 = 0;
					// Takes the first knee whose arc covers x; outside all arcs x lies on the
					// segment between the breakpoints around it.
					while( !knees[i2++].Yinterpol( x, out y ) )
					{
						// Once knees 0 to num-2 have all failed, this finds the first break point
						// at or right of x and interpolates from the one before it: with (0,0) and
						// (10,10), x = 5 picks index 1 and gives y = 10 + (5-10)*10/10 = 5.
						if( i2 == num - 1 )
						{
							for( i2 = 1; x > breakPoints[i2].X; i2++ ) ;
							y = breakPoints[i2].Y + ( x - breakPoints[i2].X ) * ( breakPoints[i2].Y - breakPoints[i2-1].Y ) / ( breakPoints[i2].X - breakPoints[i2-1].X );
							break;
						}
					}
					if( repeat )
						break;
					points[i] = new DataPoint( x, y );
					x += dx;
				}
			} while( repeat );
			
			return points;
		}

		/// <summary>
		/// Computes the slope of each consecutive pair. At the first pair with equal X it returns
		/// false at once, leaving that slot and all later ones at 0. Fewer than two points give an
		/// empty array and true.
		/// </summary>
		static public bool Slopes( ref double[] slopes, DataPoint[] points ) {

			int num = points.Length;
			slopes = new double[ num > 0 ? num - 1 : 0 ];

			for( int i = 0; i + 1 < num; i++ )
			{
				double deltaX = points[i+1].X - points[i].X;
				if( deltaX == 0 )
					return false;
				slopes[i] = ( points[i+1].Y - points[i].Y ) / deltaX;
			}
			return true;
		}

		/// <summary>
		/// Each entry is Atan2 of the segment's rise over its run, in radians from -π to π: (0,0)
		/// to (1,1) gives π/4.
		/// </summary>
		static public double[] AngleToHorizon( DataPoint[] points ) {

			int num = points.Length;
			double[] angles = new double[ num > 0 ? num - 1 : 0 ];

			for( int i = 0; i + 1 < num; i++ )
				angles[i] = Math.Atan2( points[i+1].Y - points[i].Y, points[i+1].X - points[i].X );

			return angles;
		}

		static public double[] AngleToVertical( DataPoint[] points ) {

			int num = points.Length;
			double[] angles = new double[ num > 0 ? num - 1 : 0 ];

			// The arguments are swapped compared with AngleToHorizon, so the angle is measured
			// from the Y axis: (0,0) to (1,0) gives π/2, and (0,0) to (0,1) gives 0.
			for( int i = 0; i + 1 < num; i++ )
				angles[i] = Math.Atan2( points[i+1].X - points[i].X, points[i+1].Y - points[i].Y );

			return angles;
		}

		static public double[] RadiantToDegree( double[] anglesInRadian ) {

			double[] angles = new double[ anglesInRadian.Length ];

			for( int i = 0; i < anglesInRadian.Length; i++ )
				angles[i] = anglesInRadian[i] * 180.0 / Math.PI;

			return angles;
		}

		static public double[] DegreeToRadian( double[] anglesInDegree ) {

			double[] angles = new double[ anglesInDegree.Length ];

			for( int i = 0; i < anglesInDegree.Length; i++ )
				angles[i] = anglesInDegree[i] * Math.PI / 180.0;

			return angles;
		}

		static public void AxesRotation( ref DataPoint outPoint, DataPoint inPoint, double angle ) {

			double sin = Math.Sin( angle );
			double cos = Math.Cos( angle );

			// Gives the coordinates in axes turned by angle: with angle π/2 the point (1,0)
			// becomes (0,-1).
			outPoint = new DataPoint( inPoint.X * cos + inPoint.Y * sin, inPoint.Y * cos - inPoint.X * sin );
		}

		static public void AxesRotation( ref DataPoint[] outPoints, DataPoint[] inPoints, double angle ) {

			outPoints = new DataPoint[ inPoints.Length ];

			for( int i = 0; i < inPoints.Length; i++ )
				AxesRotation( ref outPoints[i], inPoints[i], angle );
		}

		static public string XToString( DataPoint[] points, char separator ) {

			StringBuilder text = new StringBuilder();

			for( int i = 0; i < points.Length; i++ )
			{
				if( i > 0 )
					text.Append( separator );
				text.Append( points[i].X );
			}
			return text.ToString();
		}

		static public string YToString( DataPoint[] points, char separator ) {

			StringBuilder text = new StringBuilder();

			for( int i = 0; i < points.Length; i++ )
			{
				if( i > 0 )
					text.Append( separator );
				text.Append( points[i].Y );
			}
			return text.ToString();
		}

		static public string XdisorderedToString( DataPoint[] points, char separator ) {

			StringBuilder text = new StringBuilder();

			for( int i = 1; i < points.Length; i++ )
			{
				// Lists the X of each point that is not greater than the X before it: X values
				// 1,3,2,2,5 with ';' give "2;2".
				if( points[i].X > points[i-1].X )
					continue;
				if( text.Length > 0 )
					text.Append( separator );
				text.Append( points[i].X );
			}
			return text.ToString();
		}

		static public bool IsXordered( DataPoint[] points ) {

			for( int i = 1; i < points.Length; i++ )
			{
				if( points[i].X <= points[i-1].X )
					return false;
			}
			return true;
		}

		static public bool IsXordered( ref double[] deltaX, DataPoint[] points ) {

			int num = points.Length;
			bool ordered = true;
			deltaX = new double[ num > 0 ? num - 1 : 0 ];

			for( int i = 0; i + 1 < num; i++ )
			{
				deltaX[i] = points[i+1].X - points[i].X;
				// Unlike the first overload, this one keeps going after a disorder, so every
				// difference is filled.
				if( deltaX[i] <= 0 )
					ordered = false;
			}
			return ordered;
		}
#endregion

#region Knee struct
		/// <summary>
		/// Holds the arc data for one break point: the x range from xLow to xUp that it covers, and
		/// the coefficients of y = a2·x² + a0·x + a4 over that range.
		/// </summary>
		public struct Knee
		{
			double xUp, xLow, xBreak;
			double slopeLow;
			double cosLow, cosUp, yBreak, sina, cosa, projectOnXr;
			double a0, a2, a4;
/*		**************			Parameterization init				***********
 * input breakpoint indexed points
*/
			static public void Init( DataPoint[] points, int index, ref MathCurves.Knee[] knees, double deltaXRatio, double tension ){
				
				int numberOfElem = points.Length;
				if( index + 1 >= numberOfElem )
					return;

				Debug.Assert( index - 1 >= -1 );
				
				bool left, right;
				MathCurves.Knee knee = new MathCurves.Knee();
				left = ( index != 0 );
				right = ( index + 1 < numberOfElem );
				double deltaX, nextSlope = 0.0, prevSlope = 0.0;

				deltaX = deltaXRatio * (points[index + 1].X - points[index].X );

				knee.xBreak = points[ index ].X;
				knee.yBreak = points[ index ].Y;

				knee.xLow = knee.xBreak - deltaX;		//define lower Arc
				knee.xUp = knee.xBreak + deltaX;	//define upper Arc

				if( left )	//calc slope to prev. point
				{
					deltaX = points[index].X - points[index-1].X;
					prevSlope = ( points[index].Y - points[index-1].Y ) / deltaX;
				}

				//calc slope between points: if it is flatwise parallel the x-axis: then long Arc should be
				knee.slopeLow = prevSlope + ( Math.Abs( prevSlope ) + 1 ) * tension;	

				if( right )	//calc slope to next point
				{
					deltaX = points[index+1].X - points[index].X;
					nextSlope = ( points[index+1].Y - points[index].Y ) / deltaX;
				}

				double alpha;

				// Parabola tangent to the previous segment's line at xLow and to the next one's at
				// xUp: a quadratic Bezier with the breakpoint as control point, so it stays between
				// both lines. The arc reaches at most to the breakpoints on either side; the first
				// breakpoint joins no two segments and, like a ratio of 0 or less, gets no arc.
				deltaX = left ? Math.Min( knee.xUp - knee.xBreak, Math.Min( deltaX, knee.xBreak - points[index-1].X ) ) : 0;
				// NaN bounds make both comparisons in Yinterpol false, so such a knee never claims
				// any x.
				if( deltaX <= 0 ) deltaX = double.NaN;
				knee.xLow = knee.xBreak - deltaX;
				knee.xUp = knee.xBreak + deltaX;
				// The derivative 2·a2·x + a0 equals prevSlope at xLow and nextSlope at xUp, and
				// the value at xLow lies on the previous segment's line. Example:
				// (0,0),(10,10),(20,10) at index 1 with ratio 0.2 gives xLow 8, xUp 12, a2 =
				// -0.125, a0 = 3 and a4 = -8, so y is 8, 9.5 and 10 at x = 8, 10 and 12.
				knee.a2 = ( nextSlope - prevSlope ) / ( 2 * ( knee.xUp - knee.xLow ) );
				knee.a0 = prevSlope - 2 * knee.a2 * knee.xLow;
				knee.a4 = knee.yBreak - prevSlope * knee.xBreak + knee.a2 * knee.xLow * knee.xLow;

				alpha = MathCurves.AngleToHorizon( new DataPoint[] { new DataPoint( knee.xLow, knee.slopeLow ), 
								      new DataPoint( knee.xUp, nextSlope ) } )[0];
				knee.sina = Math.Sin( alpha );
				knee.cosa = Math.Cos( alpha );

				knees[index] = knee;	//return the result
			}

			public bool Yinterpol( double x, out double yInterpolated ){

				bool base1;
				base1 = ( x <= this.xUp );
				// Evaluates the parabola in nested form only when x lies in [xLow, xUp]; otherwise
				// y is set to 0 and the result is false.
				if( base1 && x >= this.xLow ){
					yInterpolated = ( a0 + a2 * x ) * x + a4;
					return true;
				}else{
					yInterpolated = 0;
					return false;
				}
			}
		}

#endregion
	}
}
