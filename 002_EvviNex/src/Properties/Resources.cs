using System.Resources;

namespace EvviNex.Properties
{
	/// <summary>
	/// The chip models' strings, read from Resources.resx: the trap register names of the chip's
	/// data memory map, the keys of its hardware lists, and the captions and messages it shows.
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if(resourceMan == null)
					resourceMan = new ResourceManager("EvviNex.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static string KeyCntrl1{get{return ResourceManager.GetString("KeyCntrl1");}}
		internal static string KeyMeasureTrap{get{return ResourceManager.GetString("KeyMeasureTrap");}}
		internal static string KeyHWInputs{get{return ResourceManager.GetString("KeyHWInputs");}}
		internal static string KeyHWOutputs{get{return ResourceManager.GetString("KeyHWOutputs");}}
		internal static string KeyHWVolumeControls{get{return ResourceManager.GetString("KeyHWVolumeControls");}}
		internal static string CaptionKeyDspSettings{get{return ResourceManager.GetString("CaptionKeyDspSettings");}}
		internal static string CaptionKeyIC{get{return ResourceManager.GetString("CaptionKeyIC");}}
		internal static string MsgChipNotDwLoaded{get{return ResourceManager.GetString("MsgChipNotDwLoaded");}}
		internal static string MsgChipDwldError{get{return ResourceManager.GetString("MsgChipDwldError");}}
	}
}
