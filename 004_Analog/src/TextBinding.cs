using System;
using System.Windows.Forms;
using mBaseLib = Analog.BaseLib;
using Analog.Data.Ops;

namespace Analog {
	namespace Data {
		////////////////////////////////////////////////////
		//
		// class TextBinding  for controls that show datasource values as text
		//
		public class TextBinding : FormatBinding {
			public TextBinding(Control ctrl, object dataSource, string dataMember, string aformat)
			: base(null, null, null, null) {}

			protected virtual void TextChanged(object sender, EventArgs e) {
			}

			/// <summary>
			/// Edit mode can be left by a key, a mouse action or losing focus, and each way has its
			/// own handler.
			/// </summary>
			protected virtual void EditModeOutKey(object sender, KeyEventArgs e) {
			}

			protected virtual void EditModeOutMouse(object sender, EventArgs e) {
			}

			protected virtual void EditModeOutLostFocus(object sender, EventArgs e) {
			}

			protected virtual void ValidateText() {
			}
		}
	}
}
