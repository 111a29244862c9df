namespace Defines
{
	/// <summary>
	/// Indexes SharedData._asprMissionCheck.
	/// </summary>
	public enum BaseMissionCheck
	{
		OFF,
		ON,
	}
}
