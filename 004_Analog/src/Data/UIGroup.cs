using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Analog.Data 
{
	/// <summary>
	/// Named collection of bindings and nested groups. Change and release notices are passed up to
	/// parents through NotifyParents.
	/// </summary>
	public class UIGroup : CollectionBase, IUIGroup
	{		
		
		/// <summary>
		/// Starts null until bonds are collected.
		/// </summary>
		protected internal UIBondList uiBonds = null;

		protected object _owner;
		protected string _name;
		protected internal string _caption;
		protected internal Control _mainControl;
		
		/// <summary>
		/// Count of all items in the tree, including those inside nested groups. It is kept up to
		/// date by AddFlatCount and RemoveFlatCount, not by the base Count.
		/// </summary>
		protected int _flatCount = 0;
		/// <summary>
		/// Starts false, so events flow until a caller suspends them.
		/// </summary>
		protected internal bool _suspendEvents = false;
		

		///////////////////////////////////
		/// INIT
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIGroup(string name) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIGroup(object owner, string name) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Init(string name, object owner) 
		{
		}

		
		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeOwner(object owner) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBondList GetBonds() 
		{
		    return null;	
		}

		/// <summary>
		/// Takes object, so both IUIData and IUIGroup members come in through this one entry point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Add(object ui) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) 
		{
		}

		/// <summary>
		/// CollectionBase calls this before an item leaves the inner list. That makes it the hook
		/// for every removal path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRemove(int index, object value) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddFlatCount() 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveFlatCount() 
		{
		}

		/// <summary>
		/// Removal by name, kept separate from removal by instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(string name) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Remove(IUIData ui) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(IUIGroup ui) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetName() 
		{
		    return null;	
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ICollection GetItems() 
		{
		    return null;	
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(object val) 
		{
		    return 0;
		}
	  
		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////
		
        public object this[int index]  
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; } 
        }
        public object this[string name]  
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; } 
        }
        /// <summary>
        /// A params string array lets a caller give a path of names through nested groups in a
        /// single index.
        /// </summary>
        public object this[params string[] names]  
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; } 
        }
	
		/// <summary>
		/// Returns the whole tree as a single array. FlatCount is expected to match its length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IUIData[] GetFlatList() 
		{
		    return null;	
		}

        public object Owner 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

		public string Name 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		public string Caption 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		public Control MainControl 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		
		/// <summary>
		/// Read-only. It changes only through Add and removal.
		/// </summary>
		public int FlatCount 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
		}
		
		///////////////////////////////////
		/// STATUS FLAGS
		///////////////////////////////////
		
		public virtual bool Preset 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		
		public virtual bool Freeze 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		/// <summary>
		/// Kept separate from SuspendEvents, so a group's own events and its children's events can
		/// be muted independently.
		/// </summary>
		public virtual bool SuspendChildEvents 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		
		public virtual bool SuspendEvents 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		

		///////////////////////////////////
		/// DATA FLOW
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool PerformChange(bool onChild, bool force, bool release) 
		{
		    return false;	
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void ChildChange(object sender, ListEventArgs e) 
		{
		}
		

		/// <summary>
		/// Handlers for the deepest items in the tree. Their EventHandler shape lets them attach to
		/// child events directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void LowestChildDataChange(object sender, EventArgs e) 
		{
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void LowestChildRelease(object sender, EventArgs e) 
		{
		}
		

		/// <summary>
		/// Synchronized accessors lock on the instance, so adding and removing handlers from
		/// several threads does not corrupt the delegate list.
		/// </summary>
		public event ListEventHandler NotifyParents 
		{
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { }
		}
		
		public event EventHandler DataChanged 
		{
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { }
		}
		
		public event EventHandler DataReleased
		{
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add { }
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove { }
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void OnDataChanged(object sender, EventArgs e) 
		{
		}
		
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void OnDataReleased(object sender, EventArgs e) 
		{
		}
		

		/// <summary>
		/// Raises NotifyParents. It is virtual, so subclasses can filter or add to what is sent
		/// upward.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void OnNotifyParents(ListEventArgs e) 
		{
		}
		

	}

}
