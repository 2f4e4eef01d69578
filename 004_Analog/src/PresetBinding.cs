using System.Windows.Forms;
using mBaseLib = Analog.BaseLib;

namespace Analog {
	namespace Data {
		////////////////////////////////////////////////////////////////////
		//
		// PresetBinding
		//
		// helper class for Checkbox binding to preset bools
		//
		public class PresetBinding : CtrlBinding {
			object _presetValue = null;
			object _tempValue = null;

			/// <summary>
			/// Needs no preset value. The overload below adds one for logic check boxes, and both
			/// name the bound bool property.
			/// </summary>
			public PresetBinding(Control ctrl, string propertyBool, object dataSource) : base(propertyBool, dataSource, "Preset") {}

			// for Logic CheckBoxes
			public PresetBinding(Control ctrl, object presetValue, string propertyBool, object dataSource) : base(propertyBool, dataSource, "Data") {
				_presetValue = presetValue;
			}

			protected override void OnFormat(ConvertEventArgs Cevent) {
				// A logic check box is checked while the data holds the preset value; any other value
				// is kept to be given back when it is unchecked.
				if (_presetValue != null) {
					bool preset = Equals(Cevent.Value, _presetValue);
					if (!preset)
						_tempValue = Cevent.Value;
					Cevent.Value = preset;
				}
				else
					base.OnFormat(Cevent);
			}

			protected override void OnParse(ConvertEventArgs Cevent) {
				isNotParsing = false;
				if (_presetValue != null)
					Cevent.Value = (bool)Cevent.Value ? _presetValue : _tempValue;
				else
					base.OnParse(Cevent);
			}

			public object PresetValue {
				get {return _presetValue;}
				set {_presetValue = value;}
			}

			public static Binding Bind(Control ctrl, object val, object dataSource) {
				PresetBinding binding = new PresetBinding(ctrl, val, "Checked", dataSource);
				ctrl.DataBindings.Add(binding);
				binding.EventAddBind(ctrl);
				return binding;
			}

			/// <summary>
			/// Unlike Bind, no value is passed here, and the data source must be an IDataSource.
			/// </summary>
			public static Binding BindPreset(Control ctrl, IDataSource dataSource) {
				PresetBinding binding = new PresetBinding(ctrl, "Checked", dataSource);
				ctrl.DataBindings.Add(binding);
				binding.EventAddBind(ctrl);
				return binding;
			}
		}
	}
}
