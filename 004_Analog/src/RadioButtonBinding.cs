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
			: base("Checked", dataSource, dataMember) {
				button.Click += new EventHandler(clickInControl);
				button.CheckedChanged += new EventHandler(clickInControl2);
			}

			protected internal void clickInControl(object sender, EventArgs e) {
				// A click checks the button: the data follows.
				UpdateBinding(sender, e);
			}

			protected internal void clickInControl2(object sender, EventArgs e) {
				// Checking another button of the group unchecks this one without a click on it.
				if (!((RadioButton) sender).Checked)
					UpdateBinding(sender, e);
			}
		}
	}
}
