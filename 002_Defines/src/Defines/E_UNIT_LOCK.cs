namespace Defines
{
	/// <summary>
	/// Indexes the lock sprites of CellRaidCharacter.
	/// </summary>
	public enum E_UNIT_LOCK
	{
		LOCKED,
		UNLOCKED,
		PARTNER,
	}
}
