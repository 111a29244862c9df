using UnityEngine;

public partial class SkillPerk
{
	/// <summary>
	/// Runtime state of one triggered perk. The fields above fCurLife are its setup values, and the
	/// fields from fCurLife down change while it runs.
	/// </summary>
	public class SkillPerkEff
	{
		public int iSkillGroupID;
		public int iSkillSerial;
		public Tank ownerTank;
		public bool bNoLimits;
		public SkillData.Param skillData;
		public int iSkillPerkIndex;
		public float fLife;
		public int iValue1;
		public int iValue2;
		public int iValue3;
		public int iValue4;
		public float fTimeInterval;

		// 현재
		public int iUnitIndex = -1;		// 아군 이펙트 인덱스
		public int iEffectSlot = -1;	// 적군 이펙트 인덱스
		public int iSoundSlot = -1;		// 적군 사운드 인덱스

		public float fCurLife;
		public float fCurAge = 0f;
		public float fCurTimeInterval;

		public int iCurValue1;
		public int iCurValue2;
		public float fCurValue1;
		public float fCurValue2;
		public int iCurCount;

		/// <summary>
		/// This is an untyped holder, so whoever reads it must cast it back to the type that was
		/// stored.
		/// </summary>
		public object curTypeValue;
	}

	/// <summary>
	/// The numbering has gaps: there is no 7 and no 41. The numbers are explicit data values, so
	/// existing entries must not be renumbered.
	/// </summary>
	public enum eSkillPerk_When
	{
		None = 0,
		GetUnit = 1,	// none
		RideOn = 2,	// none

		BattleStart_Percentage = 3,
		BattleStart_Time_Percentage = 4,
		BattleEnd_Percentage = 5,	// none

		EnemyReinforcement = 6,		// none

		// 전투중
		Battling_time_Percentage = 8,
		Attack_Percentage = 9,
		Damaged_Value_Percentage = 10,
		Hitstoped_Percentage = 11,
		Broken_Percentage = 12,

		MyTankDestroyed_Percentage = 13,	// myside
		MySideTankExceptMyTankDestroyed_Percentage = 14,	// myside
		PlayerTankDestroyed_Percentage = 15,				// none
		FriendTankDestroyed_Percentage = 16,				// none
		GuestTankDestroyed_Percentage = 17,					// none
		FriendOrGuestTankDestroyed_Percentage = 18,			// none

		// MySide = myside
		MySideTankDestroyed_Percentage = 19,
		MyTankDestroyEnemyTank_Percentage = 20,
		MySideTankDestroyEnemy_Percentage = 21,
		EnemyTankDestroyed_Percentage = 22,					// none
		HP_Percentage_Up = 23,
		HP_Percentage_Down = 24,			// none
		Stop_ = 25,							// none
		Stop_Time_Percentage = 26,		// none
		Move_ = 27,							// none
		Move_Time_Percentage = 28,			// none
		NoExistMySideTankInMyTankSearchArea = 29,					// none :: deprecated
		NoExistMySideTankInMyTankSearchArea_Time_Percentage = 30,	// none :: deprecated
		OnlyMyTankAlive = 31,						// none
		OnlyMyTankAlive_Time_Percentage = 32,		// none

		UseSkill_Percentage = 33,					// none
		MapMaterial_Type_Percentage = 34,			// none

		UsingItem_Percentage = 35,

		MissionEventID_Value = 36,
		OnHP_Percentage_Down = 37,
		UsingSkill_From_BossSkill = 38,
		Time_Location = 39,
		Player_Friend_Guest_TankDestroyed = 40,	// none

		Episode_Type = 42,

