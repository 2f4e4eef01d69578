namespace EvviNex
{
	/// <summary>
	/// Selects which internal port a trap register reads from.
	/// </summary>
	public enum TrapRegisterControlPort
	{
		Data,
		Coeff,
		MAC,
		AcuumFeedback
	}
}
