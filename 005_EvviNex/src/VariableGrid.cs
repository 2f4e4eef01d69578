/*
 * A user control holding VariableGridItem rows both in innerList and among its child controls,
 * stacked top to bottom by list position. Insert, Add, the indexer and the removals hook or unhook
 * each item's events, restack the rows and raise ChangesMade. An item's ValueChanged and
 * RuntimeControlChanged are re-raised with the item as sender, and its ChangesMade with the grid
 * as sender. SettingName becomes NameChanged or a rename. GetObjectData stores innerList and
 * selecteditem.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Analog.BaseLib.IC ;
using System.Runtime.Serialization;

namespace EvviNex
{
	/// <summary>
	/// Summary description for VariableGrid.
	/// </summary>
	[Serializable()]
	public class VariableGrid : System.Windows.Forms.UserControl, IList,ISerializable
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// List order is display order: UpdateLocations places entry i at a y equal to its height
		/// times i.
		/// </summary>
		private ArrayList innerList;

		public object selecteditem = null;
		private int selectedindex;
		
		public VariableGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			innerList=new ArrayList();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion
		private void VariableGrid_Paint(object sender, PaintEventArgs e)
		{
			Invalidate();
		}
		/// <summary>
		/// Uses each row's own height, so with 20-pixel rows the tops are 0, 20 and 40.
		/// </summary>
		private void UpdateLocations()
		{
			for (int i=0;i<this.Count;i++)
			{
				((VariableGridItem)(this.innerList[i])).Location=new Point(
					0,((VariableGridItem)(this.innerList[i])).Size.Height*i);
			}
		}
		#region IList,ICollection,IEnumerable Interface
		public bool IsSynchronized 
		{
			get{return false;}
		}
		public int Count 
		{
			get {return this.innerList.Count;}
		}
		public void CopyTo(Array array, int index)
		{
			((ICollection)this.innerList).CopyTo(array,index);
		}
		public object SyncRoot 
		{
			// The control itself serves as the lock object.
			get {return this;}
		}
		public IEnumerator GetEnumerator()
		{
			return this.innerList.GetEnumerator();
		}
		public bool IsReadOnly 
		{
			get {return false;}
		}
		public object this[int index] 
		{
			get {return this.innerList[index];}
			// Swapping unhooks and removes the old row's control before hooking and adding the new
			// one, then restacks and raises ChangesMade.
			set 
			{
				this.Unwire(this.innerList[index]);
				this.Wire(value);
				this.innerList[index]=value;
				this.Controls.Add((Control)value);
				this.UpdateLocations();
				this.OnChangesMade();
			}
		}
		/// <summary>
		/// Values that are not VariableGridItem get no handlers, though callers still add them as
		/// controls.
		/// </summary>
		private void Wire(object value)
		{
			if (value is VariableGridItem)
			{
				((VariableGridItem)(value)).ValueChanged+=new EventHandler(VariableGrid_ValueChanged);
				((VariableGridItem)(value)).RuntimeControlChanged+=new EventHandler(VariableGrid_RuntimeControlChanged);
				((VariableGridItem)(value)).SettingName+=new EventHandler(VariableGrid_SettingName);
				((VariableGridItem)(value)).ChangesMade+=new EventHandler(VariableGrid_ChangesMade);
			}
		}
		private void Unwire(object value)
		{
			if (value is VariableGridItem)
			{
				((VariableGridItem)(value)).ValueChanged-=new EventHandler(VariableGrid_ValueChanged);
				((VariableGridItem)(value)).RuntimeControlChanged-=new EventHandler(VariableGrid_RuntimeControlChanged);
				((VariableGridItem)(value)).SettingName-=new EventHandler(VariableGrid_SettingName);
				((VariableGridItem)(value)).ChangesMade-=new EventHandler(VariableGrid_ChangesMade);
			}
			// Runs for any value, so unwiring also takes the control off the grid.
			this.Controls.Remove(value as Control);
		}
		/// <summary>
		/// Casts the entry to VariableGridItem; after removal, later rows move up one place and are
		/// restacked.
		/// </summary>
		public void RemoveAt(int index)
		{
			((VariableGridItem)(this.innerList[index])).ValueChanged-=new EventHandler(VariableGrid_ValueChanged);
			((VariableGridItem)(this.innerList[index])).SettingName-=new EventHandler(VariableGrid_SettingName);
			((VariableGridItem)(this.innerList[index])).ChangesMade-=new EventHandler(VariableGrid_ChangesMade);
			this.Controls.Remove((Control)this.innerList[index]);
			this.innerList.RemoveAt(index);
			this.UpdateLocations();
			this.OnChangesMade();
		}
		public void Insert(int index, object value)
		{
			// Any exception ends the call silently. A value that is not a Control is already in
			// innerList when the cast fails, so it stays listed with no control and no
			// ChangesMade.
			try
			{
				this.Wire(value);
				this.innerList.Insert(index,value);
				this.Controls.Add((Control)value);
				this.UpdateLocations();
				this.OnChangesMade();
			}
			catch (Exception)
			{
				return;
			}
		}
		public void Remove(object value)
		{
			// An absent value gives IndexOf -1, which makes RemoveAt throw; on success ChangesMade
			// fires twice, once in RemoveAt and once here.
			this.RemoveAt(this.IndexOf(value));
			this.OnChangesMade();
		}
		public bool Contains(object value)
		{
			return this.innerList.Contains(value);
		}
		/// <summary>
		/// Compares each row's name exactly and case-sensitively.
		/// </summary>
		public bool Contains(string name)
		{
			for (int i=0;i<this.Count;i++)
				if (((VariableGridItem)(this.innerList[i])).ParameterName.Equals(name))
					return true;
			return false;
		}
		public void Clear()
		{
			// Items are removed from Controls and their event handlers unhooked before clearing.
			foreach (object item in this.innerList)
				this.Unwire(item);
			this.innerList.Clear();
			this.UpdateLocations();
			this.OnChangesMade();
		}
		public int IndexOf(object value)
		{
			return this.innerList.IndexOf(value);
		}
		/// <summary>
		/// Returns the new Count, so adding to two rows returns 3 rather than the index 2.
		/// </summary>
		public int Add(object value)
		{
			this.Insert(this.Count,value);
			return this.Count;
		}
		public bool IsFixedSize 
		{
			get {return false;}
		}
		#endregion
		public event EventHandler SelectedIndexChanged;
		protected virtual void OnSelectedIndexChanged()
		{
			EventHandler myevent=this.SelectedIndexChanged;
			if (myevent!=null)
				myevent(this,null);
		}
		public int SelectedIndex
		{
			get {return selectedindex;}
			// Stores the index first, then focuses that row's name box. An out-of-range index
			// throws after storing, and SelectedIndexChanged is not raised.
			set 
			{
				selectedindex=value;
				((VariableGridItem)this.innerList[value]).textBox1.Focus();
			}
		}
		private void VariableGrid_ValueChanged(object sender, EventArgs e)
		{
			this.OnValueChanged(sender);
		}
		private void VariableGrid_RuntimeControlChanged(object sender, EventArgs e)
		{
			this.OnRuntimeControlChanged(sender);
		}
		/// <summary>
		/// VariableGridItem rows in the list serialise through their own GetObjectData.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("innerList", this.innerList, typeof(ArrayList));
			info.AddValue("selecteditem", this.selecteditem);
		}
		public event EventHandler RuntimeControlChanged;
		protected virtual void OnRuntimeControlChanged(object sender)
		{
			EventHandler myevent=this.RuntimeControlChanged;
			if (myevent!=null)
				myevent(sender,null);
		}
		/// <summary>
		/// A nested delegate, separate from the namespace-level NameChangeHandler of the same
		/// shape; NameChanged uses this one.
		/// </summary>
		public delegate void NameChangeHandler(object sender, string oldname, string newname);
		public event NameChangeHandler NameChanged;
		protected virtual void OnNameChanged(object sender, string oldname, string newname)
		{
			NameChangeHandler nameevent=this.NameChanged;
			if (nameevent!=null)
				nameevent(sender,oldname,newname);
		}
		/// <summary>
		/// In design mode it raises NameChanged for each item; otherwise the sender keeps the name
		/// typed into it and the other items keep theirs.
		/// </summary>
		private void VariableGrid_SettingName(object sender, EventArgs e)
		{
			foreach (VariableGridItem item in this.innerList)
			{
				// In design mode each item, the sender included, is reported with its own current
				// name as old and the sender's name as new. Outside design mode only the sender
				// matches, and it is assigned its own name.
				if (this.DesignMode)
				{
					string oldname=item.ParameterName;
					VariableGrid.NameChangeHandler nameevent=this.NameChanged;
					if (nameevent!=null)
						nameevent(item,oldname,(((VariableGridItem)sender)).ParameterName);
				}
				else if (item==sender)
					item.ParameterName=((VariableGridItem)(sender)).ParameterName;
			}
		}
		
		public event EventHandler ChangesMade;
		protected virtual void OnChangesMade()
		{
			EventHandler myevent=this.ChangesMade;
			if (myevent!=null)
				myevent(this,null);
		}
		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged(object sender)
		{
			EventHandler myevent=this.ValueChanged;
			if (myevent!=null)
				myevent(sender,null);
		}
		private void VariableGrid_ChangesMade(object sender, EventArgs e)
		{
			this.OnChangesMade();
		}
	}
}
