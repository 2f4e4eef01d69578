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
	#region Stereo Widenning Cell

	/// <summary>
	/// Summary description for Stereo Widenning cell.
	/// </summary>
	[CategoryAttribute("RALDAREN Algorithms"), 
	Serializable (),
	CellFriendlyName("Phat-Stereo"),
    RequiredAlgIntfAttribute(new Type[]{typeof(IPhatStereoAlg)}),
	Description("Phat-Stereo"), 
	ToolboxItem(false), 
	Stacking(StackingAttribute.StackDir.Vertical)]
	public class PhatStereo : BaseCell
	{
		#region Constructors

		/// <summary>
		/// Construct a cell.
		/// </summary>
		public PhatStereo() 
		{
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Construct the cell based on the serialized information.
		/// </summary>
		/// <param name="info">Serialized information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public PhatStereo(SerializationInfo info, StreamingContext context) 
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
			// The widening cell adds no fields of its own, so only the base state is saved.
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
		// No control is built, so the widening cell shows nothing to edit.
		return (Control) null;
		}

		/// <summary>
		/// Pack the full data into the algorithm.
		/// </summary>
		/// <param name="sender">Object packing the data.</param>
		/// <param name="evt">Additional data about the pack operation.</param>
		public override void PackData(object sender, EventArgs evt)
		{
		}

		#endregion
	}

	#endregion
}
