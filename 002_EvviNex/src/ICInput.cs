/*
 * A serializable cell in the IO category that holds algorithms implementing IIn2, the interface
 * both ICInput1940 and ICInput1953 provide. Serialization, post-load handling, adding an algorithm
 * and packing data all pass straight to BaseCell. The cell itself supplies no algorithm control,
 * and the checkbox handler and drawing method have empty bodies.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Algorithm;

namespace EvviNex
{
	[Serializable]
	[CellFriendlyName("Input")]
	[Description("Input")]
	[ToolboxItem(false)]
	[Category("IO")]
	[Stacking(StackingAttribute.StackDir.Any)]
	[RequiredAlgIntf(typeof(EvviNex.IIn2))]
	public class ICInput : BaseCell
	{
		public ICInput() : base()
		{
		}

		/// <summary>
		/// Deserialization constructor. The class declares no fields, so BaseCell restores all
		/// stored state.
		/// </summary>
		public ICInput(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		// network override functions
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		public override void FinishDeserialize()
		{
			base.FinishDeserialize ();
		}

		// UI override functions
		public override Control CreateAlgCtrl(int a)
		{
			// A null result is returned for every index a, so this cell supplies no control of its
			// own.
			return null;
		}

		public void t_CheckedChanged(object sender, EventArgs evt)
		{
		}

		private void DrawAlgorithm(BaseAlgorithm alg)
		{

		}

		public override BaseAlgorithm AddAlgorithm(Type tAlg, string sDspName)
		{
			return base.AddAlgorithm(tAlg, sDspName);
		}

		public override void PackData(object sender, EventArgs evt)
		{

			base.PackData(sender, evt);
		}
	}
}
