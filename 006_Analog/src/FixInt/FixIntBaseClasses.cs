using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using Analog;
using Analog.Utility;
using Analog.Data;

namespace Analog.FixInt
{
	#region BaseBitsField
	/// <summary>
	/// Root class for bits fields. defines some common member and properties that are used
	/// by all kinds of bits fields, so that bits field can be accessed in a polymorphism.
	/// </summary>
	/// <remarks>
	/// Immedidate derived classes define low-level and widely-casted (from small size 
	/// to big size) fields like a bool (for 1-bit field), or [s]int32 (for [-]2^31 or 
	/// 2^32 size) field.
	/// </remarks>
	public abstract class BaseBitsField : IDataSource, IComparable, ITextSource, IFormattable, IUIBindable
	{
		#region Fields

		/// <summary>
		/// The bit data indicating data in hierachy.
		/// </summary>
		internal protected BitArray word;
		
		/// <summary>
		/// Last bit position in hierachy.
		/// </summary>
		internal protected int wordEnd;
			
		/// <summary>
		/// The UI bonds collection.
		/// </summary>
		protected internal UIBondList uiBonds = null;

		/// <summary>
		/// Holds the caption for this field(bits).
		/// </summary>
		protected internal string _caption = null;
		/// <summary>
		/// Holds the default format string of this field(bits).
		/// </summary>
		protected internal string _defaultFormat = null;
		/// <summary>
		/// Holds the reference to the parent reg(field).
		/// </summary>
		protected internal object _owner = null;
		/// <summary>
		/// Holds the name for this field(bits).
		/// </summary>
		protected internal string _name = null;
		/// <summary>
		/// Holds the data of this field(bits)
		/// </summary>
		protected internal object _data = null;
		/// <summary>
		/// Indicates whether we should release this field(bits) when data is changed.
		/// </summary>
		protected internal bool _releaseOnChange = false;
		/// <summary>
		/// Holds the valid range of this field(bits).
		/// </summary>
		protected internal RangeData _range;
		/// <summary>
		/// Holds the preseted data of this field(bits).
		/// </summary>
		protected internal object _presetValue = null;
		/// <summary>
		/// Indicates whether we should freeze this field(bits) when data is changed.
		/// </summary>
		protected internal bool _freeze = false;
		/// <summary>
		/// Indicates whether events caused by data changed should be suspended.
		/// </summary>
		protected internal bool _suspendEvents = false;

		/// <summary>
		/// Holds gridControl type.
		/// </summary>
		protected internal Type _gridControl = null;

		/// <summary>
		/// Holds the width of this field in bits.
		/// </summary>
		protected internal int _bitsWidth;

		private EventHandler _dataChanged;
		private EventHandler _dataReleased;
		#endregion

		#region Abstract members
		/// <summary>
		/// Gets the data in word.
		/// </summary>
		protected internal abstract void GetDataInWord();

		/// <summary>
		/// Sets the data with word.
		/// </summary>
		/// <returns></returns>
		public abstract bool SetDataWithWord();

		/// <summary>
		/// Performs the change.
		/// </summary>
		/// <param name="val">The new value.</param>
		/// <param name="force">if set to <c>true</c> [force].</param>
		/// <param name="release">if set to <c>true</c> [release].</param>
		/// <returns>The value indicating whether data is changed.</returns>
		public abstract bool PerformChange(object val, bool force, bool release);

