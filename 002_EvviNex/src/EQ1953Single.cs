/*
 * Declares a serializable single-precision EQ algorithm that implements IDsp1953 and IEQ, with its
 * pins declared by Pins(1,1). The constructors forward to BaseAlgorithm. ReserveResources returns
 * false, and GetFilterCoefficients, Code and GetHwParam return null. The other members have empty
 * bodies, including the nested FilterStage class and UpdateFilters.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using Analog.BaseLib.Elements;
using Analog.BaseLib.Cell;
 
using Analog.BaseLib.Pin;
using WeldeLin;


namespace EvviNex
{
	/// <summary>
	/// Summary description for EQ1953Single.
	/// </summary>
	[Serializable]
	[Analog.BaseLib.Algorithm.AlgFriendlyName("Single Eq 1953 (Single Precision)")]
	[Analog.BaseLib.Algorithm.Pins(1,1)]
	public class EQ1953Single
		: Analog.BaseLib.Algorithm.BaseAlgorithm, EvviNex.IDsp1953, EvviNex.IEQ

	{
		public EQ1953Single() : base()
		{
		}
		public EQ1953Single(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}

		public override bool ReserveResources(int count)
		{
			// Returns false whatever count is requested.
			return false;
		}
		
		public override void ReturnResources()
		{
		}
		
		private class FilterStage
		{
			public FilterStage()
			{
			}
		}
		
		private void UpdateFilters()
		{
		}
		
		public override void ReceiveData(System.Collections.ArrayList rarr, int repcount)
		{
		}



		FilterCoefficients GetFilterCoefficients(System.Collections.ArrayList data)
		{
			// The data list is not read; the result is null.
			return null;
		}
		public override void CalculateTF()
		{
		}

		public override ArrayList Code
		{
			get
			{
				return null;
			}
		}

		public string GetHwParam()
		{
			// Returns null, so callers must allow for a null string.
			return null;
		}
	}
}
