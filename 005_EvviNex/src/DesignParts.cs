using System;
using System.Collections;
using Analog.BaseLib.IC;
using Analog.BaseLib.ICGraph;

namespace EvviNex
{
	/// <summary>
	/// The settings of the chip a design runs on, as the designer algorithm keeps them: the chip's
	/// name, paragon and settings, the check sums and chip-select/read-back information of the last
	/// download, and the design's DSP code.
	/// </summary>
	[Serializable]
	public class DesignChipSettings
	{
		public string Chip_Name, Paragon, Settings, InputDataCheckSum, CounterSum, DataSum, CSInfo, RCInfo, CSType;
		public ArrayList DspCode;
	}

	public partial class Design_1940
	{
		// The new layout (the design kept in the designer window); false once a legacy stream is loaded.
		private bool newVersion = true;
		// The designer window was filled with the chip's settings (saved as Sigma1940~Form~prop16).
		private bool initFinished;
		private NewDesignerWnd designWin;

		private void InitializeComponent()
		{
			InitializeDesignWindow();
		}

		/// <summary>Fills the designer window with the name and settings of the chip the designer algorithm is placed on.</summary>
		private void InitializeForm()
		{
			DesignAlg alg = (DesignAlg)algs[0];
			designWin.DesignerName = alg.DesignerName;
			designWin.ChipName = alg.Sigma1940.Chip_Name = alg.DspName;
			designWin.Paragon = alg.Sigma1940.Paragon;
			designWin.Settings = alg.Sigma1940.Settings;
		}

		/// <summary>The placed algorithm's chip settings go to the designer window.</summary>
		public override void PostCreateCtrl(int index, bool recall)
		{
			InitializeForm();
			initFinished = true;
		}

		/// <summary>Hands a received package on to the chip (the design tool's package sending).</summary>
		private void epackPacket(object sender, Package pack)
		{
			pack.Write();
		}
	}
}
