using System;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// XFaderCurveForm
	/// </summary>
	public class XFaderCurveEditorForm : Form
	{
		/// <summary>
		/// Editor for both crossfader curves, hosted by this window.
		/// </summary>
		private XFaderCurveEditor crossfaderCurveEditor1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Always returns null rather than crossfaderCurveEditor1; callers must check for null.
		/// </summary>
		public XFaderCurveEditor CurveEditor
		{ 
			get 
			{ 
				return null;
			}
		}

		/// <summary>
		/// Window that hosts an XFaderCurveEditor for two curves.
		/// </summary>
		public XFaderCurveEditorForm()
		{}

		protected override void Dispose( bool disposing )
		{}

		private void InitializeComponent()
		{}

		private void compressorCurveEditor1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{}

		private void ZoomOutClick(object sender, EventArgs e)
		{}
	}
}
