using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;

using Analog.BaseLib;
using Analog.BaseLib.StringUtilities;
using Analog.BaseLib.StringUtilities.Converters;
using Analog.BaseLib.StringUtilities.Xml;
using Analog.Data;
using Analog.BaseLib.IC;

namespace Analog.FixInt
{
	/// <summary>Summary description for Register.
	/// <p>The following methods should be overwritten to act as hooks
	/// for code that should be called when <see cref="IRegister"/>
	/// events occur.</p></summary>
	public class Register : FixWord, IRegister
	{
		#region Construction
		/// <summary>Default Constructor for Register.
		/// <p>Bits can be placed into the register by using the fields parameter.
		/// <p>Note: The bit-placement is done in order from the LSBit on up. Therefore
		/// register bits are supplied by the programmer in fields parameter in
		/// increasing bit order.</p>
		/// </summary>
		/// <param name="name">A String used for XML tags, UI labels, and
		/// the string representation of this object.</param>
		/// <param name="memField">A <see cref="MemoryField"/> object defining
		/// the address and position in memory of this <see cref="Register"/>.</param>
		/// <param name="fields">A params array of
		/// <see cref="BaseBitsField"/> objects to place field(s) in this
		/// Register.</param>
		public Register(string name, MemoryField memField, params BaseBitsField[] fields) : this(name, memField, -1, fields)
		{
		}
		/// <summary>Default Constructor for Register.
		/// <p>Bits can be placed into the register by using the fields parameter.
		/// <p>Note: The bit-placement is done in order from the LSBit on up. Therefore
		/// register bits are supplied by the programmer in fields parameter in
		/// increasing bit order.</p>
		/// </summary>
		/// <param name="name">A String used for XML tags, UI labels, and
		/// the string representation of this object.</param>
		/// <param name="memField">A <see cref="MemoryField"/> object defining
		/// the address and position in memory of this <see cref="Register"/>.</param>
		/// <param name="index">An int specifying the index of this
		/// <see cref="Register"/>.</param>
		/// <param name="fields">A params array of
		/// <see cref="BaseBitsField"/> objects to place field(s) in this
		/// Register.</param>
		public Register(string name, MemoryField memField, int index, params BaseBitsField[] fields) : this((object)null, name, memField, index, fields)
		{
		}
		/// <summary>Before systems that support Parallel Programming offered
		/// an <see cref="IRegister"/> may be created in the context of one
		/// <see cref="IRegisterGroup"/> and later be moved to another group.
		/// <p>Following creation, call this function with the other
		/// "owner" object to accomplish this transfer.</p>
		/// </summary>
		/// <param name="owner">Typically an <see cref="IRegisterGroup"/>.
		/// <p><c>owner</c> and <c>this</c> will provide content
		/// for <c>ToString()</c>, so good design requires that both have a
		/// useful result for <c>ToString()</c>.</p></param>
		/// <param name="name">A String without an owner prefix but that might have an index suffix.
		/// ToString() causes the formatting of any owner information or a suffice
		/// of [n] where this index is defined in the constructor.</param>
		/// <param name="memField">A <see cref="MemoryField"/> object defining
		/// the address and position in memory of this <see cref="Register"/>.</param>
		/// <param name="fields">A params array of
		/// <see cref="BaseBitsField"/> objects to place field(s) in this
		/// Register.</param>
		public Register(object owner, string name, MemoryField memField, params BaseBitsField[] fields) : this(owner, name, memField, -1, fields)
		{
		}
		/// <summary>Before systems that support Parallel Programming offered
		/// an <see cref="IRegister"/> may be created in the context of one
		/// <see cref="IRegisterGroup"/> and later be moved to another group.
		/// <p>Following creation, call this function with the other
		/// "owner" object to accomplish this transfer.</p>
		/// </summary>
		/// <param name="owner">Typically an <see cref="IRegisterGroup"/>.
		/// <p><c>owner</c> and <c>this</c> will provide content
		/// for <c>ToString()</c>, so good design requires that both have a
		/// useful result for <c>ToString()</c>.</p></param>
		/// <param name="name">A String without an owner prefix but that might have an index suffix.
		/// ToString() causes the formatting of any owner information or a suffice
		/// of [n] where this index is defined in the constructor.</param>
		/// <param name="memField">A <see cref="MemoryField"/> object defining
		/// the address and position in memory of this <see cref="Register"/>.</param>
		/// <param name="index">An int specifying the index of this
		/// <see cref="Register"/>.</param>
		/// <param name="fields">A params array of
		/// <see cref="BaseBitsField"/> objects to place field(s) in this
		/// Register.</param>
		public Register(object owner, string name, MemoryField memField, int index, params BaseBitsField[] fields) : base(name, fields)
		{
			this.memField = memField;

			this.index = index;

			if ((owner != null) || (name != null))
				Init(name, owner);

			RegisterSnapShot snapShot = GetSnapShot();
			SetToSnapShot(owner, snapShot);
		}
		/// <summary>This constructor lets the inclusion of a <see cref="RegisterGroup"/>
		/// owner propagate through to the name.
		/// </summary>
		/// <param name="owner">Typically an <see cref="IRegisterGroup"/>.
		/// <p><c>owner</c> and <c>this</c> will provide content
		/// for <c>ToString()</c>, so good design requires that both have a
		/// useful result for <c>ToString()</c>.</p></param>
		/// <param name="name">A String without an owner prefix.
		/// ToString() causes the formatting of owner determined content.</param>
		/// <param name="memField">A <see cref="MemoryField"/> object defining
		/// the address and position in memory of this <see cref="Register"/>.</param>
		public Register(string name, object owner, MemoryField memField, params BaseBitsField[] fields) : this(name, owner, memField, -1, fields)
		{
		}
		/// <summary>This constructor lets the inclusion of a <see cref="RegisterGroup"/>
		/// owner propagate through to the name.
		/// </summary>
		/// <param name="owner">Typically an <see cref="IRegisterGroup"/>.
		/// <p><c>owner</c> and <c>this</c> will provide content
		/// for <c>ToString()</c>, so good design requires that both have a
		/// useful result for <c>ToString()</c>.</p></param>
		/// <param name="name">A String without an owner prefix.
		/// ToString() causes the formatting of owner determined content.</param>
		/// <param name="memField">A <see cref="MemoryField"/> object defining
		/// the address and position in memory of this <see cref="Register"/>.</param>
		/// <param name="index">An int specifying the index of this
		/// <see cref="Register"/>.</param>
		public Register(string name, object owner, MemoryField memField, int index, params BaseBitsField[] fields) : this(owner, name, memField, index, fields)
		{
		}
		/// <summary>Handle an initialization that involves any activity which might use
		/// an underlying data instance.  Call this method once per-instance for this in CTORs.
		/// </summary>
		protected internal virtual void Init(string name, object owner)
		{
			// Important to set the name first so it can be used in OnWriteStart.
			this._name = name;

			ChangeOwner(owner);
		}
		#endregion
		#region Property Change
		private void ChangeOwner(object owner)
		{
			this.owner = owner;
		}
		#endregion

