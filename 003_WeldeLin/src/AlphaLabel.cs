using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// The transparent background lets the parent's painting, such as a bitmap, show through behind
	/// the text.
	/// </summary>
	public class AlphaLabel : System.Windows.Forms.Label
	{
		private System.ComponentModel.Container components = null;
		public AlphaLabel()
		{
			InitializeComponent();
			this.BackColor = Color.Transparent;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// AlphaLabel
			// 

		}
		#endregion
	}
}
