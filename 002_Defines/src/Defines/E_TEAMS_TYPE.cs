namespace Defines
{
	/// <summary>
	/// The team index of a party, from 0.
	/// </summary>
	public enum E_TEAMS_TYPE
	{
		TEAM1,
		TEAM2,
		TEAM3,
	}
}
