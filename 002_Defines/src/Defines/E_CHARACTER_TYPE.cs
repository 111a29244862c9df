namespace Defines
{
	/// <summary>
	/// Compared with a leg row's genre: HOVER has the value of E_LEG_GENRE.HOVER.
	/// </summary>
	public enum E_CHARACTER_TYPE
	{
		HOVER = 2,
	}
}
