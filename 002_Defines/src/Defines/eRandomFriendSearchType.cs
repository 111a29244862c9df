namespace Defines
{
	/// <summary>
	/// Bit flags: SRandomFriendTeam ORs the checked rows into one weapon mask.
	/// </summary>
	[System.Flags]
	public enum eRandomFriendSearchType
	{
		eMelee = 1 << 0,
		eShotGun = 1 << 1,
		eHandgun = 1 << 2,
		eMachineGun = 1 << 3,
		eBuster = 1 << 4,
		eRocket = 1 << 5,
		eMisile = 1 << 6,
		eSniper = 1 << 7,
		eSearchType = 1 << 8,
		eSupportType = 1 << 9,
	}
}
