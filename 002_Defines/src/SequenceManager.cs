using ga.util;
using System.Collections.Generic;
using System.Linq;
using System;
using Defines;
using UnityEngine;

//! \brief 시퀀스를 담당하는 클래스
public partial class SequenceManager : Singleton<SequenceManager>
{
	//===================================================================
	//========================== Array & etc.. ===========================
	#region Array & etc..
	//! \brief 체크 변수
	protected bool _bIsEndDirectionTank;		//!< \brief 전체 탱크 시퀀스 종료 체크
	protected bool _bIsEndDirectionObject;		//!< \brief 전체 오브젝트 시퀀스 종료 체크
	#endregion
	//===================================================================
	//========================== public - Methods ===========================
	#region public - Methods

	//! \brief 미션 정보
	protected MissionType _curMissionType;		//!< \brief 현재 미션 종류
	protected int		  _curMissionDetailTextID;			//!< \brief 현재 미션 상세 텍스트 ID
	protected int		  _curMissionTextID;			//!< \brief 현재 미션 텍스트 ID
	protected int		  _curMissionValue;			//!< \brief 현재 미션 값
	
	//! \brief 종료되었는지
	public bool IsEndDirectionTank()
	{
		return _bIsEndDirectionTank;
	}
	//! \brief 종료되었는지
	public bool IsEndDirectionObject()
	{
		return _bIsEndDirectionObject;
	}
	
	//! \brief 현재 미션 상세 텍스트
	public string GetCurrentMissionDetailText()
	{
		string text = TextManager.Get(_curMissionDetailTextID, TextManager.E_TYPE.MISSION).strText;
		// Formatting with no arguments means the mission text may contain only escaped braces. A
		// placeholder such as {0} here makes string.Format throw.
		text = string.Format(text);
		
		return text;
	}
	//! \brief 현재 미션 텍스트
	public string GetCurrentMissionText()
	{
		string text = TextManager.Get(_curMissionTextID, TextManager.E_TYPE.MISSION).strText;
		// The mission value is slot {0} of the text. The step suffix is appended with no
		// separator, and it is empty for area and defense missions.
		text = string.Format(text, _curMissionValue);
		
		string step = string.Empty;
		
		switch (_curMissionType)
		{
		case MissionType.Enemy_Defeat:
			// The total is remaining plus defeated. For example, 3 defeated with 5 remaining shows
			// "3/8".
			step = string.Format("{0}/{1}", Singleton<GameManager>.instance.BattleData._iCurrentMissionStepEnemyDefeat, Singleton<GameManager>.instance.BattleData._iMissionEnemyCount + Singleton<GameManager>.instance.BattleData._iCurrentMissionStepEnemyDefeat);
			break;
		case MissionType.Goto_Area:
			break;
		case MissionType.Object_Defense:
			break;
		case MissionType.Object_Destroy:
			step = string.Format("{0}/{1}", Singleton<GameManager>.instance.BattleData._iCurrentMissionStepEnemyFieldObjectDefeat, _curMissionValue);
			break;
		case MissionType.Enemy_n_Destroy:
			step = string.Format("{0}/{1}", Singleton<GameManager>.instance.BattleData._iCurrentMissionStepEnemyDefeat, _curMissionValue);
			break;
		case MissionType.Boss_n_Destroy:
			// Boss missions count _iCurrentMissionEnemyDefeat, not the step counter the other
			// enemy missions use.
			step = string.Format("{0}/{1}", Singleton<GameManager>.instance.BattleData._iCurrentMissionEnemyDefeat, _curMissionValue);
			break;
		default:
			break;
		}
		
		return (text + step);
	}
	
	//! \brief 시퀀스 체크 리스트
	public List<ChartGroup> _listSequence = new List<ChartGroup>();
	
	//! \brief 예상 출격 전차 리스트
	public List<int> _listEstimateAppTank			= new List<int>();
	//! \brief 사건 번호
	public int _iAnnounceId = -1;
	
	//! \brief 시퀀스 차트 정보
	protected BattleFlowMgr _battleFlowMgr;				//!< \brief 배틀 진행 manager

	//! \brief 시퀀스 정보 담당 class
	public SequenceData _stSequenceData;				//!< \brief 시퀀스 정보

	
	//! \brief Counter 명령어에서 count 1을 count 일정 비율로 보내줄때 저장하는 리스트
	public List<Counter>	_listCounter	= new List<Counter>();
	
	
	//! \brief 지금 등장해있는 전차 arealog 리스트
	public List<CurrentAppId>	_listCurrentAppId	= new List<CurrentAppId>();
	
	//! \brief 트리거 영역 발견 class
	public TriggerArea	_stTrrigerArea;				//!< \brief 트리거 정보. 트리거 좌표, 트리거 범위 반경

	//! \brief 잠시후 전투에 돌입하게 되는 적 전차가 있는지
	public bool	_bSetEnemyNow;

	//! \brief 잠시 후 출격체크
	public float _fWaitDeltaTime;					//!< \brief 경과 시간 누적
	public float _fWaitDeltaTime_CM;				//!< \brief 경과 시간. 명령모드 중에도 체크

	//! \brief 최초 등장 시간
	public float	_fCurTimeCountDownUI;			//!< \brief ui 카운트 다운용

	//! \brief 보너스 적 탱크 관련
	protected List<Tank> _listReservedBonusEnemy1 = new List<Tank>();	//!< 전차 기반 보너스적 생성 예약 리스트
	protected List<FieldObject> _listReservedBonusEnemy2 = new List<FieldObject>();	//!< 오브젝트 기반 보너스적 생성 예약 리스트
	#endregion
	//===================================================================
	//========================== public - Methods ===========================
	#region public - Methods

