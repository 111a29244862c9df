namespace Defines
{
	/// <summary>
	/// Top genres from 1; the random friend search shows genre 4 for search and 5 for support tops.
	/// </summary>
	public enum E_TOP_GENRE
	{
		SEARCH = 4,
		SUPPORT = 5,
	}
}
