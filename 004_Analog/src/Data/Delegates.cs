namespace Analog.Data
{
	/// <summary>
	/// Raised by UIBondList when a bond is added, removed or changed.
	/// </summary>
	public delegate void BondEventHandler(object sender, BondEventArgs e);

	/// <summary>
	/// Raised by UIGroup to tell its parents of a change in a child.
	/// </summary>
	public delegate void ListEventHandler(object sender, ListEventArgs e);
}
