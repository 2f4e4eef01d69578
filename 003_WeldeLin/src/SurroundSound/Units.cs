namespace WeldeLin.SurroundSound
{
	/// <summary>
	/// Units of the room dimensions; stored as Int16 when a Dimensions object is serialized.
	/// </summary>
	public enum Units : short
	{
		Meters,
		Feet,
		Inches
	}
}
