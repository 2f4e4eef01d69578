/*
 * Defines the value types used as data keys and records. NameInt pairs a name with an int and can
 * be parsed out of a brace-delimited string. The key structs nest one inside another, from top
 * name to cell, stack, repeat and UI names, and each ToString joins its parent's text, a tag
 * separator and its own part. MemoryField holds a closed address range with write and read
 * counters and can absorb an adjacent or overlapping range. NodeInfo is a plain holder of a node,
 * its parents, keys and child items.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace Analog.Data
{
    #region NameInt
    /// <summary>
    /// Immutable pair of a name and an int. Ordering looks only at the name, while equality also
    /// needs the same number.
    /// </summary>
    public struct NameInt : IComparable, IFormattable
    {
        string _name;
        int _data;

        public NameInt(string name, int val)
        {
            _name = name;
            _data = val;
        }

        public string Name
        {
            get { return _name; }
        }

        public int Data
        {
            get { return _data; }
        }

        public string NameData
        {
            get { return _name + ":" + _data; }
        }

        /// <summary>
        /// Returns a copy of the struct itself.
        /// </summary>
        public NameInt This
        {
            get { return this; }
        }

        /// <summary>
        /// Compares by name alone, so ("a",1) and ("a",2) sort as equal even though Equals returns
        /// false for them. Passing anything other than a NameInt makes the cast throw.
        /// </summary>
        public int CompareTo(object nameInt)
        {
            return Name.CompareTo(((NameInt)nameInt).Name);
        }

        public static bool operator !=(NameInt a, NameInt b)
        {
            return !a.Equals(b);
        }

        public static bool operator ==(NameInt a, NameInt b)
        {
            return a.Equals(b);
        }

        public override bool Equals(object val)
        {
            if (val is NameInt)
            {
                NameInt nA = (NameInt)val;
                return nA._data == _data && nA._name == _name;
            }

            return false;
        }

        /// <summary>
        /// Sums the name hash and the number, so pairs that are equal under Equals always give the
        /// same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return _name.GetHashCode() + _data;
        }

        /// <summary>
        /// Ignores both the format and the provider and always returns the "name:data" form.
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            return NameData;
        }

        #region ConvertFromString
        /// _data print ulong, _name may exist, a source, "}}"
        /// if there is more then one _data then sourceOffset has to be correct.
        public static NameInt ConvertFromString(string source, int sourceOffset, int charDepth, ref int charToRemove)
        {
            // An empty source gives the default pair, with a null name and 0.
            if (source.Length == 0)
                return new NameInt();

            int start = source.IndexOf('}');
            // The name is taken from sourceOffset with a length of the first '}' index minus
            // charDepth. For example, "ab}}12x" with offset 0 and depth 0 gives "ab".
            string name = source.Substring(sourceOffset, start - charDepth);
            System.Text.StringBuilder sb = new System.Text.StringBuilder(19); // ulong.MaxValue = 18446744073709551615 (ulong - 19 char)

            // Digits are collected from just after the closing '}' characters and stop at the
            // first non-digit.
            while (start < source.Length && source[start] == '}') start++;
            // In the example, the scan starts at index 4 after skipping "}}", collects "12" and
            // stops at 'x'.
            for (; start < source.Length; start++)
            {
                if (char.IsDigit(source, start))
                    sb.Append(source[start]);
                else
                    break;
            }

            if (sb.Length == 0) throw new ArgumentException("Can't find ulong in the source string");

            // Adds the digit count, the name length and six marker characters to the caller's
            // running total. For the example this is 2 + 6 + 2 = 10.
            charToRemove += sb.Length + 6 + name.Length; // {{num: }}string print

            NameInt nameInt;
            try
            {
                // Digits that exceed int range make int.Parse throw. The OverflowException is
                // rethrown with the whole source in its message and the original as the inner
                // exception.
                nameInt = new NameInt(name, int.Parse(sb.ToString()));
            }
            catch (OverflowException oe)
            {
                throw new OverflowException("The string is out of Int16 range, can't convert, " + source, oe);
            }

            return nameInt;
        }
        #endregion
    }
    #endregion

    #region DataKeys

    /// <summary>
    /// Root of the key chain: a name plus a flag that UIKey.ToString uses to choose the project or
    /// library prefix.
    /// </summary>
    public struct TopKey
    {
        /// <summary>
        /// The default value, with a null Name and FromProject false.
        /// </summary>
        public static TopKey Empty;
        public string Name;
        bool _fromProject;

        public TopKey(bool fromProject, string name)
        {
            Name = name;
            _fromProject = fromProject;
        }

        public override string ToString()
        {
            return Name;
        }

        public bool FromProject
        {
            get { return _fromProject; }
        }
    }

    public partial struct CellKey
    {
        public TopKey Top;
        public string CellName;

        /// <summary>
        /// Leaves Top at its default, so the key prints with a null top name.
        /// </summary>
        public CellKey(string cellName)
            : this()
        {
            CellName = cellName;
        }

        /// <summary>
        /// Chains TopKey.ToString, the cell tag and the cell name.
        /// </summary>
        public CellKey(TopKey top, string cellName)
        {
            Top = top;
            CellName = cellName;
        }

        public CellKey(bool fromProject, string projectName, string cellName)
        {
            Top = new TopKey(fromProject, projectName);
            CellName = cellName;
        }

        public override string ToString()
        {
            return Top.ToString() + cellTag + CellName;
        }
    }
    public partial struct StackKey
    {
        public CellKey Cell;
        public int StackNum;

        /// <summary>
        /// StackNum stays 0 when only the cell is given.
        /// </summary>
        public StackKey(CellKey cell)
            : this()
        {
            Cell = cell;
        }

        public StackKey(CellKey cell, int stackNum)
        {
            Cell = cell;
            StackNum = stackNum;
        }

        public StackKey(bool fromProject, string projectName, string cellName, int stackNum)
        {
            Cell = new CellKey(fromProject, projectName, cellName);
            StackNum = stackNum;
        }

        public override string ToString()
        {
            return String.Format(Cell.ToString() + stackTag + StackNum.ToString());
        }
    }

    public partial struct RepeatKey
    {
        public StackKey Stack;
        public int RepeatNum;

        public RepeatKey(StackKey stack)
            : this()
        {
            Stack = stack;
        }

        public RepeatKey(StackKey stack, int repeatNum)
        {
            Stack = stack;
            RepeatNum = repeatNum;
        }

        /// <summary>
        /// Builds the stack from the cell alone, so StackNum is 0.
        /// </summary>
        public RepeatKey(CellKey cell, int repeatNum)
        {
            RepeatNum = repeatNum;
            Stack = new StackKey(cell);
        }

        public RepeatKey(bool fromProject, string projectName, string cellName, int stackNum, int repeatNum)
        {
            Stack = new StackKey(fromProject, projectName, cellName, stackNum);
            RepeatNum = repeatNum;
        }

        public override string ToString()
        {
            return String.Format(Stack.ToString() + repeatTag + RepeatNum.ToString());
        }
    }

    public partial struct UIFirstKey
    {
        public RepeatKey Repeat;
        public string UIName;

        public UIFirstKey(RepeatKey repeat, string uiName)
        {
            Repeat = repeat;
            UIName = uiName;
        }

        /// <summary>
        /// The repeat is built from the stack alone, so RepeatNum is 0.
        /// </summary>
        public UIFirstKey(StackKey stack, string uiName)
        {
            Repeat = new RepeatKey(stack);
            UIName = uiName;
        }

        public UIFirstKey(bool fromProject, string projectName, string cellName, int stackNum, int repeatNum, string uiName)
        {
            Repeat = new RepeatKey(fromProject, projectName, cellName, stackNum, repeatNum);
            UIName = uiName;
        }

        public override string ToString()
        {
            return String.Format(Repeat.ToString() + uiTag + UIName);
        }
    }

    public partial struct UIKey
    {
        public RepeatKey Repeat;
        public string[] UINames;

        public UIKey(RepeatKey repeat, params string[] uiNames)
        {
            Repeat = repeat;
            UINames = uiNames;
        }

        /// <summary>
        /// Only the Repeat part of the first key is kept. Its UIName is not added to UINames.
        /// </summary>
        public UIKey(UIFirstKey uiFirstKey, params string[] uiNames)
        {
            Repeat = uiFirstKey.Repeat;
            UINames = uiNames;
        }

        public UIKey(bool fromProject, string projectName, string cellName, int stackNum, int repeatNum, params string[] uiNames)
        {
            Repeat = new RepeatKey(fromProject, projectName, cellName, stackNum, repeatNum);
            UINames = uiNames;
        }

        /// <summary>
        /// Grows the array by one and stores the name in the new last slot. The struct copy on
        /// which it is called is the one changed.
        /// </summary>
        public void AddName(string name)
        {
            Array.Resize(ref UINames, UINames.Length + 1);
            UINames[UINames.Length - 1] = name;
        }

        public override string ToString()
        {
            // Prefix is the project tag when the top key came from a project, otherwise the
            // library tag.
            string fromProject = Repeat.Stack.Cell.Top.FromProject ? projectTag.ToString() : libraryTag.ToString();

            StringBuilder sb = new StringBuilder();
            // Each UI name is written after a '>'. For example, {"a","b"} becomes ">a>b".
            for (int i = 0; i < UINames.Length; i++)
            {
                sb.Append(">" + UINames[i]);
            }

            // Unlike the other keys, this text is built field by field so that it starts with the
            // project or library prefix.
            return fromProject + Repeat.Stack.Cell.Top.Name + cellTag +
                Repeat.Stack.Cell.CellName + stackTag + Repeat.Stack.StackNum +
                repeatTag + Repeat.RepeatNum + sb.ToString();
        }
    }

    /// <summary>
    /// Holds only the chain of UI names, with no cell or repeat part. Its text is the same
    /// '&gt;'-joined form that UIKey appends.
    /// </summary>
    public struct UniKey
    {
        public string[] UINames;

        public UniKey(params string[] uiNames)
        {
            UINames = uiNames;
        }

        public void AddName(string name)
        {
            Array.Resize(ref UINames, UINames.Length + 1);
            UINames[UINames.Length - 1] = name;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < UINames.Length; i++)
            {
                sb.Append(">" + UINames[i]);
            }

            return sb.ToString();
        }
    }
    #endregion

    #region MemoryField
    /// <summary>
    /// Closed address range [Start, Stop] with write and read counters. A negative counter marks
    /// the range as reserved for that direction.
    /// </summary>
    public struct MemoryField
    {
        uint _start;
        uint _stop;
        int _bytesWrite;
        int _bytesRead;
        uint _size;
        bool _isRam;
        public static MemoryField Empty;
        bool _isTest;

        public MemoryField(uint start, uint stop, int bytesWrite, int bytesRead)
        {
            _bytesWrite = bytesWrite;
            _bytesRead = bytesRead;

            // Bounds are ordered so that Start never exceeds Stop. For example, (0x20, 0x10) is
            // stored as 0x10..0x20 with a Size of 17.
            if (stop > start)        // normal
            {
                _start = start;
                _stop = stop;
            }
            else                    // from stop address up to 0xC0000x, reset to address 0xE00000
            {
                _start = stop;
                _stop = start;
            }

            _size = _stop - _start + 1;

            _isRam = false;
            _isTest = false;
            // Every constructor and Merge end with this check, so a range can never be built with
            // an invalid pair of counters.
            Checkfield();
        }

        public MemoryField(uint start, uint stop, int bytesWrite, int bytesRead, bool isRam)
        {
            _bytesWrite = bytesWrite;
            _bytesRead = bytesRead;

            if (stop > start)        // normal
            {
                _start = start;
                _stop = stop;
            }
            else                    // from stop address up to 0xC0000x, reset to address 0xE00000
            {
                _start = stop;
                _stop = start;
            }

            _size = _stop - _start + 1;
            _isRam = isRam;
            _isTest = false;
            Checkfield();
        }

        /// <summary>
        /// A one-address range, with Start equal to Stop and a Size of 1.
        /// </summary>
        public MemoryField(uint address, int bytesWrite, int bytesRead)
        {
            _bytesWrite = bytesWrite;
            _bytesRead = bytesRead;
            _start = address;
            _stop = address;
            _size = 1;
            _isRam = false;
            _isTest = false;
            Checkfield();
        }

        /// <summary>
        /// Zeroes both counters but leaves the bounds unchanged.
        /// </summary>
        public void Emptied()
        {
            _bytesRead = 0;
            _bytesWrite = 0;
        }

        public bool Merge(MemoryField field)
        {
            // Ranges are combined only when both fields agree on which counters are reserved
            // (negative).
            if ((field._bytesRead < 0 && _bytesRead >= 0) || (field._bytesRead >= 0 && _bytesRead < 0) ||
                (field._bytesWrite < 0 && _bytesWrite >= 0) || (field._bytesWrite >= 0 && _bytesWrite < 0))
                return false;

            // An identical range is not merged, so its counts are not added twice.
            if (field._start == _start && field._stop == _stop)
            {
                return false;
            }

            // Merges when the other range overlaps this one or touches it directly. For example,
            // this 10..20 with 21..25 meets the second test and becomes 10..25, Size 16.
            if (((field._start < _start) && (field._stop >= _start - 1)) ||
                ((field._start > _start) && (field._start <= _stop + 1) && (field._stop > _stop)) ||
                ((field._start >= _start) && (field._start <= _stop + 1) && (field._stop <= _stop)))
            {
                _start = _start < field._start ? _start : field._start;
                _stop = _stop > field._stop ? _stop : field._stop;
                _size = _stop - _start + 1;
                // The counters of both ranges are added to each other, so the merged field carries
                // the total traffic of both.
                _bytesWrite += field._bytesWrite;
                _bytesRead += field._bytesRead;
                Checkfield();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Throws when one counter is negative and the other is zero or negative. A reserved
        /// direction is allowed only while the other counter is positive.
        /// </summary>
        void Checkfield()
        {
            if ((_bytesWrite < 0 && _bytesRead < 0) || (_bytesWrite == 0 && _bytesRead < 0) || (_bytesWrite < 0 && _bytesRead == 0))
                throw new ArgumentException("Field(" + _start + ":" + _stop + ") can't be with two reserved counters(-1)," + _bytesWrite + "," + _bytesRead);
        }

        public uint Start
        {
            get { return _start; }
        }

        public uint Stop
        {
            get { return _stop; }
        }

        public uint Size
        {
            get { return _size; }
        }

        public int BytesWrite
        {
            get { return _bytesWrite; }
        }

        public int BytesRead
        {
            get { return _bytesRead; }
        }

        /// <summary>
        /// Returns Start plus the offset. The offset is not checked against Size.
        /// </summary>
        public uint this[int indexAddress]
        {
            get { return _start + (uint)indexAddress; }
        }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public bool Contain(uint address)
        {
            return _start <= address && _stop >= address;
        }

        public bool IsReadable
        {
            get { return _bytesRead > 0; }
        }

        public bool IsWritable
        {
            get { return _bytesWrite > 0; }
        }

        /// <summary>
        /// True when the sum of the two counters is positive, so a reserved -1 counter lowers the
        /// total.
        /// </summary>
        public bool IsNotEmpty
        {
            get { return _bytesRead + _bytesWrite > 0; }
        }

        public bool IsReserved
        {
            get { return _bytesRead < 0 || _bytesWrite < 0; }
        }

        public bool IsRam
        {
            get { return _isRam; }
        }

        public bool IsTest
        {
            get { return _isTest; }
            set { _isTest = value; }
        }

        /// <summary>
        /// Addresses are printed in lowercase hex, and negative counters are printed as "Reserved".
        /// </summary>
        public override string ToString()
        {
            return _start.ToString("x") + ":" + _stop.ToString("x") + "," +
                (_bytesWrite < 0 ? "Reserved" : ("writen(" + _bytesWrite + ")")) + "," +
                (_bytesRead < 0 ? "Reserved" : ("readen(" + _bytesRead + ")"));
        }
    }
    #endregion

    #region NodeInfo
    /// <summary>
    /// Mutable holder whose fields are typed as object. Callers cast the key, node and parents back
    /// to their own types.
    /// </summary>
    public class NodeInfo
    {
        /// <summary>
        /// A class field, so this is null until something assigns it.
        /// </summary>
        public static NodeInfo Empty;
        public ICollection Items;
        public object Node;
        public object[] Parents;
        public string Path;
        public object Key;
        public object TopKey;
        public bool Performed;

        public NodeInfo()
        {
        }

        /// <summary>
        /// Used by NavigatorBase: the node's key, the key of the top node, the node and its parents.
        /// </summary>
        public NodeInfo(object key, object topKey, object node, object[] parents)
        {
            Key = key;
            TopKey = topKey;
            Node = node;
            Parents = parents;
        }

        /// <summary>
        /// Items is set to null explicitly. Key, TopKey and Path also stay null.
        /// </summary>
        public NodeInfo(object[] parents, object node)
            : this()
        {
            Parents = parents;
            Node = node;
            Items = null;
        }

        public NodeInfo(object[] parents, object node, ICollection items)
            : this()
        {
            Parents = parents;
            Node = node;
            Items = items; ;
        }
    }
    #endregion
}
