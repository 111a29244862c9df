/*
 * Four sound ids, 0 to 3; the names differ from E_Dev1_Sound.
 */
namespace Defines
{
	public enum E_Dev2_Sound
	{
		ITEM_SHUTTER_UP_EFFECT1,
		ITEM_SHUTTER_UP_EFFECT3,
		SE_NANAKA_PARSE11,
		SE_NANAKA_PARSE13,
	}
}
