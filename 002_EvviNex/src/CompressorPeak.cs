/*
 * Defines the peak-detect compressor cell with a gain stage, which turns its control panel's
 * settings into parameter packets for its algorithm. The constructors and serialization overrides
 * only defer to BaseCell. The work is in PackData: it reads the mute box and the PeakingCompCtrl
 * fields and places one CompressorPeakPacket in the algorithm's parameter list. It then sends each
 * value again as a named SetCtrlVal packet through IPeakingComp.AddPacket. PackData expects the
 * panel built by CreateAlgCtrl to be in place and an EqSurface as sender.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.Serialization;

using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.DspDataLib;
using DataLib;
using Analog.CustomControls;

namespace EvviNex
{
	[ Serializable, ToolboxItem(false), Description("Peak Detect (gain)"), CellFriendlyName("Compressor"), Category("Dynamics Processors"), Stacking(StackingAttribute.StackDir.Vertical), RequiredAlgIntf(new Type[]{typeof(IPeakingComp)})]
	public class CompressorPeak : BaseCell
	{
		public CompressorPeak() : base()
		{
		}

		public CompressorPeak( SerializationInfo info, StreamingContext context ) : base( info, context )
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
		{ return new PeakingCompCtrl(); }

		public override void PackData(object sender, EventArgs evt)
		{
			base.PackData(sender, evt);

			// The cast assumes MakeMyControlPacket returns a CompressorPeakPacket for the type
			// passed; any other object throws InvalidCastException here.
			CompressorPeakPacket p = (CompressorPeakPacket) m_alg.Params.MakeMyControlPacket(-1, -1, typeof(CompressorPeakPacket));

			p.Bypass = ((ViewCtrl) m_viewSat).m_mute.Checked;
			// The cast expects m_algCtrl to be the PeakingCompCtrl that CreateAlgCtrl returns; the
			// seven numeric values below are copied straight from its controls.
			EvviNex.PeakingCompCtrl ctrl = (EvviNex.PeakingCompCtrl)(((ControlSat) m_ctrlSat).m_algCtrl);

			p.Attack1 = ctrl.m_nudAttack.Value;
			p.AttackTC1 = ctrl.m_tcAttack.Value;
			p.Release1 = ctrl.m_nudRelease.Value;
			p.ReleaseTC1 = ctrl.m_tcRelease.Value;
			p.InputGain = ctrl.m_nudGain.Value;
			p.Threshold = ctrl.m_nudThreshold.Value;
			p.RatioCode = ctrl.m_nudRatio.Value;

            // OutputGain is always written as 0, and unlike the other fields it gets no SetCtrlVal
            // packet below.
            p.OutputGain = 0;
            // This cast throws InvalidCastException if m_alg lacks IPeakingComp; because it comes
            // before TheList.Add, such a failure leaves the parameter list unchanged.
            EvviNex.IPeakingComp comp = (EvviNex.IPeakingComp)m_alg;
			m_alg.Params.TheList.Add(p);

			p.Dirty = false;


            //sender is the surface here, NOT the cell
            EvviNex.EqSurface parent = (EvviNex.EqSurface)sender;

            int index = parent.GetSatIndex(this);



            // Each key is the surface index followed by the field name, e.g. index 2 gives
            // "2Bypass", "2Attack" and so on, so compressors at different surface indexes send
            // distinct keys.
            ControlPacket p1 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Bypass", p.Bypass);
            ControlPacket p2 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Attack", p.Attack1);
            ControlPacket p3 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "AttackTC", p.AttackTC1);
            ControlPacket p4 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Release", p.Release1);
            ControlPacket p5 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "ReleaseTC", p.ReleaseTC1);
            ControlPacket p6 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "InputGain", p.InputGain);
            ControlPacket p7 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Threshold", p.Threshold);
            ControlPacket p8 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "RatioCode", p.RatioCode);



            // Packets are queued in field order, Bypass through RatioCode: eight per PackData
            // call, with none removed, so a second call adds eight more.
            comp.AddPacket(p1);
            comp.AddPacket(p2);
            comp.AddPacket(p3);
            comp.AddPacket(p4);
            comp.AddPacket(p5);
            comp.AddPacket(p6);
            comp.AddPacket(p7);
            comp.AddPacket(p8);
            
		}

				
		private void ViewCtrl_SingleClick(object sender, EventArgs evt)
		{
			base.ViewCtrl_SingleClick(sender, evt);
		}

		public override void CloseChildForms()
		{
			base.CloseChildForms();
		}
	}
}