	//! \brief 보너스 적 탱크 생성 예약 
	public void AddReserveBonusEnemy(Tank targetTank)
	{
		_listReservedBonusEnemy1.Add(targetTank);
	}

	//! \brief 보너스 적 탱크 생성 예약 
	public void AddReserveBonusEnemy(FieldObject targetFieldObject)
	{
		_listReservedBonusEnemy2.Add(targetFieldObject);
	}

	//! \brief 보너스 적 탱크 생성 실행
	public void Create_ReservedBonusEnemy()
	{
		// Both lists are emptied after spawning, so each reservation spawns at most once.
		int total_count = _listReservedBonusEnemy1.Count;

		for(int i = 0; i < total_count; ++i)
		{
			CreateBonusEnemy(_listReservedBonusEnemy1[i]);
		}
		_listReservedBonusEnemy1.Clear();

		total_count = _listReservedBonusEnemy2.Count;
		for(int i = 0; i < total_count; ++i)
		{
			CreateBonusEnemy(_listReservedBonusEnemy2[i]);
		}
		_listReservedBonusEnemy2.Clear();
	}
	#endregion
	//===================================================================
	//========================== protected - Methods ===========================
	#region protected - Methods
	//! \brief 지정한 차트를 그룹으로 한 시퀀스인지 체크
	//! \param _iChartGroupIndex 차트 인덱스
	protected bool __isContinueSettingChartGroup(int _iChartGroupIndex)
	{
		if(_stSequenceData == null)
			return false;
		
		if(_stSequenceData.ContinueChartBlockIndex != _iChartGroupIndex)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Skill-created tanks and objects get ids from 1000001 upward, which is the threshold
	/// IsSkillTank tests. ResetSequence does not reset these counters, so ids stay unique across
	/// sequences.
	/// </summary>
	protected int _iTankID_By_Skill = 1000001;		//!< 스킬을 통해 생성되는 탱크의 아이디
	protected int _iFieldObjectID_By_Skill = 1000001;	//!< 스킬을 통해 생성되는 자연물의 아이디

	//! \brief 대상 전차 주변에 보너스 적 탱크 생성
	//! \param targetTank 기준 전차
	protected void CreateBonusEnemy(Tank targetTank)
	{
		Vector2 vTerrainSize = SBattle._this.TerrainSize;
		float fRange = 20f;

		Vector3 vRandomPos = Vector3.zero;
		// Random.Range is given the larger bound first, and the result still falls within ±20 of
		// the base. The position is then clamped to half the terrain size on each side of the
		// origin, so a 200-wide terrain allows -100 to 100.
		vRandomPos.x = UnityEngine.Random.Range(targetTank.transform.position.x + fRange, targetTank.transform.position.x - fRange);
		vRandomPos.x = Mathf.Max(-vTerrainSize.x * 0.5f, vRandomPos.x);
		vRandomPos.x = Mathf.Min(vTerrainSize.x * 0.5f, vRandomPos.x);
		vRandomPos.z = UnityEngine.Random.Range(targetTank.transform.position.z + fRange, targetTank.transform.position.z - fRange);
		vRandomPos.z = Mathf.Max(-vTerrainSize.y * 0.5f, vRandomPos.z);
		vRandomPos.z = Mathf.Min(vTerrainSize.y * 0.5f, vRandomPos.z);

		// 지면 위치를 찾지 못하면 기준 전차 위치에 생성
		Vector3 vCreatePos = targetTank.transform.position;
		// The sphere cast starts 1000 units above the random point and hits only the background
		// layer. If it misses, the bonus tank spawns on top of the base tank.
		if(!AppUtil.GetGroundPosition_By_SphereCast(vRandomPos + Vector3.up * 1000f, 3f, out vCreatePos, 1 << Define.LAYER_BG))
			vCreatePos = targetTank.transform.position;

		GameManager.BonusEnemyData stBonusEnemyData = Singleton<GameManager>.instance.GetBonusEnemyData(targetTank._iTankId);
		// Only a base id that has bonus data spawns anything. The new tank takes the base tank's
		// facing and does not count toward the mission.
		if(stBonusEnemyData != null)
			CreateTank(eCteateTankType.BonusEnemy_Tank, Defines.E_TANK_SIDE.ENEMY, stBonusEnemyData.iSerial, stBonusEnemyData.iEnemyDataID, vCreatePos, targetTank.transform.localRotation.eulerAngles, false, 0, 0);
	}

	//! \brief 대상 오브젝트 주변에 보너스 적 탱크 생성
	//! \param targetFieldObject 기준 오브젝트
	protected void CreateBonusEnemy(FieldObject targetFieldObject)
	{
		Vector2 vTerrainSize = SBattle._this.TerrainSize;
		float fRange = 20f;

		Vector3 vRandomPos = Vector3.zero;
		vRandomPos.x = UnityEngine.Random.Range(targetFieldObject.transform.position.x + fRange, targetFieldObject.transform.position.x - fRange);
		vRandomPos.x = Mathf.Max(-vTerrainSize.x * 0.5f, vRandomPos.x);
		vRandomPos.x = Mathf.Min(vTerrainSize.x * 0.5f, vRandomPos.x);
		vRandomPos.z = UnityEngine.Random.Range(targetFieldObject.transform.position.z + fRange, targetFieldObject.transform.position.z - fRange);
		vRandomPos.z = Mathf.Max(-vTerrainSize.y * 0.5f, vRandomPos.z);
		vRandomPos.z = Mathf.Min(vTerrainSize.y * 0.5f, vRandomPos.z);

		// 지면 위치를 찾지 못하면 기준 오브젝트 위치에 생성
		Vector3 vCreatePos = targetFieldObject.transform.position;
		if(!AppUtil.GetGroundPosition_By_SphereCast(vRandomPos + Vector3.up * 1000f, 3f, out vCreatePos, 1 << Define.LAYER_BG))
			vCreatePos = targetFieldObject.transform.position;

		GameManager.BonusEnemyData stBonusEnemyData = Singleton<GameManager>.instance.GetBonusEnemyData(targetFieldObject._iFieldObjectId);
		if(stBonusEnemyData != null)
			CreateTank(eCteateTankType.BonusEnemy_Tank, Defines.E_TANK_SIDE.ENEMY, stBonusEnemyData.iSerial, stBonusEnemyData.iEnemyDataID, vCreatePos, targetFieldObject.transform.localRotation.eulerAngles, false, 0, 0);
	}
	#endregion
	//===================================================================
	//========================== static - Methods ===========================
	#region static - Methods
	//! \brief 스킬 탱크인지 확인
	public bool IsSkillTank(int iTankID)
	{
		// Any id at or above the skill range start counts as a skill tank, whatever the id
		// actually belongs to.
		if(iTankID < 1000001)
			return false;
		
		return true;
	}
	#endregion
	//===================================================================
	//========================== static - member ===========================
	#region static - member
	protected bool _bIsPlayTutorial = true;			//!< \brief 튜토리얼 플레이 여부
	#endregion
	//===================================================================
	//========================== property ===========================
	#region property
	//! \brief 튜토리얼 플레이 여부
	public bool IsPlayTutorial
	{
		get { return _bIsPlayTutorial; }
		set { _bIsPlayTutorial = value; }
	}

	//---------------------------------------

	//! \brief 커맨드 맵 버튼 선택 여부
	public bool IsCommandMapBtnPush
	{
		get { return _bIsCommandMapBtnPush; }
		set { _bIsCommandMapBtnPush = value; }
	}
	protected bool _bIsCommandMapBtnPush;			//!< \brief 커맨드 맵 버튼 선택 여부
	//! \brief 커맨드 맵 버튼 감시 여부
	public bool CheckCommandMapBtnPush
	{
		get { return _bCheckCommandMapBtnPush; }
		set
		{
			// Turning watching off also clears the pressed flag, so a press left over from an
			// earlier watch is never reported.
			_bCheckCommandMapBtnPush = value;
			if(!_bCheckCommandMapBtnPush)
				_bIsCommandMapBtnPush = false;
		}
	}
	protected bool _bCheckCommandMapBtnPush;		//!< \brief 커맨드 맵 버튼 감시 여부

	//---------------------------------------

	//! \brief 아이템 버튼 선택 여부
	public bool IsItemBtnPush
	{
		get { return _bIsItemBtnPush; }
		set { _bIsItemBtnPush = value; }
	}
	protected bool _bIsItemBtnPush;					//!< \brief 아이템 버튼 선택 여부
	//! \brief 아이템 버튼 감시 여부
	public bool CheckItemBtnPush
	{
		get { return _bCheckItemBtnPush; }
		set
		{
			_bCheckItemBtnPush = value;
			if(!_bCheckItemBtnPush)
				_bIsItemBtnPush = false;
		}
	}
	protected bool _bCheckItemBtnPush;				//!< \brief 아이템 버튼 감시 여부

	//---------------------------------------

	//! \brief 오더 버튼 선택 여부
	public bool IsOrderBtnPush
	{
		get { return _bIsOrderBtnPush; }
		set { _bIsOrderBtnPush = value; }
	}
	protected bool _bIsOrderBtnPush;				//!< \brief 오더 버튼 선택 여부
	//! \brief 오더 버튼 감시 여부
	public bool CheckOrderBtnPush
	{
		get { return _bCheckOrderBtnPush; }
		set
		{
			_bCheckOrderBtnPush = value;
			if(!_bCheckOrderBtnPush)
				_bIsOrderBtnPush = false;
		}
	}
	protected bool _bCheckOrderBtnPush;				//!< \brief 오더 버튼 감시 여부

	//---------------------------------------

	//! \brief 스킬 버튼 선택 여부
	public bool IsSkillBtnPush
	{
		get { return _bIsSkillBtnPush; }
		set { _bIsSkillBtnPush = value; }
	}
	protected bool _bIsSkillBtnPush;				//!< \brief 스킬 버튼 선택 여부
	//! \brief 스킬 버튼 감시 여부
	public bool CheckSkillBtnPush
	{
		get { return _bCheckSkillBtnPush; }
		set
		{
			_bCheckSkillBtnPush = value;
			if(!_bCheckSkillBtnPush)
				_bIsSkillBtnPush = false;
		}
	}
	protected bool _bCheckSkillBtnPush;				//!< \brief 스킬 버튼 감시 여부

	//---------------------------------------

	//! \brief 보스 스킬 카운트다운 완료 선택 여부
	public bool IsStartBossSkillCountdown
	{
		get { return _bIsStartBossSkillCountdown; }
		set { _bIsStartBossSkillCountdown = value; }
	}
	protected bool _bIsStartBossSkillCountdown;		//!< \brief 보스 스킬 카운트다운 완료 선택 여부
	//! \brief 보스 스킬 카운트다운 완료 감시 여부
	public bool CheckStartBossSkillCountdown
	{
		get { return _bCheckStartBossSkillCountdown; }
		set
		{
			_bCheckStartBossSkillCountdown = value;
			if(!_bCheckStartBossSkillCountdown)
				_bIsStartBossSkillCountdown = false;
		}
	}
	protected bool _bCheckStartBossSkillCountdown;	//!< \brief 보스 스킬 카운트다운 완료 감시 여부

	//---------------------------------------

	//! \brief 경로 입력중 입력형 전차 선택 여부
	protected bool _bIsOnRouteInput = true;
	public bool IsOnRouteInput()
	{
		return _bIsOnRouteInput;
	}
	//! \brief 경로 입력 동작 취소 선택 여부
	public bool IsRouteInputCancel
	{
		get { return _bIsRouteInputCancel; }
		set { _bIsRouteInputCancel = value; }
	}
	protected bool _bIsRouteInputCancel;			//!< \brief 경로 입력 입력형 전차 경로 입력 동작 취소 선택 여부
	//! \brief 경로 입력 동작 취소 감시 여부
	public bool CheckRouteInputCancel
	{
		get { return _bCheckRouteInputCancel; }
		set
		{
			_bCheckRouteInputCancel = value;
			if(!_bCheckRouteInputCancel)
				_bIsRouteInputCancel = false;
		}
	}
	protected bool _bCheckRouteInputCancel;			//!< \brief 경로 입력 입력형의 전차 경로 입력 동작 취소 감시 여부
	
	//---------------------------------------

	//! \brief 해당 인덱스의 구간 skill 시작 감시 변수 저장
	//! param iSkillGroupID 구간 스킬 그룹 아이디
	//! param bIsCheck 체크 여부
	public void SetCheckAreaStartSkill(int iSkillGroupID, bool bIsCheck)
	{
		AreaStartSkillData stAreaStartSkillData = null;
		
		// The entry is created on first use. Later calls only change the watch flag. Turning the
		// watch off also clears the started flag.
		if(!_checkAreaStartSkillDataList.ContainsKey(iSkillGroupID))
		{
			stAreaStartSkillData = new AreaStartSkillData();
			
			_checkAreaStartSkillDataList.Add(iSkillGroupID, stAreaStartSkillData);
		}
		
		stAreaStartSkillData = _checkAreaStartSkillDataList[iSkillGroupID];
		
		stAreaStartSkillData.bCheckStartSkill = bIsCheck;
		
		if(!bIsCheck)
			stAreaStartSkillData.bIsStartSkill = false;
	}

	//! \brief 해당 인덱스의 구간 skill 시작 체크 변수 리턴
	//! param iSkillGroupID 구간 스킬 그룹 아이디
	public bool IsAreaStartSkill(int iSkillGroupID)
	{
		if(!_checkAreaStartSkillDataList.ContainsKey(iSkillGroupID))
			return false;
		
		return _checkAreaStartSkillDataList[iSkillGroupID].bIsStartSkill;
	}

	//! \brief 해당 인덱스의 구간 skill 체크 변수 true 적용
	//! param iSkillGroupID 구간 스킬 그룹 아이디
	public void SetAreaStartSkill(int iSkillGroupID)
	{
		// A start is recorded only while its group is being watched. Starts that happen before
		// SetCheckAreaStartSkill(id, true) are lost.
		if(_checkAreaStartSkillDataList.ContainsKey(iSkillGroupID)
			&& _checkAreaStartSkillDataList[iSkillGroupID].bCheckStartSkill)
		{
			_checkAreaStartSkillDataList[iSkillGroupID].bIsStartSkill = true;
		}
	}
	//! \brief 구간 스킬 시작 감시 데이터 클래스
	public class AreaStartSkillData
	{
		public bool bCheckStartSkill = false;		//!< \brief 구간 스킬 시작 감시 변수
		public bool bIsStartSkill = false;		//!< \brief 구간 스킬 시작 변수
	}
	public Dictionary<int, AreaStartSkillData> _checkAreaStartSkillDataList = new Dictionary<int, AreaStartSkillData>(); //!< \brief 구간 스킬 시작 변수들 리스트

	//---------------------------------------

	//! \brief 해당 아이템 사용 시 사용했는지 체크
	//! param iItemID 아이템 아이디
	//! param bIsCheck 체크 여부
	public void SetCheckUsedItem(int iItemID, bool bIsCheck)
	{
		UsedItemData stUsedItemData = null;

		if(!_checkUsedItemDataList.ContainsKey(iItemID))
		{
			stUsedItemData = new UsedItemData();

			_checkUsedItemDataList.Add(iItemID, stUsedItemData);
		}

		stUsedItemData = _checkUsedItemDataList[iItemID];

		stUsedItemData.bCheckUsedItem = bIsCheck;

		if(!bIsCheck)
			stUsedItemData.bIsUsedItem = false;
	}

	//! \brief 해당 아이템 사용 시 사용했는지 리턴
	//! param iItemID 아이템 아이디
	public bool IsUsedItem(int iItemID)
	{
		if(!_checkUsedItemDataList.ContainsKey(iItemID))
			return false;

		return _checkUsedItemDataList[iItemID].bIsUsedItem;
	}

	//! \brief 해당 아이템 사용시 체크 변수 true 적용
	//! param iItemID 아이템 아이디
	public void SetUsedItem(int iItemID)
	{
		// Item use counts only while that item is watched. An unwatched or unknown id is ignored.
		if(_checkUsedItemDataList.ContainsKey(iItemID) && _checkUsedItemDataList[iItemID].bCheckUsedItem)
			_checkUsedItemDataList[iItemID].bIsUsedItem = true;
	}

	//! \brief 아이템 사용 감시 데이터 클래스
	public class UsedItemData
	{
		public bool bCheckUsedItem = false;		//!< \brief 아이템 사용 감시 변수
		public bool bIsUsedItem = false;			//!< \brief 아이템 사용 변수
	}
	public Dictionary<int, UsedItemData> _checkUsedItemDataList = new Dictionary<int, UsedItemData>(); //!< \brief 아이템 사용 변수들 리스트

	//---------------------------------------
	
	//! \brief 해당 탱크 누적 데미지 초기화
	//! param iTankID 탱크 아이디
	public void ResetTankMaxDamage(int iTankID)
	{
		if(!_checkTankMaxDamage.ContainsKey(iTankID))
			return;
		
		_checkTankMaxDamage[iTankID].iTankMaxDamage = 0;
	}

	//! \brief 해당 탱크의 최대 누적 데미지 체크
	//! param iTankID 탱크 아이디
	//! param bIsCheck 체크 여부
	public void SetCheckMaxDamage(int iTankID, bool bIsCheck)
	{
		TankMaxDamage stTankMaxDamageTemp = null;

		if(!_checkTankMaxDamage.ContainsKey(iTankID))
		{
			stTankMaxDamageTemp = new TankMaxDamage();

			_checkTankMaxDamage.Add(iTankID, stTankMaxDamageTemp);
		}

		stTankMaxDamageTemp = _checkTankMaxDamage[iTankID];

		stTankMaxDamageTemp.bCheckTankMaxDamage = bIsCheck;

		if(!bIsCheck)
			stTankMaxDamageTemp.iTankMaxDamage = 0;
	}

	//! \brief 해당 탱크의 최대 누적 데미지가 지정 된 데미지 이상인지 확인
	//! param iTankID 탱크 아이디
	//! param iDamage 데미지
	public bool IsOverTankDamage(int iTankID, int iDamage)
	{
		if(!_checkTankMaxDamage.ContainsKey(iTankID))
			return false;

		// The comparison is inclusive, so a recorded 50 satisfies a threshold of 50.
		if(_checkTankMaxDamage[iTankID].iTankMaxDamage >= iDamage)
			return true;
		
		return false;
	}

	//! \brief 해당 탱크의 최대 누적 데미지 추가
	//! param tank 탱크
	//! param iDamage 데미지
	public void SetTankMaxDamage(Tank tank, int iDamage)
	{
		// Tanks with no positive max HP are never recorded.
		if(tank == null || tank._HP.GetMaxHP() <= 0)
			return;

		if(_checkTankMaxDamage.ContainsKey(tank._iTankId)
			&& _checkTankMaxDamage[tank._iTankId].bCheckTankMaxDamage)
		{
			// This keeps the largest single value passed, not a running sum. For example, hits of
			// 30 then 20 leave 30.
			_checkTankMaxDamage[tank._iTankId].iTankMaxDamage = Mathf.Max(iDamage, _checkTankMaxDamage[tank._iTankId].iTankMaxDamage);
		}
	}

	//! \brief 해당 탱크의 최대 누적 데미지 저장 클래스
	public class TankMaxDamage
	{
		public bool bCheckTankMaxDamage = false;		//!< \brief 최대 누적 데미지 감시 여부
		public int iTankMaxDamage = 0;	//!< \brief 최대 누적 데미지
	}
	//! \brief 해당 탱크의 최대 누적 데미지 저장 리스트
	public Dictionary<int, TankMaxDamage> _checkTankMaxDamage = new Dictionary<int, TankMaxDamage>();
	#endregion
	//===================================================================
	//========================== functions - public ===========================
	#region functions - public

	//! \brief 전차를 지정 위치로 순간 이동
	//! \param tank 이동할 전차
	//! \param vPos 이동 위치
	//! \param vRot 이동 후 회전값
	public void SetTankWarp(Tank tank, Vector3 vPos, Vector3 vRot)
	{
		// The rigidbody and transform rotations are zeroed before the new local rotation is
		// applied, so the warp lands with exactly the given angles.
		tank._tankPhysics._Rigidbody.rotation = Quaternion.identity;
		tank.transform.rotation = Quaternion.identity;
		tank.transform.localRotation = Quaternion.Euler(vRot);
		tank.transform.localPosition = vPos;
		tank._tankPhysics.ResetData();

		// A player tank also loses its waypoints and its drawn route. Other tanks only have their
		// current moving point reset to 0.
		if(tank.IsPlayerTank())
		{
			tank._tankPhysics._fCurTankSpeed = 0f;
			tank._tankPhysics.StopTankMoving_Include_WayPoint();
			SBattle._this._uiCommand.ClearUnitRoutePoint(tank._iTankId);
		}
		else
		{
			tank._tankPhysics._fCurTankSpeed = 0f;
			tank._tankPhysics.ResetCurrentTankMovingPoint(0);
		}

		// The warp is logged through the battle network manager after the move, with the requested
		// position and rotation.
		Singleton<BattleNetManager>.instance.AddLog_Warp(tank, vPos, vRot);
	}

	//! \brief 필드 오브젝트 생성
	public FieldObject CreateFieldObject(eCteateFieldObjectType type, Defines.E_TANK_SIDE side, int iFieldObjectID, int iDataID, Vector3 vPos, Vector3 vRot, Vector3 vScale, bool bIsMissionCount, int iCurTankMissionLevel = 0)
	{
		GameObject goFieldObject = new GameObject();

		if(type == eCteateFieldObjectType.Player_FieldObject)
		{
			goFieldObject.name = "FieldObjectP" + iFieldObjectID;
		}
		else if(type == eCteateFieldObjectType.Enemy_FieldObject)
		{
			goFieldObject.name = "FieldObjectE" + iFieldObjectID;
		}
		else if(type == eCteateFieldObjectType.Skill_FieldObject)
		{
			// The name uses the id the caller passed. The component then receives the next skill
			// id instead.
			goFieldObject.name = (side == Defines.E_TANK_SIDE.ENEMY) ? "FieldObjectSkillE" + iFieldObjectID : "FieldObjectSkillP" + iFieldObjectID;

			// 스킬 오브젝트는 별도 아이디 부여
			iFieldObjectID = _iFieldObjectID_By_Skill;
			_iFieldObjectID_By_Skill++;
		}

		// This needs a scene object named "FieldObject" to act as parent. Position, rotation and
		// scale are local to that parent.
		GameObject goParent = GameObject.Find("FieldObject");
		goFieldObject.transform.SetParent(goParent.transform);

		FieldObject fieldObject = goFieldObject.AddComponent<FieldObject>();
		fieldObject.transform.localPosition = vPos;
		fieldObject.transform.localRotation = Quaternion.Euler(vRot);
		fieldObject.transform.localScale = vScale;
		fieldObject._iCurrentMissionLevel = iCurTankMissionLevel;
		fieldObject.SetParams(new object[] { side, iFieldObjectID, iDataID });
		fieldObject._bIsMissionCount = bIsMissionCount;

		return fieldObject;
	}

	//! \brief 전차 생성
	public Tank CreateTank(eCteateTankType type, Defines.E_TANK_SIDE side, int iTankID, int iDataID, Vector3 vPos, Vector3 vRot, bool bIsMissionCount, int iCurTankMissionLevel = 0, int iCreateEffect = 0)
	{
		GameObject goTank = new GameObject();

		if(type == eCteateTankType.NPC_Tank)
		{
			goTank.name = "TankN" + iTankID;
		}
		else if(type == eCteateTankType.Enemy_Tank)
		{
			goTank.name = "TankE" + iTankID;
		}
		else if(type == eCteateTankType.BonusEnemy_Tank)
		{
			goTank.name = "TankBonus" + iTankID;
		}
		else if(type == eCteateTankType.Skill_Tank)
		{
			// 스킬 전차는 별도 아이디 부여
			iTankID = _iTankID_By_Skill;
			_iTankID_By_Skill++;

			// Unlike field objects, the skill tank's name uses the newly assigned skill id.
			goTank.name = (side == Defines.E_TANK_SIDE.ENEMY) ? "TankSkillE" + iTankID : "TankSkillN" + iTankID;
		}

		GameObject goParent = GameObject.Find("Tanks");
		goTank.transform.SetParent(goParent.transform);

		Tank newTank = goTank.AddComponent<Tank>();
		newTank.transform.localPosition = vPos;
		newTank.transform.localRotation = Quaternion.Euler(vRot);
		newTank._iCurrentMissionLevel = iCurTankMissionLevel;
		newTank.SetParams(new object[] { side, SBattle._this._camera3D.gameObject, iTankID, 0, iDataID });
		newTank._bIsMissionCount = bIsMissionCount;
		newTank._iCreateEffectID = iCreateEffect;

		// Friendly tanks and those on other non-enemy sides get the non-enemy HP display.
		TankHP.InstantiatePrefab(newTank, iTankID, side != Defines.E_TANK_SIDE.ENEMY);

		// The returned tank is looked up again through the tank manager by side and id, not taken
		// from the component created above.
		Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(side, iTankID);

		if(type == eCteateTankType.BonusEnemy_Tank && tank != null)
			tank._bIsBonusEnemy = true;

		if(tank != null)
		{
			// Tanks that are still hidden are made to appear at once, without the appearance flag
			// that Appearance takes.
			if(tank.IsNotAppearance)
				tank.Appearance(false);
		}

		return tank;
	}
	
	//! \brief 시퀀스 완료 체크 확인
	//! \return 시퀀스 차트가 모두 종료 되었는지. 그룹 단위로 체크한다.
	public bool IsEnd
	{
		get
		{
			// 모두 종료되었고, 생존 적탱크가 0 이다...
			int _index = 0;

			bool result = true;
			foreach(ChartGroup chartGroup in _listSequence)
			{
				// 보존 하기로 한 차트는 이겨도 처리하지 않는다.
				if(!__isContinueSettingChartGroup(_index))
				{
					if(!chartGroup.bIsEnd)
					{
						result = false;
						break;
					}
				}
				_index++;
			}
			return result;
		}
	}
	
	//! \brief 시퀀스 실패 체크 확인
	public bool IsFailed
	{
		get
		{
			// The flag is sticky. Once set, this stays true until SetContinue clears it.
			if(Singleton<GameManager>.instance.BattleData._bFailed)
				return true;
			
			// 전체 전차 생존 체크 -----------------------------
			List<Tank> _list = new List<Tank>();
			_list = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
			
			// A loss needs every deployed player-owned tank to be ended. Tanks not yet deployed
			// are ignored, so an empty or never-deployed list counts as failed.
			foreach(Tank tank in _list)
			{
				if(!tank.IsPlayerTank())
				{
					continue;				// 유저 소유 전차인지 체크
				}
				else
				{
					if(!tank.IsNotAppearance)		// 출격되지 않은 전차 체크
					{
						if(!tank.IsEndedTank())		// 출격된 탱크 중 시퀀스가 끝나지 않은 전차 체크
						{
							return false;			// 출격된 탱크 중 시퀀스가 끝나지 않은 전차가 있다면 한번도 생존자가 없지는 않으니 리턴
						}
					}
				}
			}
			
			// Reading this property has a side effect: it records the failure so that
			// UpdateSequence stops on later frames.
			Singleton<GameManager>.instance.BattleData._bFailed = true;
			
			return true;
		}
	}
	
	//! \brief 시퀀스 리셋
	public void ResetSequence()
	{
		// ResetSequence clears every watch flag and record for a new battle, and route input goes
		// back to its default of true.
		_bIsEndDirectionTank	= false;
		_bIsEndDirectionObject	= false;
		
		_stSequenceData = null;
		
		_stTrrigerArea = null;
		
		_bSetEnemyNow	= false;
		
		_fWaitDeltaTime	= 0;
		_fWaitDeltaTime_CM	= 0;
		
		_listEstimateAppTank.Clear();
		
		_listSequence.Clear();
		
		_listCounter.Clear();
		_listCurrentAppId.Clear();
		
		_listReservedBonusEnemy1.Clear();
		_listReservedBonusEnemy2.Clear();
		
		_bIsCommandMapBtnPush		= false;
		_bCheckCommandMapBtnPush		= false;
		_bIsItemBtnPush					= false;
		_bCheckItemBtnPush				= false;
		_bIsOrderBtnPush				= false;
		_bCheckOrderBtnPush				= false;
		_bIsSkillBtnPush				= false;
		_bCheckSkillBtnPush				= false;
		_bIsStartBossSkillCountdown		= false;
		_bCheckStartBossSkillCountdown	= false;
		_bIsOnRouteInput				= true;
		_bIsRouteInputCancel			= false;
		_bCheckRouteInputCancel			= false;
		
		_checkAreaStartSkillDataList.Clear();
		
		_checkUsedItemDataList.Clear();

		_checkTankMaxDamage.Clear();
	}
	
	//! \brief 시퀀스 초기화
	public void InitializeSequence(SequenceData curSequenceData)
	{
		_battleFlowMgr = Singleton<BattleFlowMgr>.instance;
		
		//----------------------------------
		//시퀀스 파일이 넘오오지 않았다면, 무조건 통과시킨다. 
		//또는 승리조건을 만족시키지 못하게 한다.
		//전차 시퀀스를 넣지 않은 사람의 경우로 무조건 승리 시켜준다. 
		//맵툴에서 log data도 넣지 않는 경우가 있다네...-_-;
		//----------------------------------
		_stSequenceData = curSequenceData;
		// With no sequence data, the chart groups stay empty. IsEnd then reports true and
		// UpdateSequence does nothing.
		if(_stSequenceData==null) return;
		
		//----------------------------------
		//미션 정보 초기화
		_curMissionType = MissionType.None;
		
		//----------------------------------
		//기본 정보 초기화
		for(int i=0; i<_stSequenceData.chartList.Count; i++)
		{
			SequenceData.stChartBlock data = _stSequenceData.chartList[i];
			ChartGroup chartGroup = new ChartGroup(data.iStart, data.iEnd);
			_listSequence.Add(chartGroup);
		}
		
		//----------------------------------
		//예상 출격 전차 리스트 초기화
		for(int i=0; i<_stSequenceData.param.Count; i++)
		{
			SequenceData.Param param = _stSequenceData.param[i];
			// Only parameters with id 3 feed the expected-sortie list. Their first parameter is
			// added once, with duplicates dropped.
			if(param.iId != 3)
				continue;
			// continue이므로 param.iId == 3인 경우만 해당됨
			
			int index = _listEstimateAppTank.FindIndex(delegate (int item) { return item == param.iParam1; });
			if(index < 0)
				_listEstimateAppTank.Add(_stSequenceData.param[i].iParam1);
		}
		
		if(_listSequence.Count <= 0)
			return;
	}
	
	//! \brief 계속하기 설정
	public void SetContinue()
	{
		if(_stSequenceData == null)
			return;
		
		// 출격된 전차 회복etc...
		Tank tank = null;
		List<Tank> _list = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
		for (int i=0; i<_list.Count; i++)
		{
			tank = _list[i];
			
			if(!tank.IsPlayerTank())
				continue;				// 유저 소유 전차인지 체크
			
			// HP and 재생성
			if(tank.IsDead)
				tank.SetRevival();
			else
				tank.ReBuildCapa(true);
			
			tank.ResetDataForStartingCapaBuilding();
		}
		
		// Clearing the flag lets UpdateSequence and IsFailed evaluate the battle again.
		Singleton<GameManager>.instance.BattleData._bFailed = false;
		
		// A negative index means no continue block is set, so only the tank recovery and the state
		// change apply.
		int iContinueChartIndex = _stSequenceData.ContinueChartBlockIndex;
		
		if(iContinueChartIndex >= 0)
		{
			// 명령 블록 다시 실행
			_listSequence[iContinueChartIndex].ResetChart();
			__updateChart(iContinueChartIndex);
		}
		
		// 상태 변경
		Singleton<BattleFlowMgr>.instance.CurFlowState = BattleFlowMgr.FlowState.Continue_Sequence;
	}
	
	//! \brief 시퀀스 업데이트
	public void UpdateSequence()
	{
		if(_stSequenceData == null)
			return;
		
		if(Singleton<GameManager>.instance.BattleData._bFailed) // 실패시 업데이트 종료.
			return;
		
		for(int i=0; i<_listSequence.Count; i++)
		{
			// 시퀀스 업데이트 중에 실패하여 게임 종료 처리가 되면 더 이상 업데이트 하지 않음
			if (Singleton<GameManager>.instance.BattleData._bFailed)
				break;
			
			// 계속 하기 선택한 계열은 진행하지 않는다.
			if(__isContinueSettingChartGroup(i))
				continue;
			
			// 종료된 그룹은 체크하지 않는다.
			if(_listSequence[i].bIsEnd)
				continue;
			
			//최대 동시 처리 횟수 그룹이 초과면 건너뛰고, 다음 그룹을 처리한다.
			if(_listSequence[i].bIsPause)
				continue;
			
			__updateChart(i);
		}
		
		// 차트 하나가 완료되거나, 갱신을 중지했으면..
		_fWaitDeltaTime = 0;
		_fWaitDeltaTime_CM = 0;
	}
	#endregion
	//===================================================================
	//========================== functions - private ===========================
	#region functions - private
	
	//! \brief 시퀀스 차트의 파라메터 값 찾기
	public SequenceData.Param GetSequenceData(int i_ChartIndex)
	{
		if(_stSequenceData == null)
			return null;
		
		SequenceData.Param param = _stSequenceData.param[i_ChartIndex];
		return param;
	}
	
	//===============================================================================================
	//==================================== [ CODE OP COMMAND ] ======================================
	//===============================================================================================
	//! \brief 레이블로 이동
	private bool Goto_Label(int _iIndex, int _iLabel, int _iGotoLabel)
	{
		//자신의 레이블이 아니어야 한다.
		if(_iGotoLabel != _iLabel)
		{
			int chartBegin = _listSequence[_iIndex].iChartBegin;
			int chartEnd = _listSequence[_iIndex].iChartEnd;
			
			// The search is limited to this group's own span, iChartBegin through iChartEnd
			// inclusive. The result is an absolute index into the whole param list, which is what
			// iCurrentChart holds. For example, with begin 10 and end 14, five entries are
			// searched.
			int index = _stSequenceData.param.FindIndex(chartBegin, chartEnd - chartBegin + 1, delegate (SequenceData.Param item) { return item.iLabel == _iGotoLabel; });
			if(index < 0)
				Debug.LogError ("label not find : " + index);
			
			// If no label matched, index is -1 and is stored as is.
			_listSequence[_iIndex].iCurrentChart = index;
			
			// The return value true means the group's current chart was moved. Jumping to the
			// group's own label returns false and leaves the position unchanged.
			return true; // 함수 중단
		}
		
		// else..
		return false;
	}
	
	//! \brief 이 그룹의 턴을 대기
	protected bool Wait_ThisChart(int _iIndex, int _iParam1)
	{
		// A limit of 0 means "wait not started yet", so the limit is set once from the frame count
		// in the first parameter. If that yields 0, the wait ends on the first call because the
		// accumulated time is already >= 0.
		if(_listSequence[_iIndex].fLimitWaitTime == 0)
			_listSequence[_iIndex].fLimitWaitTime = _iParam1 / Define.FRAME_RATE;
		
		// This adds the time gathered since the last UpdateSequence. UpdateSequence zeroes that
		// value after every pass, so each elapsed interval is counted once per group.
		_listSequence[_iIndex].fCurrentWaitTime += _fWaitDeltaTime;
		
		if(_listSequence[_iIndex].fCurrentWaitTime >= _listSequence[_iIndex].fLimitWaitTime)
		{
			// Both counters go back to 0 so the next wait command in this group starts fresh
			// instead of inheriting this limit.
			_listSequence[_iIndex].fLimitWaitTime = 0;
			_listSequence[_iIndex].fCurrentWaitTime = 0;
			
			_listSequence[_iIndex].iCurrentChart += 1; // 다음 명령으로 이동
		}
		
		// This always returns false, whether or not the wait finished. The caller sees progress
		// only through iCurrentChart.
		return false;
	}
	
	//! \brief 이 그룹의 턴을 대기 명령모드 체크 추가
	protected bool Wait_ThisChart_CM(int _iIndex, int _iParam1)
	{
		// This is the same scheme as Wait_ThisChart, but it uses the separate _CM fields and
		// _fWaitDeltaTime_CM. A plain wait and a command-mode wait in one group therefore never
		// share a timer.
		if(_listSequence[_iIndex].fLimitWaitTime_CM == 0)
			_listSequence[_iIndex].fLimitWaitTime_CM = _iParam1 / Define.FRAME_RATE;
		
		_listSequence[_iIndex].fCurrentWaitTime_CM += _fWaitDeltaTime_CM;
		
		if(_listSequence[_iIndex].fCurrentWaitTime_CM >= _listSequence[_iIndex].fLimitWaitTime_CM)
		{
			_listSequence[_iIndex].fLimitWaitTime_CM = 0;
			_listSequence[_iIndex].fCurrentWaitTime_CM = 0;
			
			_listSequence[_iIndex].iCurrentChart += 1; // 다음 명령으로 이동
		}
		
		return false;
	}
	#endregion
}