		// Unit skill perks (SkillPerk.When.cs): when types 60 to 100 (SkillPerk.CapaAndEffects.cs, __isAbleToRemoveEff_By_Die).
		// No table gives their numbers: 60 to 92 follow the order of use, a guess.
		Instant = 60,
		Repeat = 61,
		HP_High = 62,
		HP_Low = 63,
		State_Stop = 64,
		State_Stop_Interval = 65,
		State_Move = 66,
		State_Move_Interval = 67,
		OutOfRange = 68,
		OutOfRange_Interval = 69,
		LastTank = 70,
		LastTank_Interval = 71,
		LastDefence = 72,
		MapType = 73,
		WhenMissionTypeIsObey = 74,
		WhenMissionTimeZoneIs = 75,
		When_EpisodeType_is_Defense_or_Battle = 76,
		Hit = 77,
		KillTarget_When_I_Dies = 78,
		KillTarget_When_My_TeamMate_Dies = 79,
		KillTarget_When_EpisodeBoss_Dies = 80,
		KillTarget_When_Guildmate_Dies = 81,
		KillTarget_When_Guest_Dies = 82,
		KillTarget_When_Friend_Any_Dies = 83,
		KillTarget_When_Companion = 84,
		Kill = 85,
		Kill_ByTeam = 86,
		Kill_Any = 87,
		KillTarget_When_I_or_MyTeamMate_Dies = 88,
		Reinforcement = 89,
		WhenMissionTypeIs = 90,
		WhenItemIs = 91,
		WhenBossSkillIs = 92,
	}

	public enum eSkillPerkEffectType
	{
		Const = 0,
		Temp,
	};

	/// <summary>
	/// Values up to Assigned_Tank are implicit and depend on their order. Inserting an entry
	/// anywhere before MyTank_AttackRangeOut_All shifts every later value.
	/// </summary>
	public enum eSkillPerk_Whom1
	{
		Null = -1,
		None = 0,

		MyTank,
		MyTank_Dist_MySide,					// 자신과 자신편 Distance
		MyTank_Dist_Enemy,					// 자신과 적 Distance

		MyTank_Dist,						// 자신과 모두 Distance :: deprecated

		ExceptSelf_MySide,					// MySide에서 자신 제외.

		// 스킬만
		PlayerTank,
		PlayerFriendGuestTank,
		FriendTank,
		GuestTank,
		FriendGuestTank,

		MyTank_SearchIn_MySide,
		MyTank_SearchOut_MySide,
		MyTank_SearchIn_Enemy,
		MyTank_SearchOut_Enemy,
		MyTank_SearchIn,

		Target,					// 공격 대상
		Target_Dist_Enemy,		// 공격 대상과 적
		Target_Dist_MySide,		// 공격 대상과 자신편
		Target_Dist,			// 공격 대상과 All :: deprecated
		AttackMyTank_Enemy,		// 자신을 공격하는적 :: deprecated
		AttackMyTank_N_Dist_Enemy,	// 자신을 공격하는 적에게서 n만큼 떨어진 적 :: deprecated

		SearchIn_Enemy,
		SearchOut_Enemy,

		Current_All_Enemy,

		All_Enemy,	// depricated

		Unit,		// Unit ID 로 찾기.

		WeaponLibID_Value,
		TopLibID_Value,
		LegLibID_Value,

		MyTank_AttackRangeIn_MySide,	// 공격사거리 안인 자신편
		MyTank_AttackRangeOut_MySide,	// 공격사거리 밖인 자신편
		MyTank_AttackRangeIn_Enemy,		// 공격사거리 안인 적
		MyTank_AttackRangeOut_Enemy,	// 공격사거리 밖인 적

		MyTank_AttackRangeIn_All,	// deprecated
		MyTank_AttackRangeOut_All,

		/// <summary>
		/// This is pinned to 37. The implicit entries just above must still end at 36, or two
		/// members will share a value.
		/// </summary>
		Assigned_Tank = 37,	// 조준 된 우리편 탱크
		MyTank_Target_Enemy_In_MaxLength_Width,	// 타격지점을 기준으로 n*n에 적

		MyTank_Range_TargetTank,	// :: deprecated

		MyTank_Dist_PlayerTank,	// 자신과 플레이어 Distance

		MyTank_FriendTank_GuestTank,

