/*
 * Two mission scene types: ACT is 0, EPISODE is 1.
 */
namespace Defines
{
	public enum E_MISSION_SCENE_TYPE
	{
		ACT,
		EPISODE,
	}
}
