using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Analog.BaseLib.Algorithm;
using Analog.BaseLib.AlgUI;
using Analog.BaseLib.AlgCode;
using Analog.BaseLib.Cell;
using Analog.BaseLib.CellUI;
using Analog.BaseLib.SdtIO;
using Analog.BaseLib.Pin;
using Analog.BaseLib.WaveForms;
using Analog;
using Analog.ComplexN;
using Analog.RealN;
using Analog.FixInt;

namespace EvviNex
{
#region abs

	/// <summary>
	/// structure to hold which sigmastage to use
	/// </summary>
	[Serializable]
	public struct SpecificHardware
	{
		/// <summary>
		/// Index of the hardware slot that this entry describes.
		/// </summary>
		public int number;
		/// <summary>
		/// True when the slot is already taken, so it is not offered again.
		/// </summary>
		public bool used;
		/// <summary>
		/// Name of the hardware (ADC1L, OUT1L...).
		/// </summary>
		public string name;
		/// <summary>
		/// Key of the chip's list the entry belongs to (inputs, outputs or volume controls).
		/// </summary>
		public string key;
		/// <summary>
		/// First slot of its kind.
		/// </summary>
		public int first;
		/// <summary>
		/// The chip's mask of available slots of its kind.
		/// </summary>
		public long available;
		/// <summary>
		/// True when several cells may use the slot (the amplifier switches).
		/// </summary>
		public bool shared;
		/// <summary>
		/// Input and output pins of the cell that uses the slot.
		/// </summary>
		public int inputs, outputs;

		public SpecificHardware(string name, string key, int first, int index, long available, bool shared, int inputs, int outputs)
		{
			this.name = name;
			this.key = key;
			this.first = first;
			this.number = index;
			this.available = available;
			this.shared = shared;
			this.inputs = inputs;
			this.outputs = outputs;
			this.used = false;
		}
	};

	/// <summary>
	/// Selects the shape of the ramp used when a value is written to the target.
	/// </summary>
	public enum SlewType
	{
		Linear,
		Exponential1,
		Exponential2,
		ConstantTime
	}

	/// <summary>
	/// Volume controls are handed out through GetVolumeControl and must be returned through
	/// ReturnVolumeControl so they can be used again.
	/// </summary>
	public interface IHWVolsIC
	{
		SpecificHardware[] Volctrls();

		long HWVolumeControls
		{ get;}
		void WriteToTarget(object sender, double targetval, SlewType slew,int timeconstant,string parametername);
		long GetVolumeControl();
		void ReturnVolumeControl(long selectedvolume);
	}

	/// <summary>
	/// Each array lists the slots of one kind of pin, each with its own used flag.
	/// </summary>
	public interface IGPioIC
	{
		SpecificHardware[] GPIO();
		SpecificHardware[] AuxADC();
		SpecificHardware[] InterfaceIn();
		SpecificHardware[] InterfaceOut();
	}

	public interface IDspSigma2IC
	{
		SpecificHardware[] Inputs();
		SpecificHardware[] Outputs();
		int Datamem{get;set;}
		long HWInputs{get;}
	}

	/// <summary>
	/// Write-only property: the filter length can be set but not read back through this interface.
	/// </summary>
	public interface IFIR
	{
		int Filterlength{set;}
	}
#endregion abs
}