		public MemoryField MemField
		{
			get{ return memField; }
		}

		public uint Address
		{
			get{ return memField.Start; }
		}

		public object Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				// This code provides a couple of safety checks.
				if (value == null)
					throw new ArgumentNullException("value", "Inadvertant loss of Register owner.");

				if (this.owner != null && this.owner as IRegisterGroup == null)
					throw new InvalidCastException("Attempt to supply an Owner for an already owned object.");
				this.owner = value;
			}
		}

		public RegisterSnapShot GetSnapShot()
		{
			Debug.WriteIf(this.IsDefault, "Not Changed", this.ToString());
			byte[] retVal = new byte[this.BytesCount];
			GetBytes(ref retVal, 0);
			Debug.WriteIf(retVal == null, "Returning null", this.ToString());
			int val = 0;
			foreach (byte b in retVal)
				val = (val << 8) | b;
			return new RegisterSnapShot(this.SnapInfo, val);
		}

		public void SetToSnapShot(object newOwner, RegisterSnapShot snapShot)
		{
			if (snapShot == null || snapShot.Info == this.SnapInfo)
			{
				if (snapShot == null)
				{
					Debug.WriteLine("Null SnapShot passed in.", this.ToString());
					return;
				}
				byte[] data = new byte[this.BytesCount];
				for (int i = data.Length - 1, val = snapShot.Value; i >= 0; i--, val >>= 8)
					data[i] = (byte) val;
				SetBytes(data, 0);
			}
			if (this.owner != null && this.owner as IRegisterGroup == null)
				throw new InvalidCastException("Attempt to supply an Owner for an already owned object in SetToSnapShot.");
			else
				this.owner = newOwner;
		}

		public RegisterSnapInfo SnapInfo
		{
			get
			{
				return new RegisterSnapInfo(this.index < 0 ? this.Name : this.Name + "[" + this.index + "]");
			}
		}

		public Package CreatePack(string ownerName, bool write)
		{
			bool error = false;
			if (!memField.IsNotEmpty || _fields == null || _fields.Length == 0)
				error = true;

			Package pack = new Package(_owner, null, memField.Start);
			if (write)
			{
				pack.read = false;
				byte[] data = new byte[BytesCount];

				foreach (BaseBitsField field in _fields)
				{
					if (field == null)
						error = true;
				}
				GetBytes(ref data, 0);

				if (!error)
				{
					pack.values = data;
					error = !memField.IsWritable;

					if (!error)
					pack.frendlyName = ownerName;
				}
			}
			else
			{
				pack.read = true;
				if (!error)
				{
					error = !memField.IsReadable;
					if (!error)
						pack.values = new byte[memField.BytesRead];

					if (!error)
						pack.frendlyName = ownerName;
				}
			}

			if (error)
				throw new System.Collections.Generic.KeyNotFoundException("Error creating IC package for " + ownerName);
			else
				return pack;
		}

		/// <summary>Read this <see cref="IRegister"/> from its hardware. See <see cref="FixWord.PerformChange"/>_) and <see cref="IRegisterGroup.PerformReadBack"/>_) to understand where the UI and ReadBack synchronization occurs.
		/// <p>Normally, an implementation of this method should cause the
		/// actual read from IC operation to occur after having caused
		/// an applicable <see cref="IRegister.ReadBack"/>_ event to be fired.</p>
		/// <p>If <see cref="AutoReadBack"/> is <c>true</c> then tThe <see cref="IRegister.ReadBack"/> mechanism and the data read back associated with the event should be used to help synchronize the UI.</p>
		/// </summary>
		public void PerformReadBack()
		{
			Debug.WriteLine("In 'PerformReadback'", GetType().Name);
			OnReadBack(EventArgs.Empty);
		}

		/// <summary>Write this <see cref="IRegister"/> to its hardware. See
		/// <see cref="FixWord.PerformChange"/> for details about
		/// error handling and <see cref="IRegisterGroup.PerformReadBack"/>
		/// to understand where the UI and ReadBack synchronization occurs.
		/// <p>Normally, an implementation of this method should
		/// fire an applicable <see cref="IRegister.Changing"/>_ event,
		/// then cause the actual write to IC operation to occur, and
		/// finally fire an applicable <see cref="IRegister.ReadBack"/>_
		/// and/or <see cref="IRegister.Changed"/>_ event.</p>
		/// <p>If the event versions are fired, then the register data should be current because all of the data was recently read from the device and the event handler normally to restore UI to data values.</p>
		/// <p>If the return occurs because of an error or because bits are ignored, then this call uses <see cref="Analog.BaseLib.ExceptionFacility"/> to accomplish the error handling.</p>
		/// </summary>
		/// <param name="val">Any data type value appropriate for this
		/// <see cref="IRegister"/>.  This function will attempt to parse
		/// (see <see cref="IUIData.ConvertFromString"/>) the value into the proper type.  The
		/// first parameter could be a string or another data type.
		/// BitsField values, LSBs and Mask will be arranged in the instance based on the value.</param>
		/// <param name="force">Typically <c>false</c> so that the change
		/// occurs only if application code thinks it is needed.<p>Set
		/// this parameter to <c>true</c> to perform a change either (1)
		/// after having set <see cref="AutoReadBack"/> to <c>true</c> so a
		/// read can be done before a change; or (2) when the register as
		/// read from the IC is known to be synchronized with both internal
		/// data and the UI.</p></param>
		/// <param name="release">Set this parameter to <c>true</c> to
		/// cause the device to exit debug mode if it was previously
		/// in debug mode.  (implementation dependent).  Normally is <c>true</c>.</param>
		/// <param name="readBack">Typically <c>true</c> so that the
		/// Register is read back following a Change to ensure that
		/// it was correctly written.  However, use <c>false</c> to prevent
		/// ReadBack from occuring during <c>PerformChange</c>.
		/// (Remember Register.ReadBackOnChange.)</param>
		/// <returns>Succes in doing finding any errors.  Normal is "true", unless any errors are diagnosed or needed bits are ignored.</returns>
		public virtual bool PerformChange(object val, bool force, bool release, bool readBack)
		{
			// Perform Setting, safely resolving "val" into useable forms,
			//  result in this Register's bits being ready for packaging.
			bool preTryError = this.PreSetTry(val);
			if (preTryError || (this.Canceled &&!this.Canceling))
			{
				if (!this.Canceling)
				{
					Debug.Assert(!this.Canceled, "Possible data loss.", "PraDS: " + this.ToString());
					return false;
				}
				else
					return this.OnCanceling();
			}
			
			// Not Canceled.  ErrorProvider may be set.
			if (!this.Canceled) Debug.Assert(!this.HasErrors, "Possible data loss.", "PraDS: " + this.ToString());

			// Report any errors.
			if (this.HasErrors) Analog.BaseLib.ExceptionFacility.Instance[this.GetType().ToString()].LogEntry_DataLoss(this, "PerformChange", this.ErrorMessage, null);

			// Do not device commands; only work with UI convenience.
			byte[] value = new byte[BytesCount];

			GetBytes(ref value, 0);

			PackageHost.Debugging = Define.GetBoolValue(BaseDefs.ICC_SECTION, BaseDefs.ICC_PACKAGE_DEBUG);
			// Can't use Match because Default is "True"
			bool tracing = Define.GetBoolValue(BaseDefs.ICC_SECTION, BaseDefs.ICC_TRACE_EN);
			bool syncTracing = Define.GetBoolValue(BaseDefs.ICC_SECTION, "SyncTrace");
			if (Name.EndsWith("Sync")) tracing = syncTracing;
			Package regCPack = null, regRPack = null;
			try
			{
				// Distinguish between values that differ from Default and those that
				//  must equal the Default.
				Package pack = CreatePack(Name, true);
				if (IsDefault)
				{
					// Setup to support known sequencing.  Default if necessary.
					Package defCPack = NewPack(false, pack.GetSender(), @"DEF pack for setting", MemField.Start, null);
					this.IsDefault = false;
					regCPack = NewPack(false, pack.GetSender(), @"Values in pack", this.MemField.Start, value);
					regRPack = NewPack(true, pack.GetSender(), @"Re-read Values from pack", MemField.Start, new byte[MemField.BytesRead]);
					if (tracing)
					{
						defCPack.TraceDump("'PerformChange' Default");
						regCPack.TraceDump("'PerformChange' Changed");
						regRPack.TraceDump("'PerformChange' Re-Read");
					}
				}
				// Perform Setting.  Conditional dependent on non-Canceled.
				bool postTryError = this.PostSetTry(value, force, release);
				if (postTryError || (this.Canceled &&!this.Canceling))
				{
					if (!this.Canceling)
					{
						Debug.Assert(!this.Canceled, "Possible data loss.", "PosDS: " + this.ToString());
						return false;
					}
					else
						return this.OnCanceling();
				}
				else
				{
					// Mask any changes caused by only-AR-capable bits.
					Array.Copy(value, 0, this.BytesAndMask, 0, BytesCount);
					Debug.Assert(this.ByteCheck(this.Bytes, this.BytesAndMask, this.Mask),
						string.Format("masking {0:X4}{1}", this.memField.Start, "test error"));
					// Not Cancelled so the ErrorProvider should not be set.
					Debug.Assert(!this.HasErrors, "Possible data loss.", "PosDS" + this.Name);
				}
				if (tracing)
				{
					pack.TraceDump("'PerformChange'");
					if (Analog.BaseLib.DebugFacility.Instance.TraceEnable)
					{
						ExceptionFacility ex = Analog.BaseLib.ExceptionFacility.Instance;
						ex.LogWarning("PerformChange masked (set to $" + this.BytesAndMask[0].ToString("X", CultureInfo.InvariantCulture) + ") and was: $" + value[0].ToString("X", CultureInfo.InvariantCulture), GetType().Name, this.Name);
						ex.LogInfo("PerformChange sent: $" + pack.values[0].ToString("X", CultureInfo.InvariantCulture), GetType().Name, ex.ToString());
					}
					if ((this.BytesAndMask[0] != value[0]) && DebugFacility.Instance.TraceEnable)
						ExceptionFacility.Instance.LogWarning("Original data masked.", GetType().Name, "PerformChange(" + this.BytesAndMask[0].ToString("X", CultureInfo.InvariantCulture) + ")");
				}

				// Changing permitted.
				if (this.BytesAndMask[0] == 0)
					ExceptionFacility.Instance.LogEntry_DataLoss(this, "PerformChange", "Neither assignment is nonzero, it's all masked away.", null);
				OnChanging(EventArgs.Empty);
				pack.Write();
				OnDataChanged(EventArgs.Empty);
				if (tracing) pack.TraceDump("'PerformChange' after OnChanged");

				bool readBackFault = false;
				if (AutoReadBack && (null != regRPack))
				{
					if (this.Canceling)
						return this.OnCanceling();
					if (!regCPack.ExactMatched(regRPack))
					{
						Debug.WriteLineIf(tracing && (regCPack != null) && (regRPack != null), regCPack.ToString() + regRPack.ToString(), "Error Comparing");
						readBackFault = true;
					}
				}
				if (tracing)
					System.Windows.Forms.Application.DoEvents();
				if (readBackFault || (readBack && this.ReadBackOnChange))
				{
					Debug.WriteLineIf(tracing, "ReadBack('PerformChange') " + this.Name, this.GetType().ToString());
					OnReadBack(EventArgs.Empty);
				}

				if (tracing) pack.TraceDump("'PerformChange' after ReadBack");

				Debug.WriteLineIf(tracing, this.MemField.ToString(), this.Name);
				return true;
			}
			catch(ExceptionFacility.InfoLogged ex)
			{
#if !NormalTest
			        throw;
#else
				try
				{
					if (ex.AssociatedException.IndexOf("Insufficient data") > 0)
					{
						if (AutoReadBack && (null != regRPack) &&
							(regCPack != null) && (regRPack != null) &&
							Analog.BaseLib.DebugFacility.Instance.TraceEnable)
						{
							Package.Debugging = true;
							if (!regCPack.ExactMatched(regRPack))
							{
								Trace.WriteLine(regCPack.ToString() + regRPack.ToString(), "Error Comparing");
							}
						}
					}
				}
				catch
				{
				}
				return false;
#endif
			}
		}

		public event System.EventHandler ReadBack;
		/// <summary>Fired when
		/// <see cref="PerformReadBack"/> is called.
		/// <p>An event handler might use this event to cause device messages
		/// that are related to required activity before reading the device,
		/// then call the base class <see cref="OnReadBack">OnReadBack</see> method which causes actual registration of
		/// the <see cref="IRegister"/> and then read, and then more device
		/// messages for required activity after read. Another, different
		/// event handler, might be associated with the base.ReadBack event
		/// to cause UI synchronization.</p></summary>
		///<param name="e">An <see cref="EventArgs"/> object.</param>
		protected internal virtual void OnReadBack(EventArgs e)
		{
			if (ReadBack != null)
				ReadBack(this, e);
		}

		/// <summary>Check this Register to see if it is automatically performing ReadBacks after <see cref="PerformChange"/>.</summary>
		/// <value>A <c>bool</c> which indicates whether this Register is, by default, performing its ReadBack in PerformChange as well as alerting its Owner that the reading has been completed.</value>
		public bool ReadBackOnChange
		{
			get
			{
				return this.readBackOnChange;
			}
			set
			{
				this.readBackOnChange = value;
			}
		}

		#region Cancel, error, mask and default state
		private MemoryField memField;
		private int index;
		/// <summary>The owner, kept in the field's owner.</summary>
		private object owner
		{
			get { return this._owner; }
			set { this._owner = value; }
		}
		private bool readBackOnChange;
		private bool isDefault = true;
		private bool canceled;
		private bool canceling;
		private string errorMessage;
		private byte[] savedBytes;

		/// <summary>The index given to the constructor, -1 when none.</summary>
		public int Index
		{
			get { return this.index; }
		}

		/// <summary>True until the first <see cref="PerformChange"/> of this register.</summary>
		public bool IsDefault
		{
			get { return this.isDefault; }
			set { this.isDefault = value; }
		}

		/// <summary>True after a change was canceled and the register went back to its previous value.</summary>
		public bool Canceled
		{
			get { return this.canceled; }
		}

		/// <summary>Set to cancel the change in progress: when PerformChange meets it (on an error
		/// or, with AutoReadBack, after the write) the register goes back to the value it had
		/// before the change, Canceled becomes true and PerformChange returns false.</summary>
		public bool Canceling
		{
			get { return this.canceling; }
			set { this.canceling = value; }
		}

		/// <summary>True when the last value given to <see cref="PerformChange"/> could not be set.</summary>
		public bool HasErrors
		{
			get { return this.errorMessage != null; }
		}

		/// <summary>Why the last value could not be set; null when it could.</summary>
		public string ErrorMessage
		{
			get { return this.errorMessage; }
		}

		/// <summary>Read-back of the register's owner group; false when it has none.</summary>
		public bool AutoReadBack
		{
			get
			{
				IRegisterGroup group = this._owner as IRegisterGroup;
				return group != null && group.AutoReadBack;
			}
		}

		/// <summary>The register bytes, most significant first.</summary>
		public byte[] Bytes
		{
			get
			{
				byte[] bytes = new byte[BytesCount];
				GetBytes(ref bytes, 0);
				return bytes;
			}
		}

		/// <summary>The bytes with a 1 for every bit a field of this register covers.</summary>
		public byte[] Mask
		{
			get
			{
				byte[] mask = new byte[BytesCount];
				foreach (BaseBitsField field in _fields)
				{
					RangeInt32 bits = field.BitPosRange;
					for (int i = bits.Min; i <= bits.Max; i++)
						mask[mask.Length - 1 - i / 8] |= (byte) (1 << (i % 8));
				}
				return mask;
			}
		}

		/// <summary>The register bytes masked by <see cref="Mask"/>.</summary>
		public byte[] BytesAndMask
		{
			get
			{
				byte[] bytes = this.Bytes, mask = this.Mask;
				for (int i = 0; i < bytes.Length; i++)
					bytes[i] &= mask[i];
				return bytes;
			}
		}

		/// <summary>True when <paramref name="bytes"/> and <paramref name="andMask"/> agree on every bit of <paramref name="mask"/>.</summary>
		public bool ByteCheck(byte[] bytes, byte[] andMask, byte[] mask)
		{
			for (int i = 0; i < mask.Length; i++)
				if ((bytes[i] & mask[i]) != (andMask[i] & mask[i]))
					return false;
			return true;
		}

		/// <summary>Resolves <paramref name="val"/> into this register's bits and puts them in place,
		/// keeping the previous bytes for a cancel.</summary>
		/// <returns>True on error (see <see cref="ErrorMessage"/>).</returns>
		protected virtual bool PreSetTry(object val)
		{
			this.canceled = false;
			this.errorMessage = null;
			this.savedBytes = this.Bytes;
			BitArray bits = ToWordBits(val);
			if (bits == null)
				this.errorMessage = "Can't resolve '" + val + "' into " + GetName() + ".";
			else if (!CheckSet(bits))
				this.errorMessage = "Value '" + val + "' refused by " + GetName() + (Freeze ? " (frozen)." : " (out of range).");
			else
				PutWordBits(bits);
			return this.errorMessage != null;
		}

		/// <summary>Finishes the setting: a value equal to the one before is written only when
		/// forced; release raises DataReleased.</summary>
		/// <returns>True when nothing is to be written.</returns>
		protected virtual bool PostSetTry(byte[] value, bool force, bool release)
		{
			bool same = this.savedBytes != null && this.savedBytes.Length == value.Length;
			for (int i = 0; same && i < value.Length; i++)
				same = this.savedBytes[i] == value[i];
			if (release)
				OnDataReleased(EventArgs.Empty);
			return same && !force;
		}

		/// <summary>Puts back the bytes the register had before the canceled change.</summary>
		/// <returns>Always false: nothing was changed.</returns>
		protected virtual bool OnCanceling()
		{
			if (this.savedBytes != null)
				PutWordBits(ToWordBits(this.savedBytes));
			this.canceling = false;
			this.canceled = true;
			return false;
		}

		/// <summary>Occurs before a changed register is written to the chip.</summary>
		public event EventHandler Changing;

		protected internal virtual void OnChanging(EventArgs e)
		{
			if (!SuspendEvents && Changing != null)
				Changing(this, e);
		}

		internal static Package NewPack(bool read, object owner, string name, uint address, byte[] values)
		{
			Package pack = new Package(owner, null, address);
			pack.read = read;
			pack.frendlyName = name;
			pack.values = values;
			return pack;
		}
		#endregion
	}
}
