using System;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
	[Serializable]
	[CellFriendlyName("Output")]
	[Description("Output")]
	[ToolboxItem(false)]
	[Category("IO")]
	[Stacking(StackingAttribute.StackDir.Any)]
	[RequiredAlgIntf(typeof(EvviNex.IOutputResources))]
	public class OutputCell : BaseCell
	{
		public OutputCell() : base()
		{
		}

		public OutputCell(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		// network override functions
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
		}

		/// <summary>
		/// The base is not called here, so no base restore step runs after load.
		/// </summary>
		public override void FinishDeserialize()
		{
		}

		// UI override functions
		public override Control CreateAlgCtrl(int a)
		{
			return null;
		}

		public override BaseAlgorithm AddAlgorithm(Type tAlg, string sDspName)
		{
			// Returns the existing m_alg whatever type or DSP name is requested.
			return m_alg;
		}

		public void UpdateControl(object sender, EventArgs evt)
		{
		}

		public override void PackData(object sender, EventArgs evt)
		{
		}

		public void PackData2(object sender, EventArgs evt)
		{
		}
	}
}
