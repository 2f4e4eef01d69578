using System;

namespace Analog.BaseLib.IC
{

	/// <summary>
	/// A Package carries a single read or write request from a sender (UIForm) to a chip.
	/// </summary>
	public class Package
	{
		/// <summary>
		/// mode: the value is written straight to the chip
		/// </summary>
		public const int DIRECT = 0;

		/// <summary>
		/// mode: the value is written by safeload
		/// </summary>
		public const int SAFELOAD = 1;

		/// <summary>
		/// Kept private and set only by the constructors; read it back through GetSender.
		/// </summary>
		object sender;
		
		/// <summary>
		/// Concerning chip, who/where is the chip/script?
		/// </summary>
		public Object chip;

		/// <summary>
		/// the mode flag defines Read/Write register/value
		/// </summary>
		public int mode;

		/// <summary>
		/// creates priority level
		/// </summary>
		public PriorityLevel priority = new PriorityLevel();

		/// <summary>
		/// Friendly name (used to debug events etc.) is one packages print from Chip to the Main Form 
		/// </summary>
		public string frendlyName;

		/// <summary>
		/// parameterName for scriptChips. If this field is filled correctly then the address will be read out automatically by Chip
		/// </summary>
		public string parameterName;

		/// <summary>
		/// address in chip
		/// </summary>
		public uint address;		
	
		/// <summary>
		/// first address of a program entry being downloaded
		/// </summary>
		public uint StartAddress;

		/// <summary>
		/// address where the entry above it ends; StartAddress - Space words lie free between them
		/// </summary>
		public uint Space;

		/// <summary>
		/// input/output values
		/// 1. The chip writes the value in values for reading
		/// 2. The chip use the values buffer for writing (in sync chips the chip writes the value in channel_source buffer if it is not null)
		/// </summary>
		public byte[] values;

		/// <summary>
		/// supporting data (for example: channel, lote, bufferByte)
		/// </summary>
		public Object data;

		/// <summary>
		/// supporting protocol
		/// </summary>
		public int protocol;

		/// <summary>
		/// Specifies the exact time when the package should be send to the target
		/// </summary>
		public int waitTime;
		
		/// <summary>
		/// indicates that reading should be performed
		/// </summary>
		public bool read;
		
		/// <summary>
		/// indicates that the data should be written to package target
		/// </summary>
		public bool readwrite;

		/// <summary>
		/// name of the package in the design's database
		/// </summary>
		public string name;

		/// <summary>
		/// block the package comes from, and the block (class) that made it
		/// </summary>
		public Object Source, SourceClass;

		/// <summary>
		/// DSP word width in bits of the code the package carries
		/// </summary>
		public int BitWidth;

		/// <summary>
		/// constructor for package with sender, chip and name
		/// </summary>
		public Package( Object sender_, Object chip_, string parameterName_ )
		{
			// With this constructor address stays 0 and only parameterName identifies the target.
			sender=sender_; chip=chip_; parameterName=parameterName_;
		}

		/// <summary>
		/// constructor for package with sender, chip and address
		/// </summary>
		public Package( Object sender_, Object chip_, uint address )
		{
			// With this constructor parameterName stays null and the numeric address identifies
			// the target.
			sender=sender_; chip=chip_;
			this.address = address;
		}

		/// <summary>
		/// returns the sender of the package (UIForm)
		/// </summary>
		public object GetSender()
		{
			// Returns the object passed as sender_ to the constructor, which may be null.
			return sender;
		}

		/// <summary>
		/// Shows the content (values[]) of the captured addresses
		/// </summary>
		/// <param name="source">content of captered addresses</param>
		/// <param name="atIndex">internal chip offset</param>
		public virtual void ChipCallback(byte[] source, int offsetSource, int atIndex)
		{
		}
	}






}
