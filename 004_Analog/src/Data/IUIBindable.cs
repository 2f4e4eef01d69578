using System;
using System.Windows.Forms;

namespace Analog.Data
{
    /// <summary>
    /// Event data passed via UIBinding.
    /// </summary>
    public class BondEventArgs : EventArgs
    {
        public BondEventArgs(UIBinding bond)
        {
        }


        // Object bound during event
        public object ctrl { get { return null; } }
        // UI as menu selection
        public bool Menu { get { return false; } }
        // mouse cursor UI tooltip state;
        public bool Tips { get { return false; } }
        public string Name { get { return null; } }
        public object DataSource { get { return null; } }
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
