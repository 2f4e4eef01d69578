using System;
using System.Windows.Forms;

namespace Analog {
	namespace Data {
		////////////////////////////////////////////////////////////////////
		//
		// RadioButtonBinding
		//
		// used to discrimitate clicking in radiobutton ctrl
		//
		public class RadioButtonBinding : CtrlBinding {
			/// <summary>
			/// Takes the RadioButton itself and no property name, so the caller does not choose
			/// which control property is bound.
			/// </summary>
			public RadioButtonBinding(RadioButton button, object dataSource, string dataMember)
			: base(null, null, null) {}

			protected internal void clickInControl(object sender, EventArgs e) {
			}

			protected internal void clickInControl2(object sender, EventArgs e) {
			}
		}
	}
}
