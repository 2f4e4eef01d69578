// Stand-in for the third-party diagram library Northwoods.Go: the three types that appear only
// as parameter types of overridden cell and chip methods. Not the real library.
using System;

namespace Northwoods.Go
{
	public class GoObject { }
	public class GoView { }
	public class GoInputEventArgs : EventArgs { }
}
