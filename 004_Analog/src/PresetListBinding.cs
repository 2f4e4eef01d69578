using System;
using System.Windows.Forms;
using mBaseLib = Analog.BaseLib;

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

			public PresetListBinding(Control ctrl, object presetValues, string propertySelection, object dataSource) : base(propertySelection, dataSource, "Data") {
				_presetValues = presetValues;
				if (ctrl is ListBox)
					((ListBox) ctrl).SelectedIndexChanged += new EventHandler(IndexChanged);
				else if (ctrl is ComboBox)
					((ComboBox) ctrl).SelectedIndexChanged += new EventHandler(IndexChanged);
			}

			protected override void OnFormat(ConvertEventArgs Cevent) {
				// The data value shows as its index among the preset values.
				Cevent.Value = ((System.Collections.IList) _presetValues).IndexOf(Cevent.Value);
			}

			protected override void OnParse(ConvertEventArgs Cevent) {
				isNotParsing = false;
				int index = (int) Cevent.Value;
				if (index >= 0)
					Cevent.Value = ((System.Collections.IList) _presetValues)[index];
			}

			public object PresetValues {
				get {return _presetValues;}
				set {_presetValues = value;}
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
