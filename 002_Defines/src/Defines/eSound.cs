/*
 * Names the two battle mission result sounds: success and fail.
 */
namespace Defines
{
	public enum eSound
	{
		BATTLE_MISSION_SUCCESS,
		BATTLE_MISSION_FAIL,
	}
}
