using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization;
using System.Text;
using Analog.BaseLib.Cell;
using Analog.BaseIntf;
using Analog.BaseLib.Algorithm;
using System.Timers;

namespace EvviNex
{
	[CellFriendlyName("7 X RTA")]
	[Description("Seven Band Level Detector")]
	[ToolboxItem(false)]
	[Category("Level Detectors")]
	[Stacking(StackingAttribute.StackDir.Any)]
	[RequiredAlgIntf(typeof(EvviNex.ISevenBandDetector))]
	[Serializable()]
	public partial class SevenBandDetector : BaseCell
	{
		public SevenBandDetector() : base()
		{
			// New cells start with a block size of 32. The deserializing constructor does not set
			// it, so loaded cells rely on the stored value read in FinishDeserialize.
			m_iBlockSize = 32;
		}

		public SevenBandDetector(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		// get all the information for this algorithm from the database
		public override void FinishDeserialize()
		{
			// can't call the base---base seems to think we're a BaseAlg
			// so it creates another alg.

			int iRepeater = 0;
			// Outside a repeater the index stays 0, so settings are fetched as if for the first
			// repeater slot.
			if (Parent is Repeater)
			{
				Repeater rep = (Repeater)Parent;
				iRepeater = rep.Index;
			}
			
			// need to set the number of gains for each algorithm
			ArrayList arrCtrls = m_persistence.FetchControlSetInfoName(iRepeater, m_sName);
			ControlSetInfo csi;
			// Only entries tagged "Algorithm Values" are read. If several hold m_iBlockSize, the
			// last one read wins.
			foreach(CellDataType cd in arrCtrls)
			{
				if ("Algorithm Values" == cd.m_sData1)
				{
					csi = new ControlSetInfo(new StringBuilder(), new StringBuilder());
					csi.load(cd.m_arrDat);
					StringBuilder str = new StringBuilder("");
					foreach(ControlProps cp in csi.m_arrCtrlProps)
					{
						str = cp.m_sb;
						switch(cp.m_sName)
						{

						case "m_iBlockSize":
							// Convert.ToInt32 throws FormatException on non-numeric text and
							// OverflowException above Int32.MaxValue, so stored text like "32"
							// must be a plain integer.
							m_iBlockSize = Convert.ToInt32(str.ToString());
							break;
						}
					}
				}
			}

			// The 500 ms timer raises Elapsed on a thread-pool thread, not the UI thread.
			if (this is IUsesTimerInit)
			{
				// start the timer
				System.Timers.Timer tmr = new System.Timers.Timer(500);
				// Hook up the Elapsed event for the timer. 
				tmr.Elapsed += new ElapsedEventHandler(OnInitTimerElapsed);
				tmr.Enabled = true;
			}
		}

		private void BuildCellUI()
		{
		}

		// UI override function
		public override Control CreateAlgCtrl(int a)
		{
			return null;
		}

		public override void PackData(object sender, EventArgs evt)
		{
		}

		public void PackData2(object sender, EventArgs evt)
		{
		}

		/// <summary>
		/// Disabling the timer on its first tick makes this a one-shot callback about 500 ms after
		/// load, which hands the algorithm its init parameters.
		/// </summary>
		private void OnInitTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			((System.Timers.Timer)sender).Enabled = false;
			((SevenBandLevelDet)m_alg).SendInitData();
		}
	}
}
