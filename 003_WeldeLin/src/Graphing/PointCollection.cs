/*
 * Defines DataPoint, a mutable pair of double X and Y, and PointCollection, an ArrayList-backed
 * list of DataPoints with typed access and the ICollection members. Count and Length report the
 * same number. ToArray copies the references into a new array, so the points themselves stay
 * shared.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for PointCollection.
	/// </summary>
	public class DataPoint
	{
		private double xval;
		private double yval;

		public double X
		{
			get { return xval; }
			set { xval = value; }
		}

		public double Y
		{
			get { return yval; }
			set { yval = value;  }
		}

		public DataPoint(double x, double y)
		{
			xval = x;
			yval = y;
		}

		/// <summary>
		/// Leaves X and Y at 0.
		/// </summary>
		public DataPoint()
		{
		}

		/// <summary>
		/// A new point at the same place as the given one.
		/// </summary>
		public DataPoint(DataPoint point)
		{
			// Copies the two values, so changing the new point leaves the given one as it was.
			xval = point.X;
			yval = point.Y;
		}
	}

	public class PointCollection : ICollection
	{
		private ArrayList points;
		private double[] xvalues;
		private double[] yvalues;

		public DataPoint this[int index] 
		{
			get 
			{ 
				return (DataPoint)points[index]; 
			}
			set 
			{ 
				points[index] = (DataPoint)value; 
			}
		}

		/// <summary>
		/// XValues and YValues are arrays held apart from the point list; adding, removing or
		/// changing points does not change them.
		/// </summary>
		public double[] XValues
		{
			get { return xvalues; }
			set { xvalues = value; }
		}

		public double[] YValues
		{
			get { return yvalues; }
			set { yvalues = value; }
		}

		public PointCollection()
		{
			points = new ArrayList();
		}
		
		/// <summary>
		/// The index may run from 0 to Count; an index equal to Count appends.
		/// </summary>
		public void Insert(int index, DataPoint dp) 
		{
			points.Insert(index,dp);
		}

		public void RemoveAt(int index) 
		{
			points.RemoveAt(index);
		}

		public void RemoveRange(int index, int count) 
		{
			points.RemoveRange(index,count);
		}
		
		public void Clear() 
		{
			points.Clear();
		}

		public void AddRange(ICollection c) 
		{
			points.AddRange(c);
		}

		public DataPoint[] ToArray()
		{
			DataPoint[] array = new DataPoint[Count];
			
			for(int i = 0; i < Count; i++)
				array[i] = this[i];

			return array;
		}

		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public bool Contains(DataPoint point)
		{
			return points.Contains(point);
		}

		public int Count
		{
			get
			{
				return points.Count;
			}
		}

		public int Length
		{
			get
			{
				return points.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			points.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IList Members

		public void Add(DataPoint point)
		{
			points.Add(point);
		}

		public void Remove(DataPoint point)
		{
			points.Remove(point);
		}

		/// <summary>
		/// Returns -1 when the point is absent. Matching uses Equals, which DataPoint does not
		/// override, so it is by reference.
		/// </summary>
		public int IndexOf(DataPoint point)
		{
			return points.IndexOf(point);
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return points.GetEnumerator();
		}

		#endregion
	}
}
