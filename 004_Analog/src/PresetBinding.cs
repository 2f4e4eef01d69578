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
			public PresetBinding(Control ctrl, string propertyBool, object dataSource) : base(null, null, null) {}

			// for Logic CheckBoxes
			public PresetBinding(Control ctrl, object presetValue, string propertyBool, object dataSource) : base(null, null, null) {}

			protected override void OnFormat(ConvertEventArgs Cevent) {
			}

			protected override void OnParse(ConvertEventArgs Cevent) {
			}

			public object PresetValue {
				get {return null;}
				set {}
			}

			public static Binding Bind(Control ctrl, object val, object dataSource) {
				return null;
			}

			/// <summary>
			/// Unlike Bind, no value is passed here, and the data source must be an IDataSource.
			/// </summary>
			public static Binding BindPreset(Control ctrl, IDataSource dataSource) {
				return null;
			}
		}
	}
}