		AttackRange_Target_Range_DistRange,	// 적 보스전차, n*n	d*d

		Summoner_Tank,  // 소환을 사용했던 전차
		
		LegDir_Distance_Width, //다리 방향으로 n위치 면적:대상(적군)

		SkillOwner_SkillRangeIn, // 스킬이 적용되는 스킬시전자와 n에 있는 적군(팀개념 X)
	}

	/// <summary>
	/// The early members are implicit and depend on their order. Weapon_Size_S is pinned to 60, so
	/// the implicit run before it must stay below 60 to avoid duplicate values.
	/// </summary>
	public enum eSkillPerk_Whom2
	{
		Null = -1,
		None = 0,

		WeaponGenre_CLOSE,
		WeaponGenre_SHOT_GUN,
		WeaponGenre_HAND_GUN,
		WeaponGenre_ASSULT,
		WeaponGenre_BUSTER,
		WeaponGenre_ROCKET,
		WeaponGenre_MISSILE,
		WeaponGenre_SNIPER,

		TopGenre_HEAVY,
		TopGenre_LIGHT,
		TopGenre_SEARCH,
		TopGenre_TANK,

		Leg_Genre_INVERSE,
		Leg_Genre_LEG2,
		Leg_Genre_LEG4,
		Leg_Genre_CATERPILLER,

		Heavier,
		Lighter,

		// 적 탱크 종류
		EnemyType_TANK,		// 안씀 :: deprecated
		EnemyType_DOGFIGHT,
		EnemyType_ASSULT,	// 안씀
		EnemyType_SNIPER,	// 안씀
		EnemyType_SEARCH,	// 안씀
		EnemyType_SUPPORT,	// 안씀
		EnemyType_GUERRILLA,// 안씀
		EnemyType_BIO,		// 안씀

		Boss,
		NotBoss,
		EnemyTank,
		Object,

		// 파괴된 :: 아군
		Broken,
		Male,
		Female,
		UnitGroup2,
		CurHPRateMax,
		CurHPRateMin,
		Random,

		// 새로쓰고 있는 적 NPC 파트.
		EnemyNPC_Size_S,
		EnemyNPC_Size_M,
		EnemyNPC_Size_L,
		EnemyNPC_Size_LL,
		EnemyNPC_Size_XL,
		EnemyNPC_Size_SPL,

		Unit_Affiliation_1,
		Unit_Affiliation_2,
		Unit_Affiliation_3,
		Unit_Affiliation_4,
		Unit_Affiliation_5,
		Unit_Affiliation_6, // ATT 공용

		Owner_AttackRange_In,
		Owner_AttackRange_Out,
		Owner_SearchRange_In,
		Owner_SearchRange_Out,

		/// <summary>
		/// Numbering restarts explicitly here, and Weapon_Size_S through Leg_Size_L take 60 to 68.
		/// Order_MoveAttack is pinned to 69, right after them.
		/// </summary>
		Weapon_Size_S = 60,
		Weapon_Size_M,
		Weapon_Size_L,

		Top_Size_S,
		Top_Size_M,
		Top_Size_L,

		Leg_Size_S,
		Leg_Size_M,
		Leg_Size_L,

		/// <summary>
		/// The Order_ values here are distinct from the Order_ values in eSkillPerk_What, which
		/// have different numbers.
		/// </summary>
		Order_MoveAttack = 69,
		Order_StopAttack = 70,
		Order_Auto = 71,
		Order_NoneAttack = 72,

		/// <summary>
		/// Each Apply_WhatNNN matches the eSkillPerk_What entry with that number, for example 633
		/// NoSearch_To_Enemy and 801 Sleep.
		/// </summary>
		Apply_What633 = 73,
    Apply_What801 = 74,

    SearchRange_Min = 75,
    SearchRange_Max = 76,
    MaxHP_Min = 77,
    MaxHP_Max = 78,

		TopGenre_Support = 79,

		Leg_Genre_Hover = 80,

