namespace Defines
{
	/// <summary>
	/// Top genres from 1, as E_TOP_GENRE.
	/// </summary>
	public enum E_UNIT_GENRE_TOP
	{
		TOP_STRARKER = 1,
		TOP_DEALLER = 2,
	}
}
