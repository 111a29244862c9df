namespace Defines
{
	/// <summary>
	/// Filter bits: weapon genre g is bit 1 << (g - 1); ALL has the eight genres.
	/// </summary>
	[System.Flags]
	public enum E_SORT_WEAPON_CATEGORY
	{
		ALL = 0xFF,
	}
}
