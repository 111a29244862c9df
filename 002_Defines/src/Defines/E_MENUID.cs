namespace Defines
{
	public enum E_MENUID
	{
		MENUID_Base,
		MENUID_Growth,
		MENUID_Quest,
		MENUID_Friend,
		MENUID_Organize,
		MENUID_PartsManage,
		MENUID_UnitManage,
		MENUID_Training,
		MENUID_Shop,
		MENUID_UnitRecruit,
		MENUID_Develop,
		MENUID_Config,
		MENUID_Gallery,
	}
}
