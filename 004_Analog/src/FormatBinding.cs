using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Analog {
	namespace Data {
		public class FormatBinding : CtrlBinding {
			/// <summary>
			/// Null until a format is supplied, and exposed through FormatAtBind.
			/// </summary>
			protected string _formatAtBind = null;

			public FormatBinding(string property, object dataSource, string dataMember, string format)
			: base(property, dataSource, dataMember) {
				_formatAtBind = format;
			}

			protected override void OnFormat(ConvertEventArgs Cevent) {
				base.OnFormat(Cevent);
				// The box being typed in keeps its text; others show the value in the format given at binding.
				if (!isNotParsing && Control != null && Cevent.DesiredType == typeof(string))
					Cevent.Value = Control.Text;
				else if (_formatAtBind != null && Cevent.DesiredType == typeof(string) && Cevent.Value is IFormattable)
					Cevent.Value = ((IFormattable)Cevent.Value).ToString(_formatAtBind, null);
			}

			public string FormatAtBind {
				get {return _formatAtBind;}
				set {_formatAtBind = value;}
			}
		}
	}
}
