/*
 * Models the AD1940 DSP part in the designer as a BaseIC subclass. After deserialization, each
 * pack info in other_info rebuilds its algorithm arrays from the restored ports. During download,
 * SetAddress may store a two-byte control word in the gap above a package before the base
 * addressing runs, and the DataCapturePacking overloads build the read and store packages for a
 * data capture in a fixed order. ReadMemoryAddresses fills the AddressBook singleton with DM names
 * from a settings file and PM names from smem.map in the same folder. Most resource figures here
 * are 0, and the ICustomTypeDescriptor members pass through to TypeDescriptor.
 */
using System;
using System.Collections;	
using System.Windows.Forms ;
using System.Drawing ;
using System.ComponentModel;	
using System.IO;
using System.Runtime.Serialization;	// for serialization of algorithm
using System.Diagnostics;

using Analog.BaseLib.Cell;
using Analog.BaseLib.Cell.DesignerMessage;
using Analog.BaseLib.Channel;
using Analog.BaseLib.IC;
using Analog.BaseLib.Pin ;
using CustomControls ;
using DataLib ;
using FixIntLib ;
using FloatIntLib;
using Northwoods.Go ;
using EvviNex.Properties;
using EvviNex.Sigma1xx;

namespace EvviNex
{
	/// <summary>
	/// Tagged as part AD1940; ICSupport names IDsp1940, the same interface the class implements and
	/// the DataCapturePacking overloads test for.
	/// </summary>
	[Serializable]
	[ICSupport(KnownColor.Bisque, typeof(IDsp1940), 16L, 16L)]
	[Category("IC")]
	[PartNumber("AD1940")]

	public class DSP1940 : BaseIC , IProgramableIC, ICustomTypeDescriptor, IDspSigma2IC, IHWVolsIC, IDsp1940
	{
		#region constructors
		public DSP1940() : base()
		{
		}


		/// <summary>
		/// Inheritance Hook for Ini File processing during instantiation
		/// </summary>
		public virtual void Init()
		{
		}

		// Called when deserializing a saved Cell with Binary or SOAP formatter
		public DSP1940(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Runs after the base constructor has restored other_info and ports; only the
			// enumerator is taken under the SyncRoot lock, and the loop below runs outside it.
			IEnumerator i = null ;
		
			lock(other_info.SyncRoot) 
			{
				 i = other_info.GetEnumerator();
			}

			// Each pack info rebuilds its algorithm arrays against the ports the base constructor
			// restored.
			while(i.MoveNext())
				((IPackInfo)i.Current).BuildAlgArrays(ports);
		}
		#endregion
			
		#region serializing routines
		
		/// <summary>
		/// To eliminate "System.Runtime.Serialization.SerializationException: Type is not resolved for member" errors on deserializing objects from a Remoting object store, serilized objects must be self-descibing.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// Adds no fields of its own, so everything saved comes from BaseIC.
			base.GetObjectData (info, context);
		}
		#endregion

		#region loader window handlers
		protected void imploader_Disposed(Object sender, EventArgs e)
		{
		}
		#endregion

		#region Download program and soft reset if available
		protected override bool SetAddress(Package pack)
		{
			// Only acts when the IC has a mother, and the extra packet goes to the mother's
			// PacketHandler rather than this IC's.
			if(mother != null)
			{
				PacketHandler ph = ((BaseIC)mother).PacketHandler;

				// if there is enough space between the top entry and the one above it 
				// make sure it doesn't execute
				if((pack.StartAddress - pack.Space) >= 2)
				{
					// Example: StartAddress 20 and Space 17 leave a gap of 3, so the two bytes 0
					// and DataInext are stored at 20 + WordLength - 3; a gap of 0 or 1 stores
					// nothing.
					Data a = new Data();
					a[0] = 0;
					a[1] = (byte)((int)ProToDataCtrl.DataInext);
					ph.StorePacket(pack.StartAddress + ProgWordLike.WordLength - 1 - 2, a);
				}
			}

			// The base addressing runs whether or not the extra packet was stored, and its result
			// is returned unchanged.
			return base.SetAddress(pack);
		}

		// overriden to add more add'l packing needed for datacapture
		public virtual Package[] DataCapturePacking(string trapNamePCount, Package returnValuePack)
		{
			if(this is IDsp1940)
			{
				Package[] packs = new Package[3] ;
				// Array order: the named trap read from PM (the trailing 2 passed as given), then
				// the Cntrl1 read from DM, with the caller's pack placed last.
				packs[0] = CreateReadTrapPack(trapNamePCount, ProMemory.PM, false, 2);
				packs[1] = CreateReadTrapPack(Resources.KeyCntrl1, ProMemory.DM, false);
				packs[2] = returnValuePack ;
				return packs;
			}
			
			return null ;
		}	

