/*
 * Declares the double-precision EQ algorithm, with the same interfaces (IDsp1953 and IEQ) and the
 * same Pins(1,1) declaration as EQ1953Single. Its members match that class: the constructors
 * forward to BaseAlgorithm, ReserveResources returns false, and GetFilterCoefficients, Code and
 * GetHwParam return null.
 */
using System;
using WeldeLin;
 using System.Collections;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using Analog.BaseLib.Elements;
using Analog.BaseLib.Cell;

namespace EvviNex
{
	/// <summary>
	/// The friendly name marks this as the double-precision variant; unlike EQ1953Single, it has no
	/// UpdateFilters member.
	/// </summary>
	[Serializable]
	[Analog.BaseLib.Algorithm.Pins(1,1)]
	[Analog.BaseLib.Algorithm.AlgFriendlyName("Single Eq 1953 (Double Precision)")]
	public class EQAlg: Analog.BaseLib.Algorithm.BaseAlgorithm, EvviNex.IDsp1953, EvviNex.IEQ
	{

		public EQAlg() : base()
		{
		}
		public EQAlg(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}

		
		public override bool ReserveResources(int count)
		{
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
		
		
		public override void ReceiveData(System.Collections.ArrayList rarr, int repcount)
		{
		}



		FilterCoefficients GetFilterCoefficients(System.Collections.ArrayList data)
		{
			// Returns null without reading the list.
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
			return null;
		}
	}
}
