/*
 * Keeps an ordered list of MyCurve objects in an ArrayList, with typed add, remove, contains and
 * index access plus the ICollection members. It provides no locking: IsSynchronized is false and
 * SyncRoot is the collection itself.
 */
using System.Collections;
using System;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for MyCurveCollection.
	/// </summary>
	public class MyCurveCollection : System.Collections.ICollection
	{
		
		private ArrayList curves;
		private ArrayList curvecolors;
		private IEnumerator colorenum;
		private bool fadecolors;

		public MyCurve this[int index] 
		{
			get 
			{ 
				return (MyCurve)curves[index]; 
			}
			set 
			{ 
				curves[index] = (MyCurve)value; 
			}
		}

		public bool FadeColors
		{
			get { return fadecolors; }
			set { fadecolors = value; }
		}

		public MyCurveCollection()
		{
			curves = new ArrayList();
		}

		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public bool Contains(MyCurve curve)
		{
			// Matches by Equals, and MyCurve declares no Equals of its own, so only the same
			// instance is found, not an equal-looking copy.
			return curves.Contains(curve);
		}

		public int Count
		{
			get
			{
				return curves.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			curves.CopyTo(array, index);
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

		public void Add(MyCurve curve)
		{
			curves.Add(curve);
		}

		public void Remove(MyCurve curve)
		{
			// Removes only the first occurrence; a curve that is not in the list is ignored.
			curves.Remove(curve);
		}

		public void Clear()
		{
			curves.Clear();
		}
	

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return curves.GetEnumerator();
		}

		#endregion
	}
}
