/*
 * Defines a serializable text-in filter cell that RequiredAlgIntf ties to IEQ algorithms, with
 * VERTh stacking. A new instance runs BaseConstruct, while a deserialized one relies on the base
 * constructor, with FinishDeserialize and GetObjectData forwarding to the base class.
 * CreateAlgCtrl returns null. PackData runs the base packing before setting PackedData to
 * ArrayListTouchInformation.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using Analog.BaseLib.Elements;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Utility;
using Analog.BaseLib.Pin;
using WeldeLin;

namespace EvviNex
{
	/// <summary>
	/// Summary description for Filter.
	/// </summary>
	[Serializable]
	[Analog.BaseLib.Cell.RequiredAlgIntf(new System.Type[] { typeof(EvviNex.IEQ) })]
	[System.ComponentModel.Description(@"Text-In filter(unlinked)")]
	[System.ComponentModel.Category("Filters")]
	[System.ComponentModel.ToolboxItem(false)]
	[Analog.BaseLib.Cell.CellFriendlyName(@"Txt Filter")]
	[Analog.BaseLib.Cell.Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.VERTh)]

	public class TextFilter : Analog.BaseLib.Cell.BaseCell
	{
		public TextFilter()
			: base()
		{
			// Only the parameterless constructor runs BaseConstruct.
			BaseConstruct();
		}
		
		public TextFilter(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		
		public override void FinishDeserialize()
		{
			base.FinishDeserialize();
		}
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		public override Control CreateAlgCtrl(int i_enumAlgorithm)
		{
			// No control is created for any algorithm index.
			return null;
		}

	    public override void PackData(object sender, EventArgs args)
		{
			base.PackData(sender ,args);			
			// This runs after base.PackData, so ArrayListTouchInformation is the last value given
			// to PackedData.
			PackedData = ArrayListTouchInformation;
		}
		
	}




}
