/*
 * Builds a demo window holding a TabHost that fills the client area, with three tabs of four items
 * each. Clicking an item pops up a context menu of placeholder algorithm entries at the mouse,
 * while the tab change and tab index handlers do nothing. Main runs the form on a single-threaded
 * apartment thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui {
	///
	/// Summary description for Form1.
	///
	public class TabDemoForm : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;

		private TabHost multiTabListControl;

		private ImageList imageList1;
		private ToolTip toolTip1;
		private ToolTip toolTip2;
		private ContextMenu contextMenu1;

		public TabDemoForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The initial size comes from the client rectangle once; the Dock Fill set below keeps
			// it matching the form after resizes.
			multiTabListControl = new TabHost(this.ClientRectangle.Size, 18);
			multiTabListControl.Location = new Point(0, 0);

			// AddHandler picks which event to hook from the delegate type passed.
			multiTabListControl.AddHandler(
			    new TabHost.ItemClickHandler(ShowAlgorithmMenu));

			multiTabListControl.AddHandler(
			    new TabHost.TabChangedHandler(OnTabClicked));
			multiTabListControl.AddHandler(
			    new TabHost.TabIndexHandler(OnTabIndexChanged));

			this.Controls.Add(multiTabListControl);
			multiTabListControl.BringToFront();
			multiTabListControl.Dock = DockStyle.Fill;

			imageList1 = new ImageList();


			multiTabListControl.AddTab("First Tab", -1, imageList1);
			multiTabListControl.AddTab("Second Tab", -1, imageList1);
			multiTabListControl.AddTab("Third Tab", -1, imageList1);

			AddTabItem("Item 1", -1, 0);
			AddTabItem("Item 2", -1, 0);
			AddTabItem("Item 3", -1, 0);
			AddTabItem("Item 4", -1, 0);

			AddTabItem("Item 1", -1, 1);
			AddTabItem("Item 2", -1, 1);
			AddTabItem("Item 3", -1, 1);
			AddTabItem("Item 4", -1, 1);

			AddTabItem("Item 1", -1, 2);
			AddTabItem("Item 2", -1, 2);
			AddTabItem("Item 3", -1, 2);
			AddTabItem("Item 4", -1, 2);

			// Relies on the order of the AddTabItem calls above: page 2 is the third tab added and
			// item 2 is its third entry, so this line must follow them.
			multiTabListControl.GetPage(2).GetList().Items[2].BackColor = Color.YellowGreen;

			toolTip2 = new ToolTip();

			multiTabListControl.Show();
		}

		/// <summary>
		/// The entry's text and image index are set before it is handed to the host. tabIndex goes
		/// to AddItem unchanged, and the constructor uses 0 to 2 for the tabs in the order they
		/// were added.
		/// </summary>
		public void AddTabItem(string text, int imageIndex, int tabIndex) {
			TabEntry entry = new TabEntry();
			entry.SetText(text);
			entry.SetImageIndex(imageIndex);
			multiTabListControl.AddItem(entry, tabIndex);
		}

		public void ShowAlgorithmMenu(int path, int tabIndex) {
			// Each click builds a fresh menu that replaces contextMenu1, with the first entry
			// disabled.
			contextMenu1 = new ContextMenu();
			MenuItem item1 = new MenuItem("Algorithm 1");
			MenuItem item2 = new MenuItem("Algorithm 2");
			MenuItem item3 = new MenuItem("Algorithm .");
			MenuItem item4 = new MenuItem("Algorithm .");
			MenuItem item5 = new MenuItem("Algorithm .");
			MenuItem item6 = new MenuItem("Algorithm n");

			contextMenu1.MenuItems.Add(item1);
			contextMenu1.MenuItems.Add(item2);
			contextMenu1.MenuItems.Add(item3);
			contextMenu1.MenuItems.Add(item4);
			contextMenu1.MenuItems.Add(item5);
			contextMenu1.MenuItems.Add(item6);

			contextMenu1.MenuItems[0].Enabled = false;

			// Control.MousePosition is in screen coordinates, so it is converted to this form's
			// client coordinates, which Show expects.
			contextMenu1.Show(this, this.PointToClient(Control.MousePosition));
		}

		public void OnTabClicked(int path) {
		}

		public void OnTabIndexChanged(int tabindex) {
		}

		public void OnTabDragged(int path, int tabIndex) {
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new TabDemoForm());
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
				if (components != null) {
					components.Dispose();
				}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new ToolTip(this.components);
			this.AutoScaleBaseSize = new System.Drawing.Size(4, 11);
			this.ClientSize = new System.Drawing.Size(379, 381);
			this.Font = new Font("Microsoft Sans Serif", 6.75f,
			                     System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "Form1";
			this.Text = "Form1";
		}
		#endregion
	}
}
