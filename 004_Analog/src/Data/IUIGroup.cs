using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace Analog.Data
{
    // Any UI containers binding interface
    public interface IUIGroup
    {
        Control MainControl { get; set; }
        object Owner { get; set; } // Pointer to external owner;

        // Node Access
        ICollection GetItems();

        // Naming
        string GetName();
        string Name { get; }
        string Caption { get; set; }

        // Flow control
        bool Preset { get; set; }
        bool Freeze { get; set; }
        bool SuspendEvents { get; set; }
        bool SuspendChildEvents { get; set; }

        // List access
        int Count { get; }
        int FlatCount { get; }
        object this[int index] { get; }
        object this[string name] { get; }
        /// <summary>
        /// One name binds to the string indexer above; this one is reached with none, several
        /// names, or an array.
        /// </summary>
        object this[params string[] names] { get; }

        // Commands and modifiers
        bool PerformChange(bool onChild, bool force, bool release);

        // Content modification
        void Add(object ui); // Generic insert;
        void RemoveAt(int index); // Generic remove;
        void Remove(IUIData ui);
        /// <summary>
        /// A value that implements both IUIData and IUIGroup needs a cast here, or the call is
        /// ambiguous.
        /// </summary>
        void Remove(IUIGroup ui);

        // Get index of object
        int IndexOf(object val);
        IUIData[] GetFlatList();
    }
}
