/*
 * Hosts an XFaderCurveEditorSingle in a form titled Compressor Curve. The editor fills a RateView,
 * which makes that RateView its Parent, and the RateView fills the form. CurveEditor exposes the
 * editor so callers can configure it and handle its events.
 */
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
		/// Created in InitializeComponent and added to the RateView's controls rather than the
		/// form's.
		/// </summary>
		private XFaderCurveEditorSingle crossfaderCurveEditor1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// The editor's parent, to which it reports its drags.
		/// </summary>
		private RateView rateView1;

		public XFaderCurveEditorSingle CurveEditor
		{ 
			get 
			{ 
				return crossfaderCurveEditor1;
			}
		}

		public XFaderCurveEditorFormSingle()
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
			this.crossfaderCurveEditor1 = new XFaderCurveEditorSingle();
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
			// XFaderCurveEditorFormSingle
			// 
			this.ClientSize = new System.Drawing.Size(320, 280);
			this.Controls.Add(this.rateView1);
			this.Name = "XFaderCurveEditorFormSingle";
			this.Text = "Compressor Curve";
			this.rateView1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void compressorCurveEditor1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{}

		private void ZoomOutClick(object sender, EventArgs e)
		{}
	}
}
