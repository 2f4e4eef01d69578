using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Analog.Data
{
	public partial class UIData
	{
		/// <summary>
		/// Name of the control property that stands for the data source: Bind(ctrl, prop) makes
		/// ctrl.prop follow the data, BindData(ctrl, "Value") makes the data follow ctrl.Value.
		/// </summary>
		protected internal const string locDataSource = "Value";
		protected internal const string lowDataSource = "value";
		/// <summary>
		/// Control property that BindPreset(ctrl) shows the preset state in.
		/// </summary>
		protected internal const string presetValue = "Text";
		/// <summary>
		/// The end of the text counts as a value (FromFormat.defaultValue).
		/// </summary>
		protected internal const bool useEndOfString = true;

		/// <summary>
		/// A missing value (null) is held as NaN.
		/// </summary>
		protected internal virtual void VerifyType(ref object val)
		{
			if (val == null)
				val = new NaN();
		}

		/// <summary>
		/// Compares two data values; NaN and null come first, and y is converted to the type of x
		/// when both are convertible.
		/// </summary>
		public static int Compare(object x, object y)
		{
			bool xNaN = x == null || x is NaN;
			bool yNaN = y == null || y is NaN;
			if (xNaN || yNaN)
				return xNaN == yNaN ? 0 : (xNaN ? -1 : 1);
			if (x.GetType() != y.GetType() && x is IConvertible && y is IConvertible)
				y = Convert.ChangeType(y, x.GetType());
			return Comparer.Default.Compare(x, y);
		}

		public bool IsNaN(object val)
		{
			return val == null || val is NaN || (val is double && double.IsNaN((double)val)) ||
				(val is float && float.IsNaN((float)val));
		}

		/// <summary>
		/// Current value of the control property, as the property's type gives it.
		/// </summary>
		protected internal object GetDataByPropertyType(object ctrl, string property, PropertyInfo info)
		{
			BindableControl control = BindableControl.BuildBindableControl(ctrl, this);
			return info.GetValue(control.BaseControl, null);
		}

		/// <summary>
		/// Binds the text of this UIData (DataString, or the data in the given format) to a
		/// control property both ways. A Text property of a Control is taken back when editing ends.
		/// </summary>
		public virtual EventHandler BindDataString(object ctrl, string property, string format)
		{
			return UIBindingText.QuickBond(ctrl, property, this, "DataString", format);
		}
	}

	/// <summary>
	/// Wraps the object a UIData is bound to and finds its properties.
	/// </summary>
	public class BindableControl
	{
		object _ctrl;

		protected BindableControl(object ctrl)
		{
			_ctrl = ctrl;
		}

		public static BindableControl BuildBindableControl(object ctrl, UIData data)
		{
			if (ctrl is BindableControl)
				return (BindableControl)ctrl;
			if (ctrl == null)
				throw new BindingException(data, ctrl, "No control to bind " + data.Name + " to");
			return new BindableControl(ctrl);
		}

		/// <summary>
		/// The public property of that name, or null.
		/// </summary>
		public PropertyInfo HasProperty(string property)
		{
			return _ctrl.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance);
		}

		public object BaseControl
		{
			get { return _ctrl; }
		}
	}

	/// <summary>
	/// Control property follows the UIData (set by UpdateControl); also shows the preset state.
	/// </summary>
	public class BindingDataSingle : UIBinding
	{
		protected internal UIData _uiData;
		protected internal PropertyInfo _info;

		public BindingDataSingle(UIData data, BindableControl control, string property, PropertyInfo info, string dataSourceProperty)
			: base(control.BaseControl, property, data, dataSourceProperty)
		{
			_uiData = data;
			_info = info;
		}

		protected internal bool IsBonded
		{
			get { return _uiData.GetBonds().IndexOf(this) >= 0; }
		}

		public virtual void UpdateControl(object sender, EventArgs e)
		{
			if (_suspendCtrl || !IsBonded)
				return;
			object data = _uiData.Data;
			if (_info.PropertyType == typeof(string))
				data = _uiData.DataString;
			else if (_uiData.IsNaN(data))
				return;
			SetProperty(data);
		}

		/// <summary>
		/// While the UIData is preset, the control shows the preset: as text for a text property,
		/// else the preset value.
		/// </summary>
		public virtual void UpdatePreset(object sender, EventArgs e)
		{
			if (_suspendCtrl || !IsBonded || !_uiData.Preset)
				return;
			if (_info.PropertyType == typeof(string))
				SetProperty(_uiData.DataString);
			else if (_uiData.PresetValue != null)
				SetProperty(_uiData.PresetValue);
		}

		protected internal void SetProperty(object val)
		{
			val = ToType(val, _info.PropertyType);
			if (!Equals(_info.GetValue(_ctrl, null), val))
				_info.SetValue(_ctrl, val, null);
			_currentValue = val;
		}

		public object GetProperty()
		{
			return _info.GetValue(_ctrl, null);
		}

		/// <summary>
		/// Value of the field or property of that name declared on type or its bases, or null.
		/// </summary>
		public static object FindBindableField(Control ctrl, string name, Type type)
		{
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, flags);
				if (field != null)
					return field.GetValue(ctrl);
				PropertyInfo prop = t.GetProperty(name, flags);
				if (prop != null && prop.GetIndexParameters().Length == 0)
					return prop.GetValue(ctrl, null);
			}
			return null;
		}
	}

	/// <summary>
	/// A (bool) control property tells whether the UIData holds one of the alarm values
	/// (or, with no alarm values, the data itself as bool), inverted on request.
	/// </summary>
	public class BindingDataAlarm : BindingDataSingle
	{
		object[] _alarmValues;

		public BindingDataAlarm(UIData data, BindableControl control, string property, PropertyInfo info,
			string dataSourceProperty, bool invertLogic, object[] alarmValues)
			: base(data, control, property, info, dataSourceProperty)
		{
			_invertLogic = invertLogic;
			_alarmValues = alarmValues;
		}

		public override void UpdateControl(object sender, EventArgs e)
		{
			if (_suspendCtrl || !IsBonded)
				return;
			object data = _uiData.Data;
			bool alarm = false;
			if (_alarmValues == null || _alarmValues.Length == 0)
			{
				if (_uiData.IsNaN(data))
					return;
				alarm = Convert.ToBoolean(data);
			}
			else
				foreach (object val in _alarmValues)
					if (UIData.Compare(val, data) == 0)
						alarm = true;
			SetProperty(alarm != _invertLogic);
		}
	}

	/// <summary>
	/// The UIData follows a control property (UpdateData).
	/// </summary>
	public class BindingDataControl : UIBinding
	{
		UIData _uiData;
		PropertyInfo _info;

		public BindingDataControl(UIData data, BindableControl control, string dataSourceProperty, PropertyInfo info, string property)
			: base(control.BaseControl, info.Name, data, dataSourceProperty)
		{
			_uiData = data;
			_info = info;
		}

		public virtual void UpdateData(object sender, EventArgs e)
		{
			if (_suspendSource || _uiData.GetBonds().IndexOf(this) < 0)
				return;
			_currentValue = _info.GetValue(_ctrl, null);
			_uiData.PerformChange(_currentValue, false, _uiData.ReleaseOnChange);
		}
	}
}
