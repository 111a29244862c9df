namespace Defines
{
	/// <summary>
	/// A team type (iTeamType); MYTEAM has the value of E_TEAM_TYPE.OWN.
	/// </summary>
	public enum E_RENTAL_TYPE
	{
		MYTEAM = 0,
	}
}
