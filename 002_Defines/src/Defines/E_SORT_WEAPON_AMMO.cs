namespace Defines
{
	/// <summary>
	/// Filter bits: bullet type t is bit 1 << (t - 1); ALL has the three types.
	/// </summary>
	[System.Flags]
	public enum E_SORT_WEAPON_AMMO
	{
		ALL = 0x07,
	}
}
