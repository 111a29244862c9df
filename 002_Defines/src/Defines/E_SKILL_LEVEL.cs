namespace Defines
{
	/// <summary>
	/// STUnitData.GetSkillLevel gives 0, 1 or 2.
	/// </summary>
	public enum E_SKILL_LEVEL
	{
		LOW,
		MID,
		HIGH,
	}
}
