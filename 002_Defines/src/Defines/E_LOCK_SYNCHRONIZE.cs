/*
 * A single lock synchronize point, GAME_START, with the value 0.
 */
namespace Defines
{
	public enum E_LOCK_SYNCHRONIZE
	{
		GAME_START,
	}
}
