/*
 * Keeps a property of a control and a member of a data object in step in both directions, finding
 * both by name through reflection. Bind hooks the control's change event to UpdateSource, which
 * reads the control, converts the value and writes the member, and hooks the source's change event
 * to UpdateCtrl, which goes the other way and is also called once at the end of Bind, so the
 * control starts out showing the data. The subclasses change only these two paths: one maps a
 * value equal to an alarm value onto a bool property, one turns values into formatted text and
 * back, and the combo, check box and text kinds fix the control property and the events used. The
 * suspend flags and _settingCtrl keep each direction from feeding the other.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace Analog.Data
{
	/// <summary>
	/// Each instance ties one control property to one data member. Its fields are protected
	/// internal, so subclasses set them directly, without the BondChanged notice that the property
	/// setters send.
	/// </summary>
	public class UIBinding 
    {
		protected internal UIBondList _uiBonds = null;

		/// <summary>
		/// Any object with the named property can serve as the control; reflection finds it again
		/// on each transfer.
		/// </summary>
		protected internal object _ctrl;
		/// <summary>
		/// Either an IDataSource, whose Data is the value when no member or "Data" is named, or any
		/// object with a public property or field named by _dataMember.
		/// </summary>
		protected internal object _dataSource;

		protected internal string _name;
		/// <summary>
		/// Stops control-to-source writes while events stay hooked; _suspendCtrl does the same for
		/// source-to-control writes.
		/// </summary>
		protected internal bool _suspendSource;
		protected internal bool _suspendCtrl;
		protected internal bool _menu = false;
		protected internal bool _tips = false;
		
		/// <summary>
		/// Last value moved in either direction, taken after inversion or formatting.
		/// </summary>
		protected internal object _currentValue = null;

		protected internal string _property;
		protected internal string _dataMember;
		/// <summary>
		/// In this class it flips values only when _isBool is set; the alarm and check box
		/// subclasses apply it to their own bool results instead.
		/// </summary>
		protected internal bool _invertLogic;
		protected internal bool _isBool = false;

		/// <summary>
		/// Control event that Bind hooks to UpdateSource (property name + "Changed"); null hooks none.
		/// </summary>
		protected internal string _sourceEvent;
		/// <summary>
		/// Both handlers are kept so that ClearEvents removes the same delegates Bind added.
		/// </summary>
		protected internal EventHandler _sourceHandler;
		protected internal EventHandler _ctrlHandler;
		/// <summary>
		/// True while UpdateCtrl writes the control, so the control's change event does not write
		/// the value back.
		/// </summary>
		protected internal bool _settingCtrl;
		
		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBinding(object ctrl, string property, object dataSource, string dataMember) 
		{
			Init(ctrl, property, dataSource, dataMember, false, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBinding(string name, object ctrl, string property, object dataSource, string dataMember)  
		{
			_name = name;
			Init(ctrl, property, dataSource, dataMember, false, false);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void Init(object ctrl, string property, object dataSource, string dataMember, bool menu, bool tips)
		{
			_ctrl = ctrl;
			_property = property;
			_dataSource = dataSource;
			_dataMember = dataMember;
			_menu = menu;
			_tips = tips;
			// For example "Text" gives "TextChanged". The combo box, check box and text subclasses
			// overwrite this after Init.
			_sourceEvent = property==null ? null : property + "Changed";
			// Only a property of exactly bool counts, so a CheckState property such as the check
			// box binding uses never takes the inversion in UpdateSource and UpdateCtrl.
			System.Reflection.PropertyInfo info = ctrl==null || property==null ? null : ctrl.GetType().GetProperty(property);
			_isBool = info!=null && info.PropertyType==typeof(bool);
		}

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void UpdateSource(Object sender, System.EventArgs e) 
		{
			// _settingCtrl is true when the change event comes from UpdateCtrl's own write; taking
			// it back would write the source with the value it just gave.
			if (_suspendSource || _settingCtrl)
				return;
			object val = null;
			try
			{
				val = GetCtrlValue();
				// With inversion, a control showing true writes false to the source.
				if (_isBool && _invertLogic)
					val = !(bool)val;
				_currentValue = val;
				SetSourceValue(val);
			}
			catch (UIBindException)
			{
				// A UIBindException, for example from a missing property or member, passes on
				// unchanged; any other error is wrapped with ctrlToSource true and the "Can't
				// transfer" message.
				throw;
			}
			catch (Exception ex)
			{
				throw new UIBindException(ex.Message, this, _property, true, _dataMember);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void UpdateCtrl(Object sender, System.EventArgs e) 
		{
			if (_suspendCtrl)
				return;
			try
			{
				object val = GetSourceValue();
				// Convert.ToBoolean lets the source hold any convertible value: with inversion, 0
				// becomes false and then true.
				if (_isBool && _invertLogic)
					val = !Convert.ToBoolean(val);
				_currentValue = val;
				SetCtrlValue(val);
			}
			catch (UIBindException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new UIBindException(ex.Message, this, _property, false, _dataMember);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EventHandler Bind() 
		{
			return Bind(_ctrl);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EventHandler Bind(object ctrl) 
		{
			// On a rebind the old events come off first, while _ctrl still names the old control,
			// so the old control and source stop calling this binding and no handler is added
			// twice.
			if (_ctrlHandler!=null)
				ClearEvents();
			_ctrl = ctrl;
			if (_sourceEvent!=null)
			{
				_sourceHandler = UpdateSourceHandler();
				HookEvent(_ctrl, _sourceEvent, _sourceHandler, true);
			}
			_ctrlHandler = new EventHandler(UpdateCtrl);
			// An IDataSource or an empty member listens to "DataChanged"; a member "Level" listens
			// to "LevelChanged". HookEvent skips a name the source lacks, so such a source updates
			// the control only through the call at the end of Bind.
			HookEvent(_dataSource, _dataSource is IDataSource || _dataMember==null || _dataMember.Length==0 ?
				"DataChanged" : _dataMember + "Changed", _ctrlHandler, true);
			// The binding joins the source's bond list only when _uiBonds shows it is in none.
			if (_dataSource is IUIBindable && _uiBonds==null)
				((IUIBindable)_dataSource).GetBonds().AddBond(this);
			// Initial transfer, so the control shows the data at once; a missing member throws
			// here.
			UpdateCtrl(this, EventArgs.Empty);
			// The handler returned is the source-to-control one, not the control handler.
			return _ctrlHandler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EventHandler UpdateSourceHandler()
		{
			// Virtual so a subclass can hook another method to the control's change event.
			return new EventHandler(UpdateSource);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void ClearEvents()
		{
			// Bind hooked only one of the two source event names; both are tried because the
			// choice is not recorded, and HookEvent skips any name the source lacks.
			if (_sourceHandler!=null && _sourceEvent!=null)
				HookEvent(_ctrl, _sourceEvent, _sourceHandler, false);
			if (_ctrlHandler!=null)
			{
				HookEvent(_dataSource, "DataChanged", _ctrlHandler, false);
				if (_dataMember!=null)
					HookEvent(_dataSource, _dataMember + "Changed", _ctrlHandler, false);
			}
			_sourceHandler = null;
			_ctrlHandler = null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Unbind(Object sender, System.EventArgs ev)
		{
			// A bond held in a list is removed through that list; otherwise the events are taken
			// off here. The signature lets this be attached directly as an event handler.
			if (_uiBonds!=null)
				_uiBonds.RemoveBond(this);
			else
				ClearEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Unbind(object dataSource, params object[] ctrls) 
		{
			// Sources that are not IUIBindable are left alone.
			if (dataSource is IUIBindable)
				((IUIBindable)dataSource).Unbind(ctrls);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SuspendBind(object dataSource, bool sourceUpdate, bool ctrlUpdate, params object[] ctrls) 
		{
			if (dataSource is IUIBindable)
				((IUIBindable)dataSource).SuspendBind(sourceUpdate, ctrlUpdate, ctrls);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic) 
		{
			UIBinding bond = new UIBinding(ctrl, property, dataSource, dataMember);
			// Inversion is set before Bind so the initial UpdateCtrl already uses it.
			bond._invertLogic = invertLogic;
			return bond.Bind();
		}
		
		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////

		internal UIBondList UIBond 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _uiBonds; }
		}

		public object Ctrl 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _ctrl; }
		}

		public object DataSource 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _dataSource; }
		}
		
		public string Name 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _name; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _name = value; BondChanged(); }
		}

		public bool SuspendSource 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _suspendSource; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _suspendSource = value; BondChanged(); }
		}

		public bool SuspendCtrl 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _suspendCtrl; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _suspendCtrl = value; BondChanged(); }
		}

		public bool Menu 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _menu; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _menu = value; BondChanged(); }
		}

		public bool Tips 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _tips; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _tips = value; BondChanged(); }
		}
		
		internal object CurrentValue 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _currentValue; }
		}
				
		public bool InvertLogic 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _invertLogic; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _invertLogic = value; BondChanged(); }
		}

		public bool IsBool 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _isBool; }
		}

		/// <summary>
		/// Tells the owning bond list of a changed setting; does nothing for a binding not in a
		/// list.
		/// </summary>
		void BondChanged()
		{
			if (_uiBonds!=null)
				_uiBonds.PerformBondChanged(this);
		}

		/// <summary>
		/// Adds or removes an EventHandler on the named event of target, if it has one.
		/// </summary>
		protected internal static void HookEvent(object target, string eventName, EventHandler handler, bool add)
		{
			// GetEvent finds public events only. An event whose delegate type is not exactly
			// EventHandler, such as KeyDown with KeyEventHandler, is silently skipped, which is
			// why UIBindingText hooks those events by hand.
			System.Reflection.EventInfo info = target==null ? null : target.GetType().GetEvent(eventName);
			if (info==null || info.EventHandlerType!=typeof(EventHandler))
				return;
			if (add)
				info.AddEventHandler(target, handler);
			else
				info.RemoveEventHandler(target, handler);
		}

		/// <summary>
		/// Type of the data member; object for the data of an IDataSource.
		/// </summary>
		protected internal Type SourceType()
		{
			// "Data" on an IDataSource counts as no member. An unknown member also yields object
			// here rather than an error.
			if (_dataMember==null || _dataMember.Length==0 || (_dataSource is IDataSource && _dataMember=="Data"))
				return typeof(object);
			// The property is looked up before the field, so a property wins over a field of the
			// same name.
			System.Reflection.PropertyInfo prop = _dataSource.GetType().GetProperty(_dataMember);
			if (prop!=null)
				return prop.PropertyType;
			System.Reflection.FieldInfo field = _dataSource.GetType().GetField(_dataMember);
			return field!=null ? field.FieldType : typeof(object);
		}

		/// <summary>
		/// Value of the data member (the data of an IDataSource when no member is named).
		/// </summary>
		protected internal object GetSourceValue()
		{
			if (_dataMember==null || _dataMember.Length==0 || (_dataSource is IDataSource && _dataMember=="Data"))
				return _dataSource is IDataSource ? ((IDataSource)_dataSource).Data : _dataSource;
			System.Reflection.PropertyInfo prop = _dataSource.GetType().GetProperty(_dataMember);
			if (prop!=null)
				return prop.GetValue(_dataSource, null);
			System.Reflection.FieldInfo field = _dataSource.GetType().GetField(_dataMember);
			if (field!=null)
				return field.GetValue(_dataSource);
			// Thrown with the "Can't bind" wording, since the member name resolves to nothing.
			throw new UIBindException(this, _property, false, _dataMember);
		}

		/// <summary>
		/// Writes the data member; the data of an IDataSource goes through PerformChange.
		/// </summary>
		protected internal void SetSourceValue(object val)
		{
			if (_dataSource is IDataSource && (_dataMember==null || _dataMember.Length==0 || _dataMember=="Data"))
			{
				IDataSource source = (IDataSource)_dataSource;
				// The value goes through the source's own PerformChange, passing its
				// ReleaseOnChange flag through.
				source.PerformChange(val, false, source.ReleaseOnChange);
				return;
			}
			System.Reflection.PropertyInfo prop = _dataSource.GetType().GetProperty(_dataMember);
			if (prop!=null)
			{
				// Converted to the member's type, for example the text "12" to the int 12 for an
				// int property.
				prop.SetValue(_dataSource, ToType(val, prop.PropertyType), null);
				return;
			}
			System.Reflection.FieldInfo field = _dataSource.GetType().GetField(_dataMember);
			if (field==null)
				throw new UIBindException(this, _property, true, _dataMember);
			field.SetValue(_dataSource, ToType(val, field.FieldType));
		}

		protected internal object GetCtrlValue()
		{
			// A missing control property throws UIBindException rather than a reflection error.
			System.Reflection.PropertyInfo prop = _ctrl.GetType().GetProperty(_property);
			if (prop==null)
				throw new UIBindException(this, _property, true, _dataMember);
			return prop.GetValue(_ctrl, null);
		}

		/// <summary>
		/// Writes the control property when the value differs from what it shows.
		/// </summary>
		protected internal void SetCtrlValue(object val)
		{
			System.Reflection.PropertyInfo prop = _ctrl.GetType().GetProperty(_property);
			if (prop==null)
				throw new UIBindException(this, _property, false, _dataMember);
			// A NaN value leaves a non-string property as it is; a string property receives its
			// ToString text.
			if (val is NaN && prop.PropertyType!=typeof(string))
				return;
			val = ToType(val, prop.PropertyType);
			// A value equal to what the control already holds is not written, so no change event
			// fires; for example a text already reading "5" is left alone.
			if (Equals(prop.GetValue(_ctrl, null), val))
				return;
			// The flag is cleared in finally, so a throwing setter cannot leave UpdateSource
			// blocked.
			_settingCtrl = true;
			try
			{
				prop.SetValue(_ctrl, val, null);
			}
			finally
			{
				_settingCtrl = false;
			}
		}

		/// <summary>
		/// Sets both suspend flags at once (UIBondList.SuspendBond).
		/// </summary>
		internal void SuspendBond(bool sourceUpdate, bool ctrlUpdate)
		{
			// Written straight to the fields, so no BondChanged notice is sent.
			_suspendSource = sourceUpdate;
			_suspendCtrl = ctrlUpdate;
		}

		/// <summary>
		/// True when this bond binds the given control.
		/// </summary>
		public bool CompareBondControl(object ctrl)
		{
			// A null argument never matches.
			return ctrl != null && ctrl.Equals(_ctrl);
		}

		/// <summary>
		/// Converts a value to the type of a property (string, enum or IConvertible).
		/// </summary>
		protected internal static object ToType(object val, Type type)
		{
			// Null and values already of the target type are returned unchanged.
			if (val == null || type.IsInstanceOfType(val))
				return val;
			if (type == typeof(string))
				return val.ToString();
			// Enums go through Convert.ToInt32, so 2 or the text "2" both give the member whose
			// value is 2.
			if (type.IsEnum)
				return Enum.ToObject(type, Convert.ToInt32(val));
			// Empty text for a value type gives its default: "" becomes 0 for int and false for
			// bool.
			if (val is string && ((string)val).Length == 0 && type.IsValueType)
				return Activator.CreateInstance(type);
			// Everything else goes through Convert.ChangeType, so 3.7 becomes 4 for int; a value
			// that cannot convert throws, and the callers in this class wrap that.
			return Convert.ChangeType(val, type);
		}
	}



	/// <summary>
	/// Drives a bool control property from whether the data compares equal to _alarmValue and, when
	/// the control is switched on, writes the alarm value to the data. As an IComparer it orders
	/// bindings by their alarm values.
	/// </summary>
	public class UIBindingAlarm : UIBinding, IComparer
	{
		protected internal object _alarmValue; 
		
		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingAlarm(object ctrl, string propertyBool, object dataSource, string dataMember, object alarmValue) : base(null, null, null, null) 
		{
			// The base constructor already ran Init with nulls; this call sets the real values,
			// and the alarm value follows.
			Init(ctrl, propertyBool, dataSource, dataMember, false, false);
			InitAlarm(alarmValue);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingAlarm(string name, object ctrl, string propertyBool, object dataSource, string dataMember, object alarmValue) : base(null, null, null, null) 
		{
			_name = name;
			Init(ctrl, propertyBool, dataSource, dataMember, false, false);
			InitAlarm(alarmValue);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void InitAlarm(object alarmValue)
		{
			_alarmValue = alarmValue;
		}
		

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void CheckSet(ref object innerVal, object proposedVal) 
		{
			// A value that compares equal under UIData.Compare is kept, so the source gets its own
			// object back; otherwise the proposed value replaces it. With source 5 and alarm 7, 7
			// is written.
			if (UIData.Compare(innerVal, proposedVal)!=0)
				innerVal = proposedVal;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void UpdateSourceWithAlarm() 
		{
			// The control being on (after inversion) puts the alarm value into the source; off
			// leaves the source as it is.
			if (Convert.ToBoolean(GetCtrlValue()) == _invertLogic)
				return;
			object val = GetSourceValue();
			CheckSet(ref val, _alarmValue);
			_currentValue = val;
			SetSourceValue(val);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateSource(Object sender, System.EventArgs e) 
		{
			if (_suspendSource || _settingCtrl)
				return;
			// These alarm paths have no try block, so read and write errors reach the caller
			// unwrapped.
			UpdateSourceWithAlarm();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void UpdateCtrlWithAlarm() 
		{
			object val = GetSourceValue();
			_currentValue = val;
			// With alarm 3: source 3 and no inversion shows true, inversion shows false, and
			// source 4 shows false. SetCtrlValue then converts the bool to the property's type.
			SetCtrlValue((UIData.Compare(val, _alarmValue)==0) != _invertLogic);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateCtrl(Object sender, System.EventArgs e) 
		{
			if (_suspendCtrl)
				return;
			// UpdateCtrlWithAlarm is virtual, so the check box subclass replaces only this step
			// and keeps the suspend check.
			UpdateCtrlWithAlarm();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic, object alarmValue) 
		{
			UIBindingAlarm bond = new UIBindingAlarm(ctrl, property, dataSource, dataMember, alarmValue);
			bond._invertLogic = invertLogic;
			return bond.Bind();
		}
		
		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////

		public object AlarmValue 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _alarmValue; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _alarmValue = value; }
		}
		
		///////////////////////////////////
		/// LIST INTERACE SUPPORT
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(object x, object y) 
		{
			// Bindings are ordered by their alarm values.
			if (x is UIBindingAlarm)
				x = ((UIBindingAlarm)x)._alarmValue;
			// Arguments that are not bindings are used as values directly, so a binding can be
			// compared with a bare value.
			if (y is UIBindingAlarm)
				y = ((UIBindingAlarm)y)._alarmValue;
			return UIData.Compare(x, y);
		}

	}


	public class UIBindingAlarmList : UIBindingAlarm
	{
		
		protected internal ArrayList _alarmValues;
		/// <summary>
		/// Position of _alarmValue in _alarmValues; -1 after CurrentValue is set to a value not in
		/// the list.
		/// </summary>
		protected internal int _currentIndex = 0;

		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingAlarmList(object ctrl, string propertyBool, object dataSource, string dataMember, params object[] alarmValues) : base(null, null, null, null, null) 
		{
			Init(ctrl, propertyBool, dataSource, dataMember, false, false);
			InitPreset(alarmValues);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingAlarmList(string name, object ctrl, string propertyBool, object dataSource, string dataMember, params object[] alarmValues) : base(null, null, null, null, null) 
		{
			_name = name;
			Init(ctrl, propertyBool, dataSource, dataMember, false, false);
			InitPreset(alarmValues);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void InitPreset(object[] alarmValues) 
		{
			// The array is copied into a new list, so later changes to the caller's array do not
			// reach this binding.
			_alarmValues = alarmValues==null ? new ArrayList() : new ArrayList(alarmValues);
			_currentIndex = 0;
			// Starts on the first value; an empty list gives a null alarm value.
			_alarmValue = _alarmValues.Count>0 ? _alarmValues[0] : null;
		}

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(object val) 
		{
			// Add, Insert and the removals leave _currentIndex and _alarmValue untouched, so a
			// removed current value stays the alarm value.
			_alarmValues.Add(val);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(object val, int index) 
		{
			// Takes the value first and the index second, the reverse of ArrayList.Insert.
			_alarmValues.Insert(index, val);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(object val) 
		{
			_alarmValues.Remove(val);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) 
		{
			_alarmValues.RemoveAt(index);
		}
	  
        public object this[int index] 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _alarmValues[index]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _alarmValues[index] = value; }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic, object[] alarmValues) 
		{
			UIBindingAlarmList bond = new UIBindingAlarmList(ctrl, property, dataSource, dataMember, alarmValues);
			bond._invertLogic = invertLogic;
			return bond.Bind();
		}

        
		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////
		
        public int CurrentIndex 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _currentIndex; }
        }
			
        /// <summary>
        /// Returns the alarm value, not the last transferred value that UIBinding.CurrentValue
        /// returns. Setting it does not refresh the control; the new value applies from the next
        /// transfer.
        /// </summary>
        public object CurrentValue 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _alarmValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _currentIndex = _alarmValues.IndexOf(value); _alarmValue = value; }
        }
        
        /// <summary>
        /// The live list itself, so changes made through it take effect here.
        /// </summary>
        public object AlarmValues 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _alarmValues; }
        }

    }



	public class UIBindingFormat : UIBinding 
	{
		
		/// <summary>
		/// Both flags are worked out once in InitFormat and are not recomputed if the control or
		/// source changes.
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
			// InitFormat must follow Init, since it reads the control, property, source and member
			// that Init stores.
			Init(ctrl, property, dataSource, dataMember, false, false);
			InitFormat(format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingFormat(string name, object ctrl, string property, object dataSource, string dataMember, string format) : base(null, null, null, null) 
		{
			_name = name;
			Init(ctrl, property, dataSource, dataMember, false, false);
			InitFormat(format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void InitFormat(string format) 
		{
			_format = format;
			System.Reflection.PropertyInfo info = _ctrl==null || _property==null ? null : _ctrl.GetType().GetProperty(_property);
			_propertyIsString = info!=null && info.PropertyType==typeof(string);
			// The null checks matter because the subclasses' chained constructors run InitFormat
			// once with everything null before their own calls.
			_dataMemberIsString = _dataSource!=null && SourceType()==typeof(string);
		}
		
		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateSource(Object sender, System.EventArgs e) 
		{
			if (_suspendSource || _settingCtrl)
				return;
			object val = GetCtrlValue();
			// Text for a data member that is no string is read as a value.
			if (_propertyIsString && !_dataMemberIsString)
			{
				// The text is parsed by FromFormat.Default from offset 0, and the parsed value
				// replaces the text.
				string text = (string)val;
				int offset = 0;
				FromFormat.Default.Convert(ref text, ref offset, false, out val);
			}
			// _currentValue is set before the write, so it holds the value even when the write
			// fails.
			_currentValue = val;
			// Only the write is wrapped; a failed read or parse reaches the caller unchanged.
			try
			{
				SetSourceValue(val);
			}
			catch (Exception ex)
			{
				throw new UIBindException(ex.Message, this, _property, true, _dataMember);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateCtrl(Object sender, System.EventArgs e) 
		{
			if (_suspendCtrl)
				return;
			object val = GetSourceValue();
			// A text property shows the value in the format; a formattable source formats its own data.
			if (_propertyIsString && _format!=null && _format.Length>0)
				val = _dataSource is IFormattable && (_dataMemberIsString || _dataMember==null || _dataMember.Length==0) ?
					((IFormattable)_dataSource).ToString(_format, null) : Analog.Data.Format.Default.Convert(val, _format, null);
			_currentValue = val;
			SetCtrlValue(val);
		}

		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////

		public bool PropertyIsString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _propertyIsString; }

		}
		
		public bool DataMemberIsString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _dataMemberIsString; }

		}

		public string Format 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _format; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _format = value; }
		}
	
	}




	public class UIBindingComboName : UIBindingFormat 
	{

		protected internal bool valOnly = false;
		
	
		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingComboName(ComboBox comboBox, object dataSource, object[] display, string dataMember, string format, bool valueOnly) : base(null, null, null, null, null) 
		{
			// The data holds the shown value itself (valueOnly) or the index of the selection.
			valOnly = valueOnly;
			// In index mode the property is int, so InitFormat leaves _propertyIsString false and
			// no formatting is applied.
			Init(comboBox, valueOnly ? "Text" : "SelectedIndex", dataSource, dataMember, false, false);
			// Replaces the name Init derived, so in Text mode only a change of selection writes
			// the data, not every edit of the text.
			_sourceEvent = "SelectedIndexChanged";
			InitFormat(format);
			// The item list is filled only after Init and InitFormat have set the binding up.
			DisplayListChange(comboBox, display, format);
		}
		

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DisplayListChange(ComboBox comboBox, object[] displayList, string format)
		{
			_format = format;
			// The item list is replaced as a whole, each entry formatted with the given format,
			// which also becomes the binding's format.
			comboBox.Items.Clear();
			if (displayList!=null)
				foreach (object item in displayList)
					comboBox.Items.Add(Analog.Data.Format.Default.Convert(item, format, null));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ClearEvents()
		{
			base.ClearEvents();
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, object[] display, string dataMember, string format, bool valueOnly) 
		{
			// The property argument is not used; ctrl must be a ComboBox or the cast throws
			// InvalidCastException.
			return new UIBindingComboName((ComboBox)ctrl, dataSource, display, dataMember, format, valueOnly).Bind();
		}


	}


	public class UIBindingCheckBox : UIBindingAlarm 
    {
        
        protected internal object _checkedValue = null;
        protected internal object _indeterminateValue = null;
        protected internal object _unCheckedValue = null; 


		///////////////////////////////////
		/// INIT
		///////////////////////////////////

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UIBindingCheckBox(CheckBox box, object dataSource, string dataMember, params object[] alarmValues)  : base(null, null, null, null, null) 
        {
            // "CheckState" is not a bool property, so UIBinding's inversion never applies; this
            // class handles _invertLogic itself. The source event is CheckedChanged, not the
            // CheckStateChanged name Init derives.
            Init(box, "CheckState", dataSource, dataMember, false, false);
            _sourceEvent = "CheckedChanged";
            InitAlarms(alarmValues);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UIBindingCheckBox(string name, CheckBox box, object dataSource, string dataMember, params object[] alarmValues) : base(null, null, null, null, null) 
        {
            _name = name;
            Init(box, "CheckState", dataSource, dataMember, false, false);
            _sourceEvent = "CheckedChanged";
            InitAlarms(alarmValues);
        }
        
        ///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
        
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ClearEvents()
		{
			base.ClearEvents();
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void InitAlarms(object[] alarmValues) 
        {
            // One value: checked; two: checked, unchecked; three: checked, indeterminate, unchecked.
            int count = alarmValues==null ? 0 : alarmValues.Length;
            _checkedValue = count>0 ? alarmValues[0] : null;
            _indeterminateValue = count>2 ? alarmValues[1] : null;
            _unCheckedValue = count==2 ? alarmValues[1] : (count>2 ? alarmValues[2] : null);
            // The alarm value mirrors the checked value, so Compare orders check boxes by it.
            _alarmValue = _checkedValue;
        }

		[MethodImpl(MethodImplOptions.NoInlining)] 
        protected internal override void UpdateSource(Object sender, System.EventArgs e) 
        {
            if (_suspendSource || _settingCtrl)
                return;
            CheckState state = (CheckState)GetCtrlValue();
            object val;
            // Without state values the data is a bool (inverted on request).
            if (state==CheckState.Checked)
                val = _checkedValue!=null ? _checkedValue : (object)!_invertLogic;
            else if (state==CheckState.Unchecked)
                val = _unCheckedValue!=null ? _unCheckedValue : (_checkedValue!=null ? null : (object)_invertLogic);
            else
                val = _indeterminateValue;
            // Null means this state has no value, so the source is left as it is. With values {1},
            // checking writes 1 while unchecking or the indeterminate state writes nothing.
            if (val==null)
                return;
            _currentValue = val;
            SetSourceValue(val);
        }
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void UpdateCtrlWithAlarm() 
        {
            object val = GetSourceValue();
            _currentValue = val;
            CheckState state;
            // Bool mode applies only when all three state values are null.
            if (_checkedValue==null && _unCheckedValue==null && _indeterminateValue==null)
            {
                if (val is NaN)
                    return;
                // Source 0 without inversion shows Unchecked; source 1 with inversion also shows
                // Unchecked.
                state = Convert.ToBoolean(val)!=_invertLogic ? CheckState.Checked : CheckState.Unchecked;
            }
            else if (UIData.Compare(val, _checkedValue)==0)
                state = CheckState.Checked;
            else if (_indeterminateValue!=null && UIData.Compare(val, _indeterminateValue)==0)
                state = CheckState.Indeterminate;
            else
                state = CheckState.Unchecked;
            SetCtrlValue(state);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, bool invertLogic, object alarmValue) 
		{
			// The single alarm value becomes a one-element array, so only a checked value is set,
			// and a null one gives bool mode. The property argument is not used.
			UIBindingCheckBox bond = new UIBindingCheckBox((CheckBox)ctrl, dataSource, dataMember, alarmValue);
			bond._invertLogic = invertLogic;
			return bond.Bind();
		}

		///////////////////////////////////
		/// PROPERTIES
		///////////////////////////////////

        public object CheckedValue 
        {
            // The state value setters refresh neither the control nor _alarmValue.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _checkedValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _checkedValue = value; }
        }
        public object IndeterminateValue 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _indeterminateValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _indeterminateValue = value; }
        }
        public object UncheckedValue 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _unCheckedValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _unCheckedValue = value; }
        }
    }




	/// <summary>
	/// Binds a control's Text, but writes the data only when editing ends (Enter, mouse leaving,
	/// focus lost) instead of on every keystroke, with Escape restoring the data's text.
	/// </summary>
	public class UIBindingText : UIBindingFormat 
	{
		/// <summary>
		/// The text was edited since it was last taken or shown.
		/// </summary>
		protected bool _editMode = false;

		///////////////////////////////////
		/// INIT
		///////////////////////////////////

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingText(Control ctrl, object dataSource, string dataMember, string format) : base(null, null, null, null, null) 
		{
			Init(ctrl, "Text", dataSource, dataMember, false, false);
			InitFormat(format);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindingText(string name, Control ctrl, object dataSource, string dataMember, string format) : base(null, null, null, null, null) 
		{
			_name = name;
			Init(ctrl, "Text", dataSource, dataMember, false, false);
			InitFormat(format);
		}
		

		///////////////////////////////////
		/// OPERATIONAL
		///////////////////////////////////
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ClearEvents()
		{
			// base.Bind calls this before replacing _ctrl, so on a rebind the edit handlers come
			// off the old control. A new delegate to the same method on the same instance removes
			// the one added.
			base.ClearEvents();
			Control ctrl = _ctrl as Control;
			if (ctrl==null)
				return;
			ctrl.TextChanged -= new EventHandler(TextChanged);
			ctrl.KeyDown -= new KeyEventHandler(EditModeOutKey);
			ctrl.MouseLeave -= new EventHandler(EditModeOutMouse);
			ctrl.LostFocus -= new EventHandler(EditModeOutLostFocus);
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override EventHandler Bind(object ctrl) 
		{
			// The text is taken back when editing ends, not on every change.
			_sourceEvent = null;
			EventHandler handler = base.Bind(ctrl);
			// The control must be a Control, or the cast throws.
			Control control = (Control)_ctrl;
			control.TextChanged += new EventHandler(TextChanged);
			control.KeyDown += new KeyEventHandler(EditModeOutKey);
			control.MouseLeave += new EventHandler(EditModeOutMouse);
			control.LostFocus += new EventHandler(EditModeOutLostFocus);
			return handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void TextChanged(object sender, EventArgs e) 
		{
			// Writes from UpdateCtrl run with _settingCtrl set, so only other changes to the text
			// start edit mode.
			if (!_settingCtrl)
				_editMode = true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void EditModeOutKey(object sender, KeyEventArgs e) 
		{
			// Enter takes the text, Escape shows the data again.
			if (e.KeyCode==Keys.Enter)
				ValidateText();
			else if (e.KeyCode==Keys.Escape)
			{
				// Escape drops the edit, and UpdateCtrl writes the data's text back over it.
				_editMode = false;
				UpdateCtrl(this, EventArgs.Empty);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void EditModeOutMouse(object sender, EventArgs e) 
		{
			// Leaving the control with the mouse commits an edit as well.
			ValidateText();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void EditModeOutLostFocus(object sender, EventArgs e) 
		{
			ValidateText();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ValidateText() 
		{
			if (!_editMode)
				return;
			// The flag is cleared before UpdateSource, so a write that throws does not leave the
			// text marked as edited.
			_editMode = false;
			UpdateSource(this, EventArgs.Empty);
			// Shows what the source took (a rejected text is replaced by the data).
			UpdateCtrl(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EventHandler QuickBond(object ctrl, string property, object dataSource, string dataMember, string format) 
		{
			// Only a Control's Text gets the commit-on-exit behaviour; any other property updates
			// on every change through UIBindingFormat.
			if (ctrl is Control && property=="Text")
				return new UIBindingText((Control)ctrl, dataSource, dataMember, format).Bind();
			return new UIBindingFormat(ctrl, property, dataSource, dataMember, format).Bind();
		}
	}
}
