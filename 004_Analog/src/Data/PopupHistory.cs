/*
 * Shows a list of entries in a small form at a given screen point, sized to fit its content. The
 * form closes when the user releases the mouse over the list. A caller builds it with a location
 * and a non-empty list of strings, and a mouse-up sets DialogResult to OK. The caller can then
 * read SelectedItem for the chosen entry.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Analog.Data
{
    public class PopupHistory : Form
    {
        private ListBox listBox1;
        private System.ComponentModel.Container components;

        public PopupHistory()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Entries must be strings, because the sizing below casts the first item to string.
        /// </summary>
        public PopupHistory(Point location, object[] list)
        {
            Debug.Assert(list.Length > 0);

            this.InitializeComponent();

            // This takes effect because InitializeComponent already set StartPosition to Manual.
            this.Location = location;

            foreach (object item in list)
                this.listBox1.Items.Add(item);
            // Sorted is true, so index 0 is the alphabetically first entry, not list[0].
            this.listBox1.SelectedIndex = 0;

            // Calculate the correct size of the list
            this.listBox1.Width =
                (int)this.listBox1.CreateGraphics().MeasureString(
                (string)this.listBox1.Items[0], this.listBox1.Font).Width + 5;

            // The cast truncates the measured height before the multiply, so four entries with a
            // height of 13.8 give 13 * 4 + 5 = 57. One entry uses ItemHeight + 4 instead, and ten
            // or more are capped at ten rows.
            if (this.listBox1.Items.Count < 2)
                this.listBox1.Height = this.listBox1.ItemHeight + 4;
            else if (this.listBox1.Items.Count < 10)
                this.listBox1.Height =
                    (int)this.listBox1.CreateGraphics().MeasureString(
                    (string)this.listBox1.Items[0], this.listBox1.Font).Height *
                    this.listBox1.Items.Count + 5;
            else
                this.listBox1.Height =
                    (int)this.listBox1.CreateGraphics().MeasureString(
                    (string)this.listBox1.Items[0], this.listBox1.Font).Height*10 + 
                    2 * SystemInformation.FixedFrameBorderSize.Height;

            // The form is the list plus one fixed frame border on each side, and the list is
            // offset by one border so it sits inside that frame.
            this.Size = new Size(this.listBox1.Width + 2 * SystemInformation.FixedFrameBorderSize.Width,
                                 this.listBox1.Height + 2 * SystemInformation.FixedFrameBorderSize.Height);
            this.listBox1.Location = new Point(SystemInformation.FixedFrameBorderSize.Width, 
                                               SystemInformation.FixedFrameBorderSize.Height);
        }

        /// <summary>
        /// The entry chosen in the list.
        /// </summary>
        public object SelectedItem
        {
            get { return this.listBox1.SelectedItem; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) 
                if (components != null) 
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Wires the MouseUp handler and sets a Manual start position, which the constructor relies
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            // 
            // listBox1
            // 
            this.listBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new System.Drawing.Point(6, 7);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(137, 20);
            this.listBox1.Sorted = true;
            this.listBox1.TabIndex = 0;
            this.listBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseUp);
            // 
            // PopupHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(150, 36);
            this.Controls.Add(this.listBox1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "PopupHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "History";
        }
        #endregion

        #region Events methods

        /// <summary>
        /// Any mouse-up over the list ends the dialog with OK, keeping whatever item is selected at
        /// that moment.
        /// </summary>
        private void listBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion
    }
}
