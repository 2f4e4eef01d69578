/*
 * Defines the RMS compressor cell, whose panel both sets parameters and shows levels read back
 * from its algorithm. PackData copies the inverted mute box and four numeric fields into a
 * GeneralCompressor2Packet for the parameter list. CreateAlgCtrl ties a 100 ms timer to the panel.
 * On each tick, RmsTimer_Elapsed checks gainLevelLabel; when it holds an index, it reads that
 * channel's gain and the output RMS and peak through IVisualCompressor, scales them with
 * Preference into the three bars and labels, then empties the label. PackData2 performs the same
 * refresh on demand.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Timers;

using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.DspDataLib;
using DataLib;
using Analog.CustomControls;


namespace EvviNex
{
	[Serializable, ToolboxItem(false), Description("RMS Detect (display)"), CellFriendlyName("Compressor"), Category("Dynamics Processors"),Stacking(StackingAttribute.StackDir.Vertical), RequiredAlgIntf(new Type[]{typeof(IVisualCompressor)})]
	public class GeneralCompressor2 : BaseCell
	{
		public GeneralCompressor2() : base()
		{

		}

		public GeneralCompressor2( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		public override void FinishDeserialize()
		{
			base.FinishDeserialize();
		}

		public override Control CreateAlgCtrl(int a)
		{
			RmsPluginCtrl ctrl = new RmsPluginCtrl();
			// The meters follow what the chip reports: while the control has its window, the timer
			// raises RmsTimer_Elapsed on the control's thread.
			System.Timers.Timer timer = new System.Timers.Timer(100);
			timer.SynchronizingObject = ctrl;
			timer.Elapsed += RmsTimer_Elapsed;
			ctrl.HandleCreated += delegate { timer.Start(); };
			ctrl.HandleDestroyed += delegate { timer.Stop(); };
			return ctrl;
		}

		public override void PackData(object sender, EventArgs evt)
		{
			base.PackData(sender, evt);

			// Unlike the peak cells, no SetCtrlVal packets follow and sender is never cast, so
			// this method accepts any sender.
			GeneralCompressor2Packet p = (GeneralCompressor2Packet)m_alg.Params.MakeMyControlPacket(-1, -1, typeof(GeneralCompressor2Packet));

			RmsPluginCtrl ctrl = (RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl);
			// Enable is the opposite of the mute checkbox, the box the other cells store as
			// Bypass.
			p.Enable = !((ViewCtrl) m_viewSat).m_mute.Checked;
			p.TC = ctrl.m_nudTC.Value;
			p.Gain = ctrl.m_nudGain.Value;
			p.Compression = ctrl.m_nudCompression.Value;
			p.Threshold = ctrl.m_nudThreshold.Value;

			m_alg.Params.TheList.Add(p);

			p.Dirty = false;
		}

		public void PackData2(object sender, EventArgs evt)
		{
			IVisualCompressor vc3 = ((IVisualCompressor)m_alg);
			string glString = ((RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl)).gainLevelLabel.Text;

			// An empty label means no channel is requested and nothing is refreshed; the label is
			// cleared at the end, so each index written there yields exactly one refresh.
			if (glString != "")
			{
				// int.Parse throws FormatException on non-numeric label text, and the index must
				// fit the algorithm's GainLevels, e.g. 0 or 1 for a two-entry array.
				int index = int.Parse(glString);
				((RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl)).progressBar1.Value =
				Preference.ValueGainPercentLevel(vc3.ReportedGainLevel(index));
				((RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl)).progressBar2.Value =
					Preference.ValueOutRmsPercentLevel(vc3.OutputRMS);
				((RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl)).progressBar3.Value =
					Preference.ValueOutPeakPercentLevel(vc3.OutputPeak);

				((RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl)).gainLabel.Text =
					Preference.ValueGainPercentText(vc3.ReportedGainLevel(index));
				((RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl)).outputRmsLabel.Text =
					Preference.ValueOutRmsPercentText(vc3.OutputRMS);
				((RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl)).outputPeakLabel.Text =
					Preference.ValueOutPeakPercentText(vc3.OutputPeak);
				((RmsPluginCtrl)(((ControlSat)m_ctrlSat).m_algCtrl)).gainLevelLabel.Text = "";
			}
		}

		public void PackData3(object sender, EventArgs evt)
		{
		}

		// Timer version of PackData2 with the same meter refresh; the timer of CreateAlgCtrl raises
		// it on the control's thread.
		private void RmsTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			IVisualCompressor vc = ((IVisualCompressor) m_alg);

			string glString = ((RmsPluginCtrl)(((ControlSat) m_ctrlSat).m_algCtrl)).gainLevelLabel.Text;
		
			// Example: label text "1" puts ReportedGainLevel(1) into progressBar1 and gainLabel
			// and fills the RMS and peak bars. It then clears the label, so later ticks skip until
			// another index is written.
			if (glString != "")
			{
				int index = int.Parse(glString);
				((RmsPluginCtrl) (((ControlSat) m_ctrlSat).m_algCtrl)).progressBar1.Value =
					Preference.ValueGainPercentLevel(vc.ReportedGainLevel(index));
				((RmsPluginCtrl) (((ControlSat) m_ctrlSat).m_algCtrl)).progressBar2.Value =
					Preference.ValueOutRmsPercentLevel(vc.OutputRMS);
				((RmsPluginCtrl) (((ControlSat) m_ctrlSat).m_algCtrl)).progressBar3.Value =
					Preference.ValueOutPeakPercentLevel(vc.OutputPeak);

				((RmsPluginCtrl) (((ControlSat) m_ctrlSat).m_algCtrl)).gainLabel.Text =
					Preference.ValueGainPercentText(vc.ReportedGainLevel(index));
				((RmsPluginCtrl) (((ControlSat) m_ctrlSat).m_algCtrl)).outputRmsLabel.Text =
					Preference.ValueOutRmsPercentText(vc.OutputRMS);
				((RmsPluginCtrl) (((ControlSat) m_ctrlSat).m_algCtrl)).outputPeakLabel.Text =
					Preference.ValueOutPeakPercentText(vc.OutputPeak);
				((RmsPluginCtrl) (((ControlSat) m_ctrlSat).m_algCtrl)).gainLevelLabel.Text = "";
			}
		}


		private void ViewCtrl_SingleClick(object sender, EventArgs evt)
		{
			base.ViewCtrl_SingleClick(sender, evt);
		}

		private void ViewCtrl_DoubleClick(object sender, EventArgs evt)
		{
			base.ViewCtrl_DoubleClick(sender, evt);
		}
	}
}