		// overriden to add more add'l packing needed for datacapture
		public virtual Package[] DataCapturePacking(int registerIndex, string trapNamePCount, Package valueToRead)
		{
			if(this is IDsp1940)
			{
				// Same as the two-argument form, but a store packet for registerIndex with value 0
				// is placed between the trap reads and the caller's pack.
				Package[] packs = new Package[4] ;
				packs[0] = CreateReadTrapPack(trapNamePCount, ProMemory.PM, false, 2);
				packs[1] = CreateReadTrapPack(Resources.KeyCntrl1, ProMemory.DM, false);
				packs[2] = CreateStorePacket(registerIndex, 0, true);
				packs[3] = valueToRead ;
				return packs;
			}
			
			return null ;
		}

		// overriden to add more add'l packing needed for datacapture
		public virtual Package[] DataCapturePacking(int registerIndex, string trapNamePCount, Package 
			valueToRead, TrapRegisterControlPort port)
		{
			if(this is IDsp1940)
			{
				Package[] packs = new Package[5] ;
				packs[0] = CreateReadTrapPack(trapNamePCount, ProMemory.PM, false, 2);
				packs[1] = CreateReadTrapPack(Resources.KeyCntrl1, ProMemory.DM, false);
				// Adds a DM read of the measure trap, the only read here passing true, ahead of
				// the register store and the caller's pack.
				packs[2] = CreateReadTrapPack(Resources.KeyMeasureTrap, ProMemory.DM, true);
				packs[3] = CreateStorePacket(registerIndex, 0, true);
				packs[4] = valueToRead ;
				return packs;
			}
			
			return null ;
		}

		#endregion

		#region Return listing of Input, Output, Hardware volume cells
		public SpecificHardware[] Inputs()
		{
			// make sure the analog input port cells are instantiated as well
			SpecificHardware[] selected = new SpecificHardware[1];
			// Only one hardware input, ADC1L, is offered; it is built from the Use_ADC1L enum
			// value and HWInputs, which is 0 in this class.
			selected[0] = new SpecificHardware("ADC1L", Resources.KeyHWInputs, 0, (int)DSP1940_params.Use_ADC1L, HWInputs, false, 1,1);
			return selected;
		}

		public SpecificHardware[] Outputs()
		{
			// Five outputs in fixed order, four channel outputs then DIGOUT, each keyed by its
			// DSP1940_params value.
			SpecificHardware[] selected = new SpecificHardware[5];
			selected[0] = new SpecificHardware("OUT1L", Resources.KeyHWOutputs, 0, (int)DSP1940_params.Use_Out1L, HWOutputs, false, 1,1);
			selected[1] = new SpecificHardware("OUT1R", Resources.KeyHWOutputs, 0, (int)DSP1940_params.Use_Out1R, HWOutputs, false, 1,1);
			selected[2] = new SpecificHardware("OUT2L", Resources.KeyHWOutputs, 0, (int)DSP1940_params.Use_Out2L, HWOutputs, false, 1,1);
			selected[3] = new SpecificHardware("OUT2R", Resources.KeyHWOutputs, 0, (int)DSP1940_params.Use_Out2R, HWOutputs, false, 1,1);
			selected[4] = new SpecificHardware("DIGOUT", Resources.KeyHWOutputs, 0, (int)DSP1940_params.Use_DigOut, HWOutputs, false, 1,1);
			return selected;
		}

