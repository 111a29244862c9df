namespace Defines
{
	/// <summary>
	/// Three objectives per mission; CheckMissionState sums one rank per objective.
	/// </summary>
	public enum BaseMissionObjective
	{
		MAX = 3,
	}
}
