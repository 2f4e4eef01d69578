/*
 * Defines the RMS table cell and its three algorithms. Two are in the Sigma region and implement
 * IDsp1953; one is in the 1940 region and implements IDsp1940 and IDspSigma100. RMSTable.PackData
 * reads the mute box and the attack and release fields of RMSTableCtrl, stores one RMSTablePacket
 * in the parameter list and queues five SetCtrlVal packets through IRMSTable.AddPacket. Every
 * algorithm answers MakePin with a new MultiNetPin and keeps its queued packets in its own list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Collections;

using Analog.BaseLib.Pin;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.DspDataLib;
using Analog.BaseLib.AlgData;
using DataLib;
using Analog.CustomControls;
using Analog.IO;

namespace EvviNex
{
	[Serializable, ToolboxItem(false), Description("RMS Table"), CellFriendlyName("RMS Table"), Category("Advanced DSP"),Stacking(StackingAttribute.StackDir.Vertical), RequiredAlgIntf(new Type[]{typeof(IRMSTable)})]
	public class RMSTable : BaseCell
	{
		public RMSTable() : base()
		{
		}

		public RMSTable( SerializationInfo info, StreamingContext context ) : base( info, context )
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



		// Every call returns a fresh RMSTableCtrl whatever channels is; this is the type PackData
		// later casts m_algCtrl to.
		public override Control CreateAlgCtrl(int channels)
		{
			return new RMSTableCtrl();
		}

		public override void PackData(object sender, EventArgs evt)
		{
			base.PackData(sender, evt);

			RMSTablePacket p = (RMSTablePacket)m_alg.Params.MakeMyControlPacket(-1, -1, typeof(RMSTablePacket));

			p.Bypass = ((ViewCtrl) m_viewSat).m_mute.Checked;

			EvviNex.RMSTableCtrl rms = (EvviNex.RMSTableCtrl)(((ControlSat) m_ctrlSat).m_algCtrl);

			// Only the four timing fields come from RMSTableCtrl; no threshold or ratio is set,
			// unlike the peak cells.
			p.Attack = rms.m_nudAttack.Value;
			p.AttackTC = rms.m_tcAttack.Value;
			p.Release = rms.m_nudRelease.Value;
			p.ReleaseTC = rms.m_tcRelease.Value;

			m_alg.Params.TheList.Add(p);

			p.Dirty = false;

           
            
            // sender must be the EqSurface holding this cell; any other object makes this cast
            // throw InvalidCastException after the packet is already in TheList.
            EvviNex.EqSurface parent = (EvviNex.EqSurface)sender;

            int index = parent.GetSatIndex(this);



            // Keys join the surface index and the field name, e.g. index 4 gives "4Bypass" through
            // "4ReleaseTC", so cells at different indexes never share a key.
            ControlPacket p1 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Bypass", p.Bypass);
            ControlPacket p2 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Attack", p.Attack);
            ControlPacket p3 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "AttackTC", p.AttackTC);
            ControlPacket p4 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "Release", p.Release);
            ControlPacket p5 = new ControlPacket(ControlPacket.Command.SetCtrlVal, 0, index + "ReleaseTC", p.ReleaseTC);

            //IRMSTable
            EvviNex.IRMSTable comp = (EvviNex.IRMSTable)m_alg;

            

            // Packets are queued in the order Bypass, Attack, AttackTC, Release, ReleaseTC; each
            // call adds five more.
            comp.AddPacket(p1);
            comp.AddPacket(p2);
            comp.AddPacket(p3);
            comp.AddPacket(p4);
            comp.AddPacket(p5);
            
		}
	}

	#region Sigma

    //Main Processor
    [Serializable, AlgFriendlyName("Stereo 1 RMS"), PinsAttribute(2, 1)]
    public class RMS53TableAlgStereo : BaseAlgorithm, IDsp1953, IRMSTable
    {

        public RMS53TableAlgStereo()
            : base()
        {
        }

        public RMS53TableAlgStereo(SerializationInfo info, StreamingContext context)
            : base(info, context)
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


        /// <summary>
        /// Each request gets a new MultiNetPin built from the given direction, signal and data; no
        /// pin is reused.
        /// </summary>
        public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
        {
            MultiNetPin pin = new MultiNetPin(dir, signal, data);
            return pin;
        }


        //Process loading interface for data logging
        public string GetHwParam()
        {
            // Instr.Processor is read on every call, not cached, so the result reflects its value
            // at the moment of the call.
            return Instr.Processor;
        }

        //Memory management interface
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
        /// Appends one entry per call, so each RMSTable.PackData adds five.
        /// </summary>
        public void AddPacket(ControlPacket packet)
        {
            Packets.Add(packet);
        }

    }

    /// <summary>
    /// This is the mono counterpart of RMS53TableAlgStereo, with the same IRMSTable queue,
    /// GetHwParam and MakePin; only PinsAttribute and the friendly name differ.
    /// </summary>
    [Serializable, PinsAttribute(1, 1), AlgFriendlyName("Mono 1 RMS")]
    public class RMS53TableAlgMono : BaseAlgorithm, IDsp1953, IRMSTable
    {
        public RMS53TableAlgMono()
            : base()
        {

        }

        public RMS53TableAlgMono(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        public override void ReceiveData(ArrayList arr, int repcount)
        {

        }

        public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
        {
            MultiNetPin pin = new MultiNetPin(dir, signal, data);
            return pin;
        }

        public override ArrayList Code
        {
            get
            {
                return null;
            }
        }


        //Process loading interface for data logging
        public string GetHwParam()
        {
            return Instr.Processor;
        }


        //Memory management interface
        public override bool ReserveResources(int a)
        {
            return false;
        }

        public override void ReturnResources()
        {

        }

        /// <summary>Control packets from the cell, oldest first.</summary>
        public readonly ArrayList Packets = new ArrayList();

        public void AddPacket(ControlPacket packet)
        {
            Packets.Add(packet);
        }

    }

	

	#endregion //Sigma

	#region 1940
	/// <summary>
	/// This is the 1940 version of the mono RMS algorithm; it adds IDspSigma100 and has no
	/// GetHwParam, otherwise matching RMS53TableAlgMono.
	/// </summary>
	[Serializable, PinsAttribute(1, 1), AlgFriendlyName("Mono 1 RMS")]
	public class RMSTableAlg : BaseAlgorithm, IDsp1940, IRMSTable, IDspSigma100
	{
		public RMSTableAlg() : base()
		{
			
		}

		public RMSTableAlg( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			
		}

	
		public override void ReceiveData(ArrayList arr, int repcount)
		{
			
		}

		public override BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			MultiNetPin pin = new MultiNetPin(dir, signal, data);
			return pin;
		}

		public override ArrayList Code
		{ 
			get 
			{
				return null;
			}
		}


		//Memory management interface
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
		/// The same append-only queue: Packets[0] holds the oldest entry, the Bypass packet of the
		/// first PackData.
		/// </summary>
		public void AddPacket(ControlPacket packet)
		{
			Packets.Add(packet);
		}
	
	}
	#endregion //1940
}
