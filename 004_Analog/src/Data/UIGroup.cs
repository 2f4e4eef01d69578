/*
 * Holds a tree of data items and nested groups and passes their change notices upward. Add
 * subscribes to a child group's NotifyParents or to a data item's DataChanged and DataReleased
 * events, and each notice is raised again as this group's own event and sent on through
 * NotifyParents with an action name and the child's index. The count of leaf items is recounted on
 * every add and remove, here and, through the "Add" and "Remove" notices, in each parent. The
 * status flags read true only when every item is set and, when written, fan out to each item.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Analog.Data 
{
	public class UIGroup : CollectionBase, IUIGroup
	{		
		
		/// <summary>
		/// Created on first use by GetBonds.
		/// </summary>
		protected internal UIBondList uiBonds = null;

		protected object _owner;
		protected string _name;
		protected internal string _caption;
		protected internal Control _mainControl;
		
		/// <summary>
		/// Number of data items in the whole subtree, not just direct children.
		/// </summary>
		protected int _flatCount = 0;
		/// <summary>
		/// Silences only this group's own events, not those of its items.
		/// </summary>
		protected internal bool _suspendEvents = false;

		ListEventHandler _notifyParents;
		EventHandler _dataChanged;
		EventHandler _dataReleased;
		

		///////////////////////////////////
		/// INIT
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIGroup(string name) 
		{
			// This constructor leaves the owner null.
			_name = name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIGroup(object owner, string name) 
		{
			Init(name, owner);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Init(string name, object owner) 
		{
			ChangeOwner(owner);
			_name = name;
		}

		
		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeOwner(object owner) 
		{
			_owner = owner;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBondList GetBonds() 
		{
			if (uiBonds==null)
				uiBonds = new UIBondList();
			return uiBonds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Add(object ui) 
		{
			List.Add(ui);
			// A child group tells this group of its changes; a UI data is listened to directly.
			if (ui is UIGroup)
				((UIGroup)ui).NotifyParents += new ListEventHandler(ChildChange);
			else
			{
				// HookEvent skips an item that lacks these events or declares them with another
				// delegate type.
				UIBinding.HookEvent(ui, "DataChanged", new EventHandler(LowestChildDataChange), true);
				UIBinding.HookEvent(ui, "DataReleased", new EventHandler(LowestChildRelease), true);
			}
			AddFlatCount();
			// The "Add" notice lets each parent recount its own leaves.
			OnNotifyParents(new ListEventArgs("Add", List.IndexOf(ui), ui));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) 
		{
			// The item is read before removal so the notice can carry it.
			object ui = List[index];
			// CollectionBase calls OnRemove from here, which unhooks the item's events.
			List.RemoveAt(index);
			RemoveFlatCount();
			OnNotifyParents(new ListEventArgs("Remove", index, ui));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRemove(int index, object value) 
		{
			if (value is UIGroup)
				((UIGroup)value).NotifyParents -= new ListEventHandler(ChildChange);
			else
			{
				UIBinding.HookEvent(value, "DataChanged", new EventHandler(LowestChildDataChange), false);
				UIBinding.HookEvent(value, "DataReleased", new EventHandler(LowestChildRelease), false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddFlatCount() 
		{
			// Recounts the leaves, taking each child group's own flat count.
			_flatCount = 0;
			// Each child group's stored count is used as is, so two data items plus a child group
			// holding three give 5.
			foreach (object item in InnerList)
				_flatCount += item is IUIGroup ? ((IUIGroup)item).FlatCount : 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveFlatCount() 
		{
			AddFlatCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(string name) 
		{
			// Removes the first item of that name; an unknown name does nothing.
			object ui = this[name];
			if (ui!=null)
				RemoveAt(List.IndexOf(ui));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Remove(IUIData ui) 
		{
			int index = List.IndexOf(ui);
			if (index>=0)
				RemoveAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(IUIGroup ui) 
		{
			int index = List.IndexOf(ui);
			if (index>=0)
				RemoveAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetName() 
		{
			return _name;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ICollection GetItems() 
		{
			// The inner list itself, not a copy; items added through it bypass Add's event hooks.
			return InnerList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(object val) 
		{
			return List.IndexOf(val);
		}
	  
		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////
		
        public object this[int index]  
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return List[index]; } 
        }
        public object this[string name]  
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The first match wins; names are compared exactly, including case.
                foreach (object item in InnerList)
                    if ((item is IUIData && ((IUIData)item).GetName()==name) ||
                        (item is IUIGroup && ((IUIGroup)item).GetName()==name))
                        return item;
                return null;
            }
        }
        public object this[params string[] names]  
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each name is looked up in the group found by the name before it.
                object item = this;
                // For names "a", "b" this returns this["a"]["b"]. A missing or non-group item on
                // the way gives null, and no names give this group.
                foreach (string name in names)
                {
                    if (!(item is IUIGroup))
                        return null;
                    item = ((IUIGroup)item)[name];
                }
                return item;
            }
        }
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IUIData[] GetFlatList() 
		{
			ArrayList list = new ArrayList();
			// Depth first, in list order; items that are neither group nor data item are left out.
			foreach (object item in InnerList)
				if (item is IUIGroup)
					list.AddRange(((IUIGroup)item).GetFlatList());
				else if (item is IUIData)
					list.Add(item);
			return (IUIData[])list.ToArray(typeof(IUIData));
		}

        public object Owner 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _owner; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ChangeOwner(value); }
        }

		public string Name 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _name; }
		}
		
		public string Caption 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _caption; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _caption = value; }
		}

		public Control MainControl 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _mainControl; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _mainControl = value; }
		}
		
		public int FlatCount 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _flatCount; }
		}
		
		///////////////////////////////////
		/// STATUS FLAGS
		///////////////////////////////////
		
		public virtual bool Preset 
		{
			// True when every item is preset; setting sets every item.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// An empty group reads false. Every item that is not an IUIData is cast to
				// IUIGroup.
				foreach (object item in InnerList)
					if (!(item is IUIData ? ((IUIData)item).Preset : ((IUIGroup)item).Preset))
						return false;
				return Count>0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				foreach (object item in InnerList)
					if (item is IUIData)
						((IUIData)item).Preset = value;
					else
						((IUIGroup)item).Preset = value;
			}
		}
		
		public virtual bool Freeze 
		{
			// True when every item is frozen; setting sets every item.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				foreach (object item in InnerList)
					if (!(item is IUIData ? ((IUIData)item).Freeze : ((IUIGroup)item).Freeze))
						return false;
				return Count>0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				foreach (object item in InnerList)
					if (item is IUIData)
						((IUIData)item).Freeze = value;
					else
						((IUIGroup)item).Freeze = value;
			}
		}
		public virtual bool SuspendChildEvents 
		{
			// True when every item's events are suspended; setting sets every item.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				foreach (object item in InnerList)
					if (!(item is IUIData ? ((IUIData)item).SuspendEvents : ((IUIGroup)item).SuspendEvents))
						return false;
				return Count>0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				foreach (object item in InnerList)
					if (item is IUIData)
						((IUIData)item).SuspendEvents = value;
					else
						((IUIGroup)item).SuspendEvents = value;
			}
		}
		
		public virtual bool SuspendEvents 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _suspendEvents; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _suspendEvents = value; }
		}
		

		///////////////////////////////////
		/// DATA FLOW
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool PerformChange(bool onChild, bool force, bool release) 
		{
			bool changed = false;
			// Each data item is pushed again with its own current Data; child groups recurse with
			// onChild true.
			if (onChild)
				foreach (object item in InnerList)
					if (item is IUIData)
						changed |= ((IUIData)item).PerformChange(((IUIData)item).Data, force, release);
					else
						changed |= ((IUIGroup)item).PerformChange(true, force, release);
			// force raises DataChanged even when nothing changed; release always raises
			// DataReleased.
			if (changed || force)
				OnDataChanged(this, new DataChangedEventArgs(release));
			if (release)
				OnDataReleased(this, EventArgs.Empty);
			// Reflects only the children's results, so it is false when onChild is false.
			return changed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void ChildChange(object sender, ListEventArgs e) 
		{
			// A child group reports a change below it: recount, raise this group's events and pass
			// the notice up with the index of that child.
			if (e.Action=="Add" || e.Action=="Remove")
				AddFlatCount();
			else if (e.Action=="Change")
				OnDataChanged(e.OriginalSender, EventArgs.Empty);
			else if (e.Action=="Release")
				OnDataReleased(e.OriginalSender, EventArgs.Empty);
			// The index is that of the child group in this list, while OriginalSender keeps the
			// item that started the notice; any action, known or not, is passed on.
			OnNotifyParents(new ListEventArgs(e.Action, List.IndexOf(sender), e.OriginalSender));
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void LowestChildDataChange(object sender, EventArgs e) 
		{
			OnDataChanged(sender, e);
			// A direct data item is both the sender and the original sender of its "Change"
			// notice.
			OnNotifyParents(new ListEventArgs("Change", List.IndexOf(sender), sender));
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void LowestChildRelease(object sender, EventArgs e) 
		{
			OnDataReleased(sender, e);
			OnNotifyParents(new ListEventArgs("Release", List.IndexOf(sender), sender));
		}
		

		public event ListEventHandler NotifyParents 
		{
			// Synchronized makes the accessors lock on this instance.
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { _notifyParents += value; }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { _notifyParents -= value; }
		}
		
		public event EventHandler DataChanged 
		{
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { _dataChanged += value; }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { _dataChanged -= value; }
		}
		
		public event EventHandler DataReleased
		{
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { _dataReleased += value; }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { _dataReleased -= value; }
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void OnDataChanged(object sender, EventArgs e) 
		{
			// A notice raised while suspended is dropped, not queued.
			if (!_suspendEvents && _dataChanged!=null)
				_dataChanged(sender, e);
		}
		
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void OnDataReleased(object sender, EventArgs e) 
		{
			if (!_suspendEvents && _dataReleased!=null)
				_dataReleased(sender, e);
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void OnNotifyParents(ListEventArgs e) 
		{
			if (!_suspendEvents && _notifyParents!=null)
				_notifyParents(this, e);
		}
		

	}

}
