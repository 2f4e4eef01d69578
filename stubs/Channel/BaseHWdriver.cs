// Stand-in for the host design tool's channel framework (Analog.BaseLib.Channel): the board
// driver base class BaseHWdriver and the attributes by which the design tool finds a driver for a
// part (PartNumber, PCprotocol, PartProtocol, PartAddresses). Only the members the 001 drivers
// override, call or read. Not the real host code.
using System;
using System.Collections.Specialized;
using Analog.BaseLib.IC;

namespace Analog.BaseLib.Channel
{
	/// <summary>
	/// Base of every board driver. The design tool creates the driver, sets portAddress and
	/// _chipAddress, calls DoCommunicationInit and ThreadInit, and then sends Packages through
	/// Write, Read and ReadWrite.
	/// </summary>
	public abstract class BaseHWdriver : IPackageDriver
	{
		/// <summary>Package.protocol of a part wired over SPI.</summary>
		public const int PROTOCOL_SPI = 1;
		/// <summary>Package.protocol of a part wired over I2C.</summary>
		public const int PROTOCOL_I2C = 2;

		/// <summary>I/O address of the parallel port the board hangs on.</summary>
		public int portAddress;

		/// <summary>Select line or I2C address of the part on the board.</summary>
		public int _chipAddress;

		/// <summary>Bytes of a control word, least significant first: bits 0-7, 8-15 and 16-23.</summary>
		public BitVector32.Section byte0;
		public BitVector32.Section byte1;
		public BitVector32.Section byte2;

		protected BaseHWdriver()
		{
			byte0 = BitVector32.CreateSection(0xFF);
			byte1 = BitVector32.CreateSection(0xFF, byte0);
			byte2 = BitVector32.CreateSection(0xFF, byte1);
		}

		/// <summary>Opens the link to the board; false when it cannot be opened.</summary>
		public abstract bool DoCommunicationInit();

		/// <summary>Creates the objects that must live on the thread that talks to the board.</summary>
		public virtual bool ThreadInit()
		{
			return true;
		}

		public abstract byte[] GetControlReg(int registerNum);

		public abstract void SetControlReg(int registerNum, params byte[] val);

		/// <summary>A driver that sends nothing on its own writes nothing.</summary>
		public virtual bool Write(Package pack)
		{
			return false;
		}

		public abstract bool Write(Package[] packs);

		/// <summary>A driver that reads nothing on its own returns no result.</summary>
		public virtual PackageReturn Read(Package pack)
		{
			return null;
		}

		public abstract PackageReturn Read(Package[] packs);

		/// <summary>
		/// Sends the packages in order, reading those marked read and writing the others; returns
		/// the result of the last read.
		/// </summary>
		public virtual PackageReturn ReadWrite(Package[] packs)
		{
			PackageReturn ret = null;
			foreach (Package pack in packs)
			{
				if (pack.read)
					ret = Read(pack);
				else
					Write(pack);
			}
			return ret;
		}

		/// <summary>Stops (true) or restarts (false) the part's core; a part without one ignores it.</summary>
		public virtual void Halt(bool OnOff)
		{
		}

		/// <summary>Marks the package with the bus the driver's part is wired on ([PartProtocol]).</summary>
		protected void SetPackPartProtocol(Package pack)
		{
			PartProtocolAttribute attr = (PartProtocolAttribute)Attribute.GetCustomAttribute(GetType(), typeof(PartProtocolAttribute));
			if (attr == null)
				pack.protocol = 0;
			else if (attr.Protocol == "I2C")
				pack.protocol = PROTOCOL_I2C;
			else if (attr.Protocol == "SPI")
				pack.protocol = PROTOCOL_SPI;
			else
				pack.protocol = 0;
		}

		protected void SetPackPartProtocol(Package[] packs)
		{
			foreach (Package pack in packs)
				SetPackPartProtocol(pack);
		}
	}

	/// <summary>Part the driver serves, e.g. "AD1940".</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PartNumberAttribute : Attribute
	{
		private string partNumber;

		public PartNumberAttribute(string partNumber)
		{
			this.partNumber = partNumber;
		}

		public string PartNumber
		{
			get { return partNumber; }
		}
	}

	/// <summary>Link between the PC and the board: "USB", "Parallel" or "RS232".</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PCprotocolAttribute : Attribute
	{
		private string protocol;

		public PCprotocolAttribute(string protocol)
		{
			this.protocol = protocol;
		}

		public string Protocol
		{
			get { return protocol; }
		}
	}

	/// <summary>Bus between the board and the part: "SPI" or "I2C".</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PartProtocolAttribute : Attribute
	{
		private string protocol;

		public PartProtocolAttribute(string protocol)
		{
			this.protocol = protocol;
		}

		public string Protocol
		{
			get { return protocol; }
		}
	}

	/// <summary>Addresses the part may take on its bus; the design tool puts the chosen one in _chipAddress.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PartAddressesAttribute : Attribute
	{
		private int[] addresses;

		public PartAddressesAttribute(params int[] addresses)
		{
			this.addresses = addresses;
		}

		public int[] Addresses
		{
			get { return addresses; }
		}
	}
}
