/*
 * Separator characters for the text forms of the key structs. UIKey reuses the cell, stack and
 * repeat tags, so each kind of part has one character across all keys, and changing one constant
 * changes UIKey too.
 */
namespace Analog.Data
{
    // Tags that separate the parts of a key in its text form.
    public partial struct CellKey
    {
        internal const char cellTag = '/';
    }

    public partial struct StackKey
    {
        internal const char stackTag = ':';
    }

    public partial struct RepeatKey
    {
        internal const char repeatTag = '#';
    }

    public partial struct UIFirstKey
    {
        internal const char uiTag = '>';
    }

    public partial struct UIKey
    {
        /// <summary>
        /// Project and library tags exist only on UIKey.
        /// </summary>
        internal const char projectTag = '$';
        internal const char libraryTag = '&';
        internal const char cellTag = CellKey.cellTag;
        internal const char stackTag = StackKey.stackTag;
        internal const char repeatTag = RepeatKey.repeatTag;
    }
}
