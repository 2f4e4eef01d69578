using System;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// XFaderCurveEditorFormSingle 
	/// </summary>
	public class XFaderCurveEditorFormSingle : Form
	{
		/// <summary>
		/// Single-curve editor hosted by this window.
		/// </summary>
		private XFaderCurveEditorSingle crossfaderCurveEditor1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Always returns null, not the hosted editor, so callers must check for null.
		/// </summary>
		public XFaderCurveEditorSingle CurveEditor
		{ 
			get 
			{ 
				return null;
			}
		}

		/// <summary>
		/// Window that hosts one XFaderCurveEditorSingle.
		/// </summary>
		public XFaderCurveEditorFormSingle()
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
