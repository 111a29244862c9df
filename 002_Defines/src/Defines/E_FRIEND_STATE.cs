namespace Defines
{
	/// <summary>
	/// A team state of a party (aiTeamStats), like E_TEAM_STATUS and E_TEAM_STAT.
	/// </summary>
	public enum E_FRIEND_STATE
	{
		NONE = 0,
	}
}
