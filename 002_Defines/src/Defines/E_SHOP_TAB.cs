/*
 * Six shop tabs numbered 0 to 5, TAMAHAGANE first.
 */
namespace Defines
{
	public enum E_SHOP_TAB
	{
		TAMAHAGANE,
		EVENT_BUFF,
		GATYA_BONUS,
		ITEM,
		EVENT_POINT,
		PREMIUM_ACCOUNT,
	}
}
