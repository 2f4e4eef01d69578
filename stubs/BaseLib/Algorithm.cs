// Stand-in for the host design tool's algorithm framework (Analog.BaseLib.Algorithm):
// BaseAlgorithm, the base of every DSP algorithm a cell carries, its attributes (AlgFriendlyName,
// Pins), the marker interfaces IInput, IOutput, ISystemAlg, ISystemAllAlg, and BypassRoute,
// AlgParams, MyControlPacket, DigitalOutput, FreqAxis, Dsp and Instr; and the AD1940 model's event log
// (ModelLib.AD1940). Only the members the 002 algorithms override, call or read. Not the real host code.
using System;
using System.Collections;
using System.Runtime.Serialization;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Pin;

namespace Analog.BaseLib.Algorithm
{
	/// <summary>Chip generation an algorithm is written for.</summary>
	public enum Dsp { Dsp1940, Dsp1953 }

	/// <summary>The design tool's process-load logging: the processor the design runs on.</summary>
	public static class Instr
	{
		public static string Processor;
	}

	/// <summary>Algorithms that feed signals into the design (sources, chip inputs).</summary>
	public interface IInput { }
	/// <summary>Algorithms that take signals out of the design (chip outputs).</summary>
	public interface IOutput { }
	/// <summary>Algorithms of the design tool's own system cells.</summary>
	public interface ISystemAlg { }
	public interface ISystemAllAlg { }

	/// <summary>Name under which the design tool offers an algorithm for a cell.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class AlgFriendlyNameAttribute : Attribute
	{
		private string name;

		public AlgFriendlyNameAttribute(string name)
		{
			this.name = name;
		}

		public string Name { get { return name; } }
	}

	/// <summary>Numbers of input and output pins the design tool makes for an algorithm.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PinsAttribute : Attribute
	{
		private int inputs, outputs;

		public PinsAttribute(int inputs, int outputs)
		{
			this.inputs = inputs;
			this.outputs = outputs;
		}

		public int Inputs { get { return inputs; } }
		public int Outputs { get { return outputs; } }
	}

	/// <summary>The path a signal takes around an algorithm while it is bypassed, one per channel.</summary>
	public class BypassRoute
	{
		private BaseAlgorithm algorithm;
		private int noOfChannels;

		public BypassRoute(BaseAlgorithm algorithm)
		{
			this.algorithm = algorithm;
		}

		public BaseAlgorithm Algorithm { get { return algorithm; } }

		public int NoOfChannels
		{
			get { return noOfChannels; }
			set { noOfChannels = value; }
		}
	}

	/// <summary>An algorithm's parameter packets: made by type, then kept in TheList.</summary>
	public class AlgParams
	{
		private ArrayList theList = new ArrayList();

		/// <summary>Makes an empty packet of the given type for the parameters at addr, count.</summary>
		public object MakeMyControlPacket(int addr, int count, Type packetType)
		{
			return Activator.CreateInstance(packetType);
		}

		public ArrayList TheList { get { return theList; } }

		/// <summary>Parameter lists by name, between the algorithm and the compiler.</summary>
		public Hashtable m_dictParms = new Hashtable();
	}

	/// <summary>The frequency axis of a transfer function: Points frequencies from FreqStart to FreqEnd.</summary>
	public class FreqAxis
	{
		public int Points;
		public double FreqStart;
		public double FreqEnd;
		public double[] Frequencies = new double[0];

		/// <summary>Makes the frequencies, evenly spaced on a log scale.</summary>
		public void CreateFreqAndPeriod()
		{
			Frequencies = new double[Points];
			for (int i = 0; i < Points; i++)
				Frequencies[i] = FreqStart * Math.Pow(FreqEnd / FreqStart, Points == 1 ? 0 : (double)i / (Points - 1));
		}
	}

	/// <summary>Base of the parameter packets MakeMyControlPacket makes: Dirty until it is sent.</summary>
	public class MyControlPacket
	{
		public bool Dirty = true;
	}

	/// <summary>A value an algorithm gives out, bound to a control of its cell.</summary>
	public class DigitalOutput
	{
		private double val;
		private object ctrl;

		public DigitalOutput(double value, ref object ctrl)
		{
			this.val = value;
			this.ctrl = ctrl;
		}

		public double Value
		{
			get { return val; }
			set { val = value; }
		}
	}

