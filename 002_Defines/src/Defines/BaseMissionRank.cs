namespace Defines
{
	/// <summary>
	/// Ranks from 1: SharedData indexes its stamps with rank - 1.
	/// </summary>
	public enum BaseMissionRank
	{
		D = 1,
		C,
		B,
		A,
		S,
	}
}
