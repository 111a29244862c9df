namespace Defines
{
	/// <summary>
	/// Filter bits: rarity r is bit 1 << (r - 1); ALL has the six rarities.
	/// </summary>
	[System.Flags]
	public enum E_SORT_PARTS_RARITY
	{
		ALL = 0x3F,
	}
}
