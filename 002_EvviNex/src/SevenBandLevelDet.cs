/*
 * A seven-band level detector algorithm. SendInitData is its only logic. It reads the
 * OutputParamList entry from m_parms and copies the first two output addresses under their own
 * names. It adds the block size as SAMPLES, maps entries 2 to 6 to S1 to S5, and stores the result
 * as InputParamList. SevenBandDetector's one-shot timer calls it about 500 ms after load.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib;
using Analog.BaseLib.Algorithm;
using Analog.BaseIntf;

namespace EvviNex
{
	[AlgFriendlyNameAttribute("Fixed Seven Bands")]
	[PinsAttribute(1,1)]
	[Serializable()]
	public partial class SevenBandLevelDet : BaseAlgorithm, IDsp1940, ISevenBandDetector, IDspSigma100
	{
		public SevenBandLevelDet() : base()
		{
		}

		public SevenBandLevelDet(SerializationInfo info,
			StreamingContext context) : base(info, context)
		{
		}

		public override bool ReserveResources(int a)
		{
			// Reservation is reported as failed for any a.
			return false;
		}

		public override void ReturnResources()
		{
		}

		public void SendInitData()
		{
			// the parameters needed for this alg
			ParmList parms = new ParmList();

			// get pointers to last and current buffers
			ArrayList arr = new ArrayList();
			// The new ArrayList is replaced at once. The list must hold at least seven OutParm
			// entries, because indices 0 to 6 are read. A shorter list makes the ArrayList indexer
			// throw ArgumentOutOfRangeException, and an entry of another type makes the cast fail.
			arr = (ArrayList)m_parms.m_dictParms["OutputParamList"];
			// Entries 0 and 1 keep their own names as targets, while entries 2 to 6 are renamed.
			parms.AddParam(((OutParm)arr[0]).m_sName, ((OutParm)arr[0]).m_lValue, 
				NodeType._ADDR, "TARGET");
			parms.AddParam(((OutParm)arr[1]).m_sName, ((OutParm)arr[1]).m_lValue, 
				NodeType._ADDR, "TARGET");

			// stuff for the analysis function
			parms.AddParam("SAMPLES", (Int64)m_iBlockSize, NodeType._INT);
			// The mapping is in order, so entry k becomes S(k-1); for example, arr[4]'s address is
			// passed as S3.
			parms.AddParam("S1", (Int64)((OutParm)arr[2]).m_lValue, NodeType._ADDR, "TARGET");
			parms.AddParam("S2", (Int64)((OutParm)arr[3]).m_lValue, NodeType._ADDR, "TARGET");
			parms.AddParam("S3", (Int64)((OutParm)arr[4]).m_lValue, NodeType._ADDR, "TARGET");
			parms.AddParam("S4", (Int64)((OutParm)arr[5]).m_lValue, NodeType._ADDR, "TARGET");
			parms.AddParam("S5", (Int64)((OutParm)arr[6]).m_lValue, NodeType._ADDR, "TARGET");
			// Assigning the key replaces any earlier InputParamList, so repeated calls leave only
			// the latest set.
			m_parms.m_dictParms["InputParamList"] = parms;
		}

		public override void ReceiveData(ArrayList arr, int repcount)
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
			// No hardware parameter string is supplied for this DSP.
			return (null);
		}
	}
}
