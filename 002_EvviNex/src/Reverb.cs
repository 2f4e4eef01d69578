using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.CustomControls;
using Analog.FixedInt;
using Analog.BaseLib.Cell;
using Analog.AnalogMain;

namespace EvviNex
{
	#region Reverb Cell

	/// <summary>
	/// Summary description for Reverb cell.
	/// </summary>
	[CategoryAttribute("RALDAREN Algorithms"), 
	Serializable (),
	CellFriendlyName("Reverb"),
	Description("Reverb"), 
	RequiredAlgIntfAttribute(new Type[]{typeof(IReverb)}),
	ToolboxItem(false),
    Stacking(StackingAttribute.StackDir.Horizontal)]
	public class Reverb : BaseCell
	{
		#region Constructors

		/// <summary>
		/// Construct a cell.
		/// </summary>
		public Reverb() 
		{
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Construct the cell based on the serialized information.
		/// </summary>
		/// <param name="info">Serialized information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public Reverb(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
		}

		/// <summary>
		/// Fill in the serialization information with the data required to serialize this cell.
		/// </summary>
		/// <param name="info">Information needed to serialize.</param>
		/// <param name="context">What gets written to disk.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// The reverb cell adds no fields, so its settings are not saved with the cell.
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Postprocess the deserialized data.
		/// </summary>
		public override void FinishDeserialize()
		{
		}

		#endregion

		#region AlgCtrl functions

		/// <summary>
		/// Create all of the user interface elements.
		/// </summary>
		/// <param name="a">Response time we are using.</param>
		/// <returns>
		/// User interface element.
		/// </returns>
		public override Control CreateAlgCtrl(int a)
		{
		
			// No control is built, so the three change handlers below are never attached by this
			// cell.
			return (Control) null;
		}

		/// <summary>
		/// Pack the full data into the algorithm.
		/// </summary>
		/// <param name="sender">Object packing the data.</param>
		/// <param name="args">Additional data about the pack operation.</param>
		public override void PackData(object sender, EventArgs args)
		{
		}

		// The handler does nothing, so a reverb time change here does not reach the algorithm.
		private void ReverbTime_Changed(object sender, EventArgs e)
		{

		}

		// The handler does nothing, so a damping change here does not reach the algorithm.
		private void HFDamping_Changed(object sender, EventArgs e)
		{

		}

		// The handler does nothing, so a bass reverb time change here does not reach the
		// algorithm.
		private void BassReverbTime_Changed(object sender, EventArgs e)
		{
		}

		#endregion
	}
	#endregion
}
