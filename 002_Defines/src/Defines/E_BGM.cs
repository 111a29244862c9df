/*
 * A single background music id, MISSION_READY, with the value 0.
 */
namespace Defines
{
	public enum E_BGM
	{
		MISSION_READY,
	}
}
