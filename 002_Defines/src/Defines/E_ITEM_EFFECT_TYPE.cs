namespace Defines
{
	public enum E_ITEM_EFFECT_TYPE
	{
		// 0 is an item with no effect type (ItemByteData's eEffectType codes start at 1).
		VALUE = 1,
		PERCENT,
		CHANGE_ITEM,
	}
}
