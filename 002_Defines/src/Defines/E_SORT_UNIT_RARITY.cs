namespace Defines
{
	/// <summary>
	/// Filter bits: card grade n (rarity / 10) is bit 1 << (n - 1); ALL has the six grades.
	/// </summary>
	[System.Flags]
	public enum E_SORT_UNIT_RARITY
	{
		ALL = 0x3F,
	}
}
