/*
 * A serializable "Level RTA" cell in the Level Detectors category that accepts algorithms
 * implementing IBandDetectorG. Only GetObjectData has behavior, passing straight to BaseCell.
 * Every other override and event handler has an empty body or returns null. That covers post-load
 * handling, UI building, control events, packing, timer ticks, repeater changes and child-form
 * closing. So this cell keeps no control values and sends nothing to its algorithm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib;
using Analog.BaseLib.Cell;
using Analog.BaseIntf;
using Analog.BaseLib.Algorithm;
using System.Timers;

namespace EvviNex
{
	[CellFriendlyName("Level RTA")]
	[Description("Level Detector Designer")]
	[ToolboxItem(false)]
	[Category("Level Detectors")]
	[Stacking(StackingAttribute.StackDir.Any)]
	[RequiredAlgIntf(typeof(EvviNex.IBandDetectorG))]
	[Serializable()]
	public class SevenBandDetectorG : BaseCell
	{
		public SevenBandDetectorG() : base()
		{
		}

		public SevenBandDetectorG(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		// network support
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		/// <summary>
		/// Nothing is reloaded from persistence, and no init timer is started. SevenBandDetector,
		/// by contrast, reads m_iBlockSize and schedules SendInitData, so this cell passes no init
		/// parameters to its algorithm.
		/// </summary>
		public override void FinishDeserialize()
		{
		}

		private void BuildCellUI()
		{
		}

		// UI override function
		public override Control CreateAlgCtrl(int a)
		{
			// Null is returned for every index a, so no algorithm control is built.
			return null;
		}

		private void OnControlChanged(object sender, EventArgs e)
		{
		}	

		private void UpdateCells()
		{
		}

		private void OnControlClick(object sender, EventArgs e)
		{
		}

		private void OnControlValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		public override void PackData(object sender, EventArgs evt)
		{
		}

		public void PackData2(object sender, EventArgs evt)
		{
		}

		/// <summary>
		/// The body is empty, so a timer wired to this handler would do nothing on each tick.
		/// </summary>
		private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{

		}

		/// <summary>
		/// Growing or shrinking a repeater (bGrow, sRep) leaves this cell unchanged.
		/// </summary>
		public override void ModifyRepeater(bool bGrow, string sRep)
		{
		}

		/// <summary>
		/// do whatever is needed when the container for this is deleted
		/// </summary>
		public override void CloseChildForms()
		{
		}

		/// <summary>
		/// Nothing is recorded for any index, so control values are not kept.
		/// </summary>
		private void StoreControlValue(int index, object sender, EventArgs e)
		{
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
		}
	}
}
