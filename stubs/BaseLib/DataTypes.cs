// Stand-in for host design tool data types the 002 blocks use: ControlPacket
// (Analog.BaseLib.DspDataLib), ParmList, OutParm and NodeType (Analog.BaseIntf), BitBinaryDataArray
// (Analog.Dsp.Sigma), and FilterCoefficients, declared in WeldeLin, the one namespace the three
// files that name it all import. Not the real host code.
using System;
using System.Collections;

namespace Analog.BaseLib.DspDataLib
{
	/// <summary>A named control value sent to an algorithm.</summary>
	public class ControlPacket
	{
		public enum Command { SetCtrlVal }

		private Command command;
		private int index;
		private string name;
		private object value;

		public ControlPacket(Command command, int index, string name, object value)
		{
			this.command = command;
			this.index = index;
			this.name = name;
			this.value = value;
		}

		public Command Cmd { get { return command; } }
		public int Index { get { return index; } }
		public string Name { get { return name; } }
		public object Value { get { return value; } }
	}
}

namespace Analog.BaseIntf
{
	public enum NodeType { _ADDR, _INT }

	/// <summary>Named parameters handed to the compiler.</summary>
	public class ParmList
	{
		private ArrayList parms = new ArrayList();

		public void AddParam(string name, long value, NodeType type)
		{
			AddParam(name, value, type, null);
		}

		public void AddParam(string name, long value, NodeType type, string target)
		{
			parms.Add(new object[] { name, value, type, target });
		}

		public int Count { get { return parms.Count; } }

		/// <summary>Parameter i as { name, value, type, target }.</summary>
		public object[] this[int i] { get { return (object[])parms[i]; } }
	}

	/// <summary>A parameter the compiler gives out: its name and value.</summary>
	public class OutParm
	{
		public string m_sName;
		public long m_lValue;
	}
}

namespace WeldeLin
{
	/// <summary>Coefficients of a filter.</summary>
	public class FilterCoefficients
	{
	}
}

namespace Analog.Dsp.Sigma
{
	/// <summary>Bits packed for a chip's memory.</summary>
	public class BitBinaryDataArray
	{
	}
}