	/// <summary>
	/// Base of every algorithm. The design tool creates it, makes its pins from [Pins] through
	/// MakePin, calls Initialize(cell, dsp, index), hands it the cell's data through ReceiveData,
	/// and asks for ReserveResources, Code, ReturnResources and CalculateTF when compiling.
	/// </summary>
	[Serializable]
	public abstract class BaseAlgorithm : ISerializable
	{
		public BasePin[] ainputs = new BasePin[0];
		public BasePin[] aoutputs = new BasePin[0];

		/// <summary>Input pin count from [Pins].</summary>
		protected int Pins;
		/// <summary>The larger of the input and output pin counts from [Pins].</summary>
		protected int maxpins;
		protected string FrndName;
		protected Dsp CurDspType;
		protected BaseCell m_cell;
		protected bool debug;
		private BypassRoute bypassRoute;
		private AlgParams parms = new AlgParams();
		private string instanceName;
		private string dspName;
		private int algCellIdx = -1;
		private int repCount;

		/// <summary>Values last handed in through ReceiveData.</summary>
		protected ArrayList inputValBuffer = new ArrayList();
		/// <summary>One value list per repetition of the algorithm, filled by DoArray.</summary>
		protected ArrayList outputDataBuffer = new ArrayList();
		/// <summary>Index of the last list in outputDataBuffer.</summary>
		protected int Count;
		/// <summary>Code words: the values of every list in outputDataBuffer, as floats.</summary>
		protected ArrayList floatCode = new ArrayList();
		/// <summary>Frequency axis of the algorithm's transfer function.</summary>
		public readonly FreqAxis Freq = new FreqAxis();
		private int samplingRate = 48000;

		protected BaseAlgorithm()
		{
			PinsAttribute pins = (PinsAttribute)Attribute.GetCustomAttribute(GetType(), typeof(PinsAttribute));
			if (pins != null)
			{
				Pins = pins.Inputs;
				maxpins = Math.Max(pins.Inputs, pins.Outputs);
			}
			AlgFriendlyNameAttribute name = (AlgFriendlyNameAttribute)Attribute.GetCustomAttribute(GetType(), typeof(AlgFriendlyNameAttribute));
			if (name != null)
				FrndName = name.Name;
			outputDataBuffer.Add(new ArrayList());
		}

		/// <summary>A source algorithm (no signal comes in).</summary>
		protected BaseAlgorithm(bool source) : this()
		{
		}

		protected BaseAlgorithm(SerializationInfo info, StreamingContext context) : this()
		{
			instanceName = info.GetString("BaseAlgorithm.InstanceName");
			dspName = info.GetString("BaseAlgorithm.DspName");
			algCellIdx = info.GetInt32("BaseAlgorithm.AlgCellIdx");
			repCount = info.GetInt32("BaseAlgorithm.RepCount");
			inputValBuffer = (ArrayList)info.GetValue("BaseAlgorithm.InputValBuffer", typeof(ArrayList));
			outputDataBuffer = (ArrayList)info.GetValue("BaseAlgorithm.OutputDataBuffer", typeof(ArrayList));
			Count = info.GetInt32("BaseAlgorithm.Count");
			floatCode = (ArrayList)info.GetValue("BaseAlgorithm.FloatCode", typeof(ArrayList));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("BaseAlgorithm.InstanceName", instanceName);
			info.AddValue("BaseAlgorithm.DspName", dspName);
			info.AddValue("BaseAlgorithm.AlgCellIdx", algCellIdx);
			info.AddValue("BaseAlgorithm.RepCount", repCount);
			info.AddValue("BaseAlgorithm.InputValBuffer", inputValBuffer);
			info.AddValue("BaseAlgorithm.OutputDataBuffer", outputDataBuffer);
			info.AddValue("BaseAlgorithm.Count", Count);
			info.AddValue("BaseAlgorithm.FloatCode", floatCode);
		}

		public string InstanceName
		{
			get { return instanceName; }
			set { instanceName = value; }
		}

		public BypassRoute BypassRoute
		{
			get { return bypassRoute; }
			set { bypassRoute = value; }
		}

		public AlgParams Params { get { return parms; } }
		protected AlgParams m_parms { get { return parms; } }