		Apply_What800 = 81,
    Apply_What802 = 82,

		AllParts_Size_S = 83
	}

	/// <summary>
	/// Values are not monotonic. AddCritical and AddReload are pinned to 42 and 43, then All_Capa
	/// goes back to 30, so every member after it follows from 30.
	/// </summary>
	public enum eSkillPerk_What
	{
		Null = -1,
		None = 0,

		Attack,
		MaxAttack,
		MinAttack,
		CriticalPercent,
		Critical,
		Accuracy,
		Accuracy_Moving,
		Reload,
		AttackRange,
		MaxAttackRange,
		MinAttackRange,
		DamageArea,
		Troubleproof,
		Weapon_Troubleproof,
		Top_Troubleproof,
		Leg_Troubleproof,
		Weight,
		MaxHp,
		Resist,
		SearchRange,
		ChangeSearchRange,
		Reduction,
		Accel,
		MaxSpeed,
		Radius,
		AddAttack_Percentage_Count,
		AddCriticalPercent_Percentage_Count,
		AddAccuracy_Percentage_Count,
		AddDamageArea_Percentage_Count,
		
		/// <summary>
		/// The implicit entries just above end at 28 (Attack starts at 1), so 29 is unused. 42 and
		/// 43 are placed apart from the sequence that resumes after All_Capa.
		/// </summary>
		AddCritical_Percentage_Count = 42,
		AddReload_Percentage_Count = 43,

		/// <summary>
		/// From here, Set_MinAttack_To_MaxAttack is 31 and Order_MoveAttack through Order_Auto are
		/// 32 to 35. Reload_Time_Percentage is pinned to 37, so 36 is unused.
		/// </summary>
		All_Capa = 30,

		Set_MinAttack_To_MaxAttack,

		Order_MoveAttack,
		Order_StopAttack,
		Order_NoneAttack,
		Order_Auto,

		Reload_Time_Percentage = 37,

		Episode_Time_1 = 38,
		Episode_Time_2 = 39,
		Episode_Time_3 = 40,
		Episode_Time_4 = 41,

		/// <summary>
		/// After 41, the next two values are pinned at 44 and 45, because 42 and 43 are already
		/// taken by the Add..._Percentage_Count entries above.
		/// </summary>
		SkillOwner_Moving_Percentage = 44,
		SkillOwner_Stopping_Percentage = 45,
		AddAttack_HPRate = 46,

		OnAttack_AddAttack_HPRate = 47,

		/// <summary>
		/// The implicit run continues from 47. This gives 48 and 49 here, then 50 to 56, up to
		/// SkillRange = 56.
		/// </summary>
		AddAttack_RangeIn_Enemy, // 추가10 :: 사거리 안에 있는 적수에 비례하여 n% :: Weapon_MinAttackRange_MinAttackRange
		AddAttack_RangeIn_MySide, // 추가10 :: 사거리 안에 있는 아군수에 비례하여 n% :: MyTank_AttackRangeIn_MySide

		Reload_Time_WeaponSize, // none Weapon_Size_S, Weapon_Size_M, Weapon_Size_L

		RealTime_Accuracy_Percentage,

		AddMaxHP_FillHP,	// 최대체력 증가 및 채움

		CommonAttackCount_Capa_Percentage,	// 기본 공격 횟수 비례하여. Capacity 만 :: 과소지
		CommonSkillAttackCount_Capa_Percentage,	// 스킬 공격 횟수 비례하여. Capacity 만 :: 과소지

		RealTime_CriticalPercent_Percentage,

		SkillRange, // 스킬 범위

		// 유닛 영역.
		Unit_Attack = 100,
		Unit_Accuracy,
		Unit_Reload,
		Unit_HP,
		Unit_SearchRange,
		Unit_Reduction,
		Unit_Accel,
		Unit_MaxSpeed,
		Unit_Radius,
		Unit_All,			// 위의 모든 모음.
		Unit_CriticalPercent,	// 크리티컬 확률

