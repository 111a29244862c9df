namespace Defines
{
	/// <summary>
	/// Filter bits: evolution step s (rarity % 10, 0 to 3) is bit 1 << s.
	/// </summary>
	[System.Flags]
	public enum E_SORT_UNIT_RARITY_EVOLUTION
	{
		ALL = 0x0F,
	}
}