		/// <summary>The sampling rate of the chip the algorithm runs on.</summary>
		public int SamplingRate
		{
			get { return samplingRate; }
			set { samplingRate = value; }
		}

		/// <summary>Takes the design's reference level for the algorithm's signals.</summary>
		protected void SetInternalReferenceLevel()
		{
		}

		public BaseCell Cell { get { return m_cell; } }
		public string DspName { get { return dspName; } internal set { dspName = value; } }
		/// <summary>The value lists DoArray took, one per repetition.</summary>
		public ArrayList OutputData { get { return outputDataBuffer; } }

		public virtual long InputPinCount { get { return ainputs.Length; } }

		/// <summary>Makes one pin; the design tool calls it for every pin [Pins] asks for.</summary>
		public virtual BasePin MakePin(BasePin.PinDirection dir, BasePin.PinSignal signal, BasePin.PinData data)
		{
			return new BasePin(dir, signal, data);
		}

		/// <summary>Makes the pins [Pins] asks for; a MakePin that gives none gets a plain pin.</summary>
		internal void MakePins()
		{
			PinsAttribute pins = (PinsAttribute)Attribute.GetCustomAttribute(GetType(), typeof(PinsAttribute));
			ainputs = new BasePin[pins == null ? 0 : pins.Inputs];
			aoutputs = new BasePin[pins == null ? 0 : pins.Outputs];
			for (int i = 0; i < ainputs.Length; i++)
				ainputs[i] = MakePin(BasePin.PinDirection.Input, BasePin.PinSignal.Audio, BasePin.PinData.Float)
					?? new BasePin(BasePin.PinDirection.Input, BasePin.PinSignal.Audio, BasePin.PinData.Float);
			for (int i = 0; i < aoutputs.Length; i++)
				aoutputs[i] = MakePin(BasePin.PinDirection.Output, BasePin.PinSignal.Audio, BasePin.PinData.Float)
					?? new BasePin(BasePin.PinDirection.Output, BasePin.PinSignal.Audio, BasePin.PinData.Float);
		}

		/// <summary>Binds the algorithm and each of its pins to the cell and chip it is placed on.</summary>
		public virtual void Initialize(BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			m_cell = cell;
			dspName = sDspName;
			algCellIdx = iAlgCellIdx;
			foreach (BasePin pin in ainputs)
				pin.Initialize(cell, sDspName, iAlgCellIdx);
			foreach (BasePin pin in aoutputs)
				pin.Initialize(cell, sDspName, iAlgCellIdx);
		}

		/// <summary>Binds again to the cell, chip and index of the last Initialize.</summary>
		public void Initialize()
		{
			Initialize(m_cell, dspName, algCellIdx);
		}

		/// <summary>Keeps the values the cell hands in for repetition repcount.</summary>
		public virtual void ReceiveData(ArrayList arr, int repcount)
		{
			inputValBuffer = new ArrayList(arr);
			repCount = repcount;
		}

		/// <summary>
		/// Takes a list of values as the data of the current repetition (or, for a list already
		/// in outputDataBuffer, of its own), and makes the code words of all of them.
		/// </summary>
		protected void DoArray(ArrayList arr)
		{
			int slot = outputDataBuffer.IndexOf(arr);
			if (slot < 0)
			{
				slot = repCount;
				while (outputDataBuffer.Count <= slot)
					outputDataBuffer.Add(new ArrayList());
				outputDataBuffer[slot] = arr;
			}
			Count = outputDataBuffer.Count - 1;
			floatCode = new ArrayList();
			foreach (ArrayList values in outputDataBuffer)
				foreach (object v in values)
					floatCode.Add(Convert.ToSingle(v));
		}

		/// <summary>Reserves a resources; true when they cannot be had.</summary>
		public virtual bool ReserveResources(int a)
		{
			return false;
		}

		public virtual void ReturnResources()
		{
		}

		public virtual ArrayList Code { get { return floatCode; } }

		public virtual void CalculateTF()
		{
		}

		public virtual bool SetFS()
		{
			return false;
		}
	}
}

namespace ModelLib.AD1940
{
	/// <summary>The design tool's event log of the AD1940 model. Every event is kept.</summary>
	public static class Commands
	{
		public static readonly System.Collections.Generic.List<string> Events = new System.Collections.Generic.List<string>();

		public static void WriteEvent(string text)
		{
			Events.Add(text);
		}
	}
}
