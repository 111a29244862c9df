namespace Defines
{
	/// <summary>
	/// Crew jobs from 1: SOrganize makes button i the job i + 1, crew tables leave column 0 unused.
	/// </summary>
	public enum E_UNIT_TYPE
	{
		NONE,
		COMMANDER,
		ATTACKER,
		DRIVER,
	}
}
