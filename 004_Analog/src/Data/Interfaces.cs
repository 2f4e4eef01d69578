using System;
using System.ComponentModel;
using System.Drawing;

namespace Analog.Data
{
    /// <summary>
    /// Binding for 3 stage logic output.
    /// Alarm or edge processor;
    /// </summary>
    public interface IDataColor
    {
        Color DataColor { get; }
    }

    /// <summary>
    /// Text source via IFormattable.
    /// </summary>
    public interface ITextSource : IFormattable
    {
        string GetName();
        /// <summary>
        /// The designer grid shows this name in parentheses, which keeps it at the top of an
        /// alphabetical listing.
        /// </summary>
        [ParenthesizePropertyName(true)]
        string Caption { get; set; }
        string DataString { get; set; }
        string DefaultFormat { get; set; }
    }

    /// <summary>
    /// Numeric data source via IComparable.
    /// </summary>
    public interface IDataSource : IComparable
    {
        bool PerformChange(object val, bool force, bool release);
        /// <summary>
        /// Kept apart from IComparable.CompareTo, which every data source must also provide.
        /// </summary>
        int CompareToData(object y);

        string Name { get; } // Native object name

        object Data { get; set; } // Source value holder
        bool ReleaseOnChange { get; set; } // UI dispatcher release needed
        RangeData Range { get; set; }

        object PresetValue { get; set; }
        bool Preset { get; set; }
        bool Freeze { get; set; }
        bool SuspendEvents { get; set; }
        Type GridControl { get; }
    }
}
