using System;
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
		public Register(object owner, string name, MemoryField memField, int index, params BaseBitsField[] fields) : base(memField.Size)
		{
			this.memField = memField;

			foreach (BaseBitsField field in fields)
				AddField((BitsField) field.Clone());

			if ((owner != null) || (name != null))
				Init(name, owner);

			RegisterSnapShot snapShot = new RegisterSnapShot(this);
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
			this.Name = name;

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
			get{ return memField.Address; }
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

				if (this.owner as IRegisterGroup == null)
					throw new InvalidCastException("Attempt to supply an Owner for an already owned object.");
				this.owner = value;
			}
		}

		public RegisterSnapShot GetSnapShot()
		{
			Debug.WriteIf(!this.SnapInfo.Changed, "Not Changed", this.ToString());
			byte[] retVal = new byte[this.Size.BytesCount];
			GetBytes(ref retVal, 0);
			Debug.WriteIf(retVal == null, "Returning null", this.ToString());
			return new RegisterSnapShot(this);
		}

		public void SetToSnapShot(object newOwner, RegisterSnapShot snapShot)
		{
			if (!this.SnapInfo.Changed)
			{
				if (snapShot == null)
				{
					Debug.WriteLine("Null SnapShot passed in.", this.ToString());
					return;
				}
				if (snapShot.Data == null)
				{
					Debug.WriteLine("Data in SnapShot null.", this.ToString());
					return;
				}
				if (snapShot.Data.Length != this.Size.BytesCount)
				{
					Debug.WriteLine("SnapShot has wrong length, " + snapShot.Data.Length.ToString() + ", it should be " + this.Size.BytesCount + ".", this.ToString());
					return;
				}
				SetBytes(snapShot.Data, 0);
			}
			if (this.owner as IRegisterGroup == null)
				throw new InvalidCastException("Attempt to supply an Owner for an already owned object in SetToSnapShot.");
			else
				this.owner = newOwner;
		}

		public RegisterSnapInfo SnapInfo
		{
			get
			{
				RegisterSnapInfo snapInfo = new RegisterSnapInfo(this.Index);
				if (memField != null)
				{
					snapInfo.EncodeMemField(memField);
				}
				snapInfo.ObjectName = ToString();
				return snapInfo;
			}
		}

		public Package CreatePack(string ownerName, bool write)
		{
			bool error = false;
			if (memField == null || fields == null || fields.Count == 0)
				error = true;

			Package pack = new Package();
			if (write)
			{
				pack.Command = Package.Commands.Write;
				byte[] data = new byte[fields.Count];

				int i = 0;
				foreach (BitsField field in fields)
				{
					if (field == null)
						error = true;
					else
						data[i++] = (byte) field.Value;
				}

				if (!error)
				{
					pack.Value = data;
					error = !pack.SetData(this.memField.Address);

					if (!error)
					error = !pack.Headin(ownerName);
				}
			}
			else
			{
				pack.Command = Package.Commands.Read;
				if (!error)
				{
					error = !pack.SetData(memField.Address, memField.Limit);

					if (!error)
						error = !pack.Headin(ownerName);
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
			byte[] value = new byte[Size.BytesCount];

			GetBytes(ref value, 0);

			Package.Debugging = Define.GetBoolValue(BaseDefs.ICC_SECTION, BaseDefs.ICC_PACKAGE_DEBUG);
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
					Package defCPack = new Package(Package.Commands.Write, pack.FixedOwner,
						@"            ", @"          ", @"DEF pack for setting", MemField.Address);
					this.IsDefault = false;
					regCPack = new Package(Package.Commands.Write, pack.FixedOwner, @"            ",
						@"          ", @"Values in pack", this.MemField.Address, value, 2, (uint)value.Length);
					regRPack = new Package(Package.Commands.Read, pack.FixedOwner, @"            ",
						@"          ", @"Re-read Values from pack", MemField.Address, MemField.Limit);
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
					Array.Copy(value, 0, this.BytesAndMask, 0, Size.BytesCount);
					Debug.Assert(this.ByteCheck(this.Bytes, this.BytesAndMask, this.Mask),
						string.Format("masking {0:X4}{1}", this.memField.Address, "test error"));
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
						ex.LogInfo("PerformChange sent: $" + pack.Value[0].ToString("X", CultureInfo.InvariantCulture), GetType().Name, ex.ToString());
					}
					if ((this.BytesAndMask[0] != value[0]) && DebugFacility.Instance.TraceEnable)
						ExceptionFacility.Instance.LogWarning("Original data masked.", GetType().Name, "PerformChange(" + this.BytesAndMask[0].ToString("X", CultureInfo.InvariantCulture) + ")");
				}

				// Changing permitted.
				if (this.BytesAndMask[0] == 0)
					ExceptionFacility.Instance.LogEntry_DataLoss(this, "PerformChange", "Neither assignment is nonzero, it's all masked away.", null);
				OnChanging(EventArgs.Empty);
				pack.Write();
				OnChanged(EventArgs.Empty);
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

				Debug.WriteLineIf(tracing, this.MemField.AddressToString(), this.Name);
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
	}
}
