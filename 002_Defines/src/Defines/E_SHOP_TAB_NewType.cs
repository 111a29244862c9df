namespace Defines
{
	public enum E_SHOP_TAB_NewType
	{
		T1_TAMAHAGANE,
		T1_TeamItem,
		T1_HaganeParts,
		T1_SPItem,
		T1_SPEffect,
		T2_TeamItem,
		T2_TeamRecruit,
		T2_HaganeItem,
		T2_SPEffect,
		T2_Resource,
		T2_Battle,
		T3_Resource,
		T3_Present,
	}
}
