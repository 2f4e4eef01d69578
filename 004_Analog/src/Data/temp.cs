/*
 * Declares an empty class whose only constructor takes no arguments and does nothing.
 */
using System.Runtime.CompilerServices;

namespace Analog.Data
{
    public class temp
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public temp()
        { 
        }
    }
}
