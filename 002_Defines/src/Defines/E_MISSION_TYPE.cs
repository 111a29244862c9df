/*
 * One mission type, STORY, with the value 0.
 */
namespace Defines
{
	public enum E_MISSION_TYPE
	{
		STORY,
	}
}
