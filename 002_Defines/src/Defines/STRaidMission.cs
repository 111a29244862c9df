namespace Defines
{
    using System.Collections.Generic;

    /// <summary>
    /// Raid mission built either from an immediate-occurrence reply or from a listing entry; the
    /// two constructors fill different fields, so a field unset by one path keeps its default.
    /// </summary>
    public class STRaidMission : STBaseMission
    {
        public int iRaidMissionId;          // 레이드 미션 id
        public System.DateTime EndDate;     // 종료일시 (유니티 로컬 시간)
        public int iHpCur;                  // 현재 hp
        public int iHpMax;                  // 최대 hp
        public int iRemainHp;               // 레이드 개인 hp
        public int iJointCount;             // 참가 인원수
        public int iLevel;                  // 단계
        public string strOwnerName;         // 레이드 발동 커맨더 닉네임
        public long lOwnerSuid;             // 레이드 발동 커맨더 SUID
        public long lRaidMissionSn;         // 레이드 미션 sn
        public int iRaidMissionState;       // 레이드 미션 상태
        public int iMyJointCnt;             // 내 참가 인원수
        public int iEventId;                // 레이드 이벤트id
        public int iDifficulty;             // 난이도
        public bool IsOccurRaidMission;     // 레이드 미션 발생 여부
        public long lRaidMissionJoinSn;     // 레이드 미션 sn
        public long lRaidNoticeSn;          // 레이드 미션 알림 sn
        public int iCurHP;                  // 현재 hp (HP동기화 플래그가 1일때만 체력이 들어옴)
        public bool bIsHPSync;              // HP 동기화 플래그(몬스터 사망 시 패킷에 들어옴)
        public STRaidGhostData stGhost;     // 고스트 정보
        /// <summary>
        /// Five gauge colours indexed by GetBossGaugeColor; only the listing constructor fills
        /// them, otherwise every entry stays the default Color.
        /// </summary>
        public UnityEngine.Color[] aColor = new UnityEngine.Color[5];
        public int iAttackHp;               // 내 (내 팀원들)가 공격한 경우, 적하테 얼마만큼 HP를 감소 시켰는지
        public bool IsMyRaidMission;        // 내가 발견한 레이드 미션이 아님 (매칭을 통해 만들어진 레이드 미션인 경우)
        public bool IsBattleOnGoing;
        public string[] astrAnnounce = new string[9];
        public STRaidChatData stDiscoverChatData = new STRaidChatData();

        // RaidMissionData에 대한 결과를 세팅해준다.
        public bool IsCompleteMission;      // 완료된 레이드 미션인가 
        public bool IsSuccess;              // true == Win, false == Lose
        public bool IsFailed;               // Result UI에서 연출을 위한 것. true면 게임오버 카툰이 나온다.(연출용을 감안해 Server데이터를 직접참조 X)
        public bool IsMinDamage;            // Result UI에서 연출을 위한 것.
        public List<RaidMissionEnemyData> damageEnemyIDList;  // 해킹(?)방지를 위한, 서버에서 내려준 Enemies의 List
        public long lRaidChatUnitSn;
        public int iRaidChatUnitId;

        /// <summary>
        /// Fixed colours used in place of server-provided boss categories; indices 0 to 4 map to
        /// the five slots of aColor.
        /// </summary>
        private void SetBossGaugeColor() // server에서 네임드, 침식령 등 정보 안줘서 임시로 만듬
        {
            aColor[0] = new UnityEngine.Color(1f, 0f, 0f, 1f);
            aColor[1] = new UnityEngine.Color(1f, 0.44705882f, 0f, 1f);
            aColor[2] = new UnityEngine.Color(1f, 0.015686275f, 0.8901961f, 1f);
            aColor[3] = new UnityEngine.Color(0.32941177f, 0.44705882f, 1f, 1f);
            aColor[4] = new UnityEngine.Color(0.654902f, 0f, 1f, 1f);
        }

        /// <summary>
        /// The index must be 0 to 4; anything else throws IndexOutOfRangeException since the array
        /// has five slots.
        /// </summary>
        public UnityEngine.Color GetBossGaugeColor(int iColorIdx)
        {
            return aColor[iColorIdx];
        }

        public STRaidMission()
        { }


        // Occur - 리스팅 없이 바로 발생한(OccurRaidMission == true) 레이드 미션이다.
        public STRaidMission(RaidMissionOccurRes proto)
        {
            iEpisodeId = proto.RaidMissionEpisodeId;
            iEventId = proto.RaidMissionEventId;
            iDifficulty = proto.RaidMissionDifficulty;
            lRaidMissionSn = proto.RaidMissionSn;
            // The favourite flag carries the occurred flag here, so an immediately occurred
            // mission shows as a favourite.
            IsFavoriteMission = proto.OccurRaidMission;     // 리스팅 할 때는 즐겨찾기 변수를 -> 즉시 발생이면 true 를 넣어줍시다.

            // No null check on this path, unlike the listing constructor, so a missing episode id
            // throws at the first fuel line.
            EpisodeData.Param param = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId);

            // Four fuel costs are always added in this order: iConsumeFuel0, iConsumeFuel,
            // iConsumeFuel2, iConsumeFuel3; each is narrowed to short.
            listConsumeFuel.Add((short)param.iConsumeFuel0);
            listConsumeFuel.Add((short)param.iConsumeFuel);
            listConsumeFuel.Add((short)param.iConsumeFuel2);
            listConsumeFuel.Add((short)param.iConsumeFuel3);

            for (int i = 0, max = param.aReward.Length; i < max; i++)
            {
                listRewardObject.Add(param.aReward[i]);
            }
            for (int i = 0, max = param.aSReward.Length; i < max; i++)
            {
                listRewardObjectSRank.Add(param.aSReward[i]);
            }

            IsForcedMission = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId).bPrepared;
            if (IsForcedMission)
            {
                // My team is used for a forced mission only when the prepared entry is 0.
                IsWhenForcedMission_MyTeam = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId).iPreparedHagane1 == 0 ? true : false;
            }
        }


        // 레이드 미션 데이터 리스트 받기 RaidMissionListData
        public STRaidMission(RaidMissionListData proto)
        {
            // Must run before the colours are read; the occur constructor never calls it.
            SetBossGaugeColor();    // server에서 네임드, 침식령 등 정보 안줘서 임시로 만듬

            iRaidMissionId = proto.RaidMissionId;
            EndDate = proto.EndDate;                    // 단위 : 로컬 시간 유니티가 알아서 해줌. 국가는 JP 기준입니다.
            iEpisodeId = proto.EpisodeId;
            iHpCur = proto.HpCur;
            iHpMax = proto.HpMax;
            iJointCount = proto.JoinCount;
            iLevel = proto.Level;
            strOwnerName = proto.OwnerName;
            lOwnerSuid = proto.OwnerSuid;
            lRaidMissionSn = proto.RaidMissionSn;
            iRaidMissionState = proto.RaidMissionState;
            iMyJointCnt = proto.MyJoinCount;

            // 결과 UI에서 데미지 연출을 위한 params
            IsMinDamage = proto.MinDamage;
            // The enemy list comes from the server rather than local data and is later replaced by
            // SetProto.
            damageEnemyIDList = proto.EnemyList;      // 서버에서 해킹을 방지 하고자 로컬데이터를 사용하지 않고 여기에서 내려준 데이터를 사용해야 한다.(임시방편)

            // RaidMissionId 토대로, DifficultType 만 가져옵니다.
            RaidSettingData.Param raidMission = RaidSettingDataManager.Get(iRaidMissionId);
            // A missing raid setting leaves iDifficulty at 0 and only logs an error.
            if (raidMission != null)
            {
                iDifficulty = raidMission.iDifficulty;
            }
            else
            {
                Debug.LogError("there are no exist raidmission in data.");
            }

            // RaidMission Episode Reward Data 를 넣어준다.
            EpisodeData.Param param = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId);
            if (param != null)
            {
                // 출격 사용했으면
                if (proto.MyJoinCount <= 0)
                {
                    listConsumeFuel.Add(0);
                    listConsumeFuel.Add(0);
                    listConsumeFuel.Add(0);
                    listConsumeFuel.Add(0);
                }
                else
                {
                    listConsumeFuel.Add((short)param.iConsumeFuel0);
                    listConsumeFuel.Add((short)param.iConsumeFuel);
                    listConsumeFuel.Add((short)param.iConsumeFuel2);
                    listConsumeFuel.Add((short)param.iConsumeFuel3);
                }

                for (int i = 0, max = param.aReward.Length; i < max; i++)
                {
                    listRewardObject.Add(param.aReward[i]);
                }
                for (int i = 0, max = param.aSReward.Length; i < max; i++)
                {
                    listRewardObjectSRank.Add(param.aSReward[i]);
                }
                IsForcedMission = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId).bPrepared;
                if (IsForcedMission)
                {
                    IsWhenForcedMission_MyTeam = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId).iPreparedHagane1 == 0 ? true : false;
                }
            }
        }

        /// <summary>
        /// Returns the position of the first enemy with a matching id, or -1 when none matches; the
        /// list must not be null.
        /// </summary>
        public int GetTargetEnemyIndex_By_EnemyDataId(int iEnemyDataId)
        {
            for (int i = 0; i < damageEnemyIDList.Count; i++)
            {
                if (iEnemyDataId == damageEnemyIDList[i].EnemyId)
                {
                    return i;
                }
            }
            return -1;
        }

        // StartRaidMissionRes 패킷
        public void SetProto(StartRaidMissionRes res)
        {
            // Result UI에서 보여질 데이터
            stDiscoverChatData.iChatIdx = res.DiscovererChat.ChatIndex;
            // A null message falls back to text 46008.
            stDiscoverChatData.strMessage = res.DiscovererChat.Message == null ? TextManager.Get(46008, TextManager.E_TYPE.TEXT).strText : res.DiscovererChat.Message;
            stDiscoverChatData.iUnitId = res.DiscovererChat.UnitId;
            stDiscoverChatData.strName = res.DiscovererName;

            lRaidMissionJoinSn = res.raidMissionJoinSn;
            lRaidNoticeSn = res.raidNoticeSn;

            // 레이드 코멘트
            if(lRaidChatUnitSn <= 0)
            {
                STPartyData party = SharedData.listMyParty[0];
                STTeamData teamData = SharedData.FindTeam(party.alTeamSn[0]);
                STUnitData leaderUnit = SharedData.tableMyUnit.Find(teamData.lUnitCommanderSn);
                lRaidChatUnitSn = leaderUnit.lUnitSn;
                iRaidChatUnitId = leaderUnit.iId;
            }

            // 결과 UI에서 데미지 연출을 위한 params
            if (damageEnemyIDList == null)
            {
                damageEnemyIDList = new List<RaidMissionEnemyData>();
            }
            else
            {
                damageEnemyIDList.Clear();
            }
            damageEnemyIDList = res.TargetEnemyList;

            iCurHP = res.HpCur;
            // iCurHP is only meaningful when the sync flag equals 1.
            bIsHPSync = (res.HpSyncFlag == 1) ? true : false;   // 서버에서 받아온 현재 체력이 hp동기 플래그인지 확인
        }


        /// <summary>
        /// Text ids sit at 46000 plus the category value, e.g. category 3 reads text 46003.
        /// </summary>
        public string GetDefaultChatMessage(E_RAID_CHATTING_CATEGORY eCategory)
        {

            return TextManager.Get((int)eCategory + 46000, TextManager.E_TYPE.TEXT).strText;
        }
    }
}
