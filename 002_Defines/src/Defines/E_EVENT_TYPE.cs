namespace Defines
{
	/// <summary>
	/// A daily mission's genre (DailyMissionData.Genre, UnlockSetting.Genre): 1 daily, 2 fever.
	/// </summary>
	public enum E_EVENT_TYPE
	{
		eDaily = 1,
		eEventFever = 2,
	}
}
