using System;
using System.Windows.Forms;
using mBaseLib = Analog.BaseLib;
using mOps = Analog.Data.Ops;

namespace Analog {
	namespace Data {
		////////////////////////////////////////////////////////////////////
		//
		// PresetListBinding : a binding between the index of a listctrl and a normally private bool var inside an EC.
		//
		public class PresetListBinding : CtrlBinding {
			/// <summary>
			/// Holds the candidate values that the list's selected index chooses among.
			/// </summary>
			object _presetValues;

			public PresetListBinding(Control ctrl, object presetValues, string propertySelection, object dataSource) : base(null, null, null) {}

			protected override void OnFormat(ConvertEventArgs Cevent) {
			}

			protected override void OnParse(ConvertEventArgs Cevent) {
			}

			public object PresetValues {
				get {return null;}
				set {}
			}

			/// <summary>
			/// Calls UpdateSource directly rather than UpdateBinding, so isNotParsing is left as it
			/// was.
			/// </summary>
			protected void IndexChanged(object sender, EventArgs e) {
				UpdateSource();
			}
		}
	}
}
