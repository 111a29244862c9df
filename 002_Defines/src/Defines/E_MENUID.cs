namespace Defines
{
	// The wheel menu's button ids: WheelMenu parses them out of the "menuNN" object names (the same tags
	// BaseRightWheel maps to scenes), 1 is the base button (TweenOut(1)).
	public enum E_MENUID
	{
		MENUID_Base = 1,
		MENUID_Growth = 11,
		MENUID_Quest = 12,
		MENUID_Friend = 14,
		MENUID_Organize = 21,
		MENUID_PartsManage = 22,
		MENUID_UnitManage = 23,
		MENUID_Training = 24,
		MENUID_Shop = 34,
		MENUID_UnitRecruit = 32,
		MENUID_Develop = 31,
		MENUID_Config = 41,
		MENUID_Gallery = 42,
	}
}
