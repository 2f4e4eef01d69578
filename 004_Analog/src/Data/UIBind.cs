using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace Analog.Data
{
	/// <summary>
	/// Binds one property of a control to one member of a data source. Both sides are held as plain
	/// object, so neither side is type-checked at compile time.
	/// </summary>
	public class UIBinding 
    {
		/// <summary>
		/// Starts null, so code that reads the bond list must allow for a binding that no list has
		/// taken yet.
		/// </summary>
		protected internal UIBondList _uiBonds = null;

		protected internal object _ctrl;
		protected internal object _dataSource;

		protected internal string _name;
		/// <summary>
		/// There are two separate suspend flags, so writes to the source and refreshes of the
		/// control can be paused independently.
		/// </summary>
		protected internal bool _suspendSource;
		protected internal bool _suspendCtrl;
		/// <summary>
		/// Menu and Tips both start false.
		/// </summary>
		protected internal bool _menu = false;
		protected internal bool _tips = false;
		
		/// <summary>
		/// Starts null, so a binding that has never transferred a value reports null here.
		/// </summary>
		protected internal object _currentValue = null;

		protected internal string _property;
		protected internal string _dataMember;
		protected internal bool _invertLogic;
		/// <summary>
		/// Starts false. It is exposed only through a getter, so outside code cannot change it.
		/// </summary>
		protected internal bool _isBool = false;
		
		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBinding(object ctrl, string property, object dataSource, string dataMember) 
		{
		}

		/// <summary>
		/// Named overload. The name is what lets a binding be picked out later by a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBinding(string name, object ctrl, string property, object dataSource, string dataMember)  
		{
		}
		
		/// <summary>
		/// Virtual and protected internal, so subclasses and code in this assembly can take part in
		/// setup. Menu and tips arrive here as arguments rather than through the constructors.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void Init(object ctrl, string property, object dataSource, string dataMember, bool menu, bool tips)
		{
		}

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void UpdateSource(Object sender, System.EventArgs e) 
		{
		}

		/// <summary>
		/// Counterpart of UpdateSource. Both have the EventHandler shape, so either can be attached
		/// directly to a .NET event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void UpdateCtrl(Object sender, System.EventArgs e) 
		{
		}

		/// <summary>
		/// Returns an EventHandler, so the caller can keep the delegate and detach it later.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EventHandler Bind() 
		{
		    return null;	
		}

		/// <summary>
		/// Overload that binds against a given control object instead of the stored one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EventHandler Bind(object ctrl) 
		{
		    return null;	
		}

		/// <summary>
		/// Returns a delegate, so a caller can attach source updates to an event of its own
		/// choosing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EventHandler UpdateSourceHandler()
		{
		    return null;	
		}

		/// <summary>
		/// Internal virtual. The combo, check box and text subclasses override it, because each
		/// attaches to different control events.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void ClearEvents()
		{
		}
		
		/// <summary>
		/// Has the EventHandler shape, so it can be hooked to a disposal or close event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Unbind(Object sender, System.EventArgs ev)
		{
		}

		/// <summary>
		/// The params array lets one call name any number of controls under a single data source.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Unbind(object dataSource, params object[] ctrls) 
		{
		}
		
		/// <summary>
		/// The two flags correspond to SuspendSource and SuspendCtrl on each binding, applied
		/// across every control that is passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SuspendBind(object dataSource, bool sourceUpdate, bool ctrlUpdate, params object[] ctrls) 
		{
		}

		/// <summary>
		/// One-call helper that takes the invert flag, and returns an EventHandler like Bind does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic) 
		{
		    return null;	
		}
		
		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////

		internal UIBondList UIBond 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		public object Ctrl 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		public object DataSource 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		public string Name 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		public bool SuspendSource 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		public bool SuspendCtrl 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		public bool Menu 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		public bool Tips 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		
		/// <summary>
		/// Internal only. UIBindingAlarmList declares a public CurrentValue that hides this member
		/// rather than overriding it.
		/// </summary>
		internal object CurrentValue 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}
				
		/// <summary>
		/// Settable after construction, unlike IsBool.
		/// </summary>
		public bool InvertLogic 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		public bool IsBool 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
		}

	}



	/// <summary>
	/// Adds an alarm value to a binding. IComparer lets instances be ordered by a list sort.
	/// </summary>
	public class UIBindingAlarm : UIBinding, IComparer
	{
		/// <summary>
		/// Held as object, so the alarm can be of any type the data member carries.
		/// </summary>
		protected internal object _alarmValue; 
		
		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingAlarm(object ctrl, string propertyBool, object dataSource, string dataMember, object alarmValue) : base(null, null, null, null) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingAlarm(string name, object ctrl, string propertyBool, object dataSource, string dataMember, object alarmValue) : base(null, null, null, null) 
		{
		}
		
		/// <summary>
		/// Virtual, so the list and check box subclasses can set up their own alarm state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void InitAlarm(object alarmValue)
		{
		}
		

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void CheckSet(ref object innerVal, object proposedVal) 
		{
		}
		
		/// <summary>
		/// The alarm paths are separate virtuals from the EventHandler overrides, so a subclass can
		/// change alarm handling without rewiring events. UIBindingCheckBox does this with
		/// UpdateCtrlWithAlarm.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void UpdateSourceWithAlarm() 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateSource(Object sender, System.EventArgs e) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void UpdateCtrlWithAlarm() 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateCtrl(Object sender, System.EventArgs e) 
		{
		}

		/// <summary>
		/// Same as the base QuickBond with an alarm value added. It is a static, so it hides the
		/// base helper rather than overriding it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic, object alarmValue) 
		{
		    return null;	
		}
		
		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////

		public object AlarmValue 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		
		///////////////////////////////////
		/// LIST INTERACE SUPPORT
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(object x, object y) 
		{
			return 0;
		}

	}


	/// <summary>
	/// Holds several alarm values in an ArrayList, with a cursor on the current one.
	/// </summary>
	public class UIBindingAlarmList : UIBindingAlarm
	{
		
		protected internal ArrayList _alarmValues;
		/// <summary>
		/// Cursor into _alarmValues. It starts at 0, the first entry.
		/// </summary>
		protected internal int _currentIndex = 0;

		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingAlarmList(object ctrl, string propertyBool, object dataSource, string dataMember, params object[] alarmValues) : base(null, null, null, null, null) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingAlarmList(string name, object ctrl, string propertyBool, object dataSource, string dataMember, params object[] alarmValues) : base(null, null, null, null, null) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void InitPreset(object[] alarmValues) 
		{
		}

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(object val) 
		{
		}

		/// <summary>
		/// The value comes before the index here, which is the reverse of ArrayList.Insert(index,
		/// value).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(object val, int index) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(object val) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) 
		{
		}
	  
        /// <summary>
        /// Index-based access to the alarm values. It uses the same numbering as Insert and
        /// RemoveAt.
        /// </summary>
        public object this[int index] 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {  }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic, object[] alarmValues) 
		{
		    return null;	
		}

        
		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////
		
        public int CurrentIndex 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
			
        /// <summary>
        /// Hides the internal UIBinding.CurrentValue with a public, settable member. Which member
        /// is called depends on the static type of the reference.
        /// </summary>
        public object CurrentValue 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        
        /// <summary>
        /// Typed as object, not ArrayList, so callers must cast the result.
        /// </summary>
        public object AlarmValues 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

    }



	/// <summary>
	/// Binding that converts between values through a format string.
	/// </summary>
	public class UIBindingFormat : UIBinding 
	{
		
		/// <summary>
		/// These two flags record which side is a string, so the direction of conversion can be
		/// chosen. They are read-only from outside.
		/// </summary>
		protected bool _propertyIsString = false;
		protected bool _dataMemberIsString = false;	
		protected string _format = null;
		
		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingFormat(object ctrl, string property, object dataSource, string dataMember, string format) : base(null, null, null, null) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingFormat(string name, object ctrl, string property, object dataSource, string dataMember, string format) : base(null, null, null, null) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void InitFormat(string format) 
		{
		}
		
		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateSource(Object sender, System.EventArgs e) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateCtrl(Object sender, System.EventArgs e) 
		{
		}

		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////

		public bool PropertyIsString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }

		}
		
		public bool DataMemberIsString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }

		}

		public string Format 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
	
	}




	/// <summary>
	/// Binds a ComboBox to a data member, using a display list shown in the box.
	/// </summary>
	public class UIBindingComboName : UIBindingFormat 
	{

		/// <summary>
		/// Set from the constructor's valueOnly argument. Unlike the other fields, it is not
		/// prefixed with an underscore.
		/// </summary>
		protected internal bool valOnly = false;
		
	
		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingComboName(ComboBox comboBox, object dataSource, object[] display, string dataMember, string format, bool valueOnly) : base(null, null, null, null, null) 
		{
		}
		

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DisplayListChange(ComboBox comboBox, object[] displayList, string format)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ClearEvents()
		{
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, object[] display, string dataMember, string format, bool valueOnly) 
		{
		    return null;	
		}


	}


	/// <summary>
	/// Check box binding. The alarm values map the checked, indeterminate and unchecked states to
	/// data values.
	/// </summary>
	public class UIBindingCheckBox : UIBindingAlarm 
    {
        
        /// <summary>
        /// All three state values start null. A null for a state means no data value has been given
        /// for it.
        /// </summary>
        protected internal object _checkedValue = null;
        protected internal object _indeterminateValue = null;
        protected internal object _unCheckedValue = null; 


		///////////////////////////////////
		/// INIT
		///////////////////////////////////

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UIBindingCheckBox(CheckBox box, object dataSource, string dataMember, params object[] alarmValues)  : base(null, null, null, null, null) 
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UIBindingCheckBox(string name, CheckBox box, object dataSource, string dataMember, params object[] alarmValues) : base(null, null, null, null, null) 
        {
        }
        
        ///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
        
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ClearEvents()
		{
		}

		
		/// <summary>
		/// The name is plural, unlike InitAlarm in the base class. It takes the params array from
		/// the constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void InitAlarms(object[] alarmValues) 
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)] 
        protected internal override void UpdateSource(Object sender, System.EventArgs e) 
        {
        }
		
		
		/// <summary>
		/// Overrides only the alarm path for the control side. The base UpdateCtrl still decides
		/// when that path runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void UpdateCtrlWithAlarm() 
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic, object alarmValue) 
		{
		    return null;	
		}

		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////

        public object CheckedValue 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        public object IndeterminateValue 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        public object UncheckedValue 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }




	/// <summary>
	/// Text binding. Besides text changes, it listens for keys, mouse and focus loss that end
	/// editing, and then validates the text.
	/// </summary>
	public class UIBindingText : UIBindingFormat 
	{
		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingText(Control ctrl, object dataSource, string dataMember, string format) : base(null, null, null, null, null) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingText(string name, Control ctrl, object dataSource, string dataMember, string format) : base(null, null, null, null, null) 
		{
		}
		

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ClearEvents()
		{
		}
		
		
		/// <summary>
		/// Overridden so that the extra edit-ending events can be attached along with the normal
		/// binding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override EventHandler Bind(object ctrl) 
		{
		    return null;	
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void TextChanged(object sender, EventArgs e) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void EditModeOutKey(object sender, KeyEventArgs e) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void EditModeOutMouse(object sender, EventArgs e) 
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void EditModeOutLostFocus(object sender, EventArgs e) 
		{
		}
		
		/// <summary>
		/// Shared step reached from the three edit-ending handlers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ValidateText() 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, string format) 
		{
		    return null;	
		}
	}
}
