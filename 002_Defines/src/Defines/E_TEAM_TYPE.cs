namespace Defines
{
	public enum E_TEAM_TYPE
	{
		OWN,
		FRIEND,
		MUST_ATTEND_ALLY,
		TRAINING,
		RANDOM,
	}
}
