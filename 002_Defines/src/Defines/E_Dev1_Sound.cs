/*
 * Four sound ids numbered 0 to 3 in declared order.
 */
namespace Defines
{
	public enum E_Dev1_Sound
	{
		ITEM_SHUTTER_UP_EFFECT3,
		ITEM_SHUTTER_UP_EFFECT4,
		SE_NANAKA_PARSE7,
		SE_NANAKA_PARSE9,
	}
}
