using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace WeldeLin
{
	public class AlphaPictureBox : System.Windows.Forms.PictureBox
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// TransparentColor is only stored here. Nothing in this class applies it when drawing.
		/// </summary>
		private Color transcolor;
		public Color TransparentColor
		{
			get{ return transcolor;}
			set{transcolor = value;}
		}
		/// <summary>
		/// The bitmap shown, i.e. Image.
		/// </summary>
		public Bitmap ValueBitmap
		{
			get{ return (Bitmap)Image;}
			set{ Image = value;}
		}
		public AlphaPictureBox()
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
			// AlphaPictureBox
			// 

		}
		#endregion
	}
}
