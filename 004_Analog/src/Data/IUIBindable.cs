using System;
using System.Windows.Forms;

namespace Analog.Data
{
    /// <summary>
    /// Event data passed via UIBinding.
    /// </summary>
    public class BondEventArgs : EventArgs
    {
        UIBinding _bond;

        public BondEventArgs(UIBinding bond)
        {
            _bond = bond;
        }


        // Object bound during event
        public object ctrl { get { return _bond.Ctrl; } }
        // UI as menu selection
        public bool Menu { get { return _bond.Menu; } }
        // mouse cursor UI tooltip state;
        public bool Tips { get { return _bond.Tips; } }
        public string Name { get { return _bond.Name; } }
        public object DataSource { get { return _bond.DataSource; } }
    }


    /// <summary>
    /// Any bindable object UI interface;
    /// </summary>
    public interface IUIBindable
    {
        // Bonds of this object;
        UIBondList GetBonds();
        /// <summary>
        /// A call with no controls passes an empty array, never null; an explicit null argument
        /// arrives as a null array.
        /// </summary>
        void SuspendBind(bool sourceUpdate, bool ctrlUpdate, params object[] ctrls);
        void Unbind(params object[] ctrls); // Passed controls as target;
    }
}
