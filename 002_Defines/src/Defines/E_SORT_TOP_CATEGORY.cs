namespace Defines
{
	/// <summary>
	/// Filter bits: top genre g is bit 1 << (g - 1); ALL has the five genres.
	/// </summary>
	[System.Flags]
	public enum E_SORT_TOP_CATEGORY
	{
		ALL = 0x1F,
	}
}
