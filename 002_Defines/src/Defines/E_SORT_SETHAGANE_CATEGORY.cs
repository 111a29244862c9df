namespace Defines
{
	/// <summary>
	/// Filter bits, one a toggle.
	/// </summary>
	[System.Flags]
	public enum E_SORT_SETHAGANE_CATEGORY
	{
		ONLY_PARTS = 1,
		ONLY_SETHAGANE = 2,
		ALL = ONLY_PARTS | ONLY_SETHAGANE,
	}
}
