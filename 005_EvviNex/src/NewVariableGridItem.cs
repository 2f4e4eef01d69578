/*
 * Builds a grid row for a variable, with a name cell, a value cell and a runtime cell. The
 * constructor creates three sub items, hooks name and value change handlers, adds value and
 * Runtime columns, and seeds the cells. A value edit rewrites the cell, raises ValueChanged and,
 * when runtime control is on, VerifyRequested; renames raise NameChanged. RuntimeControl and
 * OnRuntimeCellChanged keep the runtime flag in step with the third cell, and the cell handler
 * requests verification on each actual flip.
 */
using System;
using System.Windows.Forms;
using EvviNex;
using Microsoft.Win32;
using CommonTools;
using BaseDataTypes;
using WeldeLin.CustomGrid;

namespace EvviNex
{
	/// <summary>
	/// Grid item for a variable with a value and a runtime flag.
	/// </summary>
	public class NewVariableGridItem : MyDataGridItem
	{
		private string name;
		/// <summary>
		/// Runtime control flag; it decides whether value edits also request verification.
		/// </summary>
		private bool runtime;

		/// <summary>
		/// Backing delegates for the four events, each null until a handler is added.
		/// </summary>
		private EventHandler valueChanged;
		private NameChangeHandler nameChanged;
		private EventHandler runtimeControlChanged;
		private EventHandler verifyRequested;

		/// <summary>
		/// Constructor
		/// </summary>
		public NewVariableGridItem(Control owner, string name, double val) : base(owner, name, 0)
		{
			MenuItem mi;
			UltraGridColumn column;

			subitems = new GridSubItem[3];
			this.name = name;
			// The name cell starts with a placeholder; the real name is written through the
			// indexer below.
			subitems[0] = new GridSubItem(this, "runtvar");
			subitems[1] = new GridSubItem(this, "");
			subitems[2] = new GridSubItem(this, "");
			subitems[0].ValueChanged += new EventHandler(this.OnNameCellChanged);
			// Only the name and value cells get change handlers here.
			subitems[1].ValueChanged += new EventHandler(this.OnValueCellChanged);

			column = new UltraGridColumn(0, "value");
			AddColumn(column);
			column = new UltraGridColumn(1, "Runtime");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);

			this[0] = this.name;
			// The value appears between '#' markers, e.g. 2.5 gives '#2.5#'.
			this[1] = string.Concat("#", val, "#");
            // The Runtime cell starts false, matching the default of the runtime field.
            this["Runtime"] = false;

			this.ContextMenu = new ContextMenu();
			this.ContextMenu.RightToLeft = RightToLeft.Yes;
			mi = new MenuItem("Properties");
			this.ContextMenu.MenuItems.Add(mi);
		}

		/************************************************************
		 *  OnMouseDown
		 ***********************************************************/
		private void OnItemMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		public event EventHandler ValueChanged
		{
			add
			{
				this.valueChanged = (EventHandler)System.Delegate.Combine(this.valueChanged, value);
			}
			remove
			{
				this.valueChanged = (EventHandler)System.Delegate.Remove(this.valueChanged, value);
			}
		}
		protected virtual void OnValueChanged()
		{
			/*
			 * call the event handler
			 */
			if(this.valueChanged != null)
				this.valueChanged(this, EventArgs.Empty);
		}
		public event NameChangeHandler NameChanged
		{
			add
			{
				this.nameChanged = (NameChangeHandler)System.Delegate.Combine(this.nameChanged, value);
			}
			remove
			{
				this.nameChanged = (NameChangeHandler)System.Delegate.Remove(this.nameChanged, value);
			}
		}
		protected virtual void OnNameChanged(object sender, string oldname, string newname)
		{
			/*
			 * call the event handler
			 */
			if(this.nameChanged != null)
				this.nameChanged(sender, oldname, newname);
		}
		public event EventHandler RuntimeControlChanged
		{
			add
			{
				this.runtimeControlChanged = (EventHandler)System.Delegate.Combine(this.runtimeControlChanged, value);
			}
			remove
			{
				this.runtimeControlChanged = (EventHandler)System.Delegate.Remove(this.runtimeControlChanged, value);
			}
		}
		protected virtual void OnRuntimeControlChanged()
		{
			/*
			 * call the event handler
			 */
			if(this.runtimeControlChanged != null)
				this.runtimeControlChanged(this, EventArgs.Empty);
		}
		public event EventHandler VerifyRequested
		{
			add
			{
				this.verifyRequested = (EventHandler)System.Delegate.Combine(this.verifyRequested, value);
			}
			remove
			{
				this.verifyRequested = (EventHandler)System.Delegate.Remove(this.verifyRequested, value);
			}
		}
		protected virtual void OnVerifyRequested()
		{
			/*
			 * call the event handler
			 */
			if(this.verifyRequested != null)
				this.verifyRequested(this, EventArgs.Empty);
		}

		private void OnNameCellChanged(object sender, EventArgs e)
		{
            // The new name is assigned inside the argument list, after name has already been read
            // as oldname. Handlers therefore get the old and new names, and the field is already
            // updated when they run.
            if (((GridSubItem)sender).Value != name)
                OnNameChanged(this, name, name = (string)((GridSubItem)sender).Value);
            else
                name = (string)((GridSubItem)sender).Value;
		}

		private void OnValueCellChanged(object sender, EventArgs e)
		{
            ((GridSubItem)sender).Value = String.Format("#{0:F}#", (string)((GridSubItem)sender).Value);
            // ValueChanged is raised first; verification is requested afterwards, and only under
            // runtime control.
            OnValueChanged();
			
			/*
			 * request verification if runtime control is set
			 */
			if(runtime == true)
				OnVerifyRequested();
		}
        /// <summary>
        /// Value
        /// </summary>
        public double Value
        {
            get
            {
                Single val;
                GridSubItem val_item = SubItems[1];
                // Parses the value cell's Content as float and widens it; unparsable text gives 0.
                if (Single.TryParse((string)val_item.Content, out val))
                    return val;
                return 0;
            }
        }
        /// <summary>
        /// Property name
        /// </summary>
        public string ParameterName
        {
            get
            {
                return name;
            }
        }
        /// <summary>
        /// RuntimeControl
        /// </summary>
        public bool RuntimeControl
        {
            set
            {
                runtime = value;

                // Writes the flag into sub item 2 and raises RuntimeControlChanged, even when the
                // value did not change.
                SubItems[2].Value = runtime;

                OnRuntimeControlChanged();
            }
            get
            {
                return runtime;
            }
        }

		private void OnRuntimeCellChanged(object sender, EventArgs e)
		{
            GridSubItem subitem = (GridSubItem)sender;

            // Copies Content into Value, then compares it with the field. Only a real flip raises
            // VerifyRequested, and it does so before runtime is updated, so handlers still see the
            // old RuntimeControl.
            subitem.Value = subitem.Content;
            // remove from runtime_controls
            if ((bool)subitem.Value == false)
            {
                if (runtime == true)
                {
                    OnVerifyRequested();
                    runtime = false;
                }
            }
            else if ((bool)subitem.Value == true)
            {
                if (runtime == false)
                {
                    OnVerifyRequested();
                    runtime = true;
                }
            }
		}
    }
}
