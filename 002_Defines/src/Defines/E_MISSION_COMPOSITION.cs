namespace Defines
{
	/// <summary>
	/// The party type of the protocol; FriendCategoryList makes row i the value i + 1.
	/// </summary>
	public enum E_MISSION_COMPOSITION
	{
		eNone,
		eFriend_Daily,
		eFor_SubMission,
		eFor_Event,
		eFor_NewStoryMission,
		eFriend_SubMission,
		eFriend_NewStoryMission,
		eFor_AlreadyClearMission,
		eFriend_AlreadyClearMission,
		eFriend_Event,
		eFor_RaidMission,
		NONE = eNone,
	}
}