		// 부대 사기 게이지 변화
		Fill_MoraleGauge_Value = 200,
		MoraleGaugeFaster_Percentage,	// 참조안함 :: deprecated
		MoraleGaugeSlower_Percentage,	// 참조안함 :: deprecated
		ClearReward_Exp_Percentage,
		ClearReward_Fame_Percentage,
		ClearReward_Mtl_Percentage,
		ClearReward_ExpFameMtl_Percentage,	// 참조안함 :: deprecated, point, goldp 보상
		Max_MoraleGauge_Value = 209,	// 추가11 :: 최대 포인트 변경

		// 장착 아이템으로 인한 부대 사기 게이지 변화
		Item_Fill_MoraleGauge_Value = 220,
		Item_MoraleGaugeFaster_Percentage,
		Item_Max_MoraleGauge_Value = 222,

		// 체력 변화
		FillHP_Time_Percentage = 300,	// Time 초 동안 MaxHP % 치료
		FillHP_Time_Value = 301,	// Time 초 동안 Value 치료
		FillHP_Percentage = 302,	// State 일때만 hp를 치료
		FillHP_Value = 303,		// State 일때만 value 치료

		Rebirth_FillHP_Percentage = 304, // 추가03 :: 파괴되어도 다시 살아남

		Once_FillHP_Damage_Percentage = 305,	// 데미지를 % 만큼 흡수하여 체력회복 단 1회
		FillHP_Damage_Percentage = 306, // 데미지를 % 만큼 흡수하여 체력 회복 단 지속적 :: 추가02 :: 다른 스킬의 발동 조건이 될 경우 문제 소지가 될 수 있으므로 체력회복을 목표로 제작.

		// 상태 이상
		Release_Sleep = 350,	// 잠듬 해제 :: 추가05

		// 반사 및 회피
		// Reflex
		Once_NoDamage_ReflexDamage_Percentage_Time = 400,
		Once_ReflexDamage_Percentage_Time = 401,
		Once_NoDamage_ReflexDamage_Percentage_AttackerType = 402,
		Once_ReflexDamage_Percentage_AttackerType = 403,

		Once_Avoidance_Percentage = 408,	// 회피 확률 :: 추가08
		// Avoidance
		Avoidance_Percentage = 414,
		NoDamage_ReflexDamage_Percentage_Time = 410,
		ReflexDamage_Percentage_Time = 411,
		NoDamage_ReflexDamage_Percentage_AttackerType = 412,
		ReflexDamage_Percentage_AttackerType = 413,

		Count_All_Damage_To_Miss = 415,
		Count_Normal_Damage_To_Miss = 416,
		Count_Skill_Damage_To_Miss = 417,

		Once_Avoidance_Random_AttackerType = 418,
		Avoidance_Random_AttackerType = 419,
		ReflexDamage_Attack_Weight = 420,
		ReflexDamage_Attack_TopWeaponWeight = 421,

		// 데미지 영역
		Damage_Value_Count = 500,
		Damage_SelfAttackValuePercentage_Count,
		Damage_SelfHPValuePercentage_Count,
		Damage_AttackValuePercentage_Count,
		Damage_HPValuePercentage_Count,
		Damgae_CriticalPercentValuePercentage,	// 추가8 :: 치명타데미지 :: Capacity

		Damage_CurHP,
		LastDamage_Precentage_Count,
		LastDamage_Value_Count,

		Damage_HPPercentage_Time,	// 지속데미지 :: 추가6
		Damage_Value_Time,	// 지속데미지 :: Value
		Destroyed,	// 파괴 :: Value

		// DamageType에 의해서.
		Once_Damage_Percentage_Type = 513,
		Once_Damage_Value_Type,
		Once_Damage_Percentage_AttackerType,
		Once_Damage_Value_AttackerType,

		Damage_Percentage_Type,
		Damage_Value_Type,
		Damage_Percentage_AttackerType,
		Damage_Value_AttackerType,

