/*
 * Holds hand-set values for the result screen and turns them into mission, unit, player,
 * friend-team and drop-item data, some kept in its own fields and some written into SharedData.
 * Awake publishes the instance through the static _this, and Start only marks _IsSettingEnd. Each
 * Set method reads the plain int and bool fields and fills one target, appending to lists that
 * must already exist rather than replacing them. SetRareDropItem has to run before SetGainItems,
 * because SetGainItems mixes the rare array into the gain list and skips it while the array is
 * null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Defines;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.UI;

/// <summary>
/// Result 씬 테스트를 위해서 만든 클래스
/// </summary>
public class __TestResult : MonoBehaviour
{
    /// <summary>
    /// Reassigned in every Awake, so with several instances in a scene the last one to wake is the
    /// one reachable here.
    /// </summary>
    public static __TestResult _this { get; protected set; }
    void Awake()
    {
        _this = this;
    }
    public bool _bBattleClear = true; //! - 전투 클리어 여뷰 - default는 true

    public List<ResultUnit> _listUnitValues = null; //! - 유닛들의 각종 값들

    public STResultPlayer _resultPlayer; //! - 전후 재화

    public STStoryMission _stStoryMission = null; //! - SetMission() -> 스테이지 정보 갱신
    public STEventMission _stEventMission = null; //! - SetMission() -> 스테이지 정보 갱신
    public STRaidMission _stRaidMission = null; //! - public void SetRaidMission(ref STBaseMission stBaseMission) -> 스테이지 정보 갱신. 이 메서드를 호출 하지 않으면 null

    public List<ResultGainItem> _listGainItems = null; //! - SetGainItems() 드랍 아이템 갱신

    public STDropItem[] _stRareDropItem = null; //! - 레어 드롭 아이템

    public int _iRankScore = 0;
    /// <summary>
    /// SetResultUnits gives these same two values to every unit it creates.
    /// </summary>
    public int _iAfterLevel = 0;
    public int _iBeforeLevel = 0;
    /// <summary>
    /// SetGainItems builds one item fewer than this value, so 0 or 1 produces no generated items;
    /// for example, 6 gives items for i = 0..4.
    /// </summary>
    public int _iDropItemCount = 0;
    public int _iPlayerAfterMaterial;
    public int _iPlayerBeforeMaterial;
    public int _iPlayerBeforeFuel;
    public int _iPlayerAfterFuel;
    public int _iPlayerBeforePartsSlot;
    public int _iPlayerAfterPartsSlot;
    public int _iPlayerBeforeUnitSlot;
    public int _iPlayerAfterUnitSlot;
    public int _iPlayerBeforeLevel;
    public int _iPlayerAfterLevel;
    public int _iPlayerBeforeFame;
    public int _iPlayerAfterFame;

    /// <summary>
    /// Only 1 and 2 change anything in SetAttendFriend; any other value leaves SharedData
    /// untouched.
    /// </summary>
    public int _iAttendFriends = 0; //! - 0 or 1 or 2 보내는 friend unit 의 수

    public long _lRareSn = 0; //! - 레어 드롭 아이템(내 아이템)의 개체번호
    public int _iRareDropId = 1; //! - 레어 드롭 아이템(내 아이템)의 아이템 ID
    /// <summary>
    /// Sets the size of the array SetRareDropItem builds, and how many leading gain-list positions
    /// get a rare item in SetGainItems.
    /// </summary>
    public int _iRareDropCnt = 0; //! - 레어 드롭 아이템(내 아이템)의 양
    public bool _bRareDropItem = true;

    public Defines.E_MISSION _eMissionType = E_MISSION.STORY; //! - story or event의 결과 화면에서 필요한 데이터는 이것을 따른다.
    /// <summary>
    /// Copied into the story mission only; the event branch ignores it.
    /// </summary>
    public bool _IsRaidMission = false; //! - story mission에서 사용하는 값

    [HideInInspector]public bool _IsSettingEnd = false; //! - Setting이 끝났는지

    void Start()
    {
        _IsSettingEnd = true;        
    }

    private IEnumerator coTestResultStart()
    {
        // Marks setup finished before yielding once, so anything polling _IsSettingEnd already
        // sees true in the frame the coroutine starts.
        _IsSettingEnd = true;
        yield return null;        
    }

    /// <summary>
    /// mission stage 설정
    /// </summary>
    void SetMission()
    {
        // Only STORY and EVENT are handled; any other type leaves both mission fields and the
        // shared difficulty unchanged.
        switch (_eMissionType)
        {
            case E_MISSION.STORY:
                // Written to shared state only in the story case.
                SharedData.iDifficultyCurrentmission = 2;

                _stStoryMission = new STStoryMission();
                _stStoryMission.iEpisodeId = 101;
                _stStoryMission.iRewardId = 0;

                // Clear states and ranks are parallel by index: stages 1 and 3 are cleared with
                // rank 5, and stage 2 is uncleared with rank 0.
                _stStoryMission.listClearState = new List<bool>();
                _stStoryMission.listClearState.Add(true);
                _stStoryMission.listClearState.Add(false);
                _stStoryMission.listClearState.Add(true);

                _stStoryMission.listRanks = new List<byte>();
                _stStoryMission.listRanks.Add(5);
                _stStoryMission.listRanks.Add(0);
                _stStoryMission.listRanks.Add(5);

                // Four S-rank rewards alternate an all-zero entry with an entry whose count, id
                // and kind are all 1.
                _stStoryMission.listRewardObjectSRank = new List<EpisodeData.STReward>();

                EpisodeData.STReward stRewardSRank_1 = new EpisodeData.STReward();
                stRewardSRank_1.iCount = 0;
                stRewardSRank_1.iId = 0;
                stRewardSRank_1.iKind = 0;

                _stStoryMission.listRewardObjectSRank.Add(stRewardSRank_1);

                EpisodeData.STReward stRewardSRank_2 = new EpisodeData.STReward();
                stRewardSRank_2.iCount = 1;
                stRewardSRank_2.iId = 1;
                stRewardSRank_2.iKind = 1;

                _stStoryMission.listRewardObjectSRank.Add(stRewardSRank_2);

                EpisodeData.STReward stRewardSRank_3 = new EpisodeData.STReward();
                stRewardSRank_3.iCount = 0;
                stRewardSRank_3.iId = 0;
                stRewardSRank_3.iKind = 0;

                _stStoryMission.listRewardObjectSRank.Add(stRewardSRank_3);

                EpisodeData.STReward stRewardSRank_4 = new EpisodeData.STReward();
                stRewardSRank_4.iCount = 1;
                stRewardSRank_4.iId = 1;
                stRewardSRank_4.iKind = 1;

                _stStoryMission.listRewardObjectSRank.Add(stRewardSRank_4);

                // The normal reward list repeats the same alternating pattern.
                _stStoryMission.listRewardObject = new List<EpisodeData.STReward>();

                EpisodeData.STReward stReward_1 = new EpisodeData.STReward();
                stReward_1.iCount = 0;
                stReward_1.iId = 0;
                stReward_1.iKind = 0;

                _stStoryMission.listRewardObject.Add(stReward_1);

                EpisodeData.STReward stReward_2 = new EpisodeData.STReward();
                stReward_2.iCount = 1;
                stReward_2.iId = 1;
                stReward_2.iKind = 1;

                _stStoryMission.listRewardObject.Add(stReward_2);

                EpisodeData.STReward stReward_3 = new EpisodeData.STReward();
                stReward_3.iCount = 0;
                stReward_3.iId = 0;
                stReward_3.iKind = 0;

                _stStoryMission.listRewardObject.Add(stReward_3);

                EpisodeData.STReward stReward_4 = new EpisodeData.STReward();
                stReward_4.iCount = 1;
                stReward_4.iId = 1;
                stReward_4.iKind = 1;

                _stStoryMission.listRewardObject.Add(stReward_4);

                _stStoryMission.IsRaidMission = _IsRaidMission;
                
                break;
            case E_MISSION.EVENT:
                _stEventMission = new STEventMission();
                _stEventMission.iEpisodeId = 101;
                _stEventMission.iRewardId = 0;

                _stEventMission.listRewardObject = new List<EpisodeData.STReward>();

                _stEventMission.listRanks = new List<byte>();
                // Three identical rewards (count 1, id 0, kind 1), each paired with rank 5 at the
                // same index; no clear-state list is built for events.
                for (int i = 0; i < 3; ++i)
                {
                    EpisodeData.STReward stReward = new EpisodeData.STReward();
                    stReward.iCount = 1;
                    stReward.iId = 0;
                    stReward.iKind = 1;

                    _stEventMission.listRewardObject.Add(stReward);

                    _stEventMission.listRanks.Add(5);
                }
                
                break;
        }
    }

    /// <summary>
    /// raid mission stage 설정
    /// </summary>
    /// <param name="stBaseMission"></param>
    public void SetRaidMission(ref STBaseMission stBaseMission)
    {
        // The flag is set through the base reference before the cast, so it stays on the caller's
        // object even if the cast throws InvalidCastException for a non-STRaidMission.
        stBaseMission.IsRaidMission = true;
        _stRaidMission = (STRaidMission)stBaseMission;
    }

    /// <summary>
    /// Result Unit 갱신
    /// </summary>
    void SetResultUnits()
    {
        // Depends on SSortie._stStart already holding the sortie's team list; _listUnitValues must
        // be non-null, and repeated calls add duplicate entries.
        List<STTeamData> targetList = SSortie._stStart.listTeam;
        //! 전투 참여한 팀만 가져오기
        int iCount = targetList.Count;
        for (int i = 0; i < iCount; ++i)
        {
            // Adds one entry per team position up to TEAMPOS.MAX, and positions past 2 keep
            // ResultUnit's default UnitSn; with three positions, two teams add six entries.
            for (int j = 0; j < (int)TEAMPOS.MAX; ++j)
            {
                ResultUnit _result = new ResultUnit();
                switch (j)
                {
                    case 0:
                        _result.UnitSn = targetList[i].lUnitCommanderSn;
                        break;
                    case 1:
                        _result.UnitSn = targetList[i].lUnitAttackerSn;
                        break;
                    case 2:
                        _result.UnitSn = targetList[i].lUnitDriverSn;
                        break;
                    default:
                        break;
                }

                _result.BeforeLevel = _iBeforeLevel;
                _result.AfterLevel = _iAfterLevel;

                _listUnitValues.Add(_result);
            }
        }
    }

    /// <summary>
    /// result player 갱신
    /// </summary>
    void SetResultPlayer()
    {
        // Level, material, slot and fuel pairs are copied; the fame fields are not read here.
        _resultPlayer.iBeforeLv = _iPlayerBeforeLevel;
        _resultPlayer.iAfterLv = _iPlayerAfterLevel;

        _resultPlayer.iBeforeMaterial = _iPlayerBeforeMaterial;
        _resultPlayer.iAfterMaterial = _iPlayerAfterMaterial;

        _resultPlayer.iBeforePartsSlot = _iPlayerBeforePartsSlot;
        // After values go into iPartsSlot and iUnitSlot, which have no After prefix.
        _resultPlayer.iPartsSlot = _iPlayerAfterPartsSlot;

        _resultPlayer.iBeforeUnitSlot = _iPlayerBeforeUnitSlot;
        _resultPlayer.iUnitSlot = _iPlayerAfterUnitSlot;

        _resultPlayer.iBeforeMaxFuel = _iPlayerBeforeFuel;
        _resultPlayer.iAfterMaxFuel = _iPlayerAfterFuel;
    }

    /// <summary>
    /// 출전시킬 friend unit 설정
    /// </summary>
    void SetAttendFriend()
    {
        // Friend teams fill sortie slots from index 3. One friend fills slot 3 (1 - 1 + 3); two
        // friends fill slots 3 (2 - 2 + 3) and 4 (2 - 1 + 3), taken from listMyTeam[1] and [2], so
        // listMyTeam needs two or three entries.
        switch (_iAttendFriends)
        {
            case 1:
                SharedData.aTeamSorie[_iAttendFriends - 1 + 3] = SharedData.listMyTeam[1];
                // Each copied slot is then tagged with team type 2 and a fixed commander id.
                SharedData.aTeamSorie[_iAttendFriends - 1 + 3].iTeamType = 2;
                SharedData.aTeamSorie[_iAttendFriends - 1 + 3].iUnitCommanderId = 1;
                break;
            case 2:
                SharedData.aTeamSorie[_iAttendFriends - 2 + 3] = SharedData.listMyTeam[1];
                SharedData.aTeamSorie[_iAttendFriends - 1 + 3] = SharedData.listMyTeam[2];
                SharedData.aTeamSorie[_iAttendFriends - 2 + 3].iTeamType = 2;
                SharedData.aTeamSorie[_iAttendFriends - 1 + 3].iTeamType = 2;
                SharedData.aTeamSorie[_iAttendFriends - 2 + 3].iUnitCommanderId = 1;
                SharedData.aTeamSorie[_iAttendFriends - 1 + 3].iUnitCommanderId = 608;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// result drop item 갱신
    /// </summary>
    void SetGainItems()
    {
        // Runs while i < _iDropItemCount - 1, which is why the count yields one fewer item.
        for (int i = 0; i < _iDropItemCount - 1; ++i)
        {
            STDropItem stDropItem = new STDropItem();

            stDropItem.ObjectCount = 9999; //! result 화면 ui의 특화웹을 테스트하기 위한 9999이므로 참조하지 마시오.

            // With the array present, rare item i is added just before generated item i for each i
            // below _iRareDropCnt, so they interleave at the front; _iRareDropCnt 2 gives rare0,
            // item0, rare1, item1, item2 and so on. The Length test always holds for arrays from
            // SetRareDropItem. Rare entries past the loop's last index are never added.
            if (_stRareDropItem != null && _stRareDropItem.Length > _iRareDropCnt - 1 && _iRareDropCnt > i) //! - null check
            {
                _listGainItems.Add(_stRareDropItem[i]);
            }
            // Ids run 1 to 4 for the first four items, then stay 3.
            if(i < 4)
            {
                stDropItem.ObjectId = i + 1;
            }
            else
            {
                stDropItem.ObjectId = 3;
            }
            // Only the second item (i == 1) is CP; every other index is GOLD.
            switch (i)
            {
                case 0:
                    stDropItem.ObjectKind = (sbyte)MasterDataManager.E_REWARD_KIND.GOLD;
                    break;
                case 1:
                    stDropItem.ObjectKind = (sbyte)MasterDataManager.E_REWARD_KIND.CP;
                    break;
                case 2:
                    stDropItem.ObjectKind = (sbyte)MasterDataManager.E_REWARD_KIND.GOLD;
                    break;
                case 3:
                    stDropItem.ObjectKind = (sbyte)MasterDataManager.E_REWARD_KIND.GOLD;
                    break;
                default:
                    stDropItem.ObjectKind = (sbyte)MasterDataManager.E_REWARD_KIND.GOLD;
                    break;
            }
            // Rarity by index: i = 0 gives 2, i = 1..3 give 2, 3 and 4, and later items get 3; for
            // example, i = 2 yields id 3, GOLD, rarity 3.
            if (i < 4)
            {
                if (i == 0)
                {
                    stDropItem.ObjectRarity = 2;
                }
                else
                {
                    stDropItem.ObjectRarity = (byte)i + 1;
                }
                
            }
            else
            {
                stDropItem.ObjectRarity = 3;
            }
            stDropItem.ObjectSn = 0;

            _listGainItems.Add(stDropItem);
        }
    }

    /// <summary>
    /// Rebuilds _stRareDropItem from scratch with _iRareDropCnt identical ITEM entries (id
    /// _iRareDropId, count 1, rarity 1), each flagged IsRareDropItem. A count of 0 yields an empty
    /// array, from which SetGainItems then adds nothing.
    /// </summary>
    void SetRareDropItem()
    {
        _stRareDropItem = new STDropItem[_iRareDropCnt];
        for(int i = 0; i < _iRareDropCnt; ++i)
        {
            STDropItem stDropItem = new STDropItem();
            stDropItem.ObjectCount = 1;
            stDropItem.ObjectId = _iRareDropId;
            stDropItem.ObjectKind = (sbyte)MasterDataManager.E_REWARD_KIND.ITEM;
            stDropItem.ObjectRarity = 1;
            stDropItem.ObjectSn = 0;
            stDropItem.IsRareDropItem = true;

            _stRareDropItem[i] = stDropItem;
        }
        
    }
}