		public SpecificHardware[] Volctrls()
		{
			// AMP_ON and AMP_OFF pass true as the sixth argument, while the channel and ADC volume
			// entries pass false.
			SpecificHardware	HW_VolOn		= new SpecificHardware("AMP_ON", Resources.KeyHWVolumeControls, 0, (int)DSP1940_params.Use_AMP_ON, HWVolumeControls, true, 1, 1);
			SpecificHardware	HW_VolOff		= new SpecificHardware("AMP_OFF", Resources.KeyHWVolumeControls, 0, (int)DSP1940_params.Use_AMP_OFF, HWVolumeControls, true, 1, 1);
			SpecificHardware	HW_Out1LVol	= new SpecificHardware("O1LVOL", Resources.KeyHWVolumeControls, 0, (int)DSP1940_params.Use_Out1LVol, HWVolumeControls, false, 1, 1);
			SpecificHardware	HW_Out1RVol	= new SpecificHardware("O1RVOL", Resources.KeyHWVolumeControls, 0, (int)DSP1940_params.Use_Out1RVol, HWVolumeControls, false, 1, 1);
			SpecificHardware	HW_Out2LVol	= new SpecificHardware("O2LVOL", Resources.KeyHWVolumeControls, 0, (int)DSP1940_params.Use_Out2LVol, HWVolumeControls, false, 1, 1);	
			SpecificHardware	HW_Out2RVol	= new SpecificHardware("O2RVOL", Resources.KeyHWVolumeControls, 0, (int)DSP1940_params.Use_Out2RVol, HWVolumeControls, false, 1, 1);	
			SpecificHardware	HW_ADC1LVol = new SpecificHardware("ADC1LVOL", Resources.KeyHWVolumeControls, 0, (int)DSP1940_params.Use_ADC1LVol, HWVolumeControls, false, 1, 1);


			// The array keeps this order: the two amplifier switches first, then the four output
			// volumes, and the ADC volume last.
			return new SpecificHardware[] {HW_VolOn, HW_VolOff, HW_Out1LVol, HW_Out1RVol, HW_Out2LVol, HW_Out2RVol, HW_ADC1LVol};
		}
		#endregion

		#region Properties
		//read/ set protected variable
		public int Datamem
		{
			// Reads give 0 and writes are discarded, as with Progmem and Parammem below.
			get { return 0;}
			set { }
		}

		private int Progmem
		{
			get { return 0;}
			set { }
		}

		private int Parammem
		{
			get { return 0;}
			set { }
		}

		// information
		[Description("Available Data Memory"), Category("Hardware Resources")]
		public virtual int AvailableDataMemory
		{
			// The Available and Max memory properties are virtual and return 0 here; the
			// GetAvailable methods report whatever value an override supplies.
			get	{return 0;}
		}

		[Description("Available Program Memory"), Category("Hardware Resources")]
		public virtual int AvailableProgramMemory
		{
			get{return 0;}
		}

		[Description("Available Program Memory"), Category("Hardware Resources")]
		public virtual int AvailableParameterMemory
		{
			get{return 0;}
		}

		[Description("Available Hardware Volume Controls"), Category("Hardware Resources")]
		public long HWVolumeControls
		{
			get { return 0;}
		}

		[Description("Available Hardware Inputs"), Category("Hardware Resources")]
		public long HWInputs
		{
			get{return 0;}
		}
		#endregion

		#region interface stuff

		public void ReturnVolumeControl(long selectedvolume)
		{
		}

		public long GetVolumeControl()
		{
			return 0;
		}

		public void WriteToTarget(object sender, double targetval, SlewType slew, 
			int timeconstant, string parametername)
		{
		}

		[Description("Available Hardware Outputs"), Category("Hardware Resources")]
		public long HWOutputs
		{
			get { return 0 ;}
		}

		public long GetInput()
		{
			return 0;
		}

		public void Returninput(long selected)
		{
		}
		#endregion

		#region right click over editor background

		public override bool OnContextClick( GoInputEventArgs evt, GoView view)
		{
			// Returns false without acting on the click; DSP1941 overrides this with a download
			// prompt.
			return false ;
		}

		#endregion

		#region compiler options form
		public override Form[] GetICForms()
		{
			// Requires the DSP settings form to be open under the caption key; for a missing form
			// or one of another type the as-cast gives null and the GetAllForms call throws.
			return (Application.OpenForms [Resources.CaptionKeyDspSettings] as DspSettings).GetAllForms();
		}

		public virtual int GetAvailableProgramMemory()
		{
			// Virtual, unlike the parameter and data getters; each of these getters only returns
			// the matching property.
			return AvailableProgramMemory ;
		}	
	
		public int GetAvailableParameterMemory()
		{
			return AvailableParameterMemory ;
		}

		public int GetAvailableDataMemory()
		{
			return AvailableDataMemory ;
		}

		public void SetCode( ArrayList code)
		{
			// Stores the caller's list itself as the algorithm, replacing the previous one, so
			// later changes to that list show through here.
			algorithm = code;
		}

		[Description("Maximum Available Program Memory"), Category("Hardware Resources")]
		public virtual int MaxProgramMemory
		{
			get { return 0;}
		}

