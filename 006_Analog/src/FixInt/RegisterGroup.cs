using System;
using System.Collections.Generic;
using Analog.BaseLib;
using Analog.Data;

namespace Analog.FixInt
{
    //-------------------------------------------------------------------------------

    public class RegisterGroup : Data.UIGroup, IRegisterGroup
    {
        //-------------------------------------------------------------------------------
        /// <summary>Constructor specifying Register objects to be added but NOT specifying an owner Parameter object.</summary>
        // Since this class derives from Data.UIGroup 
        //    which is an advisable listener of ChipBaseEventHandler it will
        //    a) get the ChipBase that owns the Chip  by doing Chip.ChipBase.
        //    b) and then that ChipBase applied in AddChipBaseEventHanlder().
        //  Thus the constructor with just the parameters 
        //   is suitable for use inside the p-file where
        //   ChipBase is already defined or is obvious as the file is p-ChipName.cs.
        /// <param name="name"> A string that serves as the newly made RegisterGroup's primary identifier.</param>
        /// <param name="regs"> List of Register objects to start with.</param>
        /// <returns> Object of this new RegisterGroup class.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public RegisterGroup(string name, params IRegister[] regs)
            : base(name)
        {
            Initialize(regs);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Constructor specifying Register objects to be added and Parameter owner object.</summary>
        // Since this class derives from Data.UIGroup 
        //   which is an advisable listener of ChipBaseEventHandler it will
        //   a) get the ChipBase that owns the Chip  by doing Chip.ChipBase (if Owner is a Parameter)
        //     or
        //   a) get the ChipBase that owns the Chip  by doing eventArgs.Source.ChipBase (if Owner is a DisplayType)
        //     and give it to the underlying UIGroup code.
        //   b) then that ChipBase is in the listener list created in AddChipBaseEventHanlder().
        //  Thus the constructor with the parameters of owner and tag 
        //   is suitable for use outside the p-file where
        //   ChipBase is NOT otherwise defined or does NOT otherwise seem obvious like when the file is p-NonChipName.cs.

        /// <param name="owner">A Parameter object that is the intended owner of this new Register Group.</param>
        /// <param name="name"> A string that serves as the newly made RegisterGroup's primary identifier.</param>
        /// <param name="regs"> List of Register objects to start with.</param>
        /// <returns> Object of this new RegisterGroup class.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public RegisterGroup(object owner, string name, params IRegister[] regs)
            : base(owner, name)
        {
            Initialize(regs);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Initialization of RegisterGroup from the constructor. </summary>
        /// <param name="regs"> List of Register objects to start with.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected virtual void Initialize(IRegister[] regs)
        {
            foreach (IRegister reg in regs)
                Add(reg);
        }

        //-------------------------------------------------------------------------------
        #region IRegisterGroup Members
        /// <summary>
        /// Intended to create a package for the parameters of this register group.
        /// </summary>
        /// <param name="ownerName">The owner of the FixIntDP.
        /// Intentionally is a string as in the past the IRegister didn't have convenient links at hand.
        /// </param>
        /// <param name="write">
        /// Has some relevance to what the package will actually be used for
        /// </param>
        /// <returns>Returns the Analog.BaseLib.IC.Package for the appropriate cumulative Register parameter.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public Analog.BaseLib.IC.Package CreatePack(string ownerName, bool write)
        {
            // The ownerName is a plain string rather than an object reference, so the package is
            // tied to its owner by name alone.
            if (Count == 0)
                return null;
            if (!contiguous)
                throw new InvalidOperationException("The registers of " + Name + " are not contiguous, so they can't go in one package.");
            byte[] data = new byte[0];
            int offset = 0;
            uint address = uint.MaxValue;
            foreach (Register reg in memRegs)
            {
                Array.Resize(ref data, offset + (write ? reg.BytesCount : reg.MemField.BytesRead));
                if (write)
                    reg.GetBytes(ref data, offset);
                offset = data.Length;
                address = Math.Min(address, reg.MemField.Start);
            }
            return Register.NewPack(!write, this, ownerName, address, data);
        }
        #endregion
        
        //-------------------------------------------------------------------------------
        #region IRegisterGroup Members
        /// <summary>
        /// Intended to create an array of packages for the parameters stored by this register group.
        /// </summary>
        /// <param name="ownerName">The owner of the FixIntDP.
        /// Intentionally is a string as in the past the IRegister didn't have convenient links at hand.
        /// </param>
        /// <param name="write">
        /// Has some relevance to what the package will actually be used for
        /// </param>
        /// <returns>Returns the Analog.BaseLib.IC.Package for the appropriate cumulative Register parameter.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public Analog.BaseLib.IC.Package[] CreatePackArray(string ownerName, bool write)
        {
            // Returns an array so that a group spanning several parameters can give one package
            // per parameter. A caller should handle a null or empty result before indexing it.
            List<Analog.BaseLib.IC.Package> packs = new List<Analog.BaseLib.IC.Package>();
            foreach (object item in InnerList)
                if (item is Register)
                    packs.Add(((Register)item).CreatePack(ownerName, write));
            return packs.ToArray();
        }
        #endregion

        //-------------------------------------------------------------------------------
        /// <summary>Performs Register read back.</summary>
        /// <remarks> Base class eats any exception except System.Runtime.InteropServices.COMException before displaying messages to the debugger.</remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public virtual void PerformReadBack()
        {
            foreach (object item in InnerList)
            {
                try
                {
                    if (item is IRegister)
                        ((IRegister)item).PerformReadBack();
                    else if (item is IRegisterGroup)
                        ((IRegisterGroup)item).PerformReadBack();
                }
                catch (Exception ex) when (!(ex is System.Runtime.InteropServices.COMException))
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message, "ReadBack " + Name);
                }
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Persists data to chips (with range checking) following from itself or a ChipBase which owns this UI auto package or its params.</summary>
        /// <remarks> Any ChipDB.PersistValues that can be sent to the package system ends up in the GUI View menus Persist checker commandButton.
        /// Also note that per Package.AllowOutOfRangeInPersistAll, any UI auto package can be excluded from PersistAll.</remarks>
        /// <param name="onChild"> Whether this request should be forwarded onto the next level down.</param>
        /// <param name="force">True overrides value of AwitingPersist</param>
        /// <param name="release"> Becomes the setting of JustIgnoreChangesStillValue</param>
        /// <param name="readBack">whether to also ReadBack(); when at last level, pass this both on to ParameterAttribs.IPackage.PerformChangeRR.</param>
        /// <returns>Whether the change was performed.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public virtual bool PerformChange(bool onChild, bool force, bool release, bool readBack)
        {
            // The return value reports whether a change was actually written. Callers forwarding
            // with onChild should not assume success from a call that completed.
            bool written = false;
            if (onChild)
            {
                foreach (object item in InnerList)
                {
                    if (item is Register)
                        written |= ((Register)item).PerformChange(((Register)item).Data, force, release, readBack);
                    else if (item is IRegisterGroup)
                        written |= ((IRegisterGroup)item).PerformChange(true, force, release, readBack);
                }
                return written;
            }
            Analog.BaseLib.IC.Package pack = CreatePack(Name, true);
            written = pack != null && Analog.BaseLib.IC.PackageHost.Write(pack);
            if (written && readBack)
                PerformReadBack();
            return written;
        }

        //-------------------------------------------------------------------------------
        /// <summary>When implemented in a derived class, responds to a change to any child list in the List-derived current class with the forwarding and connecting of each required aspect in this particular situation.</summary>
        /// <remarks> This Register group class is designed to enforce contiguous Registers (so its Contiguous property can be relied upon to return always true).  This deviates the base class behavior with an override of OnInsert(), OnRemove() and OnClear() method.</remarks>
        /// <param name="sender">Should be a Register object.</param>
        /// <param name="e">Has a string Index field.  Here any old string can be there  (as opposed to Analog.Data.UIGroup which sends a number in a string).</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected override void ChildChange(object sender, Analog.Data.ListEventArgs e)
        {
            base.ChildChange(sender, e);
            CheckContiguous(true);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Gets called as the event handler for a triggering from a different Register of the same group by its OnReadBack handler.</summary>
        /// <remarks>Here descending into binary fields.</remarks>
        /// <param name="sender">Reference to invoker.</param>
        /// <param name="e">Arguments.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected internal virtual void LowestChildReadBack(object sender, EventArgs e)
        {
            OnReadBack(sender, e);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Event triggered when I have heard that one of my children has sent forward the onReadBack event.</summary>
        /// <remarks>Whereupon my children also hear about it if they next have children.</remarks>
        public event System.EventHandler ReadBack
        {
            // Synchronized locks on this instance while a handler is added, so adds and removes
            // from different threads cannot interleave on the same handler list. Other code that
            // also locks on the group will wait for this accessor.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            add
            {
                readBack += value;
            }
            // Uses the same instance lock as the add accessor, so a remove cannot race an add made
            // at the same moment.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            remove
            {
                readBack -= value;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Raises a ReadBack event.</summary>
        /// <remarks>called from the backward data flowing call stack AND my forward code HandleRegisterChange.
        /// The backwards one sets a flag that saves the last setting.
        /// The forwards one serves Personalization.Conf.AutoReadBack.</remarks>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Arguments.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected internal virtual void OnReadBack(object sender, EventArgs e)
        {
            EventHandler handler = readBack;
            if (handler != null)
                handler(sender, e);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Event triggered when the AutoReadBack changed.</summary>
        /// <remarks>Can use this to turn off your ReadBack button, for example.  This supplies a forwarders list for child's event of like type to propagate into the grandchildren.</remarks>
        public event System.EventHandler AutoReadBackChanged
        {
            // Synchronized locks on this instance, like the ReadBack accessors. Adding a handler
            // here competes for the same lock as the ReadBack event.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            add
            {
                autoReadBackChanged += value;
            }
            // Shares the instance lock with every other synchronized accessor on this group. Keep
            // it if handlers may be removed from threads other than the one raising the event.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            remove
            {
                autoReadBackChanged -= value;
            }
        } // end event


        //-------------------------------------------------------------------------------
        /// <summary>Raise the AutoReadbackChanged Event. </summary>
        /// <remarks>Going forwards, supplies the ReadBack button its cue to turn itself off while the RRRRRead+BACK. </remarks>
        /// <param name="e">Not used for anything relevant.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected internal virtual void OnAutoReadBackChanged(EventArgs e)
        {
            EventHandler handler = autoReadBackChanged;
            if (handler != null)
                handler(this, e);
        }

        //-------------------------------------------------------------------------------
        // Replicate Change, ReadBack and AutoReadbackChanged listeners of the Register class.
        // We already have this event sink as a BaseLib.Data.UIGroup via its base class Analog.Data.UIGroup derives from.
        // Except... we can't override the Add() because it is not marked as virtual so we add a redundant one that calls the base class.

        //-------------------------------------------------------------------------------
        // Gets called when a separate List-based two-way data display user interface
        // class is added to the current group-UI class.
        /// <summary>Overridden triggering of generic listener to have ChildChange, LowestChildReadBack, ReadBack and AutoReadBackChanged listeners that pertain to special aspects of How we forward along our specific ui type as children are changed.</summary>
        /// <param name="ui">List-derived class object.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        public override void Add(object ui)
        {
            base.Add(ui);
            Register reg = ui as Register;
            if (reg != null && reg.Owner != this)
                reg.Owner = this;
            AddMemField(ui);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Override the base class's built-in listeners.</summary>
        /// <param name="index"> Position where new data should fit in.</param>
        /// <param name="value"> Source data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected override void OnInsert(int index, object value)
        {
            base.OnInsert(index, value);
            if (value is Register)
                ((Register)value).ReadBack += new EventHandler(LowestChildReadBack);
            else if (value is RegisterGroup)
                ((RegisterGroup)value).ReadBack += new EventHandler(LowestChildReadBack);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Eradicates the event pairing of the two pairings that mapped child and grandchild and turns off any radio pairing.</summary>
        /// <param name="index"> Position of deletion inside the list.</param>
        /// <param name="value"> Register being extracted from the list.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected override void OnRemove(int index, object value)
        {
            base.OnRemove(index, value);
            if (value is Register)
                ((Register)value).ReadBack -= new EventHandler(LowestChildReadBack);
            else if (value is RegisterGroup)
                ((RegisterGroup)value).ReadBack -= new EventHandler(LowestChildReadBack);
            RemoveMemField(value);
        }

        //-------------------------------------------------------------------------------
        /// <summary>Shows that a new binary field has been added as in Register.MemField.Add.</summary>
        /// <param name="ui">Reference to the binary field being added.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected void AddMemField(object ui)
        {
            if (ui is Register)
            {
                memRegs.Add((Register)ui);
                CheckContiguous(true);
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Removes a binary field.</summary>
        /// <param name="ui">Reference to the binary field being removed.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected void RemoveMemField(object ui)
        {
            if (ui is Register && memRegs.Remove((Register)ui))
                CheckContiguous(true);
        }

        //-------------------------------------------------------------------------------
        /// <summary>This function gives a warning message if the register contents have overlapping groups or have a gap within them.</summary>
        /// <param name="growingAddress"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
        protected void CheckContiguous(bool growingAddress)
        {
            bool isContiguous = true;
            for (int i = 1; i < memRegs.Count; i++)
            {
                MemoryField prev = memRegs[i - 1].MemField, next = memRegs[i].MemField;
                if (growingAddress ? next.Start != prev.Stop + 1 : prev.Start != next.Stop + 1)
                {
                    isContiguous = false;
                    ExceptionFacility.Instance[GetType().ToString()].LogWarning("Register " + memRegs[i].Name + " (" + next + ") does not follow " + memRegs[i - 1].Name + " (" + prev + ") without gap or overlap.", Name, "CheckContiguous");
                }
            }
            contiguous = isContiguous;
        }

        //-------------------------------------------------------------------------------
        /// <summary>Typed register indexer.</summary>
        /// <param name="index">Register position.</param>
        /// <returns>Register.</returns>
        public new Register this[int index]
        {
            // Because this indexer is declared new rather than override, it is chosen only when
            // the reference is typed as RegisterGroup. Code holding a base-typed reference still
            // reaches the base indexer.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return InnerList[index] as Register;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Typed register string search (you can use it like the number index) indexer.</summary>
        /// <param name="name">Register name.</param>
        /// <returns>Register.</returns>
        public Register this[string name]
        {
            // Overload resolution picks this string indexer over the params string[] one whenever
            // exactly one name is passed. So a single-name lookup never reaches the multi-name
            // search.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return Find(name) as Register;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Typed register search with several names indexer. </summary>
        /// <param name="names">Register names.</param>
        /// <returns>Register.</returns>
        public Register this[params string[] names]
        {
            // With params, the names can be listed inline, for example group["A", "B"], or passed
            // as an existing array. Two or more names, or an explicit array, select this indexer
            // rather than the single-string one.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                // The names are a path: groups first, the register last.
                object item = this;
                foreach (string name in names)
                    item = item is RegisterGroup ? ((RegisterGroup)item).Find(name) : null;
                return item as Register;
            }
        }

        /// <summary>The child register or group of this name; null when there is none.</summary>
        private object Find(string name)
        {
            foreach (object item in InnerList)
                if ((item is IDataSource && ((IDataSource)item).Name == name) || (item is IUIGroup && ((IUIGroup)item).Name == name))
                    return item;
            return null;
        }

        //-------------------------------------------------------------------------------
        /// <summary> Whether I auto-read back automatically upon change, in which case I don't change upon change but upon read and don't write.</summary>
        public bool AutoReadBack
        {
            // Callers such as a ReadBack button may check this before deciding whether to trigger
            // a read themselves.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return autoReadBack;
            }
            // Changes to this setting relate to the AutoReadBackChanged event, which listeners use
            // to enable or disable their own read-back controls.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            set
            {
                if (autoReadBack != value)
                {
                    autoReadBack = value;
                    OnAutoReadBackChanged(EventArgs.Empty);
                }
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>Returns whether I am contiguous.</summary>
        public bool Contiguous
        {
            // Read-only. Whether the group counts as contiguous is meant to follow from the
            // registers added, not from a caller setting it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return contiguous;
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>MemField getter. Only used by Register, not by groups of registers.</summary>
        /// <remarks>MemField pointer may as well return itself in the case a Register Group.  Sorry, but MemField really always comes from a Register.</remarks>
        public Analog.Data.MemoryField MemField 
        {
            // Read-only on the group. A memory field belongs to an individual Register, so the
            // group does not expose one of its own.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] // Causes ClassLibraryFile32.dll to not be seen in What's This debug trace
            get
            {
                return Analog.Data.MemoryField.Empty;
            }
        }

        private bool autoReadBack;
        private bool contiguous = true;
        private EventHandler readBack;
        private EventHandler autoReadBackChanged;
        /// <summary>The registers in the order they were added, for the contiguity check.</summary>
        private List<Register> memRegs = new List<Register>();
    }
}
