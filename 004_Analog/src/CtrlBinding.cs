using System;
using System.Windows.Forms;
using mBaseLib = Analog.BaseLib;

namespace Analog {
	namespace Data {
		////////////////////////////////////////////////////////////////////
		//
		// CtrlBinding
		//
		// base class for all control specific bindings
		//
		public class CtrlBinding : Binding {
			public CtrlBinding(string property, object dataSource, string dataMember) : base(property, dataSource, dataMember) {}

			protected internal bool isNotParsing = true;

			// something special needs to happen since control and processed at same time
			protected internal virtual void UpdateBinding(object sender, EventArgs e) {
				// put control value into datasource
				UpdateSource();
				// Reset only after UpdateSource has run, so the flag reads true again once the
				// control value has been written back.
				isNotParsing = true;
			}

			protected override void OnFormat(ConvertEventArgs Cevent) {
				base.OnFormat(Cevent);
			}

			protected override void OnParse(ConvertEventArgs Cevent) {
				isNotParsing = false;
				base.OnParse(Cevent);
				// Text goes back as the type of the data it replaces.
				object data = BindingManagerBase.GetItemProperties().Find(BindingMemberInfo.BindingField, false).GetValue(BindingManagerBase.Current);
				try {
					if (data != null)
						Cevent.Value = UIBinding.ToType(Cevent.Value, data.GetType());
				} catch (FormatException) {
					// text that is no number yet (a lone "-") leaves the data as it is
					Cevent.Value = data;
				}
			}

			protected internal virtual void UpdateSource() {
				WriteValue();
			}

			// create disriminating event that determines whether to save Control value to binding
			public virtual EventHandler EventAddBind(Control control) {
				// LostFocus is hooked for every control, so a value is also written back when
				// focus leaves, even for control types not matched below.
				control.LostFocus += new EventHandler(UpdateBinding);
				// Only the first matching type gets a change handler. Such a control calls
				// UpdateBinding both on change and on focus loss.
				if (control is RadioButton)
					((RadioButton) control).CheckedChanged += new EventHandler(UpdateBinding);
				else if (control is CheckBox)
					((CheckBox) control).CheckedChanged += new EventHandler(UpdateBinding);
				else if (control is ComboBox)
					((ComboBox) control).SelectedIndexChanged += new EventHandler(UpdateBinding);
				else if (control is TextBoxBase)
					((TextBoxBase) control).TextChanged += new EventHandler(UpdateBinding);
				return null;
			}
		}
	}
}