		[Description("Maximum Available Parameter Memory"), Category("Hardware Resources")]
		public virtual int MaxParameterMemory
		{
			get  {return 0;}
		}

		[Description("Maximum Available Data Memory"), Category("Hardware Resources")]
		public virtual int MaxDataMemory
		{
			get  {return 0;}
		}

		[Description("Parameter Word Lenght in Bytes"), Category("Designer Information")]
		public override int ParamWordLengthInBytes
		{
			// These overrides report 0 for every word length and for the other-pack limit.
			get {return 0;}
		}

		[Description("Opcode Word Lenght in Bytes"), Category("Designer Information")]
		public virtual int ProgramOpcodeLengthInBytes
		{
			get {return 0;}
		}

		[Description("Other Pack Word Lenght in Bytes"), Category("Designer Information")]
		public override int OtherPackWordLengthInBytes
		{
			get {return 0;}
		}

		[Description("Other Pack Maximum Memory (slew ram registers"), Category("Designer Information")]
		public override int OtherPackMaxLength
		{
			get {return 0;}
		}
		#endregion

		#region compiler
		public void ShowParticularICCompiler()
		{
		}

		public override void ReorderOtherPacks()
		{
			// Takes a snapshot first so that other_info is not changed while it is being
			// enumerated.
			IPackInfo[] x = new IPackInfo[other_info.Count];
			other_info . CopyTo(x, 0);

			// Every entry is removed, then all of them are added back in the order CopyTo gave, so
			// each one passes through Add again.
			foreach(IPackInfo p in x)
				other_info.Remove(p);

			foreach(IPackInfo p in x)
				other_info.Add(p);

		}

		public bool DownloadProgram()
		{
			// Non-virtual and returns false; DSP1941's context-click handler calls this method.
			return false;
		}

		/// <summary>
		/// Mutes the complete IC regardless if its already muted. 
		/// </summary>
		public override void MutePart()
		{
		}

		/// <summary>
		/// UnMutes the IC regardless of it states.
		/// </summary>
		public override void UnmutePart()
		{
		}

		#region decouple this from the mother ic
		protected void ShowImploaderWnd(object sender, EventArgs e)
		{
		}

		protected virtual void ShowReadWriteWnd(object sender, EventArgs e)
		{
		}

		protected void Developer(object sender, EventArgs e)
		{
		}
		#endregion decouple this from mother ic


		public virtual bool Compile(ArrayList algorithmarray)
		{
			return false;
		}

		protected void Save(ArrayList algorithmarray)
		{
		}
		#endregion

		#region 1940 load offsets / immediate loading
		public virtual void ReceiveICAlgorithmArray(ArrayList algorithmarray, string path)
		{
		}

		#endregion

		#region operations on the IC
		public override void ShowParticularICRegisters()
		{
		}

