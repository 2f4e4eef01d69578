/*
 * Declares a serializable bass-enhancement algorithm for IDsp1940 targets that implements IEnhance
 * and IEnhanceShared, with its pins declared by Pins(1,1). It shares its friendly name with
 * EnhanceAlg, so only the DSP interface separates the two, and it has no GetHwParam member. The
 * constructors and Initialize forward to BaseAlgorithm, ReserveResources returns false, Code
 * returns null, and the three Send methods have empty bodies.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using EvviNex;

using Analog.BaseLib.Elements;
using Analog.BaseLib.Cell;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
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
	// Summary description for EnhanceAlg1940.	
	[Serializable]
	[Analog.BaseLib.Algorithm.AlgFriendlyName("Dynamic Bass Enhancement 1953")]
	[Analog.BaseLib.Algorithm.Pins(1,1)]
	public class EnhanceAlg1940: Analog.BaseLib.Algorithm.BaseAlgorithm, EvviNex.IDsp1940, EvviNex.IEnhance, EvviNex.IEnhanceShared
	{
		
		public EnhanceAlg1940() : base()
		{
		}
		
		
		public EnhanceAlg1940(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}		

		
		
		public override void Initialize(Analog.BaseLib.Cell.BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			// Forwards the owning cell, the DSP name and the index unchanged.
			base.Initialize(cell, sDspName, iAlgCellIdx);
		}

		
		public override bool ReserveResources(int count)
		{
			// Returns false for any count.
			return false;
		}

		public override void ReturnResources()
		{
		}
		
		public override void ReceiveData(System.Collections.ArrayList arr, int repcount)
		{
		
		}

		
		public override System.Collections.ArrayList Code
		{
			get
			{
				// Callers reading Code get null.
				return null;
			}
		}
		
		/// <summary>
		/// The frequency and boost values are accepted but not read.
		/// </summary>
		public void SendBoostInfo(double frequency, double boost)
		{
		}
		
		public void SendLowPassFrequency(double freq)
		{
		}
		
		/// <summary>
		/// The time constant and threshold are accepted but not read.
		/// </summary>
		public void SendCompressorInfo(double timeconstant, double threshold)
		{
		}
	}
}
