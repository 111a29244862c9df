/// <summary>
/// A team state of a party (aiTeamStats); see Defines.E_FRIEND_STATE and Defines.E_TEAM_STATUS.
/// </summary>
public enum E_TEAM_STAT
{
	FIXED = 2,
}
