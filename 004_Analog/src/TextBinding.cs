using System;
using System.Windows.Forms;
using mBaseLib = Analog.BaseLib;

namespace Analog {
	namespace Data {
		////////////////////////////////////////////////////
		//
		// class TextBinding  for controls that show datasource values as text
		//
		public class TextBinding : FormatBinding {
			public TextBinding(Control ctrl, object dataSource, string dataMember, string aformat)
			: base("Text", dataSource, dataMember, aformat) {
				ctrl.TextChanged += new EventHandler(TextChanged);
				ctrl.KeyDown += new KeyEventHandler(EditModeOutKey);
				ctrl.MouseLeave += new EventHandler(EditModeOutMouse);
				ctrl.LostFocus += new EventHandler(EditModeOutLostFocus);
			}

			/// <summary>
			/// The text was edited since it was last written to the data source.
			/// </summary>
			protected bool editing = false;

			protected virtual void TextChanged(object sender, EventArgs e) {
				if (isNotParsing)
					editing = true;
			}

			/// <summary>
			/// Edit mode can be left by a key, a mouse action or losing focus, and each way has its
			/// own handler.
			/// </summary>
			protected virtual void EditModeOutKey(object sender, KeyEventArgs e) {
				// Enter takes the text, Escape shows the data again.
				if (e.KeyCode == Keys.Enter)
					ValidateText();
				else if (e.KeyCode == Keys.Escape) {
					editing = false;
					ReadValue();
				}
			}

			protected virtual void EditModeOutMouse(object sender, EventArgs e) {
				ValidateText();
			}

			protected virtual void EditModeOutLostFocus(object sender, EventArgs e) {
				ValidateText();
			}

			protected virtual void ValidateText() {
				if (!editing)
					return;
				editing = false;
				UpdateBinding(this, EventArgs.Empty);
				// Shows what the data source took.
				ReadValue();
				editing = false;
			}
		}
	}
}
