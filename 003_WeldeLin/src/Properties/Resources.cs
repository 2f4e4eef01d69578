using System.Drawing;
using System.Resources;

namespace CustomControls.Properties
{
	/// <summary>
	/// Background images of the effect panels, read from Resources.resx (blank placeholders: the
	/// artwork is not in the repository).
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if(resourceMan == null)
					resourceMan = new ResourceManager("CustomControls.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static Bitmap PhatUp{get{return (Bitmap)ResourceManager.GetObject("PhatUp");}}
		internal static Bitmap BassUp{get{return (Bitmap)ResourceManager.GetObject("BassUp");}}
		internal static Bitmap shelv1_1{get{return (Bitmap)ResourceManager.GetObject("shelv1_1");}}
		internal static Bitmap shelv1_2{get{return (Bitmap)ResourceManager.GetObject("shelv1_2");}}
		internal static Bitmap p14{get{return (Bitmap)ResourceManager.GetObject("p14");}}
	}
}
