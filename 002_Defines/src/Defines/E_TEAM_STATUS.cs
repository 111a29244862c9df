namespace Defines
{
	/// <summary>
	/// A team state of a party (aiTeamStats); see E_FRIEND_STATE and E_TEAM_STAT.
	/// </summary>
	public enum E_TEAM_STATUS
	{
		TEAM_OPEN = 0,
	}
}
