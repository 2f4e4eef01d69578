/*
 * A form with one tree that lists packages: one top node per package and one child per public
 * instance field, shown as name = value.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib ;
using Analog.BaseLib.IC ;

namespace EvviNex
{
	/// <summary>
	/// Summary description for WatchWindow.
	/// </summary>
	public class WatchWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeView1;
		private System.ComponentModel.Container components = null;

		public WatchWindow()
		{
			//
			// Required for Windows Form Designer support
			//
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = -1;
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.BackColor=Utils.GetDisplayColor(0);
			this.treeView1.LineColor=Utils.GetDisplayColor(0xFFFF);
			this.treeView1.ForeColor=Utils.GetDisplayColor(0xFFF);
			// 
			// ShowPackageStructure
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new Size(200, 400);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "ShowPackageStructure";
			this.Text = "ShowPackageStructure";
			this.AcceptButton=null;
			this.Controls.Add(this.treeView1);
			this.ResumeLayout(false);
		}

		#endregion
		/// <summary>
		/// Shows each package (by its name, parameter name or address) with its fields and values.
		/// </summary>
		public void ShowPackages(Package[] packs)
		{
			// Repaint is held off while the tree is rebuilt, and earlier nodes are cleared first.
			treeView1.BeginUpdate();
			treeView1.Nodes.Clear();
			foreach (Package pack in packs)
			{
				// The label is the first non-null of name, parameterName and the address text.
				TreeNode node = treeView1.Nodes.Add(pack.name ?? pack.parameterName ?? pack.address.ToString());
				foreach (System.Reflection.FieldInfo f in pack.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
				{
					object v = f.GetValue(pack);
					// Byte arrays show as dash-separated hex, such as {0x0A, 0xFF} as 0A-FF; a
					// null field shows as an empty string.
					node.Nodes.Add(f.Name + " = " + (v is byte[] ? System.BitConverter.ToString((byte[])v) : System.Convert.ToString(v)));
				}
			}
			treeView1.EndUpdate();
		}
	}
}
