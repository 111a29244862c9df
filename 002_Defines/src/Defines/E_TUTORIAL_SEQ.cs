namespace Defines
{
	/// <summary>
	/// The tutorial step stored in SharedData.iTutorialSequence: Sn is step n (SMission2 checks step 18 for S18). SEQ_CHECK_PARTS and SEQ_FLASH_TEAM are S20 and S22 as the organize screen knows them: it plays their guides (2011, 2012).
	/// </summary>
	public enum E_TUTORIAL_SEQ
	{
		S1_PROLOGUE_A = 1,
		S2_BATTLE_EP101 = 2,
		S3_CREDIT = 3,
		S4_PERSONALITY = 4,
		S5_GOTCHA = 5,
		S6_UNIT_DETAIL_PREFAB = 6,
		S7_PROLOGUE_B = 7,
		S9_DRAMA_VOICEROID = 9,
		S10_BASE_1_PREFAB2003 = 10,
		S11_MISSION_1_PREFAB2004 = 11,
		S12_SORTIE_1_PREFAB2005 = 12,
		S14_BASE_2_PREFAB2007 = 14,
		S16_SORTIE_EP108_PREFAB2009 = 16,
		S18_MISSION_AFTER_EP122_PREFAB2010 = 18,
		SEQ_CHECK_PARTS = 20,
		S20_ORGANIZE_1_PREFAB2011 = 20,
		SEQ_FLASH_TEAM = 22,
		S22_ORGANIZE_2_PREFAB2012 = 22,
		S23_FREE_1 = 23,
		S24_WORLDMAP_PREFAB2015 = 24,
		MAX = 25,
	}
}
