/*
 * Builds a grid row for one adjustable control: a name cell, four numeric cells for minimum,
 * maximum, step and value, and a Run column. The constructor fills five sub items with
 * placeholders and hooks change handlers on the name and value cells. It then adds the columns and
 * writes the starting numbers, wrapped in '#' markers, through the base indexer. An edit of the
 * value cell is parsed, and only numbers from 0 to 1 are stored back through Value and announced
 * through ValueChanged. The typed properties read and write the same cells by column name through
 * the base indexer.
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
	/// Grid item for a control with minimum, maximum, step and value.
	/// </summary>
    public class NewControlGridItem : MyDataGridItem
	{
		/// <summary>
		/// Current name. OnNameCellChanged compares it with the name cell's text, so the field and
		/// the cell are written only when the text really differs.
		/// </summary>
		private string name;

		/// <summary>
		/// Backing delegate for ValueChanged; it stays null until a handler is added.
		/// </summary>
		private EventHandler valueChanged;

		/// <summary>
		/// Property name
		/// </summary>
		public string ParameterName
		{
			set
            {
                name = value;
                // Replacing the name cell with a fresh sub item drops the handler attached in the
                // constructor, so the next line attaches it again; without that, edits in the new
                // cell would no longer update name.
                subitems[0] = new GridSubItem(this, name);
                subitems[0].ValueChanged += new EventHandler(this.OnNameCellChanged);
            }
			get { return name; }
		}
        /// <summary>
        /// Minimum
        /// </summary>
        public double Minimum
        {
            set
            {
                this["Minimum"] = value;
            }
            get 
            { 
                // Chooses the unboxing cast from the runtime type held in sub item 1. A double is
                // read as double, and any other value is read as float and widened.
                Type valueType = this.SubItems[1].Value.GetType();

                if (valueType == typeof(double))
                    return (double)this["Minimum"];
                else
                    return (float)this["Minimum"];
            }
        }
        /// <summary>
        /// Maximum
        /// </summary>
        public double Maximum
        {
            set
            {
                this["Maximum"] = value;
            }
            get 
            { 
                // Same type check as Minimum, made against sub item 2.
                Type valueType = this.SubItems[2].Value.GetType();

                if (valueType == typeof(double))
                    return (double)this["Maximum"];
                else
                    return (float)this["Maximum"];
            }
        }
        /// <summary>
        /// Step
        /// </summary>
        public double Step
        {
            set
            {
                this["Step"] = value;
            }
            get 
            { 
                // Same type check as Minimum, made against sub item 3.
                Type valueType = this.SubItems[3].Value.GetType();

                if (valueType == typeof(double))
                    return (double)this["Step"];
                else
                    return (float)this["Step"];
            }
        }
        /// <summary>
        /// Value
        /// </summary>
        public double Value
        {
            set
            {
                this["Value"] = value;
            }
            get 
            {
                // Same type check as Minimum, made against sub item 4, the cell whose edits
                // OnValueCellChanged validates.
                Type valueType = this.SubItems[4].Value.GetType();

                if (valueType == typeof(double))
                    return (double)this["Value"];
                else
                    return (float)this["Value"];
            }
        }

		/// <summary>
		/// Constructor
		/// </summary>
		public NewControlGridItem(Control owner, string name, double min, double max, double step, double val) : base(owner, name, 0)
		{
			MenuItem mi;
			UltraGridColumn column;

			/*
			 * The sub items:
			 * required order:
			 * - name
			 * - minimum
			 * - maximum
			 * - step
			 * - value
			 * - run
			*/
			subitems  = new GridSubItem[5];
            // The name cell starts as the name between '#' markers, e.g. 'gain' shows as '#gain#'.
            // The four numeric cells hold "0" until the indexer writes the real numbers below.
            subitems[0] = new GridSubItem(this, string.Concat("#", name, "#"));
			subitems[1] = new GridSubItem(this, "0");
			subitems[2] = new GridSubItem(this, "0");
			subitems[3] = new GridSubItem(this, "0");
			subitems[4] = new GridSubItem(this, "0");
			subitems[0].ValueChanged += new EventHandler(this.OnNameCellChanged);
			// Only the value cell gets a validating handler, so minimum, maximum and step edits
			// are not range checked by this class.
			subitems[4].ValueChanged += new EventHandler(this.OnValueCellChanged);

			// Stores the bare name, without the '#' markers used in the cell.
			this.name = name;

			/*
			 * The columns:
			 * - minimum
			 * - maximum
			 * - step
			 * - value
			 * - run
			*/
			column = new UltraGridColumn(0, "Minimum");
			AddColumn(column);
			column = new UltraGridColumn(1, "Maximum");
			AddColumn(column);
			column = new UltraGridColumn(2, "Step");
			AddColumn(column);
			column = new UltraGridColumn(3, "Value");
			AddColumn(column);

			column = new UltraGridColumn(4, "Run");
			AddColumn(column);

			// Numbers become text between '#' markers, formatted with the current culture; e.g. a
			// min of 0.5 becomes '#0.5#'.
			this[1] = string.Concat("#", min, "#");
			this[2] = string.Concat("#", max, "#");
			this[3] = string.Concat("#", step, "#");
			this[4] = string.Concat("#", val, "#");
			

			this.ContextMenu = new ContextMenu();
			this.ContextMenu.RightToLeft = RightToLeft.Yes;
			mi = new MenuItem("Properties");
			this.ContextMenu.MenuItems.Add(mi);
		}

		/************************************************************
		 * OnNameChanged
		 ***********************************************************/
		private void OnNameCellChanged(object sender, System.EventArgs e)
		{
			// Casts the sender to GridSubItem and compares its text with name. Only different text
			// updates both the field and cell 0, in one chained assignment.
			if((string)((GridSubItem)sender).Value != name)
				this[0] = name = (string)((GridSubItem)sender).Value;
		}

		/************************************************************
		 * OnValueChanged
		 ***********************************************************/
		private void OnValueCellChanged(object sender, System.EventArgs e)
		{
			// -1 marks "no valid value". A parsed -1 is outside the accepted range anyway, so it
			// cannot collide with a real value.
			double newValue = -1;
			double parsed;
			if(Double.TryParse((string)((GridSubItem)sender).Value, out parsed))
			{
				// Accepts 0 to 1 inclusive, and the upper bound is checked after narrowing to
				// float. For example, '0.5' passes while '1.2' and '-0.1' are dropped.
				if(parsed >= 0 && (float)parsed <= 1.0)
					newValue = parsed;
			}
			else
				newValue = -1;

			// Only a valid number is written through Value and announced. Rejected or unparsable
			// text writes nothing and raises no event.
			if(newValue != -1)
			{
				this.Value = newValue;
				OnValueChanged();
			}
		}

		/// <summary>
		/// The custom accessors combine and remove delegates on the private field, so that
		/// OnValueChanged can invoke the field directly.
		/// </summary>
		public event System.EventHandler ValueChanged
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
		/// <summary>
		/// Called after a valid value edit, passing this item as sender and empty args. Nothing
		/// happens when no handler is attached.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			/*
			 * call the event handler
			 */
			if(this.valueChanged != null)
				this.valueChanged(this, EventArgs.Empty);
		}
		/************************************************************
		 * Show/hide increase/decrease dialog
		 ***********************************************************/
		private void ToggleModifyDialog(object sender, System.EventArgs e)
		{
		}
	}
}
