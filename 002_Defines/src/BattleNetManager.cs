/*
 * Records the local player's tank events during a raid mission as a time-stamped list, serializes
 * that list for upload, and replays other players' uploaded logs ("ghosts") on spawned NetTank
 * objects as battle time advances. Init must create the collections first. Next,
 * SetNetTankData_Form_Server decodes the ghost logs, SetNetTankInfo_N_Log(true) spawns one NetTank
 * per StartData entry, and UpdateBattleNetManager then advances _fCurTime each frame and applies
 * every due entry. _fCurTime is shared state: it stamps outgoing entries and decides which
 * incoming entries are due. The class also caps and totals per-enemy raid damage to trigger
 * one-time damage announcements, and plays queued server notices one at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using ga.util;
using ICSharpCode.SharpZipLib.Zip;

public class BattleNetManager : Singleton<BattleNetManager>
{
	/// <summary>
	/// Base key for ghost tanks: the i-th ghost from the server is stored under 70001+i in the
	/// receive, index and tank dictionaries. That value is also the tank ID passed to
	/// __createNetTank, which clears its below-5 check.
	/// </summary>
	protected const int				_iGhostTankIndex				= 70001;				//시작 프리펩 인덱스.

	protected bool					_bIsActive						= false;	//레이드 미션이고 내 미션일 때 액티브.
	/// <summary>
	/// Enemy ID to damage accumulated so far, capped at that enemy's max HP by AddRaidDamage;
	/// damage to IDs not seeded here by SetRaidDamageEnemyID is ignored.
	/// </summary>
	protected Dictionary<int, int>  _raidDamageEnemyIDList			= new Dictionary<int, int>();//내 레이드 미션에 존재하는 적들의 ID리스트.

	protected int					_iTotalDamage					= 0;	//총 입힌 데미지.

	protected List<NetTankBaseData>						_tankLogData_Send;		//내 탱크의 로그.
	/// <summary>
	/// Keyed by ghost tank ID; each list is replayed in order and is read on the assumption that
	/// entries are sorted by _fTime.
	/// </summary>
	protected Dictionary<int, List<NetTankBaseData>>	_tankLogDataList_Rev;	//나를 제외한 탱크들의 로그.
	/// <summary>
	/// Per ghost, the position of the next entry not yet applied; starts at 0 and only grows.
	/// </summary>
	protected Dictionary<int, int>						_curLogIndexList;		//로그 인덱스 리스트.

	/// <summary>
	/// UpdateBattleNetManager looks up this dictionary with every key of _tankLogDataList_Rev, so
	/// each ghost needs a tank created from its StartData entry.
	/// </summary>
	protected Dictionary<int, NetTank>	_curLogTankList;	//현재 로그에 있는 탱크 리스트.
	
	protected float		_fCurTime	= 0f;	//현재 누적 시간.

	//각 상태에 따른 보낸 현재값.
	protected BattleUICommand.OrderType	_curOrder_SendTank;
	/// <summary>
	/// Last move/stop state sent; ResetBattleNetManager sets it to true, so a stop report right
	/// after a reset is dropped until a move is logged.
	/// </summary>
	protected bool						_bCurIsStop_SendTank;
	/// <summary>
	/// Like the fields around it, holds the last value logged so that an unchanged value adds no
	/// new entry.
	/// </summary>
	protected NetTank_AttackState.eAttackState _curAttackState;
	protected float						_fCurRadius;
	protected float						_fCurSpeed;
	protected float						_fCurAccel;
	protected int						_iCurHPMax;
	/// <summary>
	/// Starts at -1, the same value AddLog_TargetChangeData uses for "no target", so clearing a
	/// target before any target was set logs nothing.
	/// </summary>
	protected int						_iCurTargetID		= -1;
	//----

	protected bool _bLogEnable = true;

	/// <summary>
	/// Announcement thresholds in absolute damage, computed in SetRaidDamageEnemyID as a percentage
	/// of the raid's total HP.
	/// </summary>
	protected int  _iMinDamage_Announce;	
	protected int  _iMaxDamage_Announce;
	/// <summary>
	/// Set once a threshold is crossed so each announcement fires at most once; cleared in
	/// ResetBattleNetManager.
	/// </summary>
	protected bool _bMinDamage_Announce;
	protected bool _bMaxDamage_Announce;

	public enum eNetAnnounceType
	{
		None,
		NetTankDestroy_GhostLog,	//고스트 배틀로그에서 탱크 괴멸시.
		SmallDamage_GhostLog,		//고스트 배틀로그에서 적은 데미지 가했을 시.
		BigDamage_GhostLog,			//고스트 배틀로그에서 많은 데미지 가했을 시.
		StartBattle_GhostLog,		//시작시.
		DecideSuccess_MyLog,		//결전승리시.

		EnterOtherPlayer_RealLog,	//실시간 참여자 입장시.
		ClearMission_RealLog,		//실시간 참여자 격파완료시.
		DecideSuccess_RealLog,		//결전승리시.

		Disconnect_RealLog,			//접속 끊겼을 때.
		Connect_RealLog,			//접속 다시 연결.
	};

	/// <summary>
	/// One queued server notice, already resolved to its final message text.
	/// </summary>
	public class RealTimeLog
	{
		public eNetAnnounceType	_type;		//로그의 타입.
		public string			strPlayerName;	//플레이어 이름.
		public string			strMessage;	//출력 메세지.
		public int				iUnitID;		//유닛 아이디.
	}

	/// <summary>
	/// Notices are appended and played in order; the list is not trimmed, and _iCurRealTimeLogIndex
	/// points at the next one to play.
	/// </summary>
	protected List<RealTimeLog>	_realTimeLogList	= new List<RealTimeLog>();	
	protected int  _iCurRealTimeLogIndex = 0;
	/// <summary>
	/// Seconds left before queued notices may play again; counted down in UpdateBattleNetManager.
	/// </summary>
	protected float _fRealTimeLogDelayTime = 0f;

	public bool IsActive()
	{
		return _bIsActive;
	}

	public Dictionary<int, int> GetRaidDamageEnemyIDList()	{ return _raidDamageEnemyIDList; }
	/// <summary>
	/// Resets the damage total and re-seeds the tracked enemies with zero damage each. A duplicate
	/// EnemyId in the mission makes Dictionary.Add throw. A null mission leaves the list empty, so
	/// all later damage is ignored. If no setting row is found, the thresholds keep their previous
	/// values.
	/// </summary>
	public void SetRaidDamageEnemyID(Defines.STRaidMission stRaidMission)
	{
		_iTotalDamage = 0;

		_raidDamageEnemyIDList.Clear();

		if(null != stRaidMission)
		{
			int iid = 0;
			for(int i=0; i<stRaidMission.damageEnemyIDList.Count; i++)
			{
				iid = stRaidMission.damageEnemyIDList[i].EnemyId;
				_raidDamageEnemyIDList.Add(iid, 0);
			}
		}

		RaidSettingData.Param param = null != stRaidMission ? RaidSettingDataManager.Get(stRaidMission.iRaidMissionId) : null;
		if(null != param)
		{
			// Multiplying before dividing keeps integer precision, e.g. iTotalHp 10000 and a 30
			// percent setting give 10000*30/100 = 3000.
			_iMinDamage_Announce = param.iTotalHp * param.iMinDamage_Announce/100;
			_iMaxDamage_Announce = param.iTotalHp * param.iMaxDamage_Announce/100;
		}
	}

	//적을 공격했을 때 호출.
	public void AddRaidDamage(int iEnemyID, int iDamage, int iMaxHP)
	{
		// Damage counts only while active, that is, during a raid mission set through
		// SetNetTankInfo_N_Log.
		if(false == _bIsActive)	return;

		if(false == _raidDamageEnemyIDList.ContainsKey(iEnemyID))	return;

		_raidDamageEnemyIDList[iEnemyID] += iDamage;

		//HP를 넘어갈 경우 HP까지만 계산하도록 변경. - HP보다 넘을 경우 총 누적이 부정확해짐. 예를 들어 100의 체력을 가진 2마리가 있으면
		//총 150의 데미지밖에 못입히지만 HP를 넘을 경우 검산이 175가 됨.

		//탱크의 입힌 데미지.
		int iTmpDamage = iDamage;
		if(_raidDamageEnemyIDList[iEnemyID] > iMaxHP)
		{
			// Worked case: max HP 100, stored 80, hit 50. The stored value becomes 130, so
			// iTmpDamage = 50 - (130 - 100) = 20, the stored value is capped at 100, and only 20
			// reaches the total.
			iTmpDamage = iDamage - (_raidDamageEnemyIDList[iEnemyID] - iMaxHP);
			_raidDamageEnemyIDList[iEnemyID] = iMaxHP;
		}

		//총 누적 데미지.
		_iTotalDamage += iTmpDamage;

		//총 누적 데미지 + Announce.
		if(false == _bMaxDamage_Announce && _iTotalDamage >= _iMaxDamage_Announce)
		{
			// The big threshold is checked first. Crossing both in one hit therefore yields only
			// BigDamage, and marking the small flag too stops a SmallDamage entry from following
			// it later.
			_bMinDamage_Announce = true;
			_bMaxDamage_Announce = true;
			// This only records an announce entry in the outgoing ghost log (when logging is
			// enabled); it plays nothing on screen here.
			AddLog_AnnounceLog(NetTank_AnnounceLog.eAnnounceLogType.BigDamage);
		}
		else if(false == _bMinDamage_Announce && _iTotalDamage >= _iMinDamage_Announce)
		{
			_bMinDamage_Announce = true;
			AddLog_AnnounceLog(NetTank_AnnounceLog.eAnnounceLogType.SmallDamage);
		}
	}

	/// <summary>
	/// Pauses queued notices for 3 seconds; UpdateBattleNetManager will not start the next one
	/// until this reaches zero.
	/// </summary>
	public void SetRealTimeLogDelayTime()	{ _fRealTimeLogDelayTime = 3.0f;	}
	public void ResetRealTimeLog()
	{
		_realTimeLogList.Clear();
		_iCurRealTimeLogIndex = 0;
	}

	/// <summary>
	/// Converts server notices into queued RealTimeLog entries and appends them without clearing
	/// the queue. Only NoticeType 2, 3 and 6 are mapped; any other type is skipped. A ChatIndex of
	/// 0 takes the mission's default message for that category, and any other value takes the
	/// player's own chat text.
	/// </summary>
	public void SetRealTimeLog(RaidMissionNoticeRes res)
	{
		// Dereferenced for every mapped notice, so a current raid mission must exist whenever such
		// notices arrive.
		Defines.STRaidMission mission = SBattle._this.GetCurrentRaidMission();

		for(int i=0; i<res.RaidMissionNoticeList.Count; i++)
		{
			RaidMissionChat chatInfo = res.RaidMissionNoticeList[i].ChatInfo;
			RealTimeLog log = new RealTimeLog();
			log.strPlayerName	= res.RaidMissionNoticeList[i].PlayerName;
			log.iUnitID			= chatInfo.UnitId;

			//단순 참가시
			if(2 == res.RaidMissionNoticeList[i].NoticeType)
			{
				log._type = eNetAnnounceType.EnterOtherPlayer_RealLog;

				Debug.LogAzure("Entrance");
				Debug.LogAzure(mission.GetDefaultChatMessage(Defines.E_RAID_CHATTING_CATEGORY.eWhen_OtherReceiver_Entrance_Mission));
				log.strMessage		= chatInfo.ChatIndex == 0 ? mission.GetDefaultChatMessage(Defines.E_RAID_CHATTING_CATEGORY.eWhen_OtherReceiver_Entrance_Mission) : chatInfo.Message;
				_realTimeLogList.Add(log);
			}
			//격파 완료시 3
			else if(3 == res.RaidMissionNoticeList[i].NoticeType)
			{
				log._type = eNetAnnounceType.ClearMission_RealLog;

				Debug.LogAzure("CompleteMission");
				Debug.LogAzure(mission.GetDefaultChatMessage(Defines.E_RAID_CHATTING_CATEGORY.eWhen_OtherReceiver_Complete_Mission));
				log.strMessage		= chatInfo.ChatIndex == 0 ? mission.GetDefaultChatMessage(Defines.E_RAID_CHATTING_CATEGORY.eWhen_OtherReceiver_Complete_Mission) : chatInfo.Message;
				_realTimeLogList.Add(log);
			}
			//승리 6
			else if(6 == res.RaidMissionNoticeList[i].NoticeType)
			{
				log._type = eNetAnnounceType.DecideSuccess_RealLog;

				Debug.LogAzure("AllClear");
				Debug.LogAzure(mission.GetDefaultChatMessage(Defines.E_RAID_CHATTING_CATEGORY.eWhen_LastAttack_Whom_AnotherPlayer));
				log.strMessage		= chatInfo.ChatIndex == 0 ? mission.GetDefaultChatMessage(Defines.E_RAID_CHATTING_CATEGORY.eWhen_LastAttack_Whom_AnotherPlayer) : chatInfo.Message;
				_realTimeLogList.Add(log);
			}
		}
	}

	/// <summary>
	/// Picks one spawned ghost tank at random and plays its start message. Random.Range with int
	/// arguments excludes the maximum, so the pick is 0..iCnt-1, e.g. 3 tanks give 0, 1 or 2. The
	/// dictionary is then walked to that position. With no ghost tanks, nothing plays.
	/// </summary>
	public void PlayStartNetAnnounce()
	{
		int iCnt = _curLogTankList.Count;

		if(iCnt > 0)
		{
			int iIndex = UnityEngine.Random.Range(0, iCnt);
			
			NetTank curTank = null;
			int iCount = 0;

			foreach(KeyValuePair<int, NetTank> pair in _curLogTankList)
			{
				if(iCount == iIndex)
				{
					curTank = pair.Value;
					break;
				}
				iCount++;
			}

			if(null != curTank)
			{
				PlayNetAnnounce(eNetAnnounceType.StartBattle_GhostLog, curTank.GetNetTankPlayerName(), curTank.GetNetTankStartAnnounce(), curTank.GetNetTankUnitID_For_NetAnnounce());
			}
		}
	}

	/// <summary>
	/// Plays nothing unless SSortie._bRaidChat is set. Disconnect and Connect types ignore the
	/// passed name, message and unit, and use the local player's name, the mission's chat unit and
	/// fixed text entries. A null or empty message is dropped before reaching the announcer.
	/// </summary>
	public void PlayNetAnnounce(eNetAnnounceType type, string strPlayerName, string strMessage, int iUnitID)
	{
		Debug.LogYellow("RaidChat : " + SSortie._bRaidChat);
		if(true == SSortie._bRaidChat)
		{
			if(type == eNetAnnounceType.Disconnect_RealLog)
			{
				Defines.STRaidMission mission = SBattle._this.GetCurrentRaidMission();
				iUnitID 		= mission.iRaidChatUnitId;
				strPlayerName	= SharedData.stPlayer.strName;
				strMessage		= TextManager.Get(5041, TextManager.E_TYPE.TEXT).strText;
			}
			else if(type == eNetAnnounceType.Connect_RealLog)
			{
				Defines.STRaidMission mission = SBattle._this.GetCurrentRaidMission();
				iUnitID 		= mission.iRaidChatUnitId;
				strPlayerName	= SharedData.stPlayer.strName;
				strMessage		= TextManager.Get(5042, TextManager.E_TYPE.TEXT).strText;
			}

			if(null == strMessage || strMessage.Length <= 0)	return;

			SBattle._this._raidAnnounce.PlayRaidAnnounce(strPlayerName, strMessage, iUnitID);
		}
	}

	/// <summary>
	/// Used by UpdateBattleNetManager so that a queued notice never starts over one still playing.
	/// </summary>
	public bool IsPlayingNetAnnounce()
	{
		return SBattle._this._raidAnnounce.IsPlaying();
	}

	//초기화.
	public override void Init()
	{
		// Creates the four log collections on first use and clears them on later calls.
		// SetNetTankData_Form_Server, CreateNetTank and UpdateBattleNetManager use them without
		// null checks, so Init must run first.
		if(null == _tankLogData_Send)
		{
			_tankLogData_Send	= new List<NetTankBaseData>();
		}
		else
		{
			_tankLogData_Send.Clear();
		}

		if(null == _tankLogDataList_Rev)
		{
			_tankLogDataList_Rev = new Dictionary<int, List<NetTankBaseData>>();
		}
		else
		{
			_tankLogDataList_Rev.Clear();
		}

		if(null == _curLogIndexList)
		{
			_curLogIndexList	= new Dictionary<int, int>();
		}
		else
		{
			_curLogIndexList.Clear();
		}

		if(null == _curLogTankList)
		{
			_curLogTankList		= new Dictionary<int, NetTank>();
		}
		else
		{
			_curLogTankList.Clear();
		}
	}

	//초기화.
	public void ResetBattleNetManager()
	{
		// Clears per-battle replay, queue and announce state but keeps the collection instances;
		// the null checks let this run before Init. _bIsActive, the damage tracking and the
		// last-sent order, attack, capability and target values are not touched here.
		_fCurTime = 0f;
		_bCurIsStop_SendTank = true;
		if(null != _tankLogData_Send)		_tankLogData_Send.Clear();
		if(null != _tankLogDataList_Rev)	_tankLogDataList_Rev.Clear();
		if(null != _curLogIndexList)		_curLogIndexList.Clear();
		if(null != _curLogTankList)			_curLogTankList.Clear();

		_realTimeLogList.Clear();
		_iCurRealTimeLogIndex = 0;

		_fRealTimeLogDelayTime = 0f;

		_bMaxDamage_Announce = false;
		_bMinDamage_Announce = false;
	}

	/// <summary>
	/// Active and logging flags both follow the raid flag. Ghost tanks are spawned only for a raid,
	/// from whatever ghost data is already loaded, so SetNetTankData_Form_Server must come first.
	/// </summary>
	public void SetNetTankInfo_N_Log(bool bIsRaid)
	{
		//레이드 미션인 경우만.
		_bIsActive		= bIsRaid;
		_bLogEnable		= bIsRaid;

		if(false == bIsRaid)	return;

		//로그 가능하면 Net 인포 생성.
		CreateNetTank();
	}

	/// <summary>
	/// Decodes each ghost's byte blob into an entry list and stores it under 70001+i with its
	/// replay index at 0. Calling this again without clearing makes Dictionary.Add throw on the
	/// repeated keys.
	/// </summary>
	public void	SetNetTankData_Form_Server(List<RaidGhostData> ghostList)
	{
		RaidGhostData stData = null;
		for(int i=0; i<ghostList.Count; i++)
		{
			stData = ghostList[i];
			CIn cIn = new CIn(stData.Ghost);

			List<NetTankBaseData> dataList = new List<NetTankBaseData>();
			__memoty_To_data(ref cIn, dataList);

			_tankLogDataList_Rev.Add(_iGhostTankIndex+i, dataList);
			_curLogIndexList.Add(_iGhostTankIndex+i, 0);

			Debug.Log(string.Format("Ghost {0} Info Data Ok!!", _iGhostTankIndex+i));
		}
		
	}

	/// <summary>
	/// Builds a NetTank GameObject under the scene object named "Tanks", which must exist, and
	/// places it at the recorded start pose in local space. It then sets its side, camera and ID,
	/// attaches an HP bar, and registers it for replay. IDs below 5 are refused with an error.
	/// </summary>
	protected void __createNetTank(int iTankID, NetTank_Start data)
	{
		if(iTankID < 5)
		{
			Debug.LogError("Not Player Tank!! It's a Net Tank!!");
			return;
		}

		GameObject netTank = new GameObject();
		netTank.name = "TankNet" + iTankID;

		GameObject tanksGo = GameObject.Find("Tanks");
		netTank.transform.SetParent(tanksGo.transform);

		NetTank tank = netTank.AddComponent<NetTank>();

		tank.transform.localPosition = data._vStartPos;
		tank.transform.localRotation = Quaternion.Euler(data._vStartRot);

		tank.SetParams(data._side, SBattle._this._camera3D.gameObject, iTankID, data);
		TankHP.InstantiatePrefab((Tank)tank, iTankID, true);

		_curLogTankList.Add(iTankID, tank);
	}

	/// <summary>
	/// Spawns a tank for each StartData entry found in each ghost's log, keyed by that ghost's ID.
	/// </summary>
	public void CreateNetTank()
	{
		List<NetTankBaseData> dataList	= null;

		foreach(KeyValuePair<int, List<NetTankBaseData>> pair in _tankLogDataList_Rev)
		{
			dataList = pair.Value;

			for(int i=0; i<dataList.Count; i++)
			{
				if(NetType.StartData == dataList[i]._type)
				{
					NetTank_Start netData = (NetTank_Start)dataList[i];

					__createNetTank(pair.Key, netData);
				}
			}
		}
	}

	/// <summary>
	/// Runs only once the battle state reaches ATTACK, while active and while 3D objects are not
	/// paused; paused frames add nothing to _fCurTime, so replay timing stops with the game.
	/// </summary>
	public void UpdateBattleNetManager(float fDeltaTime)
	{
		if(SBattle._this._eBattleState < SBattle.E_BATTLE_STATE.ATTACK)
			return;
		
		if(false == _bIsActive)
			return;

		if(PauseManager.instance.IsOBJECT_3D_AllPause())
			return;

		_fCurTime += fDeltaTime;

		if(_fRealTimeLogDelayTime > 0f)
		{
			_fRealTimeLogDelayTime -= fDeltaTime;
		}

		// At most one queued notice starts per frame, and only when the delay has expired and no
		// announcement is playing.
		if(_fRealTimeLogDelayTime <= 0f)
		{
			_fRealTimeLogDelayTime = 0f;
			int iCnt = _realTimeLogList.Count;
			if(iCnt > 0)
			{
				if(iCnt > _iCurRealTimeLogIndex)
				{
					if(false == IsPlayingNetAnnounce())
					{
						PlayNetAnnounce(_realTimeLogList[_iCurRealTimeLogIndex]._type, _realTimeLogList[_iCurRealTimeLogIndex].strPlayerName, _realTimeLogList[_iCurRealTimeLogIndex].strMessage, _realTimeLogList[_iCurRealTimeLogIndex].iUnitID);
						_iCurRealTimeLogIndex++;
					}
				}
			}
		}

		// Without ghost logs there is nothing to replay.
		if(_tankLogDataList_Rev.Count <= 0)	return;

		//로그를 따라가는 처리.
		int							iLogIndex	= 0;
		int							iTankID		= -1;
		NetTankBaseData				data		= null;
		List<NetTankBaseData>		dataList	= null;

		foreach(KeyValuePair<int, List<NetTankBaseData>> pair in _tankLogDataList_Rev)
		{
			iTankID		= pair.Key;
			dataList	= pair.Value;

			iLogIndex	= _curLogIndexList[iTankID];

			// Applies every entry whose time has come, then stops at the first later one. E.g.
			// times 0, 1.2 and 3.5 with _fCurTime 2.0 apply the first two, leave the index at 2,
			// and wait at 3.5.
			for(int i=iLogIndex; i<dataList.Count; i++)
			{
				data = dataList[i];
				
				if(data._fTime <= _fCurTime)
				{
					__updateLog(_curLogTankList[iTankID], data);
					_curLogIndexList[iTankID]++;
				}
				else
					break;
			}
		}
	}

	/// <summary>
	/// Forwards an entry to the NetTank method for its type, after casting it to the matching
	/// subclass. StartData needs no action because the tank was already built from it, and any type
	/// not listed is ignored.
	/// </summary>
	protected void __updateLog(NetTank tank, NetTankBaseData data)
	{
		switch(data._type)
		{
			case NetType.None:
			case NetType.StartData:
				break;
			case NetType.WayPointData:
				tank.SetWayPoint_By_Data((NetTank_WayPoint)data);
				break;
			case NetType.Order:
				tank.SetOrder_By_Data((NetTank_Order)data);
				break;
			case NetType.Move_Stop:
				tank.SetMoveNStop_By_Data((NetTank_MoveNStop)data);
				break;
			case NetType.Damaged:
				tank.SetDamage_NetTank((NetTank_Damaged)data);
				break;
			case NetType.Dead:
				tank.SetDestroyed_By_Damage_NetTank((NetTank_Dead)data);
				break;
			case NetType.Hitstop:
				tank.SetHitstop_NetTank((NetTank_Hitstop)data);
				break;
			case NetType.Broken:
				tank.SetBrokenTime_NetTank((NetTank_Broken)data);
				break;
			case NetType.AttackState:
				tank.SetAttackState_NetTank((NetTank_AttackState)data);
				break;
			case NetType.Target_Change:
				tank.SetTarget_NetTank((NetTank_Target)data);
				break;
			case NetType.Skill:
				tank.SetSkill_NetTank((NetTank_Skill)data);
				break;
			case NetType.FloatCapa_Change:
				tank.SetFloatCapa_NetTank((NetTank_FloatCapa)data);
				break;
			case NetType.IntCapa_Change:
				tank.SetIntCapa_NetTank((NetTank_IntCapa)data);
				break;
			case NetType.Heal:
				tank.SetHeal_NetTank((NetTank_Heal)data);
				break;
			case NetType.EndBattle:
				tank.SetEndBattle_NetTank((NetTank_EndBattle)data);
				break;
			case NetType.RaidStamp:
				tank.SetRaidStamp_NetTank((NetTank_RaidStamp)data);
				break;
			case NetType.Log_For_Announce:
				tank.SetAnnounceLog_NetTank((NetTank_AnnounceLog)data);
				break;
			case NetType.Warp:
				tank.SetWarp((NetTank_Warp)data);
				break;
			case NetType.HPDecrease:
				tank.SetHPDecrease_NetTank((NetTank_HPDecrease)data);
				break;
		}
	}

	/// <summary>
	/// Only tank ID 0 is logged, and only while the manager is active and logging has not been
	/// switched off by death or battle end.
	/// </summary>
	protected bool __isLogTank(Tank tank)
	{
		if(null == tank)	return false;

		//내 탱크이면서 레이드 미션일 때만 로그를 쌓도록 함.
		if(tank._iTankId == 0 && true == _bIsActive && true == _bLogEnable)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Entries are appended in call order, which is the order __data_To_memoty writes them.
	/// </summary>
	protected void __addLogData(NetTankBaseData data)
	{
		Debug.LogMagenta(string.Format("{0} : {1}", data._fTime, data._type));
		_tankLogData_Send.Add(data);
	}

	#region AddLog Methods
	//시작 로그 스탯 정보를 읽기 위해 이 함수를 불러줘야함.
	public void AddLog_StartData(Tank tank)
	{
		// Snapshots the player, crew, parts, textures, skills, current order, pose and announce
		// texts at time 0. It also sets _curOrder_SendTank, so an AddLog_OrderData call with the
		// same order adds nothing.
		if(false == __isLogTank(tank))	return;

		NetTank_Start insertData	= new NetTank_Start();

		insertData._fTime			= 0f;
		insertData._strName			= null != SharedData.stPlayer.strName ? SharedData.stPlayer.strName : string.Empty;
		insertData._iPlayerLevel	= SharedData.stPlayer.iLevel;
		insertData._iCommanderID	= tank._stCommander.iId;
		insertData._iCommanderLevel	= tank._stCommander.iLevel;
		insertData._iAttackerID		= tank._stAttacker.iId;
		insertData._iAttackerLevel	= tank._stAttacker.iLevel;
		insertData._iDriverID		= tank._stDriver.iId;
		insertData._iDriverLevel	= tank._stDriver.iLevel;
		insertData._iLegPartsID		= tank._stLegData.iId;
		insertData._iTopPartsID		= tank._stTopData.iId;
		insertData._iWeaponPartsID	= tank._stWeaponData.iId;
		insertData._iLegTextureId		= tank._stLegData.iTextureNum;
		insertData._iTopTextureId		= tank._stTopData.iTextureNum;
		insertData._iWeaponTextureId= tank._stWeaponData.iTextureNum;

		SkillPerk.TankSkill	tankSkill1;
		SkillPerk.TankSkill tankSkill2;
		SkillPerk perk	= tank.GetSkillPerk();
		tankSkill1		= perk.GetSkill(0);
		tankSkill2		= perk.GetSkill(1);

		if(null != tankSkill1)
		{
			// An empty skill slot is recorded as UnitType.TANK with skill ID 0.
			insertData._ownerUnitSkill1	= (UnitType)(byte)tankSkill1.iUnitIndex;
			insertData._iSkillID1		= tankSkill1.skillGroup.iIndex;
		}
		else
		{
			insertData._ownerUnitSkill1	= UnitType.TANK;
			insertData._iSkillID1		= 0;
		}

		if(null != tankSkill2)
		{
			insertData._ownerUnitSkill2	= (UnitType)(byte)tankSkill2.iUnitIndex;
			insertData._iSkillID2		= tankSkill2.skillGroup.iIndex;
		}
		else
		{
			insertData._ownerUnitSkill2	= UnitType.TANK;
			insertData._iSkillID2		= 0;
		}

		insertData._order			= SBattle._this._uiCommand.GetOrder(tank._iTankId);
		_curOrder_SendTank			= insertData._order;

		insertData._vStartPos		= tank.transform.position;
		insertData._vStartRot		= tank.transform.localRotation.eulerAngles;
		insertData._side			= Defines.E_TANK_SIDE.PLAYER;

		Defines.STRaidMission curMission = SBattle._this.GetCurrentRaidMission();
		if(null != curMission)
		{
			insertData._iUnitID_For_Announce	= curMission.iRaidChatUnitId;
			// Start text index 0 is used for the player's own raid mission and index 1 otherwise;
			// indexes 4 and 5 hold the damage texts, and astrAnnounce must have at least six
			// entries.
			if(curMission.IsMyRaidMission)
			{
				insertData._strStartMessage		= curMission.astrAnnounce[0];
			}
			else
			{
				insertData._strStartMessage		= curMission.astrAnnounce[1];
			}
			insertData._strSmallDamageMessage	= curMission.astrAnnounce[4];
			insertData._strBigDamageMessage		= curMission.astrAnnounce[5];
		}

		__addLogData(insertData);
	}

	/// <summary>
	/// Copies only the first GetCurrentWayPointCount() waypoints, as local positions, so unused
	/// entries in the container's list are not sent.
	/// </summary>
	public void AddLog_WayPointData(Tank tank, WayPointContainer container)
	{
		if(false == __isLogTank(tank))	return;

		NetTank_WayPoint insertData	= new NetTank_WayPoint();

		insertData._fTime			= _fCurTime;
		insertData._wayPointList	= new List<Vector3>();

		GameObject go				= null;
		List<GameObject> goList		= container.GetWayPointList();

		int iCount					= container.GetCurrentWayPointCount();
		for(int i=0; i<iCount; i++)
		{
			go				= goList[i];
			Vector3 vPos	= new Vector3();
			vPos.x			= go.transform.localPosition.x;
			vPos.y			= go.transform.localPosition.y;
			vPos.z			= go.transform.localPosition.z;
			insertData._wayPointList.Add(vPos);
		}
		
		__addLogData(insertData);
	}

	public void AddLog_OrderData(Tank tank, BattleUICommand.OrderType order)
	{
		if(false == __isLogTank(tank))				return;
		// Only a change of order is logged; repeating the same order adds nothing.
		if(_curOrder_SendTank == order)				return;

		_curOrder_SendTank			= order;

		NetTank_Order insertData	= new NetTank_Order();

		insertData._fTime			= _fCurTime;
		insertData._orderType		= order;

		__addLogData(insertData);
	}

	public void AddLog_MoveNStopData(Tank tank, bool bIsStop, bool bIsStopBtn)
	{
		if(false == __isLogTank(tank))				return;
		// Only a change between moving and stopped is logged; bIsStopBtn is stored alongside but
		// does not affect the check.
		if(_bCurIsStop_SendTank == bIsStop)			return;

		_bCurIsStop_SendTank		= bIsStop;

		NetTank_MoveNStop insertData= new NetTank_MoveNStop();

		insertData._fTime			= _fCurTime;
		insertData._bIsStop			= bIsStop;
		insertData._bIsStopBtn		= bIsStopBtn;

		__addLogData(insertData);
	}

	/// <summary>
	/// Replaces the caller's reference with a fresh entry stamped with the current time and logs it
	/// at once. The list holds that same object, so fields the caller fills in afterwards are what
	/// gets uploaded. When the tank is not logged, netData is left unchanged.
	/// </summary>
	public void AddLog_DamagedData(Tank tank, ref NetTank_Damaged netData)
	{
		if(false == __isLogTank(tank))				return;

		netData						= new NetTank_Damaged();

		netData._fTime				= _fCurTime;

		__addLogData(netData);
	}

	public void AddLog_DeadData(Tank tank, bool bIsFront)
	{
		if(false == __isLogTank(tank))				return;

		Defines.STRaidMission curMission = SBattle._this.GetCurrentRaidMission();

		NetTank_Dead insertData		= new NetTank_Dead();
		insertData._fTime			= _fCurTime;
		insertData._bIsFront		= bIsFront;
		// Needs a current raid mission with at least eight announce texts.
		insertData._strMessage		= curMission.astrAnnounce[7];

		__addLogData(insertData);

		// Switches logging off after death, so no later entries from this tank are recorded.
		_bLogEnable = false;
	}

	public void AddLog_HitstopData(Tank tank, float fTime)
	{
		if(false == __isLogTank(tank))			return;

		NetTank_Hitstop insertData	= new NetTank_Hitstop();

		insertData._fTime			= _fCurTime;
		// fTime is the stop length; _fTime is when it happened.
		insertData._fHitstopTime	= fTime;

		__addLogData(insertData);
	}

	public void AddLog_BrokenData(Tank tank, int iParts, float fTime)
	{
		if(false == __isLogTank(tank))				return;

		NetTank_Broken insertData	= new NetTank_Broken();

		insertData._fTime			= _fCurTime;
		insertData._iParts			= iParts;
		insertData._fBrokenTime		= fTime;

		__addLogData(insertData);
	}

	public void AddLog_AttackStateData(Tank tank, NetTank_AttackState.eAttackState state, bool bValue1 = false, int iValue1 = 0)
	{
		if(false == __isLogTank(tank))				return;
		// Deduplicated on the state alone: a repeat of the same state with different extra values
		// is dropped.
		if(_curAttackState == state)				return;

		_curAttackState = state;

		NetTank_AttackState insertData	= new NetTank_AttackState();

		insertData._fTime				= _fCurTime;
		insertData._attackState			= state;

		insertData._bValue1				= bValue1;

		insertData._iValue1				= iValue1;

		__addLogData(insertData);
	}

	public void AddLog_TargetChangeData(Tank tank, Tank targetTank, FieldObject targetObject)
	{
		if(false == __isLogTank(tank))				return;

		// A target tank takes priority over a field object; with neither, -1 is logged.
		int iTargetID = -1;
		if(null != targetTank)
		{
			iTargetID = targetTank._iTankId;
		}
		else if(null != targetObject)
		{
			iTargetID = targetObject._iFieldObjectId;
		}

		if(_iCurTargetID == iTargetID)				return;
		_iCurTargetID = iTargetID;

		NetTank_Target insertData		= new NetTank_Target();

		insertData._fTime				= _fCurTime;
		insertData._iTargetID			= iTargetID;

		__addLogData(insertData);
	}

	public void AddLog_SkillData(Tank tank, Tank.GameObjectNodeType nodeType, string strEffect, int iSoundClipId, float fEffectScale)
	{
		if(false == __isLogTank(tank))				return;

		NetTank_Skill insertData		= new NetTank_Skill();

		insertData._fTime				= _fCurTime;
		insertData._nodeType			= nodeType;
		insertData._strEffect			= strEffect;
		insertData._iSoundClipId		= iSoundClipId;
		insertData._fEffectScale		= fEffectScale;

		__addLogData(insertData);
	}

	public void AddLog_Float_CapaData(Tank tank, Defines.TankCapabilityType capaType, float fCurValue, int iCurAddValue, int iCurAddValue_Limit, float fCurAddRate, float fCurAddRate_Limit)
	{
       	if(false == __isLogTank(tank))									return;

		// Only Radius, Speed and Accel are logged, each compared with its own last sent value by
		// exact float equality; any other capability type returns without logging.
		if(capaType == Defines.TankCapabilityType.Radius)
		{
			if(_fCurRadius == fCurValue)	return; else	_fCurRadius = fCurValue;
		}
		else if(capaType == Defines.TankCapabilityType.Speed)
		{
			if(_fCurSpeed == fCurValue)		return; else	_fCurSpeed = fCurValue;
		}
		else if(capaType == Defines.TankCapabilityType.Accel)
		{
			if(_fCurAccel == fCurValue)		return; else	_fCurAccel = fCurValue;
		}
		else
		{
			return;
		}

		NetTank_FloatCapa insertData		= new NetTank_FloatCapa();

		insertData._fTime					= _fCurTime;
		insertData._capaType				= capaType;
		insertData._fCurValue				= fCurValue;
		insertData._iCurAddValue			= iCurAddValue;
		insertData._iCurAddValue_Limit		= iCurAddValue_Limit;
		insertData._fCurAddRate				= fCurAddRate;
		insertData._fCurAddRate_Limit		= fCurAddRate_Limit;

		__addLogData(insertData);
	}

	public void AddLog_Int_CapaData(Tank tank, Defines.TankCapabilityType capaType, int iCurValue, int iCurAddValue, int iCurAddValue_Limit, int iCurAddPercentage, int iCurAddPercentage_Limit)
	{
		if(false == __isLogTank(tank))						return;

		// Only HP is logged, and only when it differs from the last sent value.
		if(capaType == Defines.TankCapabilityType.HP)
		{
			if(_iCurHPMax == iCurValue)		return; else	_iCurHPMax = iCurValue;
		}
		else
		{
			return;
		}

		NetTank_IntCapa insertData			= new NetTank_IntCapa();

		insertData._fTime					= _fCurTime;
		insertData._capaType				= capaType;
		insertData._iCurValue				= iCurValue;
		insertData._iCurAddValue			= iCurAddValue;
		insertData._iCurAddValue_Limit		= iCurAddValue_Limit;
		insertData._iCurAddPercentage		= iCurAddPercentage;
		insertData._iCurAddPercentage_Limit = iCurAddPercentage_Limit;

		__addLogData(insertData);
	}

	public void AddLog_HealData(Tank tank, int iHeal)
	{
		if(false == __isLogTank(tank))				return;

		NetTank_Heal insertData	= new NetTank_Heal();

		insertData._fTime		= _fCurTime;
		insertData._iHeal		= iHeal;

		__addLogData(insertData);
	}

	//결전전용.
	public void AddLog_EndBattle(bool bIsSuccess)
	{
		// Always logs for the tank at index 0, then switches logging off so nothing follows the
		// battle end.
		Tank tank = BattleTankManager.instance.GetTankIdx(0);
		if(false == __isLogTank(tank))				return;

		NetTank_EndBattle insertData		= new NetTank_EndBattle();

		insertData._fTime					= _fCurTime;
		insertData._bIsSuccess				= bIsSuccess;

		__addLogData(insertData);

		_bLogEnable = false;
	}

	public void AddLog_RaidStamp(string strImageName)
	{
		// Checks only _bLogEnable, not the tank or active state, and sets no timestamp.
		if(false == _bLogEnable)						return;

		NetTank_RaidStamp insertData			= new NetTank_RaidStamp();

		insertData._strImageName				= strImageName;

		__addLogData(insertData);
	}

	public void AddLog_AnnounceLog(NetTank_AnnounceLog.eAnnounceLogType	announceLogType)
	{
		// Checks only _bLogEnable; AddRaidDamage reaches this for damage announcements.
		if(false == _bLogEnable)						return;

		NetTank_AnnounceLog insertData			= new NetTank_AnnounceLog();

		insertData._announceLogType				= announceLogType;
		
		__addLogData(insertData);
	}

	public void AddLog_Warp(Tank tank, Vector3 vPos, Vector3 vRot)
	{
		// Records the warp pose; like the stamp and announce entries, no timestamp is set here.
		if(false == __isLogTank(tank))					return;

		NetTank_Warp insertData			= new NetTank_Warp();
		insertData._vWarpPos			= vPos;
		insertData._vWarpRot			= vRot;

		__addLogData(insertData);
	}

	public void AddLog_HPDecreaseData(Tank tank, int iHPDecrease)
	{
		if(false == __isLogTank(tank)) return;

		NetTank_HPDecrease insertData	= new NetTank_HPDecrease();
		insertData._fTime				= _fCurTime;
		insertData._iHPDecrease			= iHPDecrease;
		__addLogData(insertData);
	}
	#endregion

	#region Convert to Memory
	/// <summary>
	/// Writes the entry count, then for each entry its type as an int followed by its own payload.
	/// __memoty_To_data reads this exact layout, so the two must stay in step.
	/// </summary>
	protected void __data_To_memoty(ref COut cOut)
	{
		int iCount = _tankLogData_Send.Count;
		cOut.AddInt(iCount);

		for(int i=0; i<_tankLogData_Send.Count; i++)
		{
			//타입 먼저 넣어주기.
			cOut.AddInt((int)_tankLogData_Send[i]._type);

			_tankLogData_Send[i].Data_To_Memoty(ref cOut);
		}
	}

	protected void __memoty_To_data(ref CIn cIn, List<NetTankBaseData> dataList)
	{
		// Reads the same layout. A type code with no case creates no entry and reads none of its
		// payload, so every type that is written must also have a case here.
		int iCount = cIn.ReadInt();

		for(int i=0; i<iCount; i++)
		{
			//타입 먼저 읽기.
			NetType type= (NetType)cIn.ReadInt();
			NetTankBaseData data = null;

			switch(type)
			{
				case NetType.StartData:			data = new NetTank_Start();				break;
				case NetType.WayPointData:		data = new NetTank_WayPoint();			break;
				case NetType.Order:				data = new NetTank_Order();				break;
				case NetType.Move_Stop:			data = new NetTank_MoveNStop();			break;
				case NetType.Damaged:			data = new NetTank_Damaged();			break;
				case NetType.Dead:				data = new NetTank_Dead();				break;
				case NetType.Hitstop:			data = new NetTank_Hitstop();			break;
				case NetType.Broken:			data = new NetTank_Broken();			break;
				case NetType.AttackState:		data = new NetTank_AttackState();		break;
				case NetType.Target_Change:		data = new NetTank_Target();			break;
				case NetType.Skill:				data = new NetTank_Skill();				break;
				case NetType.FloatCapa_Change:	data = new NetTank_FloatCapa();			break;
				case NetType.IntCapa_Change:	data = new NetTank_IntCapa();			break;
				case NetType.Heal:				data = new NetTank_Heal();				break;
				case NetType.EndBattle:			data = new NetTank_EndBattle();			break;
				case NetType.RaidStamp:			data = new NetTank_RaidStamp();			break;
				case NetType.Log_For_Announce:	data = new NetTank_AnnounceLog();		break;
				case NetType.Warp:				data = new NetTank_Warp();				break;
				case NetType.HPDecrease:		data = new NetTank_HPDecrease();		break;
			}

			if(null != data)
			{
				data.Memoty_To_Data(ref cIn);
				dataList.Add(data);
			}
		}
	}
	#endregion

	#region 서버에 Data 전송.
	/// <summary>
	/// Uploads the whole recorded log for the given raid mission serial, but only while active.
	/// </summary>
	public void SendMyGhostData_To_Server(int iEventId, long lRaidMissionSn)
	{
		if(false == _bIsActive)		return;

		COut cOut = new COut();
		__data_To_memoty(ref cOut);

		byte[] bytes = cOut.ToArray();
		Debug.LogGreen("Byte length : " + bytes.Length);

		ProtoHandler._this.ReqUpdateRaidGhost(lRaidMissionSn, bytes);
	}

	//Test Signal.
	public void ResUpdateRaidGhost()
	{
		// Only logs that the update response arrived.
		Debug.LogYellow("ResUpdateRaidGhost!");
	}
	#endregion
}
