using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Analog.CustomControls;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

using Analog.FixedInt;
namespace EvviNex
{
	#region Midnight Mode cell

	/// <summary>
	/// Summary description for Midnight Mode status label cell.
	/// </summary>
	[CategoryAttribute("RALDAREN Algorithms")]
	[Serializable()]
	[CellFriendlyName("Midnigh Mode")]
	[RequiredAlgIntfAttribute(new Type[]{typeof(Imidnight_modeAlg)})]
	[Description("Midnight Mode")]
    [Stacking(StackingAttribute.StackDir.Vertical)]
	public class midnight_mode : BaseCell
	{
		#region Constructors

		/// <summary>
		/// Construct a cell.
		/// </summary>
		public midnight_mode()
		{
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Construct the cell based on the serialized information.
		/// </summary>
		/// <param name="info">Serialized information about the cell.</param>
		/// <param name="context">Streaming buffer of the serialized cell.</param>
		public midnight_mode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Finish deserialing the cell.
		/// </summary>
		public override void FinishDeserialize()
		{
		}

		/// <summary>
		/// Fill in the serialization information with the data needed to serialize this cell.
		/// </summary>
		/// <param name="info">Information needed to serialize.</param>
		/// <param name="context">Serialization context.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The cell adds no fields of its own, so the base class writes everything that is
			// saved for it.
			base.GetObjectData(info, context);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Create all of the user interface elements for a given algorithm response time.
		/// </summary>
		/// <param name="a">Algorithm response time.</param>
		/// <returns>
		/// User interface elements.
		/// </returns>
		public override Control CreateAlgCtrl(int a)
		{
		// No control is built, so the cell shows nothing to edit for any response time passed in.
		return (Control) null;
		}

		/// <summary>
		/// Pack the full data into the algorithm.
		/// </summary>
		/// <param name="sender">Object packing the data.</param>
		/// <param name="evt">Additional data about the pack operation.</param>
		public void PackData2(object sender, EventArgs evt)
		{
		}

		/// <summary>
		/// Pack the full data into the algorithm.
		/// </summary>
		/// <param name="sender">Object packing the data.</param>
		/// <param name="evt">Additional data about the pack operation.</param>
		public override void PackData(object sender, EventArgs evt)
		{

		}

		// Please ignore the following method

		/// <summary>
		/// Pack the full data into the algorithm.
		/// </summary>
		/// <param name="sender">Object packing the data.</param>
		/// <param name="evt">Additional data about the pack operation.</param>
		public void PackDataEx(object sender, EventArgs evt)
		{

		}

		#endregion
	}
	#endregion
}