		public void ReadAddressMap(Object sender, EventArgs e)
		{
		}	
		#region extracting hardware and software addresses from files
		public override void ReadMemoryAddresses(string filename)
		{
			// Reads two files: name=size lines from filename for DM, then smem.map in the same
			// folder for PM, registering each name with the AddressBook singleton.
			StreamReader settings;

			// open up the file
			settings = new StreamReader(filename);
			uint address ;

			// grab the memory addresse from the MemoryDesign.ini file
			Address add = new Address();
			add.Cls = "IC";
			add.Sub = "Memory";
			add.Memory = "DM";
			add.Add = 128;
			// DM addresses start at 128 and grow by each entry's size: DMCoef=4 then DMGain=2
			// register Coef at 128 and Gain at 132, leaving 134 for the next entry.
			address = 128;

			using(settings)
			{
				string 	name, buffer;
				char []	search = {'='};
				string[]	fields;

				while (settings.Peek() >= 0)
				{
					buffer = settings.ReadLine() ;
					//search for the param names within the string
					fields = buffer.Split(search);

					// Only lines whose name starts with DM are used, and the prefix is dropped; a
					// DM line without "=" throws on fields[1].
					if(fields[0].StartsWith("DM"))
					{
						name = fields[0].Substring(2);
						add.Name = name ;
						add.Add = address;
						// The size is added only after the current address is assigned, so each
						// entry sits at 128 plus the sum of the sizes before it.
						address += (uint)Int32.Parse(fields[1], System.Globalization.NumberStyles.Any);
						AddressBook.GetInstance().AddReg(add);
					}
				}
			}
			settings.Close();

			address = 0;
			add.Memory = "PM";
			add.Add = 0;
			
			// open up the file
			string memoryfilename = filename.Substring(0, filename.LastIndexOf("\\"));
			memoryfilename = memoryfilename + @"\smem.map";

			settings = new StreamReader(memoryfilename);

			using(settings)
			{
				string 	name;
				string 	buffer;
				// The first seven lines of smem.map are read and discarded.
				for (int h = 1; h < 8; h++)
					buffer = settings.ReadLine();


				int i = 1;
				while (settings.Peek() >= 0)
				{
					// PM addresses advance by 32 before each line is read, so the first block
					// lands at 32 and the next at 64; a line that matches nothing still uses up
					// its 32.
					add.Add = add.Add + 32;
					buffer = settings.ReadLine();
					char []	search = {':'};

					string[]	fields;

					fields = buffer.Split(search);

					// A line with more than four colon-separated fields is dropped together with
					// the next line, and the line after those is parsed at the same address.
					if(fields.Length > 4)
					{
						buffer = settings.ReadLine();
						buffer = settings.ReadLine();
						fields = buffer.Split(search);
					}
					
					if(fields.Length > 1)
					{
						//got the list of params in the buffer string
						//split the buffer string into individual params, using the : as the delimiter
						char []	search2 = {' '};
						// Only lines whose second field starts with PROGAM or BYPASS are
						// registered; a space right after the colon makes this test fail.
						if((fields[1].StartsWith("PROGAM")) || (fields[1].StartsWith("BYPASS")))
						{
								// Registers the block at this address as REG1, REG2... in the
								// order of the blocks.
								string n = "REG";
								n = n.Insert(3, i.ToString());
								add.Name = n ;
								AddressBook.GetInstance().AddReg(add);
								i++;

							// Registers every space-separated token of fields[1] except the last,
							// all at the block's address; "PROGAM A B" registers PROGAM and A and
							// leaves B in fields[1].
							while ((fields[1].Split(search2)).Length > 1)
							{
								name = (fields[1].Split(search2))[0];
								add.Name = name ;
								AddressBook.GetInstance().AddReg(add);
								fields[1] = fields[1].Substring(fields[1].IndexOf(" "));
								fields[1] = fields[1].Trim();
							}
							
							// The last name is the third field (the split took off its colon); a
							// missing third field throws.
							name = fields[2].Trim();
							add.Name = name ;
							AddressBook.GetInstance().AddReg(add);
						}
					}
			   }
			}
			settings.Close();



		}

		public void ReadOtherCompilerInfo(string filename)
		{
		}

		public bool TrapFill(string name, uint address)
		{
			return false;
		}

		#endregion

		protected virtual void DefineRegisters()
		{
		}

		#endregion

		#region Adignmoise filterdesign
		private void LoadAdigenmoiseFilterForm(object sender, EventArgs e)
		{
		}

		private void LoadRALDARENFilterForm(object sender, EventArgs e)
		{
		}

		private void ExtraMenuItem1_Click(object sender, EventArgs e)
		{
		}

		private void ExtraMenuItem2_Click(object sender, EventArgs e)
		{
		}

		private void ExtraMenuItem3_Click(object sender, EventArgs e)
		{
		}

		#endregion



		#region ICustomTypeDescriptor Members

		public string GetClassName()
		{
			// Passing true as the last argument makes TypeDescriptor skip this class's own
			// ICustomTypeDescriptor, so these members describe the object by reflection instead of
			// calling back into themselves.
			return TypeDescriptor.GetClassName( this, true );
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes( this, true );
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName( this, true );
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter( this, true );
		}


		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent( this, true );
		}


		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty( this, true );	
		}
	
		public object GetEditor( Type editorBaseType )
		{
			return TypeDescriptor.GetEditor( this, editorBaseType, true );
		}


		public EventDescriptorCollection GetEvents( Attribute[] attributes )
		{
			return TypeDescriptor.GetEvents( this, attributes, true );
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents( this, true );		
		}

		public object GetPropertyOwner( PropertyDescriptor pd )
		{
			// Property values are always read from this IC itself.
			return this ;
		}

		public PropertyDescriptorCollection GetProperties( Attribute[] attributes )
		{

			// Writes a trace line on every filtered property request.
			System.Diagnostics.Trace.WriteLine("Inside IC TypeDescriptor");
			return TypeDescriptor.GetProperties( this, attributes, true );
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return TypeDescriptor.GetProperties( this, true );
		}

		#endregion
	}
}
