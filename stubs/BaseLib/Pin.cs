// Stand-in for the host design tool's pins (Analog.BaseLib.Pin): BasePin, the kind of pin an
// algorithm makes for each signal it takes or gives, and its kinds MultiNetPin, PhysOut and
// InternalOut (these two in Analog.BaseLib.Algorithm). Only the members the 002
// algorithms override, call or read. Not the real host code.
using System;
using Analog.BaseLib.Cell;

namespace Analog.BaseLib.Pin
{
	/// <summary>
	/// One input or output of an algorithm. The design tool makes it through the algorithm's
	/// MakePin and binds it to the cell with Initialize.
	/// </summary>
	public class BasePin
	{
		public enum PinDirection { Input, Output }
		public enum PinSignal { Audio, Control }
		public enum PinData { Float, Fixed }

		private PinDirection direction;
		private PinSignal signal;
		private PinData data;
		private BaseCell cell;
		private string dspName;
		private int algCellIdx = -1;
		private int fs, rate, slots, width, ndec;

		public BasePin(PinDirection dir, PinSignal signal, PinData data)
		{
			this.direction = dir;
			this.signal = signal;
			this.data = data;
		}

		public PinDirection Direction { get { return direction; } }
		public PinSignal Signal { get { return signal; } }
		public PinData Data { get { return data; } }
		/// <summary>The cell the pin is bound to; null until Initialize.</summary>
		public BaseCell Cell { get { return cell; } }
		public string DspName { get { return dspName; } }
		/// <summary>Index of the algorithm within its cell; -1 until Initialize.</summary>
		public int AlgCellIdx { get { return algCellIdx; } }
		public bool Initialized { get { return cell != null; } }
		public int Fs { get { return fs; } }
		public int Rate { get { return rate; } }
		public int Slots { get { return slots; } }
		public int Width { get { return width; } }
		public int Ndec { get { return ndec; } }

		/// <summary>Binds the pin to the cell and chip its algorithm is placed on.</summary>
		public virtual void Initialize(BaseCell cell, string sDspName, int iAlgCellIdx)
		{
			this.cell = cell;
			this.dspName = sDspName;
			this.algCellIdx = iAlgCellIdx;
		}

		/// <summary>Sets the pin's sample rate and its serial slot layout.</summary>
		public virtual void SetupRate(int fs, int rate, int slots, int width, int ndec)
		{
			this.fs = fs;
			this.rate = rate;
			this.slots = slots;
			this.width = width;
			this.ndec = ndec;
		}
	}

	/// <summary>A pin that may join several nets.</summary>
	public class MultiNetPin : BasePin
	{
		public MultiNetPin(PinDirection dir, PinSignal signal, PinData data) : base(dir, signal, data)
		{
		}
	}

}

// The design tool keeps the kinds of an algorithm's outputs with the algorithms (SPIParam21940
// sees them through Analog.BaseLib.Algorithm alone).
namespace Analog.BaseLib.Algorithm
{
	/// <summary>An output wired to a pin of the chip.</summary>
	public class PhysOut : Analog.BaseLib.Pin.BasePin
	{
		public PhysOut(PinDirection dir, PinSignal signal, PinData data) : base(dir, signal, data)
		{
		}
	}

	/// <summary>An output inside the chip, decimated by NDEC_factor.</summary>
	public class InternalOut : Analog.BaseLib.Pin.BasePin
	{
		public int NDEC_factor;

		public InternalOut(PinDirection dir, PinSignal signal, PinData data) : base(dir, signal, data)
		{
		}
	}
}