		Damage_MyTankAttack_MyTankHPRate_Value,	// 추가: 자신의 탱크의 HP 비율에 의존하여 반사데미지.
		Damage_MyTankAttack_MyTankHPRateRev_Value,	// 추가: 자신의 탱크의 HP 비율에 의존하여 반사데미지. :: Rev.

		// Weapon 종류에 따른 데미지.
		Damage_MyTankAttack_Weapon_CLOSE = 523,
		Damage_MyTankAttack_Weapon_SHOT_GUN,
		Damage_MyTankAttack_Weapon_HAND_GUN,
		Damage_MyTankAttack_Weapon_ASSULT,
		Damage_MyTankAttack_Weapon_BUSTER,
		Damage_MyTankAttack_Weapon_ROCKET,
		Damage_MyTankAttack_Weapon_MISSILE,
		Damage_MyTankAttack_Weapon_SNIPER,

		// 치명타 현재체력에 비례하는 비율.
		Damgae_CriticalPercent_Weapon_CLOSE = 540,
		Damgae_CriticalPercent_Weapon_SHOT_GUN,
		Damgae_CriticalPercent_Weapon_HAND_GUN,
		Damgae_CriticalPercent_Weapon_ASSULT,
		Damgae_CriticalPercent_Weapon_BUSTER,
		Damgae_CriticalPercent_Weapon_ROCKET,
		Damgae_CriticalPercent_Weapon_MISSILE,
		Damgae_CriticalPercent_Weapon_SNIPER,

		Damage_Percentage_HPRate = 550, // 추가:6.04
		Damaged_Damage_Percentage_HPRate = 551, // 추가:6.04
		Damage_Interval_SkillOwner_Moving = 552,	// 주기적 이동거리 계산 데미지
		Damage_Attack_BrokenCount = 553,	// 합(유닛기본공격 성공 + 스킬공격 성공), 스폰 비파괴 갯수
		Damage_Count_InRange = 554,	// 스킬이 적용되는 범위안에 있는 탱크 갯수(Enemy)
		Damage_PlayerTank_Value = 555,	// 적용되는 플레이어 PlayerTank 가 n w=0f h=0f d=0f 범위 안에 있으면

		// 파츠 파괴 상태.
		Once_Broken_Percentage_PartsType = 600,		// 파츠가 파괴될 때 한번만.
		WhenBroken_Percentage_PartsType = 601,	// 파츠가 파괴되어 있을 때.
		CoolTime_Percentage = 602,	// 파츠 파괴 회복 시간에 대한 Percentage :: 스킬에만 적용되는 것만 참조함.
		Sliding_Percentage = 604,
		ShowTankCommandMap_Type_Time = 605,
		ShowFieldObjectCommandMap = 606,
		IgnoreHitstop_Percentage = 607,
		HitstopTime_Percentage = 608,

		BuffTime_Percentage = 611,
		DeBuffTime_Percentage = 612,

		AppearTank_Value_Time = 613,	// deprecated
		AppearObject_Value_Time = 614,	// deprecated

		OnAttacked_IgnoreHitstop_Percentage = 615,	// 피격당했을 때 n%로 히트스톱 면역됨.
		OnAttack_HitstopTime_Percentage = 616,	// 공격했을 때 상대한테 주는 히트스톱 시간.

		Broken_Percentage_PartsType = 617,	// 망가진 상태 유지시간동안 up
		RepairAll_Percentage = 618,
		RepairWeapon_Percentage = 619,
		RepairTop_Percentage = 620,
		RepairLeg_Percentage = 621,

		ChangeMovingAI_Type = 622,
		ChangeAttackAI_Type = 623,

		TargettingCaster = 624,	// 캐스팅 이펙트 타게팅 하기.

		SkillCoolTimeShorten_Percentage = 625,	// 자신 외의 스킬 중, 쿨타임이 진행중인 스킬의 남은 쿨타임에 대해 지속적으로 Percentage 감소함.
		SkillCoolTimeReset = 626,	// 자신을 제외한 모든 스킬의 쿨타임을 초기화함

