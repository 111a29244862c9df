/*
 * Four sound ids from DEV_EFFECT3 (0) to DEV2_EFFECT3 (3).
 */
namespace Defines
{
	public enum E_Dev_Sound
	{
		DEV_EFFECT3,
		DEV_EFFECT4,
		DEV2_EFFECT1,
		DEV2_EFFECT3,
	}
}
