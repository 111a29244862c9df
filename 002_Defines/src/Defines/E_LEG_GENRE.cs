namespace Defines
{
	/// <summary>
	/// Leg genres from 1 (the sort filter bit of genre g is 1 << (g - 1)).
	/// </summary>
	public enum E_LEG_GENRE
	{
		CATERPILLER = 1,
		HOVER,
		LEG4,
		LEG2,
		INVERSE,
	}
}
