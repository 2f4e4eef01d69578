/*
 * Defines the peak-detect compressor cell without a gain stage, together with the two gain-stage
 * peak algorithms that the CompressorPeak cell casts to. CompressorPeakNoPost.PackData reads the
 * mute box and six fields of PeakingCompNopostCtrl and stores one CompressorPeakNoPostPacket in
 * the parameter list. It then queues the same values as named SetCtrlVal packets through
 * IPeakingCompNG. TwoChannelSingleDetect and TwoChannelSeparateDetect differ in their
 * PinsAttribute values and in the separate version's MakePin override. Both collect queued packets
 * in a list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Collections;

using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.DspDataLib;

using DataLib;

using Analog.CustomControls;


namespace EvviNex
{
	[Serializable, ToolboxItem(false), Description("Peak Detect (no gain)"), CellFriendlyName("Compressor"), Category("Dynamics Processors"), Stacking(StackingAttribute.StackDir.Vertical), RequiredAlgIntf(new Type[]{typeof(IPeakingCompNG)})]
	public class CompressorPeakNoPost : BaseCell
	{
		
		public CompressorPeakNoPost() : base()
		{
		}

		public CompressorPeakNoPost( SerializationInfo info, StreamingContext context ) : base( info, context )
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
		{ return new PeakingCompNopostCtrl(); }

		public override void PackData(object sender, EventArgs evt)
		{
			base.PackData(sender, evt);

			// The packet is listed before the surface cast and the IPeakingCompNG cast, so if
			// either cast throws, TheList already holds this packet but no SetCtrlVal packet has
			// been queued.
			CompressorPeakNoPostPacket p = (CompressorPeakNoPostPacket) m_alg.Params.MakeMyControlPacket(-1, -1, typeof(CompressorPeakNoPostPacket));

			p.Bypass = ((ViewCtrl) m_viewSat).m_mute.Checked;
			EvviNex.PeakingCompNopostCtrl ctrl = (EvviNex.PeakingCompNopostCtrl)(((ControlSat) m_ctrlSat).m_algCtrl);
			p.Attack1 = ctrl.m_nudAttack.Value;
			p.AttackTC1 = ctrl.m_tcAttack.Value;
			p.Release1 = ctrl.m_nudRelease.Value;
			p.ReleaseTC1 = ctrl.m_tcRelease.Value;
			p.Threshold = ctrl.m_nudThreshold.Value;
			p.RatioCode = ctrl.m_nudRatio.Value;

			m_alg.Params.TheList.Add(p);

			p.Dirty = false;

            //sender is the surface here, NOT the cell
            EvviNex.EqSurface parent = (EvviNex.EqSurface)sender;

            int index = parent.GetSatIndex(this);



            // There are seven keys, each the surface index plus a field name, e.g. "0Threshold"
            // for index 0. There is no InputGain key, matching the fact that this cell sets no
            // gain field.
            ControlPacket p1 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Bypass", p.Bypass);
            ControlPacket p2 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Attack", p.Attack1);
            ControlPacket p3 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "AttackTC", p.AttackTC1);
            ControlPacket p4 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Release", p.Release1);
            ControlPacket p5 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "ReleaseTC", p.ReleaseTC1);
            ControlPacket p6 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Threshold", p.Threshold);
            ControlPacket p7 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "RatioCode", p.RatioCode);

            EvviNex.IPeakingCompNG comp = (EvviNex.IPeakingCompNG)m_alg;

            comp.AddPacket(p1);
            comp.AddPacket(p2);
            comp.AddPacket(p3);
            comp.AddPacket(p4);
            comp.AddPacket(p5);
            comp.AddPacket(p6);
            comp.AddPacket(p7);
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

	/// <summary>
	/// This is the algorithm for the gain cell: it implements IPeakingComp, the interface
	/// CompressorPeak casts to before queuing its eight packets.
	/// </summary>
	[Serializable, PinsAttribute(2, 2), AlgFriendlyName("Stereo 1 Peak w / gain")]
	public class TwoChannelSingleDetect : BaseAlgorithm, IDsp1940, IPeakingComp, IDspSigma100
	{
		public TwoChannelSingleDetect() : base()
		{
		}

		public TwoChannelSingleDetect( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

	
		public override void ReceiveData(ArrayList arr, int repcount)
		{
		
		}

		public override ArrayList Code
		{ 
			get 
			{
				return null;
			
			}
		}


		public override bool ReserveResources(int a)
		{
			return false;
		}

		public override void ReturnResources()
		{

		}

		/// <summary>Control packets from the cell, oldest first.</summary>
		public readonly ArrayList Packets = new ArrayList();

		/// <summary>
		/// The method appends without checking for duplicates, so the list grows by one entry per
		/// call; e.g. two PackData runs of CompressorPeak leave sixteen entries.
		/// </summary>
		public void AddPacket(ControlPacket packet)
		{
			Packets.Add(packet);
		}

	}

	/// <summary>
	/// Has the same IPeakingComp packet queue as TwoChannelSingleDetect, differing in its
	/// PinsAttribute values and its MakePin override.
	/// </summary>
	[Serializable, PinsAttribute(4, 2), AlgFriendlyName("Stereo Separate Detect w / gain")]
	public class TwoChannelSeparateDetect : BaseAlgorithm, IDsp1940, IPeakingComp, IDspSigma100
	{
		public TwoChannelSeparateDetect() : base()
		{

		}

		public TwoChannelSeparateDetect( SerializationInfo info, StreamingContext context ) : base( info, context )
		{

		}

		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			return null;
		}

	
		public override void ReceiveData(ArrayList arr, int repcount)
		{

		}

		public override ArrayList Code
		{ 
			get 
			{
				return null;
			
			}
		}



		public override bool ReserveResources(int a)
		{
			return false;
		}

		public override void ReturnResources()
		{

		}

		/// <summary>Control packets from the cell, oldest first.</summary>
		public readonly ArrayList Packets = new ArrayList();

		/// <summary>
		/// As in the single-detect version, each call appends one entry in arrival order, keeping
		/// the oldest at index 0.
		/// </summary>
		public void AddPacket(ControlPacket packet)
		{
			Packets.Add(packet);
		}
		
	}

	


}
