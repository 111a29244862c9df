namespace Defines
{
	public enum E_SHOP_TAB_NewType
	{
		// The values are the shop table's iTabType ids: main tab times 100 plus the sub-tab (SShop opens 101, 203, 301).
		T1_TAMAHAGANE = 101,
		T1_TeamItem,
		T1_HaganeParts,
		T1_SPItem,
		T1_SPEffect,
		T2_TeamItem = 201,
		T2_TeamRecruit,
		T2_HaganeItem,
		T2_SPEffect,
		T2_Resource,
		T2_Battle,
		T3_Resource = 301,
		T3_Present,
	}
}
