/*
 * Keeps fields in order in an ArrayList behind the non-generic IList interface and reports
 * additions through FieldAdded. Only Add raises the event, and it does so before the field is
 * stored, which lets a handler such as ContainerField's place the new field after the ones already
 * there. Insert, the indexer setter, the Items list and the removal methods change the contents
 * without raising any event.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Field collection derives only from the system Collections.IList class
	/// </summary>
	public class FieldCollection :IList
	{
		public event System.EventHandler FieldAdded;
		public event System.EventHandler FieldRemoved;
		//***********************
		private System.Collections.ArrayList items;
		//***********************
		public FieldCollection()
		{
			items = new System.Collections.ArrayList();
		}
		public FieldCollection(Field[] fields)
		{
			items = new System.Collections.ArrayList();
			// Goes through Add, but no handler can be attached while the constructor runs, so
			// these fields are added without any FieldAdded being seen; a null array throws.
			foreach(Field fld in fields)this.Add(fld);
		}
		//***********************
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}
		public int Count
		{
			get
			{
				return this.items.Count;
			}
		}
		public void CopyTo(System.Array array, int index)
		{
		}
		public object SyncRoot
		{
			get
			{
				return 0;
			}
		}
		public System.Collections.IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		public object this[int index]
		{
			get
			{
				return items[index];
			}
			set
			{
				items[index]=value;
			}
		}
		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}
		public void Insert(int index, Object value)
		{
			items.Insert(index,value);
		}
		public void Remove(Object value)
		{
			items.Remove(value);
		}
		public bool Contains(Object value)
		{
			return items.Contains(value);
		}
		public void Clear()
		{
			items.Clear();
		}
		public int IndexOf(Object value)
		{
			return items.IndexOf(value);
		}
		public int Add(Object value)
		{
			// A value already in the list is stored a second time without the event, and a value
			// not yet in it that is not a Field throws InvalidCastException before anything is
			// stored.
			if(this.items.IndexOf(value)<0) this.OnFieldAdded((Field)value);
			return items.Add(value);
		}
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Returns the inner list itself, so changes made through it bypass FieldAdded.
		/// </summary>
		public System.Collections.ArrayList Items
		{
			get
			{
				return this.items;
			}
		}
		protected virtual void OnFieldAdded(Field sender)
		{
			// Copy to a temporary variable to be thread-safe.
			EventHandler myFieldAdded = FieldAdded;
			if(myFieldAdded != null)
				myFieldAdded(sender, null);
		}
		protected virtual void OnFieldRemoved()
		{
			// Copy to a temporary variable to be thread-safe.
			EventHandler myFieldRemoved = FieldRemoved;
			if(myFieldRemoved != null)
				myFieldRemoved(this, null);
		}
	}
}
