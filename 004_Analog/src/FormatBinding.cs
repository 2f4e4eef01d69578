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
			: base(null, null, null) {}

			protected override void OnFormat(ConvertEventArgs Cevent) {
			}

			public string FormatAtBind {
				get {return null;}
				set {}
			}
		}
	}
}
