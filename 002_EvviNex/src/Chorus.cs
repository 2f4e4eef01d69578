/*
 * Defines the serializable vocal chorus cell. Its RequiredAlgIntf attribute ties it to algorithms
 * implementing IChorus, and other attributes set its display name, category and vertical stacking.
 * A new cell writes a trace string and then runs BaseConstruct. A deserialized cell only writes a
 * trace string and relies on the base deserializing constructor and later FinishDeserialize.
 * PackData runs the base packing and then sets PackedData to ArrayListTouchInformation. Unlike the
 * bass-enhancement cell, this class does not override GetObjectData, so saving uses the base class
 * alone.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.ComponentModel;
using Analog.BaseLib.Elements;
using Analog.BaseLib.Cell;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Xml.Serialization;
using Analog.BaseLib.Property;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Model;
using Analog.BaseLib.Comm;
using Analog.BaseLib.Rule;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.CustomForms;
using System.Resources;
using Analog.BaseLib.Common;
using System.Security;
using Analog.BaseLib.Pin;
using Analog.BaseLib.Utility;

namespace EvviNex
{
	/// <summary>
	/// Summary description for Chorus.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]		
	[Serializable]
	[Analog.BaseLib.Cell.RequiredAlgIntf(new System.Type [] { typeof(EvviNex.IChorus) })]
	[System.ComponentModel.Description(@"Vocal Chorus")]
	[System.ComponentModel.Category("RALDAREN Algorithms")]
	[Analog.BaseLib.Cell.CellFriendlyName(@"V Chor")]
	
	// stacking
    [Analog.BaseLib.Cell.Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.VERT)] 
	
	public class Chorus: Analog.BaseLib.Cell.BaseCell
	{
		public Chorus() : base()
		{
			// The trace string is written before BaseConstruct runs.
			StringWriterU("Chorus()");
			this.BaseConstruct();
		}
		public Chorus(SerializationInfo info, StreamingContext context): base(info, context)
		{
			// BaseConstruct is skipped here; deserialized state comes through the base
			// constructor.
			StringWriterU("Chorus(xmlinfo)");
		}

		public override void FinishDeserialize()
		{
			// Only forwards to the base class.
			base.FinishDeserialize();
		}
		
		public override System.Windows.Forms.Control CreateAlgCtrl(int i_enumAlgorithm)
		{
			// No control is created for any algorithm index.
			return null;
		}

		// this sends the info to the algorithm
		public override void PackData(object sender, EventArgs args)
		{
			base.PackData(sender ,args);
			// This is assigned after base.PackData, so ArrayListTouchInformation is the value left
			// in PackedData.
			PackedData = ArrayListTouchInformation;			
		}
		
		// removing the cell
		private void OnCellRemoved(object sender, EventArgs e)
		{
		}
		
		// adding the cell
		private void OnCellAdded(object sender, System.EventArgs e)
		{
		}
		
	}



}
