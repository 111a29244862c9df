namespace Defines
{
	public enum E_ITEM_EFFECT_TYPE
	{
		VALUE,
		PERCENT,
		CHANGE_ITEM,
	}
}
