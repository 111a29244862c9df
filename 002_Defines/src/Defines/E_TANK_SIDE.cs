namespace Defines
{
	/// <summary>
	/// Bit flags (BattleTankManager tests sides with a bit and). BATTLE, the side the player attacks, carries the ENEMY bit.
	/// </summary>
	[System.Flags]
	public enum E_TANK_SIDE
	{
		PLAYER = 1,
		ENEMY = 2,
		PREVIEW = 4,
		BATTLE = 8 | ENEMY,
	}
}
