using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.CustomControls;
namespace EvviNex
{
	#region StereoMux cell

	/// <summary>
	/// Summary description of stereo mux cell.
	/// </summary>
	[Serializable()]
	[CategoryAttribute("Volume Controls")]
	[Stacking(StackingAttribute.StackDir.Vertical)]
	[CellFriendlyName("Nx2-")]
	[Description("Stereo Switch Nx2")]
	[RequiredAlgIntfAttribute(new Type[]{typeof(ISMux)})]
	public class StereoMux : BaseCell
	{
		#region Constructors

		/// <summary>
		/// Construct the cell.
		/// </summary>
		public StereoMux()
		{
		}

		#endregion
		#region Serialization

		/// <summary>
		/// Construct the cell based on the serialized information.
		/// </summary>
		/// <param name="info">Serialized information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public StereoMux(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Fill in the serialization information with the data needed to serialize this cell.
		/// </summary>
		/// <param name="info">Information needed to serialize.</param>
		/// <param name="context">Serialization context.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only the base cell state is saved, because the stereo switch keeps no extra fields.
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Finish deserialing the cell.
		/// </summary>
		public override void FinishDeserialize()
		{
		}

		#endregion

		#region  AlgCtrl functions

		/// <summary>
		/// Create all of the user interface elements for a given algorithm response time.
		/// </summary>
		/// <param name="a">Algorithm response time.</param>
		/// <returns>
		/// User interface elements.
		/// </returns>
		public override Control CreateAlgCtrl(int a)
		{
		// A null control means the stereo switch offers no editing elements whatever the response
		// time.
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
