/*
 * Defines the serializable dynamic-bass-boost algorithm. It implements IBassB, the interface the
 * BassBoost cell names in its RequiredAlgIntf attribute, and also IDsp1940 and IDspSigma100.
 * Initialize forwards to BaseAlgorithm, and the frequency and compressor Send methods keep none of
 * the values they receive. The object therefore carries only base state.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Support;

using Analog.CustomControls;
using Analog.DataLib;
using SigmaCompiler;

namespace EvviNex
{
	[Serializable]
	[PinsAttribute (1, 1)]
	[AlgFriendlyName  ("Dynamic Bass Boost")]
	public class BassBAlg : BaseAlgorithm,IDsp1940, IBassB,IDspSigma100
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BassBAlg()
		{
		}

		public BassBAlg( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
		}

		public override void Initialize (BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			base.Initialize(cell, sDspName, iAlgCellIdx);
		}

		public override void ReceiveData (ArrayList arr, int repcount)
		{
		}

		public void SendBassFrequency(double frequency)
		{
		}

		public void SendLowPassFrequency(double freq)
		{
		}

		public void SendCompressorTable(double dBgain, double threshold, double ratio, double min_db)
		{
		}

		public void SendOtherCompressorInfo(double timeconstant)
		{
		}

		/// <summary>
		/// A false result reports that no resources were reserved, so ReturnResources has nothing
		/// to release.
		/// </summary>
		public override bool ReserveResources (int a)
		{
			return false;
		}

		public override void ReturnResources ()
		{
		}

		public override ArrayList Code
		{
			get
			{
				// Code yields null rather than an empty list, so any caller that iterates it must
				// handle null.
				return null;
			}
		}
	}
}