		/// <summary>
		/// Gets or sets the string data of the instance.
		/// </summary>
		/// <value>The string data of the instance.</value>
		public abstract string DataString
		{
			// Derived fields decide how the text maps to their data; the text form must parse back
			// through ConvertFromString for the round trip to hold.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is preset.
		/// </summary>
		/// <value><c>true</c> if preset; otherwise, <c>false</c>.</value>
		public abstract bool Preset
		{
			// Each derived field decides what "preset" means for its own data type.
			get;
			set;
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseBitsField"/> class.
		/// </summary>
		public BaseBitsField() 
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseBitsField"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public BaseBitsField(string name)
		{
			_name = name;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseBitsField"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="bitsWidth">Width of the bits.</param>
		public BaseBitsField(string name, int bitsWidth)
		{
			_name = name;
			InitWidth(bitsWidth, int.MaxValue);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseBitsField"/> class.
		/// </summary>
		/// <param name="bitsWidth">Width of the bits.</param>
		public BaseBitsField(int bitsWidth)
		{
			InitWidth(bitsWidth, int.MaxValue);
		}

		/// <summary>
		/// Inits the width.
		/// </summary>
		/// <param name="bitsWidth">Width of the bits.</param>
		/// <param name="maxWidth">Width of the max.</param>
		protected internal void InitWidth(int bitsWidth, int maxWidth)
		{
			if (bitsWidth < 1 || bitsWidth > maxWidth)
				throw new ArgumentOutOfRangeException("bitsWidth", bitsWidth, "A field of " + GetName() + " must be 1 to " + maxWidth + " bits wide.");
			_bitsWidth = bitsWidth;
			word = new BitArray(bitsWidth);
			wordEnd = bitsWidth - 1;
		}

		/// <summary>
		/// Puts this field into the parent's word bits.
		/// </summary>
		/// <param name="wordBits">The word bits of the parent.</param>
		/// <param name="lsBitPosition">The ls bit position in the parent's word.</param>
		internal virtual void PutInParent(ref BitArray wordBits, int lsBitPosition)
		{
			int lsb = wordEnd - _bitsWidth + 1;
			for (int i = 0; i < _bitsWidth; i++)
				wordBits[lsBitPosition + i] = word[lsb + i];
			word = wordBits;
			wordEnd = lsBitPosition + _bitsWidth - 1;
		}
		#endregion

		#region Indexer
		/// <summary>
		/// Gets or sets the <see cref="System.Int32"/> at the specified ls bit position in field.
		/// </summary>
		/// <value>if set value, the value must be 0(false) or 1(true)</value>
		public int this[int lsBitPositionInField]
		{
			// The index counts from the field's least significant bit, not from the parent word's
			// bit positions.
			get
			{
				return this[lsBitPositionInField, lsBitPositionInField];
			}
			// Only 0 (false) or 1 (true) is a meaningful value for a single bit.
			set
			{
				this[lsBitPositionInField, lsBitPositionInField] = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="System.Int32"/> at the specified ms bit position and ls bit position in field.
		/// </summary>
		/// <value>if set value, the value must be 0(false) or 1(true)</value>
		public int this[int msBitPositionInField, int lsBitPositionInField]
		{
			// The most significant position comes first and the least significant second, the
			// reverse of the usual low-to-high reading order.
			get
			{
				if (lsBitPositionInField < 0 || msBitPositionInField < lsBitPositionInField || msBitPositionInField >= _bitsWidth)
					throw new ArgumentOutOfRangeException("msBitPositionInField", GetName() + " has bits 0 to " + (_bitsWidth - 1) + ".");
				int lsb = wordEnd - _bitsWidth + 1;
				int val = 0;
				for (int i = msBitPositionInField; i >= lsBitPositionInField; i--)
					val = (val << 1) | (word[lsb + i] ? 1 : 0);
				return val;
			}
			// The value is written across the bit span between the two positions.
			set
			{
				// The getter checks the positions.
				if (this[msBitPositionInField, lsBitPositionInField] == value || _freeze)
					return;
				int lsb = wordEnd - _bitsWidth + 1;
				for (int i = lsBitPositionInField; i <= msBitPositionInField; i++)
					word[lsb + i] = ((value >> (i - lsBitPositionInField)) & 1) != 0;
				SetDataWithWord();
				OnDataChanged(EventArgs.Empty);
				if (_releaseOnChange)
					OnDataReleased(EventArgs.Empty);
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Performs the change.
		/// </summary>
		/// <returns>The value indicating whether data is changed.</returns>
		public virtual bool PerformChange()
		{
			return PerformChange(_data, false, _releaseOnChange);
		}

		/// <summary>
		/// Performs the change.
		/// </summary>
		/// <param name="force">if set to <c>true</c> [force].</param>
		/// <param name="release">if set to <c>true</c> [release].</param>
		/// <returns>The value indicating whether data is changed.</returns>
		public virtual bool PerformChange(bool force, bool release)
		{
			return PerformChange(_data, force, release);
		}
		#endregion

		#region events and firing events methods

		/// <summary>
		/// Occurs when data released in this instance's hierachy.
		/// </summary>
		public event EventHandler DataReleased
		{
			// DataReleased uses explicit accessors, so subscriptions go through this field's own
			// storage rather than a compiler-generated delegate field.
			add
			{
				_dataReleased += value;
			}
			remove
			{
				_dataReleased -= value;
			}
		}
		/// <summary>
		/// Occurs when reg's(field's) data changed in this instance's hierachy.
		/// </summary>
		public event EventHandler DataChanged
		{
			// DataChanged uses explicit accessors, so the handlers added here are the ones
			// OnDataChanged is expected to raise.
			add
			{
				_dataChanged += value;
			}
			remove
			{
				_dataChanged -= value;
			}
		}
		/// <summary>
		/// Called when [data changed].
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		internal protected virtual void OnDataChanged(object sender, EventArgs e)
		{
			EventHandler handler = _dataChanged;
			if (!_suspendEvents && handler != null)
				handler(sender, e);
		}
		/// <summary>
		/// Called when [data released].
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		internal protected virtual void OnDataReleased(EventArgs e)
		{
			EventHandler handler = _dataReleased;
			if (!_suspendEvents && handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Called when [data changed].
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		internal protected virtual void OnDataChanged(EventArgs e)
		{
			OnDataChanged(this, e);
		}

		#endregion

		#region UIBondable-methodImpl

		/// <summary>
		/// Gets the control bond collection.
		/// </summary>
		/// <returns>control bond collection, null if no UI bound</returns>
		public UIBondList GetBonds()
		{
			// A null result means no control is bound to this field.
			if (uiBonds == null)
				uiBonds = new UIBondList();
			return uiBonds;
		}

		/// <summary>
		/// Suspends the bind updates operations until ResumeBind(all references) is called.
		/// </summary>
		/// <param name="sourceUpdate">if set to <c>true</c> ignore updating source.</param>
		/// <param name="ctrlUpdate">if set to <c>true</c> ignore updating control.</param>
		/// <param name="ctrls">The control(s) used to specify which control should be supended,
		/// the method will suspend all the controls if <paramref name="ctrls"/> is null or empty</param>
		public void SuspendBind(bool sourceUpdate, bool ctrlUpdate, params object[] ctrls)
		{
			foreach (UIBinding bond in GetBonds())
				if (ctrls == null || ctrls.Length == 0 || Array.IndexOf(ctrls, bond.Ctrl) >= 0)
				{
					bond.SuspendSource = sourceUpdate;
					bond.SuspendCtrl = ctrlUpdate;
				}
		}

		/// <summary>
		/// Unbinds the specified control from the bonds collection.
		/// </summary>
		/// <param name="ctrls">The single or multiple control(s) object to be  unbinded.</param>
		/// <remarks>Detach the relationship between data source(this instance) and the controls specified control.</remarks>
		public virtual void Unbind(params object[] ctrls)
		{
			IList bonds = GetBonds();
			// Walks backwards so removing a bond does not shift the bonds still to be visited.
			for (int n = bonds.Count - 1; n >= 0; n--)
			{
				UIBinding bond = (UIBinding)bonds[n];
				if (ctrls == null || ctrls.Length == 0 || Array.IndexOf(ctrls, bond.Ctrl) >= 0)
					bond.Unbind(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Binds this instance to the control using its specified property.
		/// </summary>
		/// <param name="ctrl">control object</param>
		/// <param name="property">control property which used in databinding operation
		/// </param>
		/// <returns>EventHandler</returns>
		public virtual EventHandler Bind(object ctrl, string property)
		{
			return Bind(ctrl, property, String.Empty);
		}

		/// <summary>
		/// Binds the this instance to the control specified control and format string using its specified property.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="property">The control property which used in databinding operation.</param>
		/// <param name="dataSourceProperty">The property of data source, if it's String.Empty, then the this instance will instead be bound to control.</param>
		/// <returns>returns null</returns>
		public virtual EventHandler Bind(object ctrl, string property, string dataSourceProperty)
		{
			// An empty dataSourceProperty binds the field object itself rather than one of its
			// properties.
			return Bind(ctrl, property, dataSourceProperty, false);
		}

        /// <summary>
        /// Binds this instance to the specified control using its specified property and data source property.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="property">The property.</param>
        /// <param name="dataSourceProperty">The data source property.</param>
        /// <param name="invertLogic">if set to <c>true</c> [invert logic].</param>
        /// <param name="alarmValues">The alarm values.</param>
        /// <returns></returns>
		public virtual EventHandler Bind(object ctrl, string property, string dataSourceProperty, bool invertLogic, params object[] alarmValues)
		{
			// With invertLogic set, the bound control shows the opposite of the data's logical
			// state; alarmValues lists the values the control should flag.
			if (alarmValues != null && alarmValues.Length > 0)
				return UIBindingAlarmList.QuickBond(ctrl, property, this, dataSourceProperty, invertLogic, alarmValues);
			return UIBinding.QuickBond(ctrl, property, this, dataSourceProperty, invertLogic);
		}

		/// <summary>
		/// Binds the this instance to the control specified control and format string using datasource,Analog.FixInt:Data,
		/// property.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="property">The control property which used in databinding operation.</param>
		/// <returns>EventHandler bound to.</returns>
		public virtual EventHandler BindData(object ctrl, string property)
		{
			// BindData overloads bind through the Data property.
			return Bind(ctrl, property, "Data");
		}
		/// <summary>
		/// Binds the this instance to the control specified control and format string using datasource,Analog.FixInt:Data,
		/// property, binding alarm values to the control.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="property">The control property which used in databinding operation.</param>
		/// <param name="alarmValues">Allowed alarm values.</param>
		/// <returns>EventHandler bound to.</returns>
		public virtual EventHandler BindData(object ctrl, string property, params object[] alarmValues)
		{
			// The params array may be empty, which means no alarm values are given.
			return Bind(ctrl, property, "Data", false, alarmValues);
		}
		/// <summary>
		/// Binds the this instance to the control specified control and format string using datasource,Analog.FixInt:Data,
		/// property, binding alarm values to the control.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="property">The control property which used in databinding operation.</param>
		/// <param name="invertLogic">If true then inverting logic of this databing</param>
		/// <param name="alarmValues">Allowed alarm values.</param>
		/// <returns>EventHandler bound to.</returns>
		public virtual EventHandler BindData(object ctrl, string property, bool invertLogic, params object[] alarmValues)
		{
			// invertLogic and alarmValues are passed on to the same binding path as the other
			// BindData overloads.
			return Bind(ctrl, property, "Data", invertLogic, alarmValues);
		}
		
		/// <summary>
		/// Binds the this instance to the control specified using data.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="alarmValues">Allowed alarm values.</param>
		/// <returns>EventHandler bound to.</returns>
		public virtual EventHandler BindData(object ctrl, params object[] alarmValues)
		{
			// This overload omits the control property name, so the control's default binding
			// property is left to the derived field.
			return BindData(ctrl, "Value", alarmValues);
		}

		/// <summary>
		/// Binds the this instance to the control using data by inverting logic of this databing.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="invertLogic">If true then inverting logic of this databing</param>
		/// <param name="alarmValues">Allowed alarm values.</param>
		/// <returns></returns>
		public virtual EventHandler BindData(object ctrl, bool invertLogic, params object[] alarmValues)
		{
			// This overload combines the default control property with inverted logic.
			return BindData(ctrl, "Value", invertLogic, alarmValues);
		}
		
		/// <summary>
		/// Binds the this instance to the control specified control and format string  using preset property
		/// presented by Analog.FixInt:Preset.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <returns>EventHandler bound to (null for BaseBitsField).</returns>
		public virtual EventHandler BindPreset(object ctrl)
		{
			// The base field binds nothing here; only derived fields with a preset state return a
			// handler.
			return null;
		}

		/// <summary>
		/// Binds the this instance to the controll using the specified property.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="property">Control property name used in binding operations.</param>
		/// <returns></returns>
		public virtual EventHandler BindPreset(object ctrl, string property)
		{
			// property names the control member that mirrors Preset.
			return Bind(ctrl, property, "Preset");
		}
		/// <summary>
		/// Binds the this instance to the control specified control and format string using data string property
		/// presented by Analog.FixInt:DataStirng.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <returns>returns null</returns>
		public virtual EventHandler BindDataString(object ctrl)
		{
			// BindDataString binds to the DataString text form, so the shown text follows
			// DefaultFormat.
			return BindDataString(ctrl, "Text", null);
		}

		/// <summary>
		/// Binds the this instance to the control specified control and format string using data sting property
		/// presented by Analog.FixInt:DataStirng with user-customized format string.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="format">The format string used to format stirng.</param>
		/// <returns>EventHandler bound to.</returns>
		public virtual EventHandler BindDataString(object ctrl, string format)
		{
			// format replaces DefaultFormat for this one binding only.
			return BindDataString(ctrl, "Text", format);
		}

		/// <summary>
		/// Binds the this instance to the control specified control and format string using data sting property
		/// presented by Analog.FixInt:DataStirng with user-customized format string.
		/// </summary>
		/// <param name="ctrl">The control object.</param>
		/// <param name="format">The format string used to format stirng.</param>
		/// <param name="property">The property.</param>
		/// <returns>EventHandler bound to.</returns>
		public virtual EventHandler BindDataString(object ctrl, string property, string format)
		{
			// The property comes before the format here, the reverse of the order in the name.
			return UIBindingText.QuickBond(ctrl, property, this, "DataString", format);
		}
		#endregion

		#region GridControl
		/// <summary>
		/// Sets the type of the grid control.
		/// </summary>
		/// <param name="ctrlType">Type of the ctrl.</param>
		public void SetGridControl(Type ctrlType)
		{
			_gridControl = ctrlType;
		}
		#endregion
		#region ProperTies

		/// <summary>
		/// Gets the w bit pos range.
		/// </summary>
		/// <value>The w bit pos range.</value>
		public RangeInt32 BitPosRange
		{
			get
			{
				// The range covers the bit positions this field takes in the parent word, running
				// from wordEnd back over its width.
				RangeInt32 range;
				range.Min = wordEnd - _bitsWidth + 1;
				range.Max = wordEnd;
				return range;
			}
		}
		
		/// <summary>
		/// Gets the writable bit count of field.
		/// </summary>
		/// <value>The bit count.</value>
		public int BitCount
		{
			get
			{
				// This counts only the bits that can be written, which may be fewer than the range
				// a parent word reserves for the field.
				return _bitsWidth;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [reset].
		/// </summary>
		/// <value><c>true</c> if [reset]; otherwise, <c>false</c>.</value>
		public bool Reset
		{
			get
			{
				// Reset is kept apart from Preset; callers should not treat the two as the same.
				return false;
			}
			set
			{
			}
		}
		/// <summary>
		/// Returns the name of the Name property if it is null.
		/// </summary>
		/// <returns></returns>
		public string GetName()
		{
			// The caller gets a usable name even when Name was never set.
			return _name != null ? _name : GetType().Name;
		}
		/// <summary>
		/// Gets or sets the caption for this field(bits).
		/// </summary>
		/// <value>The caption.</value>
		public string Caption
		{
			get
			{
				// The caption is for display; lookups such as GetField use Name, not Caption.
				return _caption;
			}
			set
			{
				_caption = value;
			}
		}
		/// <summary>
		/// Gets or sets the default format string of this field(bits).
		/// </summary>
		/// <value>The caption.</value>
		public string DefaultFormat
		{
			get
			{
				// DefaultFormat is used when ToString is called without a format.
				return _defaultFormat;
			}
			set
			{
				_defaultFormat = value;
			}
		}

		/// <summary>
		/// Gets the reference to the owner(a reg) of this instance(a field(bits).
		/// </summary>
		/// <value>The reference to the owner(a reg) of this instance(a field(bits).</value>
		public object Owner
		{
			get
			{
				// The owner is typed as object, so a field can be owned by a register or by
				// another field in the hierarchy.
				return _owner;
			}
		}

		/// <summary>
		/// Gets the name of this field(bits).
		/// </summary>
		/// <value>The name.</value>
        [ParenthesizePropertyName(true)]
		public string Name
		{
			get
			{
				// Name is read-only after construction, because GetField looks fields up by it.
				return _name;
			}
		}

		/// <summary>
		/// Gets or sets the data of this field(bits).
		/// </summary>
		/// <value>The data.</value>
		public virtual object Data
		{
			get
			{
				// Derived types replace Data with strongly typed versions, such as BitArray on
				// FixWord and double on FixInt32Field.
				return _data;
			}
			set
			{
				PerformChange(value, true, false);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this field(bits) should be released on changed.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [release on change]; otherwise, <c>false</c>.
		/// </value>
		public bool ReleaseOnChange
		{
			get
			{
				// When true, a change to the data also releases the field, and DataReleased is
				// raised.
				return _releaseOnChange;
			}
			set
			{
				_releaseOnChange = value;
			}
		}

		/// <summary>
		/// Gets or sets the field range.
		/// </summary>
		/// <value>The range.</value>
		public virtual RangeData Range
		{
			get
			{
				// The range is checked before a set is accepted.
				return _range;
			}
			set
			{
				_range = value;
			}
		}

		/// <summary>
		/// Gets or sets the preset value.
		/// </summary>
		/// <value>The preset value.</value>
		public virtual object PresetValue
		{
			get
			{
				// This is the value that Preset compares the current data against.
				return _presetValue;
			}
			set
			{
				_presetValue = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this field(bits) is frozen.
		/// </summary>
		/// <value><c>true</c> if freeze; otherwise, <c>false</c>.</value>
		public virtual bool Freeze
		{
			get
			{
				// A frozen field is meant to keep its data when a change is applied.
				return _freeze;
			}
			set
			{
				_freeze = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance suspends raising events.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if events are suspended; otherwise, <c>false</c>.
		/// </value>
		public virtual bool SuspendEvents
		{
			get
			{
				// While true, DataChanged and DataReleased are not raised; restore it to false
				// after a batch of changes so that listeners see the final state.
				return _suspendEvents;
			}
			set
			{
				_suspendEvents = value;
			}
		}
		
		/// <summary>
		/// Gets grid control type.
		/// </summary>
		/// <value>The grid control type.</value>
		public virtual Type GridControl
		{
			get
			{
				// The grid control type is set only through SetGridControl; there is no setter.
				return _gridControl;
			}
		}
		#endregion
		#region IComparable
		/// <summary>
		/// Compares data with specified value transformed from <paramref name="y"/>.
		/// </summary>
		/// <param name="y">The object to be compared with.</param>
		/// <returns>&gt; 0 (or 1) if this.data is greater than <paramref name="y"/>, 
		/// 0 if equals, &lt; 0 (or -1) if less.</returns>
		public virtual int CompareToData(object y)
		{
			// This compares the data only, whereas CompareTo compares the whole field.
			return Comparer.Default.Compare(_data, y);
		}
		/// <summary>
		/// Compares with the instance with specified <paramref name="y"/>.
		/// </summary>
		/// <param name="y">The object to be compared with.</param>
		/// <returns>&gt; 0 (or 1) if greater than <paramref name="y"/>, 
		/// 0 if equals, &lt; 0 (or -1) if less.</returns>
		public virtual int CompareTo(object y)
		{
			// This follows the IComparable sign contract: negative, zero or positive.
			BaseBitsField field = y as BaseBitsField;
			return CompareToData(field != null ? field._data : y);
		}
		#endregion

		#region IFormatString
		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			// Without a format, ToString is expected to use DefaultFormat.
			return ToString(_defaultFormat, null);
		}
		/// <summary>
		/// Converts to a string with specified <paramref name="format"/> and <paramref name="provider"/>.
		/// </summary>
		/// <param name="format">The format string that specifies how to format.</param>
		/// <param name="provider">Reserved format provider for supporting additional 
		/// format rule.</param>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
		public virtual string ToString(string format, IFormatProvider provider)
		{
			// provider is reserved; the format string alone decides the output.
			IFormattable data = _data as IFormattable;
			return data != null ? data.ToString(format, null) : Convert.ToString(_data);
		}
		#endregion
		#region protected method

		/// <summary>
		/// Converts the string to this type instance.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="sourceOffset">The source offset.</param>
		/// <param name="provider">The provider.</param>
		/// <returns>true source is converted</returns>
		protected internal virtual bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider)
		{
			// sourceOffset is passed by reference, so a caller parsing several fields in a row
			// goes on from where this one stopped.
			return false;
		}
		#endregion
	}
	#endregion

	#region FixWord
	/// <summary>
	/// Root class definition fields which are still parts of a real regiter, but divided
	/// into some offshoot and useful logic microfield(a field only combined with some
	/// required bits, but hardly be able to defined by a basic bits field).
	/// <para/>FixWord(hereby defined as Reg or Register) class represents a register
	/// definition and holds corresponding behaviors that could be shared
	/// by derived register definition classes used by the Fixed-Int/SPI system.
	/// </summary>
	public class FixWord : BaseBitsField
	{
		#region Field Variable
		/// <summary>
		/// Indicates whether parent should raise event
		/// </summary>
		internal protected bool childRaiseParent = false;

		/// <summary>
		/// The array of fields.
		/// </summary>
		protected BaseBitsField[] _fields;
		/// <summary>
		/// Holds the needed byte count of fixword.
		/// </summary>
		protected int _bytesCount;

		/// <summary>
		/// Holds the byte count that byte positions addressing.
		/// </summary>
		protected int _addressByteCount;
		#endregion

		#region Construtor
		/// <summary>
		/// Initializes a new instance of the <see cref="FixWord"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fields">The fields.</param>
		public FixWord(string name, params BaseBitsField[] fields)
		{
			_name = name;
			Init(fields);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Init this instance using specified <paramref name="fields"/> array.
		/// </summary>
		/// <param name="fields">The fields.</param>
		protected internal virtual void Init(BaseBitsField[] fields)
		{
			_fields = (BaseBitsField[])fields.Clone();
			int bits = 0;
			for (int i = 0; i < _fields.Length; i++)
			{
				if (AlreadyExist(i, _fields[i].Name))
					throw new ArgumentException("Field " + _fields[i].Name + " is already in " + GetName() + ".", "fields");
				bits += _fields[i]._bitsWidth;
			}
			InitWidth(bits, int.MaxValue);
			int lsb = 0;
			foreach (BaseBitsField field in _fields)
			{
				field.PutInParent(ref word, lsb);
				field._owner = this;
				field.DataChanged += new EventHandler(ChildValueChanged);
				lsb += field._bitsWidth;
			}
			_bytesCount = (bits + 7) / 8;
			_addressByteCount = _bytesCount;
			_data = word;
			childRaiseParent = true;
		}

		/// <summary>
		/// Turns <paramref name="val"/> (a BitArray, a byte array most significant first, an
		/// integer or a text of the fields) into bits of this word; null when it can't.
		/// </summary>
		protected internal BitArray ToWordBits(object val)
		{
			int count = word.Length;
			BitArray bits = new BitArray(count);
			if (val is BitArray)
			{
				BitArray src = (BitArray)val;
				for (int i = 0; i < count && i < src.Length; i++)
					bits[i] = src[i];
			}
			else if (val is byte[])
			{
				byte[] src = (byte[])val;
				for (int i = 0; i < count && i / 8 < src.Length; i++)
					bits[i] = (src[src.Length - 1 - i / 8] & (1 << (i % 8))) != 0;
			}
			else if (val is string)
			{
				BitArray old = new BitArray(word);
				int offset = 0;
				bool done = ConvertFromString((string)val, ref offset, null);
				bits = new BitArray(word);
				for (int i = 0; i < count; i++)
					word[i] = old[i];
				foreach (BaseBitsField field in _fields)
					field.SetDataWithWord();
				if (!done)
					return null;
			}
			else if (val is IConvertible)
			{
				// All 64 bits are kept, so CheckSet sees a number too wide for the word; an int is
				// taken as its 32 bits.
				long src = val is int ? (long)(uint)(int)val : Convert.ToInt64(val, System.Globalization.CultureInfo.InvariantCulture);
				bits.Length = Math.Max(count, 64);
				for (int i = 0; i < 64; i++)
					bits[i] = ((src >> i) & 1) != 0;
			}
			else
				return null;
			return bits;
		}

		/// <summary>
		/// Copies <paramref name="bits"/> into the word and lets the fields take their new data
		/// (they raise their own events); this word raises none.
		/// </summary>
		protected internal void PutWordBits(BitArray bits)
		{
			for (int i = 0; i < word.Length; i++)
				word[i] = bits[i];
			SetDataWithWord();
		}

		/// <summary>
		/// Whether the field has been added into fields array.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns></returns>
		private bool AlreadyExist(int index, string fieldName)
		{
			// index limits the search to the fields already placed, so a duplicate name can be
			// found before it is added.
			if (fieldName == null)
				return false;
			for (int i = 0; i < index; i++)
				if (_fields[i].Name == fieldName)
					return true;
			return false;
		}

		/// <summary>
		/// Gets the bytes of this register.
		/// </summary>
		/// <param name="destination">The destination bytes array.</param>
		/// <param name="msBytePosition">The ms byte position in destination byte array</param>
        /// <remarks>Make sure you have allocated enough memory for destination</remarks>
		public virtual void GetBytes(ref byte[] destination, int msBytePosition)
		{
			if (destination == null || destination.Length < msBytePosition + _bytesCount)
				Array.Resize(ref destination, msBytePosition + _bytesCount);
			int lsByte = msBytePosition + _bytesCount - 1;
			for (int i = 0; i < _bytesCount; i++)
				destination[msBytePosition + i] = 0;
			for (int i = 0; i < word.Length; i++)
				if (word[i])
					destination[lsByte - i / 8] |= (byte)(1 << (i % 8));
		}

		/// <summary>
		/// Sets the bytes source data bytes array.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="msBytePosition">ms byte position in source byte array.</param>
		public virtual void SetBytes(byte[] source, int msBytePosition)
		{
			byte[] bytes = new byte[_bytesCount];
			Array.Copy(source, msBytePosition, bytes, 0, _bytesCount);
			PerformChange(bytes, false, false);
		}

		/// <summary>
		/// Unbinds the specified controls from the fixword and it's children fields.
		/// </summary>
		/// <param name="ctrls">The single or multiple control(s) object to be unbinded.</param>
		public override void Unbind(params object[] ctrls)
		{
			base.Unbind(ctrls);
			foreach (BaseBitsField field in _fields)
				field.Unbind(ctrls);
		}
		#endregion

		#region SetIntData
		/// <summary>
		/// Gets the data in word.
		/// </summary>
		protected internal override void GetDataInWord()
		{
			foreach (BaseBitsField field in _fields)
				field.GetDataInWord();
		}

		/// <summary>
		/// Sets the data with word.
		/// </summary>
		/// <returns></returns>
		public override bool SetDataWithWord()
		{
			// Returns whether loading the word changed the register's data. The fields' events don't
			// come back to this word; its caller raises the word's own event.
			bool changed = false;
			bool raiseParent = childRaiseParent;
			childRaiseParent = false;
			try
			{
				foreach (BaseBitsField field in _fields)
					if (field.SetDataWithWord())
					{
						changed = true;
						field.OnDataChanged(EventArgs.Empty);
					}
			}
			finally
			{
				childRaiseParent = raiseParent;
			}
			return changed;
		}
		#endregion

		#region CheckSet

		/// <summary>
		/// Checks set data with specified string <paramref name="val"/>.
		/// </summary>
		/// <param name="val">The val.</param>
		/// <returns>true if val is validated and can be used to set </returns>
		protected internal bool CheckSet(string val)
		{
			// True only when val passes the checks and may be set.
			BitArray bits = ToWordBits(val);
			return bits != null && CheckSet(bits);
		}

		/// <summary>
		/// Checks set data with specified int <paramref name="val"/>.
		/// </summary>
		/// <param name="val">The val.</param>
		/// <returns>true if val is validated and can be used to set </returns>
		protected internal bool CheckSet(int val)
		{
			// The int form lets a whole register be checked as one number.
			return CheckSet(ToWordBits(val));
		}

		/// <summary>
		/// Checks the set.
		/// </summary>
		/// <param name="val">The val.</param>
		/// <returns></returns>
		protected internal bool CheckSet(BitArray val)
		{
			// The BitArray form checks the value bit by bit against the register width.
			if (_freeze || val == null)
				return false;
			for (int i = word.Length; i < val.Length; i++)
				if (val[i])
					return false;
			if (_range.Min != null && _range.Max != null && word.Length <= 32)
			{
				long num = 0;
				for (int i = 0; i < word.Length && i < val.Length; i++)
					if (val[i])
						num |= 1L << i;
				return Comparer.Default.Compare(Convert.ToInt64(_range.Min), num) <= 0 &&
					Comparer.Default.Compare(Convert.ToInt64(_range.Max), num) >= 0;
			}
			return true;
		}
        #endregion

		#region ValueChecking / hierachy operation
		/// <summary>
		/// Childs the value changed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected internal void ChildValueChanged(object sender, EventArgs e)
		{
			if (childRaiseParent)
				OnDataChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Performs the change.
		/// </summary>
		/// <param name="val">The new value given by specified object <paramref name="val"/>.</param>
		/// <param name="force">if set to <c>true</c> [force].</param>
		/// <param name="release">if set to <c>true</c> [release].</param>
		/// <returns>value indicating whether value is changed.</returns>
		public override bool PerformChange(object val, bool force, bool release)
		{
			// force applies the value even when it equals the current data; release also raises
			// DataReleased.
			BitArray bits = ToWordBits(val);
			if (bits == null || !CheckSet(bits))
			{
				OnDataReleased(EventArgs.Empty);
				return false;
			}
			bool changed = false;
			for (int i = 0; i < word.Length; i++)
				if (word[i] != bits[i])
					changed = true;
			if (changed || force)
			{
				PutWordBits(bits);
				OnDataChanged(EventArgs.Empty);
			}
			if (release)
				OnDataReleased(EventArgs.Empty);
			return changed;
		}

		/// <summary>
		/// Gets the field matches <paramref name="name"/>.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>field if found, null if not found</returns>
		public BaseBitsField GetField(string name)
		{
			// Returns null when no field has this name.
			foreach (BaseBitsField field in _fields)
				if (field.Name == name)
					return field;
			return null;
		}

		/// <summary>
		/// Gets the field matches <paramref name="bitPositionInReg"/>. 
		/// </summary>
		/// <param name="bitPositionInReg">The bit position in reg.</param>
		/// <returns>field if found, null if not found</returns>
		public BaseBitsField GetField(int bitPositionInReg)
		{
			// The position is counted in the register's bits, not in a field's own bits; returns
			// null when no field covers it.
			foreach (BaseBitsField field in _fields)
				if (bitPositionInReg == field.BitPosRange)
					return field;
			return null;
		}
		#endregion

		#region IFormatString
		/// <summary>
		/// Converts to a string with specified <paramref name="format"/> and <paramref name="provider"/>.
		/// </summary>
		/// <param name="format">The format string that specifies how to format.</param>
		/// <param name="provider">Reserved format provider for supporting additional 
		/// format rule.</param>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
		public override string ToString(string format, IFormatProvider provider)
		{
			// A register formats by joining the formatted text of its child fields.
			string[] texts = new string[_fields.Length];
			for (int i = 0; i < _fields.Length; i++)
				texts[i] = _fields[i].ToString(format != null ? format : _fields[i]._defaultFormat, provider);
			return String.Join(" ", texts);
		}


		/// <summary>
		/// Concats the field value(string literal) to instance this method invoked.
		/// </summary>
		/// <param name="format">The format.</param>
		/// <param name="source">The source.</param>
		/// <param name="sourceOffset">The source offset.</param>
		/// <param name="numCharLeft">The number of characters left.</param>
		/// <param name="scanRange">The scan range.</param>
		/// <param name="provider">The provider.</param>
		/// <returns></returns>
		private bool ConcatField(char format, string source, int sourceOffset, int numCharLeft, RangeInt32 scanRange, IFormatProvider provider)
		{
			// numCharLeft and scanRange bound how much of source this one field may consume.
			return false;
		}

		/// <summary>
		/// Converts the string to this type instance.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="sourceOffset">The source offset.</param>
		/// <param name="provider">The provider.</param>
		/// <returns>true source is converted</returns>
		protected internal override bool ConvertFromString(string source, ref int sourceOffset, IFormatProvider provider)
		{
			// Parses the child fields in order, moving sourceOffset forward past each one.
			int offset = sourceOffset;
			foreach (BaseBitsField field in _fields)
				if (!field.ConvertFromString(source, ref offset, provider))
					return false;
			sourceOffset = offset;
			return true;
		}
		#endregion

		#region ProperTies
		/// <summary>
		/// Gets the fields array.
		/// </summary>
		/// <value>The fields.</value>
		public BaseBitsField[] Fields
		{
			get
			{
				// The array order is the order used when formatting and parsing the fields.
				return (BaseBitsField[])_fields.Clone();
			}
		}


		/// <summary>
		/// Gets the needed bytes count.
		/// </summary>
		/// <value>The needed bytes count.</value>
		public int BytesCount
		{
			get
			{
				// This is the byte length GetBytes writes, so destination must hold at least
				// msBytePosition plus this many bytes.
				return _bytesCount;
			}
		}

        /// <summary>
        /// Gets the byte count that byte positions addressing.
        /// </summary>
        /// <value>The byte count that byte positions addressing.</value>
        public int AddressByteCount
        {
            get
            {
                // Kept apart from BytesCount, because the byte span used for addressing can differ
                // from the data size.
                return _addressByteCount;
            }
        }

		/// <summary>
		/// Gets or sets the register data.
		/// </summary>
		/// <value>The data.</value>
		public BitArray Data
		{
			get
			{
				// BitArray Data hides the base object Data, so the value seen depends on the
				// static type of the reference.
				return new BitArray(word);
			}
			set
			{
				PerformChange(value, true, false);
			}
		}
		
		/// <summary>
		/// Gets or sets the register data in integer form.
		/// </summary>
		/// <value>The data int.</value>
		public int DataInt
		{
			get
			{
				// An int holds at most 32 bits, so this form is only meaningful for registers of
				// 32 bits or fewer.
				int val = 0;
				for (int i = 0; i < word.Length && i < 32; i++)
					if (word[i])
						val |= 1 << i;
				return val;
			}
			set
			{
				PerformChange(value, true, false);
			}
		}
		/// <summary>
		/// Gets or sets the preset value.
		/// </summary>
		/// <value>The preset value.</value>
		public virtual BitArray PresetValue
		{
			get
			{
				// This hides the base object PresetValue with a BitArray of the register width.
				return _presetValue as BitArray;
			}
			set
			{
				_presetValue = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether refister is preset.
		/// </summary>
		/// <value><c>true</c> if preset; otherwise, <c>false</c>.</value>
		public override bool Preset
		{
			get
			{
				// True when the register data equals PresetValue.
				BitArray preset = _presetValue as BitArray;
				if (preset == null)
					return false;
				for (int i = 0; i < word.Length; i++)
					if (word[i] != (i < preset.Length && preset[i]))
						return false;
				return true;
			}
			set
			{	
				if (value && _presetValue != null)
					PerformChange(_presetValue, false, _releaseOnChange);
			}
		}

		/// <summary>
		/// Gets or sets the string data of the instance.
		/// </summary>
		/// <value>The string data of the instance.</value>
		public override string DataString
		{
			get
			{
				// The text form for the whole register, made from its fields.
				return ToString(_defaultFormat, null);
			}
			set
			{
				PerformChange(value, false, _releaseOnChange);
			}
		}
		#endregion
	}
	#endregion
	/// <summary>
	/// Intert-memory class uses to store Register info when Snap
	/// <para/>
	/// This class was seperate from Register Class or as its inner because we need it to do serialization
	/// independently.
	/// </summary>
	[Serializable]
	public struct RegisterSnapInfo : ISerializable
	{
		#region Name
		/// <summary>
		/// Represents an empty instance.
		/// </summary>
		public static RegisterSnapInfo Empty;
		/// <summary>
		/// The name is the only identity a snapshot info carries, so equality and hashing rest on
		/// it.
		/// </summary>
		private string _name;
		#endregion
		#region Constructors
		/// <summary>
		/// Initializes the <see cref="RegisterSnapInfo"/> type.
		/// </summary>
		static RegisterSnapInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RegisterSnapInfo"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public RegisterSnapInfo(string name)
		{
			// Every field of a struct must be assigned before a struct constructor returns.
			_name = name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RegisterSnapInfo"/> class.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public RegisterSnapInfo(SerializationInfo info, StreamingContext context)
		{
			// This constructor is the deserialization counterpart of GetObjectData.
			_name = info.GetString("name");
		}
		#endregion
		#region ISerialize
		/// <summary>
		/// Gets the object data.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("name", _name);
		}
		#endregion
		#region Property
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get
			{
				// Empty is a default struct, so its Name is null.
				return _name;
			}
		}
		#endregion
		#region Operator
		/// <summary>
		/// Override ==(bool class) operator.
		/// </summary>
		/// <param name="info1">The info1.</param>
		/// <param name="info2">The info2.</param>
		/// <returns>The result of comparing two <see cref="RegisterSnapInfo"/></returns>
		public static bool operator ==(RegisterSnapInfo info1, RegisterSnapInfo info2)
		{
			// The operators are defined by the struct itself, not by the default value equality of
			// ValueType.
			return info1._name == info2._name;
		}

		/// <summary>
		/// Override !=(bool class) operator.
		/// </summary>
		/// <param name="info1">The info1.</param>
		/// <param name="info2">The info2.</param>
		/// <returns></returns>
		public static bool operator !=(RegisterSnapInfo info1, RegisterSnapInfo info2)
		{
			// Keep != as the exact inverse of == when either is changed.
			return !(info1 == info2);
		}
		#endregion
		#region IObject methods
		
		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Equals must stay consistent with GetHashCode for the struct to work as a dictionary
			// key.
			return obj is RegisterSnapInfo && this == (RegisterSnapInfo)obj;
		}
		/// <summary>
		/// Determines whether [is equal to] [the specified reg].
		/// </summary>
		/// <param name="reg">The reg.</param>
		/// <returns>
		/// 	<c>true</c> if [is equal to] [the specified reg]; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(Register reg)
		{
			// Lets a snapshot info be compared directly with a live Register.
			return reg != null && this == reg.SnapInfo;
		}
		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// Values that are equal must return equal hash codes.
			return _name == null ? 0 : _name.GetHashCode();
		}

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents this instance.
		/// </returns>
		public string ToStringShort()
		{
			// A compact form for lists; ToString gives the full form.
			return _name;
		}
		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			// The full text form of the snapshot info.
			return "RegisterSnapInfo: " + _name;
		}
		#endregion
	}

    /// <summary>
    /// Intert-memory class uses to store bit-array snap of Register 
    /// </summary>
    [Serializable]
    public class RegisterSnapShot : ISerializable
    {
        #region field variables
        /// <summary>
        /// Bit-array snap of <see cref="Register"/>
        /// </summary>
        int _value;
        /// <summary>
        /// The basic info of <see cref="Register"/>
        /// </summary>
        RegisterSnapInfo _info;
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterSnapShot"/> class.
        /// </summary>
        /// <param name="snapInfo">Snap info of <see cref="Register"/></param>
        /// <param name="val">Snap value of <see cref="Register"/></param>
        public RegisterSnapShot(RegisterSnapInfo snapInfo, int val)
        {
            _info = snapInfo;
            _value = val;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterSnapShot"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public RegisterSnapShot(SerializationInfo info, StreamingContext context)
        {
            _info = (RegisterSnapInfo)info.GetValue("info", typeof(RegisterSnapInfo));
            _value = info.GetInt32("value");
        }
        #endregion
        #region ISerializable
        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("info", _info);
            info.AddValue("value", _value);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the snap info.
        /// </summary>
        /// <value>The snap info.</value>
        public RegisterSnapInfo Info
        {
            get
            {
                // Info identifies which register the Value was taken from.
                return _info;
            }
        }

        /// <summary>
        /// Gets the snap value.
        /// </summary>
        /// <value>The snap value.</value>
        public int Value
        {
            get
            {
                // The snapshot keeps the register bits as one int, so at most 32 bits are
                // captured.
                return _value;
            }
        }
        #endregion
    }
}
