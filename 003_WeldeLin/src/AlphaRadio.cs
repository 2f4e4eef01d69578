using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// This is a RadioButton with the standard designer hooks and no added behaviour.
	/// </summary>
	public class AlphaRadio : System.Windows.Forms.RadioButton
	{
		private System.ComponentModel.Container components = null;
		public AlphaRadio()
		{
			InitializeComponent();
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
			// AlphaRadio
			// 

		}
		#endregion
	}
}
