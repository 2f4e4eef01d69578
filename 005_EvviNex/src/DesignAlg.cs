using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Windows.Forms;
using Analog.UIDesigner;
using Analog.BaseLib;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.IC;
using VISADAQ1934;
using VISADAQ1956;

namespace EvviNex
{
	/// <summary>
	/// Designer algorithm with no pins; it implements the 1940, 1953 and Sigma100 DSP interfaces
	/// together with IDesign.
	/// </summary>
	[Serializable]
	[Pins(0, 0)]
	[AlgFriendlyName("Designer")]
	public class DesignAlg : BaseAlgorithm, IDsp1940, IDesign, IDsp1953, IDspSigma100
	{
		/// <summary>The design's name in the designer.</summary>
		public string DesignerName;
		/// <summary>The settings of the chip the design runs on.</summary>
		public DesignChipSettings Sigma1940 = new DesignChipSettings();
		/// <summary>The last packages from the blocks on the design's source and sink side.</summary>
		public Package SSource, SSink;

		public DesignAlg() : base() {
		}

		public DesignAlg(SerializationInfo info, StreamingContext context): base(info, context) {
		}

		public override void ReceiveData(ArrayList arr, int repcount) {
		}

		public override void CalculateTF() {}

		/// <summary>
		/// Always reports failure, since this algorithm reserves no resources.
		/// </summary>
		public override bool ReserveResources(int a) { return false; }

		public override void ReturnResources() { }

		/// <summary>
		/// Always null, since this algorithm adds no code of its own.
		/// </summary>
		public override ArrayList Code { get { return null; } }

		public string GetHwParam() {
			return "";
		}
	}
}
