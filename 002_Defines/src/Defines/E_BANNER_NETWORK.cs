/*
 * Two banner network kinds: INGAME_RAID is 0, EMERGENCY is 1.
 */
namespace Defines
{
	public enum E_BANNER_NETWORK
	{
		INGAME_RAID,
		EMERGENCY,
	}
}
