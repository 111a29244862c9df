namespace Defines
{
	/// <summary>
	/// Search type bits (SPartsManage reads the low three bits; a POSITION part has 1 there).
	/// </summary>
	[System.Flags]
	public enum E_SORT_TOP_SEARCH
	{
		POSITION = 1,
		ALL = 0x07,
	}
}
