namespace Defines
{
	/// <summary>
	/// Indexes SharedData._asprMissionSwitchButton.
	/// </summary>
	public enum BaseMissionSwitch
	{
		SHOW_ALL,
		FAVORITE,
	}
}
