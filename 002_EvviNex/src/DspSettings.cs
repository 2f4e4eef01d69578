using System.Collections.Generic;
using System.Windows.Forms;
using EvviNex.Properties;

namespace EvviNex
{
	/// <summary>
	/// The DSP settings window. It is open under the name Resources.CaptionKeyDspSettings, where
	/// the chip finds it (Application.OpenForms) to list the settings forms.
	/// </summary>
	public class DspSettings : Form
	{
		public DspSettings()
		{
			Name = Resources.CaptionKeyDspSettings;
			Text = Resources.CaptionKeyDspSettings;
		}

		/// <summary>The settings window and the windows it owns.</summary>
		public Form[] GetAllForms()
		{
			List<Form> forms = new List<Form>();
			forms.Add(this);
			forms.AddRange(OwnedForms);
			return forms.ToArray();
		}
	}
}