		NonTarget = 627, // 적이 이펙트 밖에 있음. 평타공격.

		SkillPerkCutAndPaste = 628,	// 스킬퍼크의 데미지 계산식 인수부분을 대화형으로 치환하는 비법의 시발점

		Action_Type = 629,	// 액션 규정. 인덱스 규정된 ActionValueType 로 해서 true or false Apply_What 으로 구지 괄리화 하면서 규정 지으니 Value이다.

		Broken_But_CanUsing_Value = 630, // 파괴 되어도 갸능한 무기. 곱이지만 1 또는 2로 사용하기로함.

		Destroyed_But_CanUsing_Search = 631,	// 파괴되어도 사용 가능한 서치,
		BrokenTime_Percentage = 632,	// 부서진 시간에 대한 퍼센티지,
		NoSearch_To_Enemy = 633,	// 적에게 서치가 되지 않습니다. 다만 사정거리에 들어오면 공격합니다. [Apply_What633]

		What633_SkillCancel = 634,	// 633 이 적용되면 스킬을 사용할 수 없습니다.

		Order_NoSearch_To_Enemy = 635, // 오더 사용시 적에게 서치가 되지 않습니다. 다만 사정거리에 들어오면 공격합니다.

		Moving_SkillCancel = 640,	// 이동중이라면 스킬을 사용할 수 없습니다.
		AttackCount_SkillCancel,	// 공격 횟수가 규정값 이상이면 스킬을 사용할 수 없습니다.
		AttackActiveSkillCount_SkillCancel,	// 공격 횟수가 규정값 이상이면 스킬을 사용할 수 없습니다.	:: 기본공격 제외

		Moving_SkillCancel_DisappearTank = 643, // 이동중이라면 스킬을 사용할수 없고, 스킬시전대상 유닛이 소멸됨.

		ChangeBattleBGM = 650,
		OnDestroyEnemy_AppearTank = 651,
		AppearTank_OwnerCapa_Value_Time = 652,	// 소환물의 파티클 이펙트때문에 비주얼문제 생길경우 사용 (장판 Life time 끝나도 유닛이 살아있음)

		AppearObject_Value_Time_DecreaseHP = 653,

		OnAttacked_MyTank_Value_Damage_Percentage = 700, // 피격자에 따라 데미지 퍼센티지
		Onattack_MySide_Value_Damage_Percentage = 701, // 주기적 지역에 들어온 아군 공격자에 따라 데미지 퍼센티지
		PlayerTank_Value_Capa_Percentage = 702, // 장판의 Value 반경 밖에 PlayerTank 가 위치할 때, 퍼센티지만큼 Capacity 가 보너스
		PlayerTank_Value_FillHP_Percentage = 703, // 장판의 Value 반경 밖에 PlayerTank 가 위치할 때, 최대체력의% 만큼 체력 회복

		Onattack_MyTank_Value_Damage_Percentage = 704, // 사용자에 따라 데미지 퍼센티지
		PlayerTank_Value_MaxHPCapa_Percentage = 705, // 장판의 Value 반경 밖에 PlayerTank 가 위치할 때, 퍼센티지만큼 MaxHPCapa 가 보너스

		// 표식
		Marking = 800,	// 공격표식.
		Sleep = 801,	// 잠듬! Apply_What801
		Titai = 802,	// 도발! Apply_What802
	};

	/// <summary>
	/// These are single-bit flags, so values are combined with | and tested with &amp;. For
	/// example, 1 | 8 = 9 blocks both item use and movement.
	/// </summary>
	public enum eActionValueType
	{
		Item_NotUse = 1,	// (1 << 0)
		Skill_NotUse = 2,	// (1 << 1)
		Radius_NotUse = 4,	// (1 << 2)
		Move_NotUse = 8,	// (1 << 3)
		Attack_NotUse = 16,	// (1 << 4)
	};

	public enum eApplyWhatType
	{
		All = 0,
	};
}
