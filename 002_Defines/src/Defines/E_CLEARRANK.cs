namespace Defines
{
	/// <summary>
	/// The clear rank score, ranked like BaseMissionRank.
	/// </summary>
	public enum E_CLEARRANK
	{
		D = 1,
		C,
		B,
		A,
		S,
	}
}
