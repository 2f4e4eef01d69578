/*
 * Holds one value and keeps it in step with bound controls through a UIBondList. Every write goes
 * through PerformChange, which asks CheckSet whether the value may be taken and then raises
 * DataChanged or DataReleased. CheckSet refuses writes while frozen or out of range, and clears
 * the preset flag when the new value differs from the preset value. Bind picks its direction from
 * which of its two property names equals the data-source name: it either pushes the value into a
 * control property, optionally with alarm values, or lets the control feed the value. Only owner,
 * name and value are serialized.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Analog.Data
{
	/// <summary>
	/// UIData is a simple container for storing arbitrary data. Nevertheless UIData can be bound
	/// to Controls. It supports freeze logic, means that internal data can be frozen and bound
	/// controls are not updated. Furthermore range checking can also be applied.
	/// </summary>
	[Serializable()]
	public partial class UIData : IUIData, IDataSource, IComparable, ITextSource, IFormattable, IUIBindable, ISerializable
	{
		private object _data;
		protected internal UIBondList uiBonds = new UIBondList();
		protected object _owner;
		protected string _name;
		protected internal bool _releaseOnChange = false;
		protected internal RangeData _range;
		protected internal object _presetValue;
		protected bool _preset = false;
		protected internal bool _freeze;
		protected internal bool _suspendEvents;
		protected Type _gridControl;
		protected string _caption;
		protected string _defaultFormat;
		protected internal string _unit = null;

		/// <summary>
		/// constructor
		/// </summary>
		public UIData(object owner, string name, object initValue)
			{
			// The initial value passes through VerifyType, which may replace it, before it is
			// stored; the owner is assigned directly, so ChangeOwner does not run here.
			object tmp = initValue;
			VerifyType(ref tmp);
			_data = tmp;
			_owner = owner;
			_name = name;
			}
		/// <summary>
		/// constructor
		/// </summary>
		public UIData(object owner, string name)
			{
			Init(name, owner);
			}
		/// <summary>
		/// constructor
		/// </summary>
		public UIData(SerializationInfo info, StreamingContext context)
		{
			// Restores only the three entries GetObjectData writes; every other field keeps its
			// default or initializer, so the bond list starts empty.
			foreach (SerializationEntry entry in info)
				if (entry.Name=="origin")
					_owner = entry.Value;
				else if (entry.Name=="name")
					_name = (string)entry.Value;
				else if (entry.Name=="data")
					_data = entry.Value;
		}

		/// <summary>
		/// Initialization method
		/// </summary>
		protected internal virtual void Init(string name, object owner) 
			{
			ChangeOwner(owner);
			_name = name;
			}

		/// <summary>
		/// The first non-null owner is stored and the current data is verified again; a first owner
		/// of null throws. Once an owner exists, any value, null included, replaces it without
		/// re-verifying.
		/// </summary>
		private void ChangeOwner(object owner)
			{
			if (_owner==null && owner!=null)
				{
				_owner = owner;
				object tmp = _data; VerifyType(ref tmp); _data = tmp;
				} else if (_owner==null)
					throw new Exception("No owner: UIData "+this.ToString()+" has no owner!");
				else _owner = owner;
			}

		public object Owner
			{
			get 
				{
				return _owner;
				}
			set
				{
				ChangeOwner(value);
				}
			}

		/// <summary>
		/// Returns all bonded controls to this UIData
		/// </summary>
		public UIBondList GetBonds()
			{
			return uiBonds;
			}

		/// <summary>
		/// Suspend the binding to the control
		/// </summary>
		/// <param name="sourceUpdate">Suspend data update</param>
		/// <param name="ctrlUpdate">Suspend ctrl update</param>
		/// <param name="ctrls">array of control which should be suspended. If this
		/// array is null or empty, all bonds are suspended</param>
		public void SuspendBind(bool sourceUpdate, bool ctrlUpdate, params object[] ctrls)
			{  // Affects only bonds not controls, care of that
			// With no controls given, every bond is suspended. Otherwise only the first bond
			// matching each control is suspended. Each suspension goes through the list so that
			// BondChanged is raised.
			UIBondList bonds = uiBonds;
			int count = bonds.Count;
			if (ctrls==null || ctrls.Length==0)
				{
				for (int n=0; n<count; n++)
					bonds.SuspendBond(bonds[n], sourceUpdate, ctrlUpdate);
				} 
			else 
				{
				int ctrlsCount = ctrls.Length;
				for (int m=0; m<ctrlsCount; m++)
					{
					object ctrl = ctrls[m];
					for (int n=0; n<count; n++)
						{
						if (bonds[n].CompareBondControl(ctrl))
							{
							bonds.SuspendBond(bonds[n], sourceUpdate, ctrlUpdate);
							break;
							}
						}
					}
				}
			}
		/// <summary>
		/// Unbind from the specified controls. If ctrls is null, all bonds are unbound from its controls.
		/// </summary>
		public virtual void Unbind(params object[] ctrls)
			{   // Affects only bonds not controls, care of that
			UIBondList uiBonds = GetBonds();
			int count = uiBonds.Count;
			if (ctrls==null || ctrls.Length==0)
				{
				// Walks backwards because each removal shifts later bonds down; walking forwards
				// would skip the bond after each removed one.
				for (int n=count-1; n>=0; n--)
					uiBonds.RemoveBond(uiBonds[n]);
				} 
			else 
				{
				int ctrlsCount = ctrls.Length;
				for (int m=0; m<ctrlsCount; m++)
					{
					object ctrl = ctrls[m];
					// Unlike SuspendBind, every matching bond is removed, and the count is re-read
					// per control because earlier removals shrink the list.
					for (int n=uiBonds.Count-1; n>=0; n--)
						if (uiBonds[n].CompareBondControl(ctrl))
							uiBonds.RemoveBond(uiBonds[n]);
						
					}
				}
			}
		/// <summary>
		/// Binds the value of a UIData to a property of any control. For example to bind the value of
		/// a numeric variable to the DataSource field of the NumericUpDown control:
		/// <code>
		/// UIData numeric = new UIData(uiform, "numeric", 0);
		/// NumericUpDown upDown = new NumericUpDown();
		/// numeric.Bind(upDown, "DataSource")
		/// </code>
		/// </summary>
		public virtual EventHandler Bind(object ctrl, string property)
			{
			return Bind(ctrl, property, locDataSource);
			}

		public virtual EventHandler Bind(object ctrl, string property, string dataSourceProperty)
			{
			return Bind(ctrl, property, dataSourceProperty, false, (object[])null);
			}

		public virtual EventHandler Bind(object ctrl, string property, string dataSourceProperty,
			bool invertLogic, params object[] alarmValues)
			{
			EventHandler eventHandler = null;
			// Exactly one of the two names must equal the data-source name, compared in lower
			// case. If it is dataSourceProperty, the value is pushed into the control's property;
			// if it is property, the control feeds the value. If both or neither match, the call
			// throws.
			bool set = dataSourceProperty.ToLower().Equals(lowDataSource);
			bool get = property.ToLower().Equals(lowDataSource);
			if ((set && get) || (!set && !get))
				{
				throw new BindingException(this, ctrl, "To use this BindData method, one should " +
					"declare whether he wants to update the control or the UIData');");
				}

			if (set)
				{	// set property of control
				BindableControl control = BindableControl.BuildBindableControl(ctrl, this);
				PropertyInfo info;
				if ((info = control.HasProperty(property)) == null)
					throw new BindingException(this, ctrl, "The control " + control.BaseControl.GetType().FullName 
						+ " does not have the property " + property);
				// The alarm path is taken when inverted logic or alarm values are given. An alarm
				// value whose text names a property of the control is replaced by that property's
				// current value, read through its getter even if it is non-public.
				if (invertLogic || alarmValues != null) {  // detected alarms
					if (alarmValues != null) 
						{
						int alarmValuesCount = alarmValues.Length;
						for (int n=0; n<alarmValuesCount; n++) {
							PropertyInfo ainfo = null;
							// Alarm properties could be in different Types (classes) as property itself
							string alarmID = alarmValues[n].ToString();
							if ((ainfo = control.HasProperty(alarmID)) != null)
								alarmValues[n] = ainfo.GetGetMethod(true).Invoke(control.BaseControl, null);
							// remove duplicates
							for (int k=0; k<alarmValuesCount; k++)
								if (k!=n && alarmValues[k].Equals(alarmValues[n]))
									{
									// A duplicate at k is overwritten by the last live entry, the
									// alarm text is parked in the freed last slot, the live count
									// shrinks, and k is checked again. Example: A, B, A with n at
									// 0 matches k at 2, the count drops to 2, and the trimmed
									// result is A, B.
									int index = alarmValuesCount - 1;
									alarmValues[k] = alarmValues[index];
									alarmValues[index] = alarmID;
									--alarmValuesCount;
									--k;
									continue;
									}
							}
						// shrink size to really used items
						object[] tmp = new object[alarmValuesCount];
						Array.Copy(alarmValues, tmp, alarmValuesCount);
						alarmValues = tmp;
						}
					BindingDataAlarm alarm = new BindingDataAlarm(this, control, property, 
						info, dataSourceProperty, invertLogic, alarmValues);
					eventHandler = new EventHandler(alarm.UpdateControl);
					// Here the stored value is replaced by one derived from the control property,
					// and the control is not updated at once, unlike the single path below.
					_data = GetDataByPropertyType(ctrl, property, info);
					uiBonds.AddBond(alarm);
					}
				else
					{ // bool property (like visible, use casting when it fits
					BindingDataSingle single = new BindingDataSingle(this, control, property, info, dataSourceProperty);
					eventHandler = new EventHandler(single.UpdateControl);
					// A NaN value is replaced by the control's current property value, so the
					// control's own state becomes the starting value.
					if (IsNaN(_data))
						{  // system bool cannot be converted to float
						_data = single.GetProperty();
						}
					uiBonds.AddBond(single);
					// The value is pushed into the control at once. BindPreset then adds a second
					// bond on the same property, so one single bind leaves two bonds for this
					// control.
					single.UpdateControl(this, null);
					BindPreset(control.BaseControl, property);
					}
				}
			else
				{  // the control is ahead of the GUIData
					BindableControl control = BindableControl.BuildBindableControl(ctrl, this);
					PropertyInfo info;
					if ((info = control.HasProperty(property)) == null)
						throw new BindingException(this, ctrl, "The control " + control.BaseControl.GetType().FullName 
							+ " does not have the property " + property);
					BindingDataControl controlData = new BindingDataControl(this, control, dataSourceProperty, info, property); 
					eventHandler = new EventHandler(controlData.UpdateData);
					uiBonds.AddBond(controlData);
					}
			return eventHandler;
			}

		
		public virtual EventHandler BindData(object ctrl, string property)
			{
			// These overloads pass an empty data-source property name; the ones without a property
			// name use Value.
			return Bind(ctrl, property, "");
			}
		public virtual EventHandler BindData(object ctrl, string property, params object[] alarmValues)
			{
			return Bind(ctrl, property, "", false, alarmValues);
			}
		public virtual EventHandler BindData(object ctrl, string property, bool invertLogic, params object[] alarmValues)
			{
			return Bind(ctrl, property, "", invertLogic, alarmValues);
			}

		public virtual EventHandler BindData(object ctrl, params object[] alarmValues)
			{
			return BindData(ctrl, "Value", alarmValues);
			}
		public virtual EventHandler BindData(object ctrl, bool invertLogic, params object[] alarmValues)
			{
			return BindData(ctrl, "Value", invertLogic, alarmValues);
			}
		public virtual EventHandler BindPreset(object ctrl)
			{
			return BindPreset(ctrl, presetValue);
			}
		public virtual EventHandler BindPreset(object ctrl, string property)
			{
			EventHandler eventHandler = null;
			BindableControl control = BindableControl.BuildBindableControl(ctrl, this);
			PropertyInfo info;
			if ((info = control.HasProperty(property)) == null)
				throw new BindingException(this, ctrl, "The control " + control.BaseControl.GetType().FullName 
					+ " does not have the property " + property);

			// This bond has no data-source property. UpdatePreset runs once right away and is also
			// returned as the handler.
			BindingDataSingle single = new BindingDataSingle(this, control, property, info, null);
			object data = GetDataByPropertyType(ctrl, property, info);
			eventHandler = new EventHandler(single.UpdatePreset);
			uiBonds.AddBond(single);
			single.UpdatePreset(this, null);
			return eventHandler;
			}

		public virtual EventHandler BindDataString(Control ctrl)
			{
			return BindDataString(ctrl, "Text", "");
			}

		public virtual EventHandler BindDataString(object ctrl, string format)
			{
			return BindDataString(ctrl, "Text", format);
			}


		public void SetGridControl(Type ctrlType)
			{
			_gridControl = ctrlType;
			}

		
		protected internal virtual bool CheckSet(string source)
			{
			int offset = 0;
			object tmpData = null;

			// Parses the text from its start with the default reader, then applies the same checks
			// as for an object value.
			FromFormat.Default.Convert(ref source, ref offset, useEndOfString, out tmpData);
			return CheckSet(tmpData);
			}

		protected internal virtual bool CheckSet(object val)
			{
			// A frozen value refuses every write.
			if (_freeze)
				return false;
			if (_presetValue!=null)
				{
				// For primitive current data, the new value is converted to the preset's type
				// before comparing, and a value that cannot be converted makes Convert.ChangeType
				// throw. For null data plain Equals is used, and for other objects the flag is
				// kept. This runs before the range check, so a refused value can still clear the
				// flag.
				TypeCode tc = _data==null ? TypeCode.Empty : 
					_data is IConvertible ? ((IConvertible)_data).GetTypeCode() : TypeCode.Object;
				if ( (tc!=TypeCode.Object && tc!=TypeCode.Empty &&
					!_presetValue.Equals(Convert.ChangeType(val, Type.GetTypeCode(_presetValue.GetType())))) 
					||
					(tc==TypeCode.Empty && !Equals(val, _presetValue)))
				{
				_preset = false;
				}
				}
			if (!_range.IsEmpty && (val==null || !_range.InRange(val)))
				return false;
			return true;
			}
		/// <summary>
		/// Triggers the perform change method
		/// </summary>
		/// <returns>Indicates whether the data has really been changed</returns>
		public virtual bool PerformChange()
			{
			// Passes the current value, so nothing counts as changed; a release is raised only
			// when ReleaseOnChange is set.
			return PerformChange(_data, false, _releaseOnChange);
			}
		public virtual bool PerformChange(bool force, bool release)
			{
			return PerformChange(_data, force, release);
			}

		public virtual bool PerformChange(object val, bool force, bool release)
			{
			bool changed;
			// Static Equals handles null on either side. The result tells whether val differed
			// from the stored value, even if CheckSet then refused it. A refused value raises
			// DataReleased with null arguments, and with release set a second DataReleased
			// follows.
			if ((changed=!Equals(_data, val)) || force)
				{
				if (CheckSet(val))
					{
					_data = val;
					if (changed || force)
						OnDataChanged(new DataChangedEventArgs(release));
					} 
				else  // out of range
					{
					OnDataReleased(null);
					}
				}
			if (release)
				OnDataReleased(null);
			return changed;
			}

		public event EventHandler DataReleased;
		public event EventHandler DataChanged;

		protected internal virtual void OnDataChanged(EventArgs e)
			{
			if ((DataChanged!=null))
				DataChanged(this, e);
			}
		protected internal virtual void OnDataReleased(EventArgs e)
			{
			if (DataReleased!=null)
				DataReleased(this, e);
			}

		public string Name
			{
			get
				{
				return _name;
				}
			}
		public virtual object Data
			{
			get
				{
				return _data;
				}
			set
				{
				// Forced, so DataChanged fires even when the same value is assigned, as long as
				// CheckSet accepts it.
				PerformChange(value, true, false);
				}
			}
		public bool ReleaseOnChange
			{
			get
				{
				return _releaseOnChange;
				}
			set
				{
				_releaseOnChange = value;
				}
			}
		public RangeData Range
			{
			get
				{
				return _range;
				}
			set
				{
				_range = value;
				}
			}
		public object PresetValue
			{
			get
				{
				return _presetValue;
				}
			set
				{
				_presetValue = value;
				}
			}

		public bool Preset	
			{
			get
				{
				return _preset;
				}
			set
				{
				_preset = value;
				}
			}

		public virtual bool Freeze
			{
			get
				{
				return _freeze;
				}
			set
				{
				_freeze = value;
				}
			}
		public virtual bool SuspendEvents
			{
			get
				{
				return _suspendEvents;
				}
			set
				{
				_suspendEvents = value;
				}
			}
		public Type GridControl
			{
			get
				{
				return _gridControl;
				}
			}


		public virtual int CompareToData(object y)
			{
			return Compare(_data, y);
			}

    /// <summary>
    /// This method calls CompareToData
    /// </summary>
    /// <returns>See CompareToData</returns>
	public virtual int CompareTo(object y)
			{
			return CompareToData(y);
			}
		public string GetName()
			{
			return _name;
			}
		/// <summary>
		/// caption for controls (optionally defined)
		/// </summary>
		public string Caption
			{
			set
				{
				_caption = value;
				}
			get
				{
				return _caption;
				}
			}
		/// <summary>
		/// The DefaultFormat is used when nessessary (for example display in labels)
		/// </summary>
		public string DefaultFormat
			{
			get
				{
				return _defaultFormat;
				}
			set
				{
				_defaultFormat = value;
				}
			}
		public string DataString
			{
			get
				{
				// A set preset flag overrides the value with the localized preset text. Floating
				// values get a format picked by Format.BestFormat from DefaultFormat and the
				// value; other values use DefaultFormat directly.
				if (_preset)
					return LocaleSupport.GetString(LocaleSupport.Preset);
				if (_data is NaN)
					return ((IConvertible)_data).ToString(System.Globalization.CultureInfo.CurrentCulture);
				if (_data is double || _data is float)
					{
					double va = (double)Convert.ChangeType(_data, typeof(System.Double));
					return Format.BestFormat(_defaultFormat, ref va).Convert(ref _data);
					}
				else 
					return ToString(_defaultFormat, null);
				}
			set
				{
				object data = null;
				object oldData = _data;
				int offset = 0;
				// Null, empty or the NaN text store a NaN. Otherwise ConvertFromString writes the
				// parsed value straight into _data, and may also set the range or ReleaseOnChange.
				if (value==null || value.Equals("") || value.Equals(NaN.strNaN))
					data = new NaN();
				else if (!ConvertFromString(value, ref offset, null))
					return;
				else
					data = _data;
				// The old value is restored before PerformChange so that the parsed value is
				// compared with it and checked. Without this step the value would already equal
				// _data, and neither CheckSet nor DataChanged would run.
				_data = oldData;
				PerformChange(data, false, _releaseOnChange);
				}
			}
		public string Unit
			{
			get
				{
				return _unit;
				}
			set
				{
				_unit = value;
				}
			}

		public override string ToString()
			{
			return Format.Default.Convert(_data);
			}
		public string ToString(string format, IFormatProvider provider)
			{
			return Format.Default.Convert(_data, format, provider);
			}

		protected internal virtual bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider)
			{
			object tmp = null;

			if (source != null)
			{
				if (source.Length > 0)
				{
					if (source[0] != ' ')
					{
						source = ' ' + source;
					}
				}
			}

			// Up to two tokens are read. The first becomes the data; a NaN is taken only if it is
			// IsTrueData.
			bool done = FromFormat.Default.Convert(ref source, ref sourceOffset, useEndOfString, out tmp);
			if (done)
			{
				if (tmp is NaN)
				{
					if (((NaN)tmp).IsTrueData)
						_data = tmp;
				}
				else
					_data = tmp;

				tmp = null;
				done = FromFormat.Default.Convert(ref source, ref sourceOffset, useEndOfString, out tmp);
			}
			// A second token is read only after the first one succeeded. A true-data NaN turns on
			// ReleaseOnChange. Any other value builds a new RangeData from it and the reader's
			// default value, with the minimum exclusive.
			if (done)
				{
				if (tmp is NaN)
					{
					if (((NaN)tmp).IsTrueData)
						_releaseOnChange = true;
					}
				else
					{
					_range = new RangeData(tmp, FromFormat.Default.defaultValue, FromFormat.Default.defaultValue);
					_range.IsMinInclusive = false;
					}
				}
			return done;
			}


		public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
			// Writes exactly the three entries the serialization constructor reads; range, preset,
			// format, unit and bonds are not kept.
			info.AddValue("origin", _owner);
			info.AddValue("name", _name);
			info.AddValue("data", _data);
			}
	}
}
