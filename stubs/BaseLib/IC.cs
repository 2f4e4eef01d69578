// Stand-in for the host design tool's chip framework (Analog.BaseLib.IC, beside 004's Package):
// BaseIC, the base of a chip model, with its compile Status; the attribute ICSupport by which a
// chip names the algorithm family it runs; IProgramableIC, IPackInfo; the packet store
// PacketHandler and its Data; Address and AddressBook. Only the members 002 overrides, calls or
// reads. Not the real host code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Northwoods.Go;

namespace Analog.BaseLib.IC
{
	/// <summary>
	/// Colour of a chip on the diagram, the interface its algorithms implement (its family), and
	/// its numbers of hardware inputs and outputs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ICSupportAttribute : Attribute
	{
		private KnownColor color;
		private Type family;
		private long inputs, outputs;

		public ICSupportAttribute(KnownColor color, Type family, long inputs, long outputs)
		{
			this.color = color;
			this.family = family;
			this.inputs = inputs;
			this.outputs = outputs;
		}

		public KnownColor Color { get { return color; } }
		public Type Family { get { return family; } }
		public long Inputs { get { return inputs; } }
		public long Outputs { get { return outputs; } }
	}

	/// <summary>A chip the design tool compiles a program for and downloads it to.</summary>
	public interface IProgramableIC { }

	/// <summary>Extra packets of a chip, rebuilt from its ports after loading.</summary>
	public interface IPackInfo
	{
		void BuildAlgArrays(ArrayList ports);
	}

	/// <summary>Bytes of one memory word.</summary>
	public class Data
	{
		private List<byte> bytes = new List<byte>();

		public byte this[int i]
		{
			get { return i < bytes.Count ? bytes[i] : (byte)0; }
			set
			{
				while (bytes.Count <= i)
					bytes.Add(0);
				bytes[i] = value;
			}
		}

		public int Length { get { return bytes.Count; } }
	}

	/// <summary>Keeps the words stored for a chip's download, by address.</summary>
	public class PacketHandler
	{
		/// <summary>(address, word) of each stored packet, oldest first.</summary>
		public readonly List<KeyValuePair<uint, Data>> Stored = new List<KeyValuePair<uint, Data>>();

		public void StorePacket(uint address, Data data)
		{
			Stored.Add(new KeyValuePair<uint, Data>(address, data));
		}
	}

	/// <summary>A named place in a chip's memory.</summary>
	public class Address
	{
		public string Cls;
		public string Sub;
		public string Memory;
		public string Name;
		public uint Add;
	}

	/// <summary>The design tool's register names, one book for all chips.</summary>
	public class AddressBook
	{
		private static readonly AddressBook instance = new AddressBook();
		private readonly List<Address> regs = new List<Address>();

		public static AddressBook GetInstance()
		{
			return instance;
		}

		/// <summary>Keeps a copy of the address: callers fill one Address and add it again and again.</summary>
		public void AddReg(Address add)
		{
			Address copy = new Address();
			copy.Cls = add.Cls;
			copy.Sub = add.Sub;
			copy.Memory = add.Memory;
			copy.Name = add.Name;
			copy.Add = add.Add;
			regs.Add(copy);
		}

		public Address[] Regs { get { return regs.ToArray(); } }

		public void Clear()
		{
			regs.Clear();
		}
	}

	/// <summary>Base of a chip model on the diagram.</summary>
	[Serializable]
	public class BaseIC : ISerializable
	{
		public enum Status { NoError, CompileError, DownloadError, DownloadComplete }

		protected ArrayList other_info = new ArrayList();
		protected ArrayList ports = new ArrayList();
		protected object mother;
		protected ArrayList algorithm = new ArrayList();
		private Status compilationStatus = Status.NoError;
		private PacketHandler packetHandler = new PacketHandler();

		public BaseIC()
		{
		}

		public BaseIC(SerializationInfo info, StreamingContext context)
		{
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		public PacketHandler PacketHandler { get { return packetHandler; } }

		public Status CompilationStatus
		{
			get { return compilationStatus; }
			set { compilationStatus = value; }
		}

		public virtual bool OnContextClick(GoInputEventArgs evt, GoView view)
		{
			return false;
		}

		public virtual Form[] GetICForms()
		{
			return new Form[0];
		}

		protected virtual bool SetAddress(Package pack)
		{
			return true;
		}

		public virtual void ReorderOtherPacks()
		{
		}

		public virtual void MutePart()
		{
		}

		public virtual void UnmutePart()
		{
		}

		public virtual void ShowParticularICRegisters()
		{
		}

		public virtual void ReadMemoryAddresses(string file)
		{
		}

		public virtual int ParamWordLengthInBytes { get { return 4; } }
		public virtual int OtherPackWordLengthInBytes { get { return 4; } }
		public virtual int OtherPackMaxLength { get { return 0; } }

		/// <summary>
		/// A package that reads words words at the address the address book gives name in memory
		/// (a memory enum whose value's name is that of the memory: PM, DM); address 0 if none.
		/// </summary>
		protected Package CreateReadTrapPack(string name, Enum memory, bool safe, int words = 1)
		{
			Package pack = new Package(this, this, name);
			foreach (Address reg in AddressBook.GetInstance().Regs)
				if (reg.Name == name && reg.Memory == memory.ToString())
					pack.address = reg.Add;
			pack.read = true;
			pack.values = new byte[4 * words];
			return pack;
		}

		/// <summary>A package that stores value in register registerIndex.</summary>
		protected Package CreateStorePacket(int registerIndex, int value, bool safe)
		{
			Package pack = new Package(this, this, (uint)registerIndex);
			pack.values = BitConverter.GetBytes(value);
			Array.Reverse(pack.values);
			return pack;
		}
	}
}
