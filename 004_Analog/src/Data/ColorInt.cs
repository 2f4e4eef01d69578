/*
 * An immutable pair of a Color and an integer, both set once by the constructor and only readable
 * afterwards.
 */
using System.Drawing;

namespace Analog.Data
{
    public struct ColorInt
    {
        private Color _color;
        private int _data;

        public ColorInt(Color col, int val)
        {
            this._data = val;
            this._color = col;
        }

        public Color Col
        {
            get { return this._color; }
        }
        public int Data
        {
            get { return this._data; }
        }
    }
}
