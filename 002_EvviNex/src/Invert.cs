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
	/// <summary>
	/// Summary description for Invert cell.
	/// </summary>
	[Serializable (),CategoryAttribute ("Basic DSP"),
	Description("Signal Invert"),CellFriendlyName("Inv"),
	RequiredAlgIntfAttribute(new Type[]{typeof(IInverter)}),
	ToolboxItem(false), Stacking(StackingAttribute.StackDir.Horizontal)]
	public class Invert : BaseCell
	{
		#region Constructors

		/// <summary>
		/// Construct a cell.
		/// </summary>
		public Invert()
		{
		}

		#endregion
		#region Serialization

		/// <summary>
		/// Construct the cell based on the serialized information.
		/// </summary>
		/// <param name="info">Serialized information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public Invert(SerializationInfo info, StreamingContext context) 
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
			// The invert cell adds no fields, so only the base state is saved.
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Postprocess the deserialized data.
		/// </summary>
		public override void FinishDeserialize()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Create all of the user interface elements.
		/// </summary>
		/// <param name="a">Response time we are using.</param>
		/// <returns>
		/// User interface element.
		/// </returns>
		public override Control CreateAlgCtrl(int a)
		{
		// No control is built, so the invert cell shows nothing to edit.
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

		#endregion
	}
}
