/*
 * Shows an XFaderCurveEditor filling a RateView, which in turn fills the form, so the editor's
 * Parent is the RateView its point drags report to. CurveEditor gives callers the editor, so they
 * can load break points and subscribe to curve changes.
 */
using System;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// XFaderCurveForm
	/// </summary>
	public class XFaderCurveEditorForm : Form
	{
		private XFaderCurveEditor crossfaderCurveEditor1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// The editor's parent, to which it reports its drags.
		/// </summary>
		private RateView rateView1;

		/// <summary>
		/// Read-only; the editor is created once, in InitializeComponent.
		/// </summary>
		public XFaderCurveEditor CurveEditor
		{ 
			get 
			{ 
				return crossfaderCurveEditor1;
			}
		}

		public XFaderCurveEditorForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rateView1 = new RateView();
			this.crossfaderCurveEditor1 = new XFaderCurveEditor();
			this.rateView1.SuspendLayout();
			this.SuspendLayout();
			// 
			// crossfaderCurveEditor1
			// 
			this.crossfaderCurveEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crossfaderCurveEditor1.Name = "crossfaderCurveEditor1";
			this.crossfaderCurveEditor1.TabIndex = 0;
			this.crossfaderCurveEditor1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.compressorCurveEditor1_MouseDown);
			// 
			// rateView1
			// 
			this.rateView1.Controls.Add(this.crossfaderCurveEditor1);
			this.rateView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rateView1.Name = "rateView1";
			this.rateView1.TabIndex = 0;
			// 
			// XFaderCurveEditorForm
			// 
			this.ClientSize = new System.Drawing.Size(320, 280);
			this.Controls.Add(this.rateView1);
			this.Name = "XFaderCurveEditorForm";
			this.Text = "Crossfader Curves";
			this.rateView1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void compressorCurveEditor1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{}

		private void ZoomOutClick(object sender, EventArgs e)
		{}
	}
}
