/*
 * Keeps the game's client-side state in static fields (player, units, parts, teams, parties,
 * inventory, loaded data blobs and UI sprites) along with helpers that query and update it. Init
 * must run first: it allocates the collections, reads battle settings from the ini store and loads
 * the sprite arrays that the getters index, while Clear later resets only part of that state. Most
 * lookups start from listMyParty, turn slot serials into teams through listMyTeam, and then
 * resolve crew and part serials through tableMyUnit and tableMyParts. Reward handlers write into
 * stProperty, stPlayer and the tables. GetUnitTotalCapa leaves its results in the shared
 * _iTempUnit fields rather than returning them, so callers read those fields right after the call.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// <para>Sharedオブジェクト。</para>
/// <para>各要素のクラスは<see cref="Defines"/>最下行。</para>
/// </summary>
public class SharedData
{
    public static Dictionary<string, byte[]> dicDatas;                          //全てのテキストデータ
    public static Dictionary<string, byte[]> dicDatasAudio;                     //全ての音声データ
    public static Dictionary<string, byte[]> dicDatasUnitText;                  //ユニットの図鑑説明用テキスト
    public static Dictionary<string, byte[]> dicDatasText;
    public static Dictionary<string, byte[]> dicDatasDramaText;
    public static Dictionary<string, byte[]> dicDatasSequence;                  //シーケンス用
    public static Dictionary<string, byte[]> dicDatasSequenceAdd;               //シーケンスの追加分
    public static Dictionary<string, byte[]> dicDatasCoefficient;
    public static Dictionary<string, byte[]> dicDatasBossSkill;                 //ボス技定義


    public static WWW wwwCardFrame;

    public static DateTime ServerDate;                                         //サーバ時刻日時
    public static Int64 lServerTimeTick;                                       //サーバ時刻 ※1970年からのミリ秒 (C#はTick単位なので10000倍している)

    #region データベース系
    /// <summary>ユーザ認証データ</summary>
    public static Defines.AuthData authData;
    /// <summary>プレイヤー情報</summary>
    public static Defines.STPlayer stPlayer;
    /// <summary>支給されたばかりの新ユニット</summary>
    public static Defines.STUnitData stPartnerUnit;
    /// <summary>共演者ユニット</summary>
    public static Defines.STUnitData stRaidChattingUnit;
    /// <summary>燃料情報</summary>
    public static Defines.STFuelData stFuel;
    /// <summary>プロパティ情報</summary>
    public static Defines.STPropertyData stProperty;
    /// <summary>プレイヤーベース情報</summary>
    public static Defines.STBaseList       stBaseList;
    /// <summary>インベントリ情報</summary>
    public static Defines.STInventoryList  stInventoryList;
    /// <summary>ユニットレベルアップ用情報</summary>
    public static Defines.STUnitLevelRaise stUnitLevelRaise;
    /// <summary>
    /// The have-bitmaps are written by SetHaveUnit and SetHaveParts at a library id index. Init
    /// does not allocate them, so they must be assigned before either setter runs, and each must be
    /// long enough to hold the largest library id.
    /// </summary>
    public static System.Collections.BitArray baHaveUnit;                      //保有info作成用UNIT
    public static System.Collections.BitArray baHaveUnitEvolution;             //保有info作成用UNIT(番号は進化系で統一(解説書用))
    public static System.Collections.BitArray baHaveWeapon;
    public static System.Collections.BitArray baHaveTop;
    public static System.Collections.BitArray baHaveLeg;
    public static System.Collections.BitArray baHaveSet;
    /// <summary>
    /// Init and Clear allocate this with MAX_PARTY_NUM slots, all null. FindTeamSortie and
    /// GetRideCardData index it by sortie slot, so a slot must be filled before those reads.
    /// FindTeamSortie returns null for an empty slot, while GetRideCardData dereferences the slot
    /// directly.
    /// </summary>
    public static Defines.STTeamData[] aTeamSorie;                             //編成画面の制御用
    /// <summary>
    /// Keyed by goods id (the reward's ObjectId). SetProperty and SetPropertyEqual insert a new
    /// entry or overwrite an existing one in place, so this table never holds two entries for the
    /// same goods.
    /// </summary>
    public static Table<int, Defines.STUnverifiedGoodsData> tableUnverifiedGoods;   //未検証商品データ管理テーブル
    /// <summary>
    /// SetProperty appends the object id of every TITLE_NAME reward. Duplicates are not filtered,
    /// so the same title id can appear more than once.
    /// </summary>
    public static List<int> listTitle;

    /// <summary>パーティデータリスト</summary>
    public static List<Defines.STPartyData> listMyParty;
    /// <summary>チームデータリスト</summary>
    public static List<Defines.STTeamData> listMyTeam;
    /// <summary>パーツリスト</summary>
    public static Table<long, Defines.STPartsData> tableMyParts;
    /// <summary>パーツ控えリスト</summary>
    public static Table<long, Defines.STPartsData> tableMyPartsKeep;
    /// <summary>ユニットリスト</summary>
    public static Table<long, Defines.STUnitData> tableMyUnit;
    /// <summary>ユニット控えリスト</summary>
    public static Table<long, Defines.STUnitData> tableMyUnitKeep;
    /// <summary>フレンドリスト</summary>
    public static List<Defines.STFriend> listMyFriend;
    /// <summary>詳細フレンドリスト</summary>
    public static List<Defines.STFriendDetail> listMyFriendDetail;
    /// <summary>バフリスト</summary>
    public static Table<int, Defines.STEventBuffData> tableEventBuff;
    /// <summary>
    /// Allocated empty by Init. Clear does not touch it, so its entries survive a Clear until the
    /// next Init.
    /// </summary>
    public static Table<int, Defines.STPremiumFlag> tablePremiumInfo;
    #endregion

    #region 搭乗
    public static Defines.E_EPISODE_TYPE eEpisodeType = Defines.E_EPISODE_TYPE.STORY;
    /// <summary>出撃中のパーティID</summary>
    public static int iPartyIdSortie;
    /// <summary>出撃中のEXモードフラグ</summary>
    public static bool bVeryHardFlag = false;

    /// <summary>チュートリアルシーケンス用パブリック変数</summary>
    public static int iTutorialSequence;
    public static Defines.E_SERVER_TEMP eServerTemp;
    /// <summary>
    /// HaveSeenDramaFromNoStrory reads this to look up the gallery entry for the current episode,
    /// so it must be set before that check runs.
    /// </summary>
    public static int iEpisodeId;
    public static int iCurrentClearEpisodeId;
    public static int iSawDrama;
    public static int iDifficultyCurrentmission;
    public static int iBirth;
    public static DateTime _DateTime_Raid_NextCooperation;
    public static int iBattleFreeContinueCount;

    #endregion

    #region テクスチャ
    /// <summary>
    /// Init fills each genre array, and GetGenreW, GetGenreT and GetGenreL read them 1-based, so
    /// genre type 1 is stored at index 0.
    /// </summary>
    private static Sprite[] _asprGenreW;                                        //武器のジャンル画像
    private static Sprite[] _asprGenreT;                                        //砲塔のジャンル画像
    private static Sprite[] _asprGenreL;                                        //装甲のジャンル画像
    /// <summary>
    /// Slot index is the rarity enum value minus one. GetPartsRarity1 reads this array and
    /// GetPartsRarity2 reads _asprRarity2, and both arrays hold six slots.
    /// </summary>
    private static Sprite[] _asprRarity;                                        //武器のレアリティ
    private static Sprite[] _asprRarity2;                                       //砲塔、装甲のレアリティ
    /// <summary>
    /// Each of the four mission arrays is loaded only while it is still null, so they survive
    /// repeated Init calls. State, check and switch sprites are indexed directly by enum value,
    /// while rank stamps are indexed by rank minus one.
    /// </summary>
    private static Sprite[] _asprMissionState;                                  //ミッションみてねの「状態」
    private static Sprite[] _asprMissionCheck;                                  //ミッションみてねの「チェック」
    private static Sprite[] _asprMissionSwitchButton;                           //ミッションみてねの「切り替えボタン」
    private static Sprite[] _asprRankStamp;                                     //ミッションみてねの「ランクスタンプ」
    #endregion

    #region tmp変数
    /// <summary>データ計算用変数、ユニットに関する情報取得向け(Unit用)</summary>
    public static int _iTempUnit_AttackAdd;
    public static int _iTempUnit_AttackAddPer;
    /// <summary>
    /// Only skill effect type 109 in GetUnitTotalCapa writes the critical totals. The single-stat
    /// effect types never touch these two fields.
    /// </summary>
    public static int _iTempUnit_CriticalAdd;
    public static int _iTempUnit_CriticalAddPer;
    public static int _iTempUnit_AccuracyAdd;
    public static int _iTempUnit_AccuracyAddPer;
    public static int _iTempUnit_HPAdd;
    public static int _iTempUnit_HPAddPer;
    public static int _iTempUnit_HitstopReductionAdd;
    public static int _iTempUnit_HitstopReductionAddPer;
    public static int _iTempUnit_AccelAdd;
    public static int _iTempUnit_AccelAddPer;
    #endregion

	/// <summary>
	/// This is the physics step at game speed 1. ChangeGameSpeed multiplies it by the speed so that
	/// physics keeps the same real-time rate at every speed.
	/// </summary>
	private static readonly float BASE_FIXED_DELTA_TIME = 0.025f;

    /// <summary>
    /// SetLastListViewContentsPos stores this value and GetLastListViewContentsPos returns it.
    /// Neither Init nor Clear resets it, so it carries across screens for the whole process.
    /// </summary>
    private static Vector2 _v2ListViewLastPos;

    /// <summary>
    /// ユニットステータス取得(修正後の値を返す)
    /// </summary>
    /// <param name="unit">ユニットデータ</param>
    /// <param name="bIsApply_OnRideTank">戦車搭乗時かどうか</param>
    public static void GetUnitTotalCapa(Defines.STUnitData unit,bool bIsApply_OnRideTank)
    {
        // 入力エラー処理
        if(unit == null)
        {
            // On null the method returns before the reset below, so the _iTempUnit fields keep the
            // totals from the previous call and a caller that reads them gets stale values.
            return;
        }

        // 変数初期化
        SharedData._iTempUnit_AttackAdd = 0;
        // Every total starts at zero so that a previous unit's bonuses do not carry over. The
        // loops below only ever add, so the final fields are pure sums over the unit's matching
        // skills.
        SharedData._iTempUnit_AttackAddPer = 0;
        SharedData._iTempUnit_CriticalAdd = 0;
        SharedData._iTempUnit_CriticalAddPer = 0;
        SharedData._iTempUnit_AccuracyAdd = 0;
        SharedData._iTempUnit_AccuracyAddPer = 0;
        SharedData._iTempUnit_HPAdd = 0;
        SharedData._iTempUnit_HPAddPer = 0;
        SharedData._iTempUnit_HitstopReductionAdd = 0;
        SharedData._iTempUnit_HitstopReductionAddPer = 0;
        SharedData._iTempUnit_AccelAdd = 0;
        SharedData._iTempUnit_AccelAddPer = 0;

        // メモリ再確保を防止するためのTempデータ
        int iTempData_GroupID;
        int iTempData_LoopCount;
        bool bIsAppend = false;
        // The SkillManager singleton resolves a perk id into a skill group, and a skill index into
        // the skill data that holds the target and effect lists.
        SkillManager inst = ga.util.Singleton<SkillManager>.instance;
        SkillGroupData.Param Param_GroupData = null;
        SkillData.Param      Param_SkillData = null;

        // スキル群参照(unit.aiPerkID)
        for (int i = 0; i < unit.aiPerkId.Length; i++)
        {
            // Each perk id is treated as a skill group id. A group that resolves to null is
            // skipped with continue, so the remaining perks are still processed.
            iTempData_GroupID = unit.aiPerkId[i];

            // グループID取得
            Param_GroupData = inst.GetSkillGroupData(iTempData_GroupID);
            if (Param_GroupData == null)
            {
                continue; // グループがナルの時、次のグループ処理へ。
            }

            // 計算ループ
            iTempData_LoopCount = Param_GroupData.iSkillIndex.Length;
            // Skill indexes in a group are read in order. The first index that is zero or
            // negative, or that has no skill data, ends the whole group with break, so entries
            // after that gap are never read.
            for (int k = 0; k < iTempData_LoopCount; ++k)
            {
                // skillがゼロの時、このグループの処理を終了
                if (Param_GroupData.iSkillIndex[k] <= 0)
                {
                    break;
                }

                // skillの追加値を取得
                Param_SkillData = inst.GetSkillData(Param_GroupData.iSkillIndex[k]);
                if (Param_SkillData == null)
                {
                    break;
                }

                // 「戦車搭乗時」スキル処理 or 「常時」ｽｷﾙﾁｪｯｸ
                if (Param_SkillData.iWhenType == 1 || (bIsApply_OnRideTank == true && Param_SkillData.iWhenType == 2))
                {
                    // 適用ユニットなら加算する

                    for (int iF = 0; iF < Param_SkillData.listWhom2.Count; iF++)
                    {
                        // iWhenType 1 always counts, and iWhenType 2 counts only when
                        // bIsApply_OnRideTank is true. Every other value is skipped. Each code in
                        // listWhom2 is tested on its own, and each matching code adds the whole
                        // effect list again, so a skill whose codes match the unit twice counts
                        // twice. bIsAppend is reset per code so one match does not leak into the
                        // next code.
                        bIsAppend = false;
                        // Codes 32, 33 and 34 test iSex 1, iSex 2 and iGroup 2 respectively. A
                        // code outside these values and the 44 to 49 range never sets bIsAppend,
                        // so it adds nothing.
                        if (Param_SkillData.listWhom2[iF] == 32)        // 女性
                        {
                            if (unit.iSex == 1)
                            {
                                bIsAppend = true;
                            }
                        }
                        else if (Param_SkillData.listWhom2[iF] == 33)   // 男性
                        {
                            if (unit.iSex == 2)
                            {
                                bIsAppend = true;
                            }
                        }
                        else if (Param_SkillData.listWhom2[iF] == 34)   // 大人
                        {
                            if (unit.iGroup == 2)
                            {
                                bIsAppend = true;
                            }
                        }
                        else if (Param_SkillData.listWhom2[iF] >= 44 && Param_SkillData.listWhom2[iF] <= 49)   // 所属方面軍
                        {
                            // Codes 44 to 49 map to affiliations 1 to 6 by subtracting 43. For
                            // example, code 46 gives 46 - 44 + 1 = 3 and so matches a unit whose
                            // iAffiliation is 3.
                            if (unit.iAffiliation == Param_SkillData.listWhom2[iF] - 44 + 1)
                            {
                                bIsAppend = true;
                            }
                        }

                        // 比較開始
                        if (bIsAppend == true)
                        {
                            // For each effect, an iValue2 of 1 adds iValue1 to the flat total, and
                            // any other iValue2 adds it to the Per total. For example, type 101
                            // with iValue1 8 and iValue2 0 raises _iTempUnit_AccuracyAddPer by 8.
                            // Effect types other than 100, 101, 103, 105, 106 and 109 are ignored.
                            for (int iL = 0; iL < Param_SkillData.listWhat.Count; iL++)
                            {
                                // カササン攻撃力増強
                                if (Param_SkillData.listWhat[iL].iType == 100)
                                {
                                    if (Param_SkillData.listWhat[iL].iValue2 == 1)
                                    {
                                        SharedData._iTempUnit_AttackAdd += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                    else
                                    {
                                        SharedData._iTempUnit_AttackAddPer += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                }
                                // カササン命中率強化
                                else if (Param_SkillData.listWhat[iL].iType == 101)
                                {
                                    if (Param_SkillData.listWhat[iL].iValue2 == 1)
                                    {
                                        SharedData._iTempUnit_AccuracyAdd += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                    else
                                    {
                                        SharedData._iTempUnit_AccuracyAddPer += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                }
                                // カササン耐久強化
                                else if (Param_SkillData.listWhat[iL].iType == 103)
                                {
                                    if (Param_SkillData.listWhat[iL].iValue2 == 1)
                                    {
                                        SharedData._iTempUnit_HPAdd += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                    else
                                    {
                                        SharedData._iTempUnit_HPAddPer += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                }
                                // カササン怯み軽減
                                else if (Param_SkillData.listWhat[iL].iType == 105)
                                {
                                    if (Param_SkillData.listWhat[iL].iValue2 == 1)
                                    {
                                        SharedData._iTempUnit_HitstopReductionAdd += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                    else
                                    {
                                        SharedData._iTempUnit_HitstopReductionAddPer += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                }
                                // カササン移動速度上昇
                                else if (Param_SkillData.listWhat[iL].iType == 106)
                                {
                                    if (Param_SkillData.listWhat[iL].iValue2 == 1)
                                    {
                                        SharedData._iTempUnit_AccelAdd += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                    else
                                    {
                                        SharedData._iTempUnit_AccelAddPer += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                }
                                // 能力向上
                                else if (Param_SkillData.listWhat[iL].iType == 109)
                                {
                                    if (Param_SkillData.listWhat[iL].iValue2 == 1)
                                    {
                                        // Type 109 adds the same iValue1 to all six stats. For
                                        // example, iValue1 3 with iValue2 1 adds 3 to each flat
                                        // total, critical included.
                                        SharedData._iTempUnit_AttackAdd += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_AccuracyAdd += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_HPAdd += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_HitstopReductionAdd += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_AccelAdd += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_CriticalAdd += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                    else
                                    {
                                        SharedData._iTempUnit_AttackAddPer += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_AccuracyAddPer += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_HPAddPer += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_HitstopReductionAddPer += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_AccelAddPer += Param_SkillData.listWhat[iL].iValue1;
                                        SharedData._iTempUnit_CriticalAddPer += Param_SkillData.listWhat[iL].iValue1;
                                    }
                                }
                                
                            }
                        }
                    }
                }
            }
        }

        return;
    }
    
    /// <summary>
    /// 戦車の各パラメータの加算率を返す
    /// </summary>
    public static int GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType eType)
    {
        // Each of the six listed capability types gets 20. Any other value falls to default and
        // returns 0.
        int ret = 0;

        switch (eType)
        {
            case Defines.TankCapabilityType.Attack: ret = 20; break;
            case Defines.TankCapabilityType.Accuracy: ret = 20; break;
            case Defines.TankCapabilityType.HP: ret = 20; break;
            case Defines.TankCapabilityType.Reduction: ret = 20; break;
            case Defines.TankCapabilityType.CriticalPercent: ret = 20; break;
            case Defines.TankCapabilityType.Accel: ret = 20; break;
            default: break;
        }

        return ret;
    }

    /// <summary>
    /// 全体初期化
    /// </summary>
    public static void Init(MonoBehaviour mono)
    {
        // Every collection below is replaced with a new, empty instance, so data from an earlier
        // session is dropped. The data dictionaries, the have-bitmaps and the four mission sprite
        // arrays are not touched here.
        stPlayer = new Defines.STPlayer();
        stBaseList = new Defines.STBaseList();
        stInventoryList = new Defines.STInventoryList();
        tableUnverifiedGoods = new Table<int, Defines.STUnverifiedGoodsData>();
        listTitle = new List<int>();
        stFuel = new Defines.STFuelData();
        stProperty = new Defines.STPropertyData();
        listMyParty = new List<Defines.STPartyData>();
        listMyTeam = new List<Defines.STTeamData>();
        tableMyParts = new Table<long, Defines.STPartsData>();
        tableMyUnit = new Table<long, Defines.STUnitData>();
        tableMyPartsKeep = new Table<long, Defines.STPartsData>();
        tableMyUnitKeep = new Table<long, Defines.STUnitData>();
        // The sortie array gets MAX_PARTY_NUM slots, each null until something fills it.
        aTeamSorie = new Defines.STTeamData[Defines.Define.MAX_PARTY_NUM];
        listMyFriend = new List<Defines.STFriend>();
        listMyFriendDetail = new List<Defines.STFriendDetail>();
        tableEventBuff = new Table<int, Defines.STEventBuffData>();
        tablePremiumInfo = new Table<int, Defines.STPremiumFlag>();
        authData = new Defines.AuthData();
        stUnitLevelRaise = new Defines.STUnitLevelRaise();
       
        /* BattleSetting関連の記録変数をiniファイルから初期化 */
        SBattle._iBattleSpeed = IniManager.Instance.GetByte("speed", 1);		//0,1は1と同義。2のみ2倍
        // The clamp keeps the stored speed in 1..2, so a stored 5 also becomes 2. Only 2 ever
        // results in double speed.
        SBattle._iBattleSpeed = Mathf.Clamp(SBattle._iBattleSpeed, 1, 2);
        // Each remaining setting is a bool read from the ini store. A missing key yields the
        // default written next to it.
        SBattle._bShowSkillCutin = IniManager.Instance.GetBool("skillcutin", true);
        SBattle._bTargetCamera = IniManager.Instance.GetBool("targetcamera", true);
        SBattle._bShowRoute = IniManager.Instance.GetBool("route", true);
        SBattle._bShowDeadEffect = IniManager.Instance.GetBool("deadeffect", true);
        SBattle._bShowHP = IniManager.Instance.GetBool("hp", true);
        SBattle._bRadarMode = IniManager.Instance.GetBool("radar", true);
        SBattle._bCommandMapTip = IniManager.Instance.GetBool("cmtip", true);
		
        // The two camera reversal flags default to false, while the display toggles above default
        // to true.
        SBattle._bCameraReverseHorizon = IniManager.Instance.GetBool("bcrh", false);
        SBattle._bCameraReverseVertical = IniManager.Instance.GetBool("bcrv", false);
		
        SSortie._bRaidChat = IniManager.Instance.GetBool("raidchat", true);

        ConfigGame._bPush = IniManager.Instance.GetBool("push", true);
        ConfigGame._bPushNight = IniManager.Instance.GetBool("pushnight", true);

        /* ツールチップ */
        StatsValuesMgr._IsSimpleAssessment = IniManager.Instance.GetBool("simpleassessment", true);
        /* tex load */
        _asprGenreW = new Sprite[8];
        // Files are numbered from 1 (wep_genre1 to wep_genre8) but stored from index 0, which
        // matches the iType - 1 indexing in GetGenreW.
        for (int i = 0; i < 8; ++i)
        {
            _asprGenreW[i] = AppUI.LoadSprite("img/common/wep_genre" + (i + 1));
        }

        _asprGenreT = new Sprite[5];
        for (int i = 0; i < 5; ++i)
        {
            _asprGenreT[i] = AppUI.LoadSprite("img/common/top_genre" + (i + 1));
        }

        _asprGenreL = new Sprite[5];
        for (int i = 0; i < 5; ++i)
        {
            _asprGenreL[i] = AppUI.LoadSprite("img/common/leg_genre" + (i + 1));
        }

        // The six slots are indexed by rarity minus one, so the rarity values COMMON through
        // MASTERPIECE must fall in 1..6 or the assignments throw IndexOutOfRangeException.
        _asprRarity = new Sprite[6];
        _asprRarity[(int)Defines.E_PARTS_RARITY.COMMON - 1] = AppUI.LoadSprite("img/common/rarity_p_c");
        _asprRarity[(int)Defines.E_PARTS_RARITY.RARE - 1] = AppUI.LoadSprite("img/common/rarity_p_r");
        _asprRarity[(int)Defines.E_PARTS_RARITY.HEAVY_RARE - 1] = AppUI.LoadSprite("img/common/rarity_p_hr");
        _asprRarity[(int)Defines.E_PARTS_RARITY.LEGEND - 1] = AppUI.LoadSprite("img/common/rarity_p_l");
        _asprRarity[(int)Defines.E_PARTS_RARITY.UNIQUE - 1] = AppUI.LoadSprite("img/common/rarity_p_u");
        // Only the MASTERPIECE sprite depends on the language. Korean and English each get their
        // own file, and every other language uses the same file as Japanese.
        if( App.language.Get() == Language.E_LANGUAGE.JPN )
        {
            _asprRarity[(int)Defines.E_PARTS_RARITY.MASTERPIECE - 1] = AppUI.LoadSprite("img/common/rarity_Ippin");
        }
        else if( App.language.Get() == Language.E_LANGUAGE.KOR )
        {
            _asprRarity[(int)Defines.E_PARTS_RARITY.MASTERPIECE - 1] = AppUI.LoadSprite("img/common/rarity_Ippin_kor");
        }
        else if( App.language.Get() == Language.E_LANGUAGE.ENG )
        {
            _asprRarity[(int)Defines.E_PARTS_RARITY.MASTERPIECE - 1] = AppUI.LoadSprite("img/common/rarity_Ippin_eng");
        }
        else
        {
            _asprRarity[(int)Defines.E_PARTS_RARITY.MASTERPIECE - 1] = AppUI.LoadSprite("img/common/rarity_Ippin");
        }

        // This second rarity set follows the same index rule, but its MASTERPIECE slot loads the
        // same file as UNIQUE.
        _asprRarity2 = new Sprite[6];
        _asprRarity2[(int)Defines.E_PARTS_RARITY.COMMON - 1] = AppUI.LoadSprite("img/common/rarity_p_c2");
        _asprRarity2[(int)Defines.E_PARTS_RARITY.RARE - 1] = AppUI.LoadSprite("img/common/rarity_p_r2");
        _asprRarity2[(int)Defines.E_PARTS_RARITY.HEAVY_RARE - 1] = AppUI.LoadSprite("img/common/rarity_p_hr2");
        _asprRarity2[(int)Defines.E_PARTS_RARITY.LEGEND - 1] = AppUI.LoadSprite("img/common/rarity_p_l2");
        _asprRarity2[(int)Defines.E_PARTS_RARITY.UNIQUE - 1] = AppUI.LoadSprite("img/common/rarity_p_u2");
        _asprRarity2[(int)Defines.E_PARTS_RARITY.MASTERPIECE - 1] = AppUI.LoadSprite("img/common/rarity_p_u2");
        
        // Because of this null check the mission sprites load once per process. The genre and
        // rarity arrays above are rebuilt on every Init.
        if (_asprMissionState == null)
        {
            _asprMissionState = new Sprite[6];
            _asprMissionState[(int)Defines.BaseMissionState.PLAYED] = AppUI.LoadSprite("img/mission/m_cleared");
            _asprMissionState[(int)Defines.BaseMissionState.COMPLETE] = AppUI.LoadSprite("img/mission/m_complete");
            _asprMissionState[(int)Defines.BaseMissionState.NEW] = AppUI.LoadSprite("img/mission/m_new");
            _asprMissionState[(int)Defines.BaseMissionState.PERFECT] = AppUI.LoadSprite("img/mission/m_perfect");
            _asprMissionState[(int)Defines.BaseMissionState.TRANSPARENCE] = AppUI.LoadSprite("img/common/transparence");
            _asprMissionState[(int)Defines.BaseMissionState.NEW_UPDATE] = AppUI.LoadSprite("img/mission/new 1");
        }
       
        if (_asprMissionCheck == null)
        {  
            _asprMissionCheck = new Sprite[2];
            _asprMissionCheck[(int)Defines.BaseMissionCheck.OFF] = AppUI.LoadSprite("img/mission/checkmark_off");
            _asprMissionCheck[(int)Defines.BaseMissionCheck.ON] = AppUI.LoadSprite("img/mission/checkmark_on");
        }

        if (_asprMissionSwitchButton == null)
        {
            _asprMissionSwitchButton = new Sprite[2];
            _asprMissionSwitchButton[(int)Defines.BaseMissionSwitch.SHOW_ALL] = AppUI.LoadSprite("img/mission/btn_show_all_on");
            _asprMissionSwitchButton[(int)Defines.BaseMissionSwitch.FAVORITE] = AppUI.LoadSprite("img/mission/btn_favorate_on");
        }
   
        // Rank stamps use rank minus one as the index, giving five slots from D to S.
        if (_asprRankStamp == null)
        {
            _asprRankStamp = new Sprite[5];
            _asprRankStamp[(int)Defines.BaseMissionRank.D - 1] = AppUI.LoadSprite("img/mission/stamp_hell_D_L");
            _asprRankStamp[(int)Defines.BaseMissionRank.C - 1] = AppUI.LoadSprite("img/mission/stamp_hell_C_L");
            _asprRankStamp[(int)Defines.BaseMissionRank.B - 1] = AppUI.LoadSprite("img/mission/stamp_hell_B_L");
            _asprRankStamp[(int)Defines.BaseMissionRank.A - 1] = AppUI.LoadSprite("img/mission/stamp_hell_A_L");
            _asprRankStamp[(int)Defines.BaseMissionRank.S - 1] = AppUI.LoadSprite("img/mission/stamp_hell_S_L");
        }
    }

    /// <summary>
    /// 全体クリア
    /// </summary>
	public static void Clear()
    {
        // Only the player, fuel, property, parties, teams, parts and unit tables, sortie array and
        // auth data are reset. Inventory, keep tables, friends, titles, event buffs, premium info
        // and sprites stay. Init must have run first, since the lists are cleared in place.
        // Objects are replaced rather than reset, so code that kept a reference to the old
        // stPlayer still sees its old values.
        stPlayer = new Defines.STPlayer();
        stFuel = new Defines.STFuelData();
        stProperty = new Defines.STPropertyData();
        listMyParty.Clear();
        listMyTeam.Clear();
        tableMyParts.Clear();
        tableMyUnit.Clear();
        aTeamSorie = new Defines.STTeamData[Defines.Define.MAX_PARTY_NUM];
        authData = new Defines.AuthData();
    }

    /// <summary>
    /// 使用者を調べてリストで返す
    /// </summary>
    /// <param name="dicUnit">結果格納辞書(key=iGroup, Value=unit)</param>
    /// <param name="iSkipTeam">スキップしたいチーム</param>
	public static void GetUsingUnit(ref Dictionary<int, Defines.STUnitData> dicUnit, int iSkipTeam = -1,
                                    Defines.E_UNIT_TYPE eUnitType = Defines.E_UNIT_TYPE.NONE,
                                    bool bIncludeAdjutant = false)
    {
        // Results are keyed by iGroup, so only the first unit of each group is kept. Parties are
        // walked in list order, then slots, then commander, attacker and driver in that order.
        // Only slots whose status is TEAM_OPEN are read.
        dicUnit.Clear();

        int iMax = listMyParty.Count;
        for (int i = 0; i < iMax; ++i)
        {
            int iSortieTankCount = listMyParty[i].alTeamSn.Length;
            for (int j = 0; j < iSortieTankCount; j++)
            {
                if (listMyParty[i].aiTeamStats[j] == (int)Defines.E_TEAM_STATUS.TEAM_OPEN)
                {
                    Defines.STTeamData team = SharedData.FindTeam(listMyParty[i].alTeamSn[j]);
                    Defines.STUnitData unitCom = tableMyUnit.Find(team.lUnitCommanderSn);
                    Defines.STUnitData unitAtt = tableMyUnit.Find(team.lUnitAttackerSn);
                    Defines.STUnitData unitDr = tableMyUnit.Find(team.lUnitDriverSn);

                    if (unitCom != null && dicUnit.ContainsKey(unitCom.iGroup) == false)
                    {
                        // iSkipTeam is compared with the slot index j in every party, not with a
                        // party index. In that slot only the role given by eUnitType is recorded,
                        // so the default NONE drops the slot's whole crew. For example, iSkipTeam
                        // 1 with ATTACKER keeps only the attacker from slot 1 of each party.
                        if (iSkipTeam == j)
                        {
                            if (eUnitType == Defines.E_UNIT_TYPE.COMMANDER)
                            {
                                dicUnit.Add(unitCom.iGroup, unitCom);
                            }
                        }
                        else
                        {
                            dicUnit.Add(unitCom.iGroup, unitCom);
                        }                       
                    }
                    if (unitAtt != null && dicUnit.ContainsKey(unitAtt.iGroup) == false)
                    {
                        if (iSkipTeam == j)
                        {
                            if (eUnitType == Defines.E_UNIT_TYPE.ATTACKER)
                            {
                                dicUnit.Add(unitAtt.iGroup, unitAtt);
                            }
                        }
                        else
                        {
                            dicUnit.Add(unitAtt.iGroup, unitAtt);
                        }
                    }
                    if (unitDr != null && dicUnit.ContainsKey(unitDr.iGroup) == false)
                    {
                        if (iSkipTeam == j)
                        {
                            if (eUnitType == Defines.E_UNIT_TYPE.DRIVER)
                            {
                                dicUnit.Add(unitDr.iGroup, unitDr);
                            }
                        }
                        else
                        {
                            dicUnit.Add(unitDr.iGroup, unitDr);
                        }
                    }
                }
            }
        }

        //副官をダミーで追加。
        if(bIncludeAdjutant == true)
        {
            // The adjutant is added after all teams, and only if its group is not already present.
            // When the adjutant already sits in an open team, that team's entry stays.
            Defines.STUnitData stUnit = tableMyUnit.Find(SharedData.stPlayer.lAdjutantUnitSn);
            if (stUnit != null && dicUnit.ContainsKey(stUnit.iGroup) == false)
            {
                dicUnit.Add(stUnit.iGroup, stUnit);
            }
        }
    }

    /// <summary>
    /// 使用者を調べてリストで返す(クエスト画面用)
    /// </summary>
    /// <param name="dicUnit">結果格納辞書(key=lUnitSn, Value=unit)</param>
    /// <param name="iSkipTeam">スキップしたいチーム</param>
    public static void GetUsingUnitSnForOrganize(ref Dictionary<long, Defines.STUnitData> dicUnit, int iPartyIdx, int iSkipTeam = -1, bool IsSameLibId = false)
    {
        // Only the party at list index iPartyIdx is read, and the dictionary is keyed by lUnitSn.
        // An out-of-range iPartyIdx makes the list indexer throw.
        dicUnit.Clear();

        Defines.STPartyData party = listMyParty[iPartyIdx];
        for (int ii = 0; ii < party.alTeamSn.Length; ii++)
        {
            if (party.aiTeamStats[ii] == (int)Defines.E_TEAM_STATUS.TEAM_OPEN)
            {
                // The skipped slot is dropped before its team is even looked up, so none of its
                // crew appears in the result.
                if (ii == iSkipTeam)
                {
                    continue;
                }
                Defines.STTeamData team = SharedData.FindTeam(party.alTeamSn[ii]);
                // A slot serial that has no team in listMyTeam is passed over rather than
                // dereferenced.
                if (team == null)
                    continue;
                Defines.STUnitData comm = tableMyUnit.Find(team.lUnitCommanderSn);
                Defines.STUnitData attacker = tableMyUnit.Find(team.lUnitAttackerSn);
                Defines.STUnitData driver = tableMyUnit.Find(team.lUnitDriverSn);
                // Add throws on a duplicate key, so each crew serial must appear only once across
                // open teams and training. An empty crew slot adds nothing.
                if (comm != null)
                    dicUnit.Add(comm.lUnitSn, comm);
                if (attacker != null)
                    dicUnit.Add(attacker.lUnitSn, attacker);
                if (driver != null)
                    dicUnit.Add(driver.lUnitSn, driver);
            }
        }

        // 訓練所
        List<Defines.STUnitData> ActiveList = tableMyUnit.GetList();
        // Every unit flagged bTraining is appended after the teams, using the same duplicate rule
        // noted above.
        int iTrainingMax = ActiveList.Count;
        for(int i = 0; i < iTrainingMax; ++i)
        {
            var Unit = ActiveList[i];
            if( Unit.bTraining == true )
            {
               dicUnit.Add(Unit.lUnitSn, Unit);
            }
        }
    }

    public static void GetUsingUnitSnForOrganize(ref Dictionary<long, Defines.STUnitData> dicUnit, ref long[,] alSns, int iPartyIdx, int iSkipTeam = -1)
    {
        // alSns is never cleared. Only cells for crews of open, non-skipped slots are written, so
        // other cells keep whatever the caller put there. It is indexed as [slot, role value], so
        // its second dimension must cover the integer values of COMMANDER, ATTACKER and DRIVER.
        dicUnit.Clear();

        Defines.STPartyData party = listMyParty[iPartyIdx];
        for (int ii = 0; ii < party.alTeamSn.Length; ii++)
        {
            if (party.aiTeamStats[ii] == (int)Defines.E_TEAM_STATUS.TEAM_OPEN)
            {

                Defines.STTeamData team = SharedData.FindTeam(party.alTeamSn[ii]);
                if (team == null)
                    continue;
                Defines.STUnitData comm = tableMyUnit.Find(team.lUnitCommanderSn);
                Defines.STUnitData attacker = tableMyUnit.Find(team.lUnitAttackerSn);
                Defines.STUnitData driver = tableMyUnit.Find(team.lUnitDriverSn);

                // In the skipped slot the crew get only their slot index. Their serials are left
                // out of both dicUnit and alSns. An empty crew slot is passed over.
                if ( ii == iSkipTeam )
                {
                    if (comm != null)
                        comm.iTeamId = ii;
                    if (attacker != null)
                        attacker.iTeamId = ii;
                    if (driver != null)
                        driver.iTeamId = ii;
                }
                else
                {
                    if (comm != null)
                    {
                        // Role and slot are written onto the shared unit objects held in
                        // tableMyUnit, so every other holder of those units sees the new _eJob and
                        // iTeamId after this call.
                        comm._eJob = Defines.E_UNIT_TYPE.COMMANDER;
                        comm.iTeamId = ii;
                        Debug.LogWarning( comm.GetName() + "   " + comm.iTeamId + "   " + comm.lUnitSn );
                        dicUnit.Add(comm.lUnitSn, comm);
                        alSns[ii,(int)Defines.E_UNIT_TYPE.COMMANDER] = comm.lUnitSn;
                    }
                    if (attacker != null)
                    {
                        attacker._eJob = Defines.E_UNIT_TYPE.ATTACKER;
                        attacker.iTeamId = ii;
                        dicUnit.Add(attacker.lUnitSn, attacker);
                        alSns[ii,(int)Defines.E_UNIT_TYPE.ATTACKER] = attacker.lUnitSn;
                    }
                    if (driver != null)
                    {
                        driver._eJob = Defines.E_UNIT_TYPE.DRIVER;
                        driver.iTeamId = ii;
                        dicUnit.Add(driver.lUnitSn, driver);
                        alSns[ii,(int)Defines.E_UNIT_TYPE.DRIVER] = driver.lUnitSn;
                    }
                }
            }
        }
        // 訓練所
        List<Defines.STUnitData> ActiveList = tableMyUnit.GetList();
        int iTrainingMax = ActiveList.Count;
        for(int i = 0; i < iTrainingMax; ++i)
        {
            var Unit = ActiveList[i];
            if( Unit.bTraining == true )
            {
                // Training units are added after the teams. Add throws on a serial already
                // present, so a unit must not be both crew and in training.
                dicUnit.Add(Unit.lUnitSn, Unit);
            }
        }
    }

    /// <summary>
    /// Appends the iGroup of every training unit without clearing the list first. Repeated calls
    /// therefore accumulate, and groups are not de-duplicated.
    /// </summary>
    public static void GetTrainingLibId(ref List<int> listTraining)
    {
        // 訓練所
        List<Defines.STUnitData> ActiveList = tableMyUnit.GetList();
        int iTrainingMax = ActiveList.Count;
        for(int i = 0; i < iTrainingMax; ++i)
        {
            var Unit = ActiveList[i];
            if( Unit.bTraining == true )
            {
                listTraining.Add(Unit.iGroup);
            }
        }
    }

    /// <summary>
    /// 使用者を調べてリストで返す
    /// </summary>
    /// <param name="dicUnit">結果格納辞書(key=lUnitSn, Value=unit)</param>
    /// <param name="iSkipTeam">スキップしたいチーム</param>
    public static void GetUsingUnitSn(
        ref Dictionary<long, Defines.STUnitData> dicUnit, 
        int iSkipTeam = -1,
        Defines.E_UNIT_TYPE eUnitType = Defines.E_UNIT_TYPE.NONE,
        bool bIncludeAdjutant = false)
    {
        // Unlike the organize variants, this walks every party and every slot whatever the slot's
        // status. Crew duplicates are filtered with ContainsKey, so a unit placed in two teams
        // appears once.
        dicUnit.Clear();

        for (int ii = 0; ii < listMyParty.Count; ii++)
        {
            for (int jj = 0; jj < listMyParty[ii].alTeamSn.Length; jj++)
            {
                Defines.STTeamData team = SharedData.FindTeam(listMyParty[ii].alTeamSn[jj]);
                if (team == null)
                    continue;
                Defines.STUnitData unitCom  = tableMyUnit.Find(team.lUnitCommanderSn);
                Defines.STUnitData unitAtt  = tableMyUnit.Find(team.lUnitAttackerSn);
                Defines.STUnitData unitDr   = tableMyUnit.Find(team.lUnitDriverSn);
                if (unitCom != null && dicUnit.ContainsKey(unitCom.lUnitSn) == false)
                    dicUnit.Add(unitCom.lUnitSn, unitCom);
                if (unitAtt != null && dicUnit.ContainsKey(unitAtt.lUnitSn) == false)
                    dicUnit.Add(unitAtt.lUnitSn, unitAtt);
                if (unitDr != null && dicUnit.ContainsKey(unitDr.lUnitSn) == false)
                    dicUnit.Add(unitDr.lUnitSn, unitDr);
            }
        }

        // 訓練所
        List<Defines.STUnitData> ActiveList = tableMyUnit.GetList();
        int iTrainingMax = ActiveList.Count;
        for(int i = 0; i < iTrainingMax; ++i)
        {
            var Unit = ActiveList[i];

            if( Unit.bTraining == true )
            {
                // Training units are added without a ContainsKey test. Dictionary.Add throws
                // ArgumentException on a duplicate key, so callers rely on training units never
                // also sitting in a team.
                dicUnit.Add(Unit.lUnitSn, Unit);
            }
        }

        //副官をダミーで追加。
        if (bIncludeAdjutant == true)
        {
            // The adjutant is added last, and only when its serial is not already present from a
            // team or training.
            Defines.STUnitData stUnit = tableMyUnit.Find(SharedData.stPlayer.lAdjutantUnitSn);
            if (stUnit != null && dicUnit.ContainsKey(stUnit.lUnitSn) == false)
            {
                dicUnit.Add(stUnit.lUnitSn, stUnit);
            }
        }
    }

    /// <summary>
    /// 使用パーツを調べてリストで返す
    /// </summary>
    /// <param name="dicParts">結果格納辞書(key=lPartsSn, Value=parts)</param>
    /// <param name="iTeamIdx">スキップしたいチーム</param>
    public static void GetUsingParts(ref Dictionary<long, Defines.STPartsData> dicParts, int iPartyIdx, int iTeamIdx, bool bUseSkip = true)
    {
        // dicParts is not cleared, so results merge into whatever the caller passed in.
        // ContainsKey keeps a shared part from being added twice. With bUseSkip false, slot
        // iTeamIdx is included as well.
        Defines.STPartyData party = listMyParty[iPartyIdx];
        int iMax = party.alTeamSn.Length;
        for (int ii = 0; ii < iMax; ii++)
        {
            if (bUseSkip == true  && ii == iTeamIdx)
            {
                continue;
            }

            if (party.aiTeamStats[ii] == (int)Defines.E_TEAM_STATUS.TEAM_OPEN)
            {
                Defines.STTeamData team = SharedData.FindTeam(party.alTeamSn[ii]);
                // Only positive serials are looked up. The found part's lPartsSn is read directly,
                // so every positive serial on an open team has to exist in tableMyParts.
                if (team.lPartsWeaponSn != -1 && team.lPartsWeaponSn > 0)
                {
                    Defines.STPartsData partsWep = tableMyParts.Find(team.lPartsWeaponSn);
                    if (dicParts.ContainsKey(partsWep.lPartsSn) == false)
                        dicParts.Add(partsWep.lPartsSn, partsWep);
                }
                if (team.lPartsTopSn > 0)
                {
                    Defines.STPartsData partsTop = tableMyParts.Find(team.lPartsTopSn);
                    if (dicParts.ContainsKey(partsTop.lPartsSn) == false)
                        dicParts.Add(partsTop.lPartsSn, partsTop);
                }
                if (team.lPartsLegSn > 0)
                {
                    Defines.STPartsData partsLeg = tableMyParts.Find(team.lPartsLegSn);
                    if (dicParts.ContainsKey(partsLeg.lPartsSn) == false)
                        dicParts.Add(partsLeg.lPartsSn, partsLeg);
                }
            }
        }
    }

    /// <summary>
    /// ユニットを調べる
    /// </summary>
    /// <param name="lUnitSn">ユニットSN</param>
    /// <returns>ユニット</returns>
    public static Defines.STUnitData FindUnit(long lUnitSn)
    {
        // The active table is searched first, and the keep table is used only on a miss. Null
        // means neither table has the serial.
        Defines.STUnitData stUnit  = tableMyUnit.Find(lUnitSn);
        if (stUnit == null)
        {
            stUnit = tableMyUnitKeep.Find(lUnitSn);
        }
        return stUnit;
    }

    /// <summary>
    ///  TeamID と JOB から直接ユニットを探す
    /// </summary>
    /// <param name="lTeamSn">Team ID</param>
    /// <param name="eUnitType">戦車内の役割</param>
    /// <returns>ユニット</returns>
    public static Defines.STUnitData FindUnit(long lTeamSn, Defines.E_UNIT_TYPE eUnitType)
    {
        // Team serials are matched through FindTeam. Crew are looked up only in tableMyUnit, so a
        // crew member held in the keep table returns null here.
        Defines.STTeamData team = FindTeam(lTeamSn);
        if (team == null)
        {
            return null;
        }

        switch (eUnitType)
        {
            case Defines.E_UNIT_TYPE.COMMANDER:
                return tableMyUnit.Find(team.lUnitCommanderSn);
            case Defines.E_UNIT_TYPE.ATTACKER:
                return tableMyUnit.Find(team.lUnitAttackerSn);
            case Defines.E_UNIT_TYPE.DRIVER:
                return tableMyUnit.Find(team.lUnitDriverSn);
            default:
                return null;
        }
    }

    /// <summary>
    /// ユニットを調べる
    /// </summary>
    /// <param name="iPartyNo">プレイヤーの部隊番号</param>
    /// <param name="iTeamNo">チーム番号</param>
    /// <param name="eUnitType">ユニットタイプ</param>
    /// <returns>ユニット</returns>
    public static Defines.STUnitData FindUnit(int iPartyNo, int iTeamNo, Defines.E_UNIT_TYPE eUnitType)
    {
        // iPartyNo is matched against the party's iPartyNo field, not its list position, and
        // iTeamNo is a 0-based slot index bounds-checked in FindTeam.
        Defines.STTeamData team = FindTeam(iPartyNo, iTeamNo);
        if (team == null)
        {
            return null;
        }

        switch (eUnitType)
        {
            case Defines.E_UNIT_TYPE.COMMANDER:
                return tableMyUnit.Find(team.lUnitCommanderSn);
            case Defines.E_UNIT_TYPE.ATTACKER:
                return tableMyUnit.Find(team.lUnitAttackerSn);
            case Defines.E_UNIT_TYPE.DRIVER:
                return tableMyUnit.Find(team.lUnitDriverSn);
            default:
                return null;
        }
    }

    /// <summary>
    /// パーティ番号からチームIDをすべて探す
    /// </summary>
    /// <param name="iPartyNo">パーティ番号</param>
    /// <returns>チームID</returns>
    public static long[] FindTeamsID(int iPartyNo)
    {
        // The party is matched on iPartyNo. The party's own array is returned, not a copy, so
        // writes to it change the party.
        Defines.STPartyData stParty = listMyParty.Find((party) => party.iPartyNo == iPartyNo);
        return stParty.alTeamSn;
    }

    /// <summary>
    /// チームを調べる
    /// </summary>
    /// <param name="lTeamSn">TeamSerialNo</param>
    /// <returns>チーム</returns>
    public static Defines.STTeamData FindTeam(long lTeamSn)
    {
        // This is a linear search that returns the first team with that serial, or null when none
        // exists.
        Defines.STTeamData team = listMyTeam.Find((team2) => team2.lTeamSn == lTeamSn);
        if (team != null)
        {
            return team;
        }

        return null;
    }
    
/// <summary>
    /// チームを調べる
    /// </summary>
    /// <param name="iPartyId">パーティID</param>
    /// <param name="iTeamId">チームID</param>
    /// <returns>チーム</returns>
    public static Defines.STTeamData FindTeam(int iPartyId, int iTeamId)
    {
        // The party is matched on iPartyNo, and null comes back when no party has that number.
        Defines.STPartyData party = listMyParty.Find((party2) => party2.iPartyNo == iPartyId);
        if (party == null)
        {
            return null;
        }


        // An out-of-range slot gives null instead of throwing. With a three-slot party, both
        // iTeamId 3 and -1 return null.
        if (party.alTeamSn.Length <= iTeamId || iTeamId < 0)
        {
            return null;
        }

        // チームSNの取得
        long lSn = party.alTeamSn[iTeamId];

        // パーティ内に含まれるから
        Defines.STTeamData team = listMyTeam.Find((team2) => team2.lTeamSn == lSn);
        return team;
    }

    /// <summary>
    /// チームを調べる
    /// </summary>
    /// <param name="iTeamId">チームID</param>
    /// <returns>チーム</returns>
    public static Defines.STTeamData FindTeamSortie(int iTeamId)
    {
        // Out-of-range sortie slots return null. An in-range slot can still be null if it was
        // never filled after Init or Clear.
        if (aTeamSorie.Length <= iTeamId || iTeamId < 0 )
        {
            return null;
        }

        // 出撃キューからチームを取得
        Defines.STTeamData team = aTeamSorie[iTeamId];

        return team;
    }

    /// <summary>
    /// バトル内のゲーム速度を変更する
    /// </summary>
    /// <param name="iBattleSpeed">ゲーム速度</param>
    public static void ChangeBattleSpeedLevel(int iBattleSpeed, bool bReflectToGameSpeed)
    {
        // The speed is stored without the 1..2 clamp that Init applies. It reaches Time.timeScale
        // only when bReflectToGameSpeed is true.
        SBattle._iBattleSpeed = iBattleSpeed;

        if (bReflectToGameSpeed)
        {
            ChangeGameSpeed(SBattle._iBattleSpeed);
        }

    }




    /// <summary>
    /// ゲーム速度を変更し関連する処理にも通知する、
    /// 衝突判定が絡むもの（アタックルートやジャンプ）にしか対応していない、エフェクトには未対応
    /// </summary>
    /// <param name="fGameSpeed">ゲーム速度</param>
    public static void ChangeGameSpeed(float fGameSpeed)
    {
        // 速度を変更
        Time.timeScale = fGameSpeed;
        // Scaling the step keeps the real-time physics rate fixed. At speed 2 each step spans 0.05
        // game seconds, which is 0.025 real seconds, so there are 40 steps per real second, the
        // same as at speed 1.
        Time.fixedDeltaTime = BASE_FIXED_DELTA_TIME * fGameSpeed;

        // TapEffect is told to update its own speed so it follows the new time scale. This is
        // skipped when no instance exists.
        if (TapEffect._this != null)
        {
            TapEffect._this.SetSpeed();
        }
    }

    /// <summary>
    /// ゲーム速度を戻す
    /// </summary>
    public static void ResetGameSpeed()
    {
        // Speed 1 also restores fixedDeltaTime to BASE_FIXED_DELTA_TIME.
        ChangeGameSpeed(1f);
    }

    /// <summary>
    /// カード情報を取得
    /// </summary>
    /// <param name="lUniqueId">TUSN</param>
    /// <returns>カード</returns>
    public static Defines.STUnitData GetCardData(long lUniqueId)
    {
        // カード情報を返す

        Defines.STUnitData teamCard = tableMyUnit.Find(lUniqueId);
        // A miss logs an error and returns null. Unlike FindUnit(long), the keep table is not
        // searched.
        if (teamCard == null)
        {
            Debug.LogError("[CardData call in GetCardData] Error\nm_UniqueId:" + lUniqueId +" was not found.");
        }

        return teamCard;
    }

    /// <summary>
    /// 戦車に乗っているユニットを取得
    /// </summary>
    /// <param name="iTankId">戦車ID</param>
    /// <param name="eRole">ユニットが乗っている席</param>
    /// <returns></returns>
    public static Defines.STUnitData GetRideCardData(int iTankId, Defines.E_UNIT_TYPE eRole)
    {
        // The sentinel stays when eRole is not one of the three crew roles, and that leads to a
        // null return below.
        long cardId = Defines.Define.UNDEFINED_CARD_PARTS;

        switch (eRole)
        {
            case Defines.E_UNIT_TYPE.COMMANDER:
                cardId = aTeamSorie[iTankId].lUnitCommanderSn;
                break;
            case Defines.E_UNIT_TYPE.ATTACKER:
                cardId = aTeamSorie[iTankId].lUnitAttackerSn;
                break;
            case Defines.E_UNIT_TYPE.DRIVER:
                cardId = aTeamSorie[iTankId].lUnitDriverSn;
                break;
            default:
                break;
        }

        // Only serials above the sentinel are looked up, so empty seats return null without
        // logging an error.
        if (cardId > Defines.Define.UNDEFINED_CARD_PARTS)
        {
            return SharedData.GetCardData(cardId);
        }

        return null;
    }

    /// <summary>
    /// 武器、砲塔、装甲のアイコンIDを取得
    /// </summary>
    /// <param name="stTeam">タンク</param>
    /// <returns>武器、砲塔、装甲のアイコンIDのうちの1部</returns>
    public static String GetWTLIcon(Defines.STTeamData stTeam)
    {
        int weaponId = 0;
        int topId = 0;
        int legId = 0;

        // Part ids come from one of three sources. A part set takes priority, then owned top and
        // leg parts, then master ids stored on training or fixed open teams.
        if (stTeam.lPartsSetSn > 0)
        {
            Defines.STPartsData parts = tableMyParts.Find(stTeam.lPartsSetSn);
            // The set's master id is expanded into separate weapon, top and leg ids through
            // TeamDatabase.
            TeamDatabase.GetTankPartsID_From_Set(ref weaponId, ref topId, ref legId, parts.iPartsId);
        }
        else if (stTeam.lPartsTopSn > 0 && stTeam.lPartsLegSn > 0)
        {
            // This branch needs positive top and leg serials. The weapon may be missing, in which
            // case the dummy weapon id stands in so that the icon can still be built.
            Defines.STPartsData To_wep  = tableMyParts.Find(stTeam.lPartsWeaponSn);
            Defines.STPartsData To_top = tableMyParts.Find(stTeam.lPartsTopSn);
            Defines.STPartsData To_leg  = tableMyParts.Find(stTeam.lPartsLegSn);

            if (To_wep != null)
            {
                weaponId = To_wep.iPartsId;
            }
            else
            {
                weaponId = Defines.Define.WEAPON_DUMMY_ID;
            }

            if(To_top != null)
            {
                topId = To_top.iPartsId;
            }

            if(To_leg != null)
            {
                legId = To_leg.iPartsId;
            }
        }
        else if (stTeam.iTeamType == (int)Defines.E_TEAM_TYPE.TRAINING
            || stTeam.IsFixedOpenTeam)
        {
            // Training and fixed open teams carry master ids directly instead of owned part
            // serials. If no branch matches, all three ids stay 0.
            weaponId = stTeam.iPartsWeaponId;
            topId = stTeam.iPartsTopId;
            legId = stTeam.iPartsLegId;
        }

        TankWeaponData.Param param_wep  = TeamDatabase.GetTankWeaponData(weaponId);
        TankTopData.Param    param_top  = TeamDatabase.GetTankTopData(topId);
        TankLegData.Param    param_leg  = TeamDatabase.GetTankLegData(legId);

        // If any of the three masters is missing, an empty string comes back, so callers must
        // treat empty as no icon.
        if (param_wep == null || param_top == null || param_leg == null)
        {
            return string.Empty;
        }

        // The team's chosen texture id picks the texture name, and an empty name falls back to the
        // master's strFileName.
        string texName_wep  = param_wep.GetTextureName(stTeam.iWeaponTextureId);
        string texName_top  = param_top.GetTextureName(stTeam.iTopTextureId);
        string texName_leg  = param_leg.GetTextureName(stTeam.iLegTextureId);

        string finalName_wep = string.IsNullOrEmpty(texName_wep) ? param_wep.strFileName : texName_wep;
        string finalName_top = string.IsNullOrEmpty(texName_top) ? param_top.strFileName : texName_top;
        string finalName_leg = string.IsNullOrEmpty(texName_leg) ? param_leg.strFileName : texName_leg;

        // Each piece is a name plus an underscore plus its texture number. For names a, b and c
        // with numbers 1, 2 and 3 the result is img/wtla_1b_2c_3.png.
        return string.Format("img/wtl{0}{1}{2}.png", finalName_wep + "_" + param_wep.iTextureNum, 
                                                     finalName_top + "_" + param_top.iTextureNum, 
                                                     finalName_leg + "_" + param_leg.iTextureNum);
    }
    
    /// <summary>
    /// 強制的にWTLを作って返す。
    /// </summary>
    public static String GetWTLIcon_Forced(Defines.STTeamData stTeam)
    {
        int weaponId = 0;
        int topId = 0;
        int legId = 0;

        // A part set still takes priority. Otherwise the team's master ids are used even when the
        // team has no owned parts, with no check on team type.
        if (stTeam.lPartsSetSn > 0)
        {
            Defines.STPartsData parts = tableMyParts.Find(stTeam.lPartsSetSn);
            TeamDatabase.GetTankPartsID_From_Set(ref weaponId, ref topId, ref legId, parts.iPartsId);
        }
        else
        {
            TankWeaponData.Param To_wep = null;
            TankTopData.Param To_top = null;
            TankLegData.Param To_leg = null;

            // Each master is looked up only for a positive id, and its iId is then used. A missing
            // weapon falls back to the dummy id, while a missing top or leg leaves 0.
            if (stTeam.iPartsWeaponId > 0)	{ To_wep = TeamDatabase.GetTankWeaponData(stTeam.iPartsWeaponId); }
            if (stTeam.iPartsTopId > 0)		{ To_top = TeamDatabase.GetTankTopData(stTeam.iPartsTopId);    }
            if (stTeam.iPartsLegId > 0) 	{ To_leg = TeamDatabase.GetTankLegData(stTeam.iPartsLegId);    }

            if (To_wep != null) 	{ weaponId = To_wep.iId; }       
			else                  { weaponId = Defines.Define.WEAPON_DUMMY_ID; }

            if (To_top != null) 	{ topId = To_top.iId;}
            if (To_leg != null) 	{ legId = To_leg.iId; }
        }

        TankWeaponData.Param param_wep = null;
        TankTopData.Param param_top = null;
        TankLegData.Param param_leg = null;

        if (weaponId > 0) { param_wep = TeamDatabase.GetTankWeaponData(weaponId); }
        if (topId    > 0) { param_top = TeamDatabase.GetTankTopData(topId); }
        if (legId    > 0) { param_leg = TeamDatabase.GetTankLegData(legId); }

        if (param_wep == null || param_top == null || param_leg == null)
        {
            return string.Empty;
        }

        // Each master's own default texture number is used, and the team's texture choices are
        // ignored.
        string texName_wep = param_wep.GetTextureName(param_wep.iTextureNum);
        string texName_top = param_top.GetTextureName(param_top.iTextureNum);
        string texName_leg = param_leg.GetTextureName(param_leg.iTextureNum);

        string finalName_wep = string.IsNullOrEmpty(texName_wep) ? param_wep.strFileName : texName_wep;
        string finalName_top = string.IsNullOrEmpty(texName_top) ? param_top.strFileName : texName_top;
        string finalName_leg = string.IsNullOrEmpty(texName_leg) ? param_leg.strFileName : texName_leg;

        // This path starts with a slash and has no texture-number suffixes. For names a, b and c
        // it gives /img/wtlabc.png.
        return string.Format("/img/wtl{0}{1}{2}.png", finalName_wep, finalName_top, finalName_leg);
    }

    /// <summary>
    /// 武器、砲塔、装甲のアイコンIDを取得
    /// </summary>
    /// <param name="stTeam">タンク</param>
    /// <returns>武器、砲塔、装甲のアイコンIDのうちの1部</returns>
    public static String GetWTFriendTankIcon(Defines.STTeamData stTeam)
    {
        // The team's master ids are used directly, with no owned-part or set lookup. The file name
        // format matches GetWTLIcon_Forced.
        TankWeaponData.Param param_wep  = TeamDatabase.GetTankWeaponData(stTeam.iPartsWeaponId);
        TankTopData.Param    param_top  = TeamDatabase.GetTankTopData(stTeam.iPartsTopId);
        TankLegData.Param    param_leg  = TeamDatabase.GetTankLegData(stTeam.iPartsLegId);

        if (param_wep == null || param_top == null || param_leg == null)
        {
            return string.Empty;
        }

        string texName_wep  = param_wep.GetTextureName(param_wep.iTextureNum);
        string texName_top  = param_top.GetTextureName(param_top.iTextureNum);
        string texName_leg  = param_leg.GetTextureName(param_leg.iTextureNum);

        string finalName_wep = string.IsNullOrEmpty(texName_wep) ? param_wep.strFileName : texName_wep;
        string finalName_top = string.IsNullOrEmpty(texName_top) ? param_top.strFileName : texName_top;
        string finalName_leg = string.IsNullOrEmpty(texName_leg) ? param_leg.strFileName : texName_leg;

        return string.Format("/img/wtl{0}{1}{2}.png", finalName_wep, finalName_top, finalName_leg);
    }

    /// <summary>
    /// アイテムインベントリアイコンIDを取得(仕様変更に伴って一意化)
    /// </summary>
    /// <returns></returns>
    public static String GetBattleInventoryIcon()
    {
        // The arguments are constants, so the result is always /img/bi12.png.
        return string.Format("/img/bi{0}{1}.png", 1, 2);
    }

    /// <summary>
    /// プロパティを設定(上乗せ用)
    /// </summary>
    /// <param name="objData">報酬オブジェクトデータ</param>
    public static void SetProperty(RewardObjectData objData)
    {
        // Counts are added to the current values. Reward kinds not listed fall through the switch
        // and change nothing.
        switch ((Defines.E_OBJECT_KIND)objData.ObjectKind)
        {
            case Defines.E_OBJECT_KIND.TAMAHAGANE:
                stProperty.iTamahaganeFree += objData.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.FAME:
                stProperty.iFame += objData.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.MATERIAL:
                stProperty.iMaterial += objData.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.FP:
                stProperty.iFp += objData.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.EVENT_POINT:
                stProperty.iEventPoint += objData.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.GATYA_TICKET:
                stProperty.iGachaTicket += objData.ObjectCount;
                break;
			// SSRガチャのチケット処理
            case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
                stProperty.iSSRGachaTicket += objData.ObjectCount;
                break;
			
            case Defines.E_OBJECT_KIND.ITEM:
                // Inventory entries are keyed by ObjectSn. The first reward builds a new entry
                // from the reward, and later ones add to the count, so an entry of 3 plus an
                // ObjectCount of 2 becomes 5.
                Defines.STInventory stInven = stInventoryList.tableInven.Find(objData.ObjectSn);
                if (stInven == null)
                {
                    stInven = new Defines.STInventory(objData);
                    stInventoryList.tableInven.Add(stInven.lInventorySn, stInven);
                }
                else
                {
                    stInven.iItemCount += objData.ObjectCount;
                }

                break;
            case Defines.E_OBJECT_KIND.UNIT:
                // 配備された仲間
                if (objData.ObjectSn != 0)
                {
                    Defines.STUnitData ut = new Defines.STUnitData();

                    ut.Set(objData);
                    tableMyUnit.Add(ut.lUnitSn, ut);

                    SetHaveUnit(ut.iLibId);
                }
                break;
            case Defines.E_OBJECT_KIND.PARTS:
                if (objData.ObjectSn != 0)
                {
                    Defines.STPartsData pt = new Defines.STPartsData(objData);
                    tableMyParts.Add(pt.lPartsSn, pt);

                    // New parts are stored under their serial and then marked in the matching
                    // have-bitmap through SetHaveParts.
                    SetHaveParts(pt.iPartsId);
                }
                break;
            case Defines.E_OBJECT_KIND.TITLE_NAME:
                // 塗装(ネーム)
                listTitle.Add(objData.ObjectId);
                break;
            case Defines.E_OBJECT_KIND.EVENT_BUFF:
                break;
            case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
                // 売上未検証アイテム
                Defines.STUnverifiedGoodsData stUnverifiedGoods = tableUnverifiedGoods.Find(objData.ObjectId);
                if ( stUnverifiedGoods == null )
                {
                    stUnverifiedGoods = new Defines.STUnverifiedGoodsData();
                    stUnverifiedGoods.Set(objData);
                    tableUnverifiedGoods.Add(stUnverifiedGoods.iGoodsId, stUnverifiedGoods);
                }
                else
                {
                    stUnverifiedGoods.Set(objData);
                }

                break;
            case Defines.E_OBJECT_KIND.POSSESSIONUP:
                // Only the unit, parts, parts-keep and unit-keep slot kinds add ObjectCount to
                // stPlayer. Every other possession kind, and any id not in the list, does nothing
                // here.
                switch( (Defines.E_POSSESSIONUP)objData.ObjectId )
                {
                    case Defines.E_POSSESSIONUP.PARTY_STORAGE_INCREASE:
                        break;
                    case Defines.E_POSSESSIONUP.UNIT_STORAGE_INCREASE:
                        stPlayer.iUnitSlot += objData.ObjectCount;
                        break;
                    case Defines.E_POSSESSIONUP.PARTS_STORAGE_INCREASE:
                        stPlayer.iPartsSlot += objData.ObjectCount;
                        break;
                    case Defines.E_POSSESSIONUP.TRAINING_STORAGE_INCREASE:
                        break;
                    case Defines.E_POSSESSIONUP.BATTLE_INVENTORY_INCREASE:
                        break;
                    case Defines.E_POSSESSIONUP.PARTS_KEEP_SLOT:
                        stPlayer.iKeepPartsSlot += objData.ObjectCount;
                        break;
                    case Defines.E_POSSESSIONUP.UNIT_KEEP_SLOT:
                        stPlayer.iKeepUnitSlot += objData.ObjectCount;
                        break;
                    case Defines.E_POSSESSIONUP.PREMIUM_BATTLE_CONTINUE:
                        break;
                    case Defines.E_POSSESSIONUP.PREMIUM_BONUS_ENEMY_RATE:
                        break;
                    case Defines.E_POSSESSIONUP.PREMIUM_DAILY_UNLOCK1:
                        break;
                    case Defines.E_POSSESSIONUP.PREMIUM_DAILY_UNLOCK2:
                        break;
                    case Defines.E_POSSESSIONUP.PREMIUM_FRIEND_SLOT:
                        break;
                    case Defines.E_POSSESSIONUP.PREMIUM_RECRUIT_PAID_UNLOCK:
                        break;
                    case Defines.E_POSSESSIONUP.PREMIUM_SUCCESSION_RATE:
                        break;
                }
                break;
        }
        return;
    }


    /// <summary>
    /// プロパティを設定(結果そのもの反映用)
    /// </summary>
    /// <param name="obj">報酬オブジェクトデータ</param>
    public static void SetPropertyEqual(RewardObjectData obj)
    {
        // Values are assigned, not added, so these are totals rather than increments. TAMAHAGANE,
        // UNIT, PARTS and TITLE_NAME have no case here and are ignored.
        switch ((Defines.E_OBJECT_KIND)obj.ObjectKind)
        {
            case Defines.E_OBJECT_KIND.PREMIUM_ACCOUNT:
                // サーバから詳細の基本情報を取得し直す
                ProtoHandler._this.ReqGetRepeatBaseInfo();                
                break;
            case Defines.E_OBJECT_KIND.FP:
                stProperty.iFp = obj.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.FAME:
                stProperty.iFame = obj.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.ITEM:
                Defines.STInventory stInven = stInventoryList.tableInven.Find(obj.ObjectSn);
                if ( stInven == null )
                {
                    // For an unknown item id an error popup is shown and the method returns
                    // without adding an inventory entry.
                    ItemByteData.Param item = ga.util.Singleton<ItemManager>.instance.Get(obj.ObjectId);
                    if( item == null )
                    {
                        PopupError.InstantiatePopupWithLog( GameObject.Find("overlay"), 
                            "ItemId is Null : " + obj.ObjectId, PopupError.E_ACTION.NONE );
                        return;
                    }
                    stInven = new Defines.STInventory(obj);
                    stInventoryList.tableInven.Add(stInven.lInventorySn, stInven);
                }
                else
                {
                    // The count is overwritten, so an entry of 3 with an ObjectCount of 5 becomes
                    // 5, not 8.
                    stInven.iItemCount = obj.ObjectCount;
                }
                break;
            case Defines.E_OBJECT_KIND.EVENT_POINT:
                stProperty.iEventPoint = obj.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.MATERIAL:
                stProperty.iMaterial = obj.ObjectCount;
                break;
            case Defines.E_OBJECT_KIND.GATYA_TICKET:
                stProperty.iGachaTicket = obj.ObjectCount;
                break;
			// SSRガチャのチケット処理
            case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
                stProperty.iSSRGachaTicket = obj.ObjectCount;
                break;
            
            case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
                Defines.STUnverifiedGoodsData stUnverifiedGoods = tableUnverifiedGoods.Find(obj.ObjectId);
                if ( stUnverifiedGoods == null )
                {
                    stUnverifiedGoods = new Defines.STUnverifiedGoodsData();
                    stUnverifiedGoods.Set(obj);
                    tableUnverifiedGoods.Add(stUnverifiedGoods.iGoodsId, stUnverifiedGoods);
                }
                else
                {
                    stUnverifiedGoods.Set(obj);
                }
                break;
            case Defines.E_OBJECT_KIND.POSSESSIONUP:
                // The same four slot kinds as in SetProperty are handled, but they are set to
                // ObjectCount instead of adding to it.
                switch( (Defines.E_POSSESSIONUP)obj.ObjectId )
                {
                    case Defines.E_POSSESSIONUP.PARTY_STORAGE_INCREASE:
                        break;
                    case Defines.E_POSSESSIONUP.UNIT_STORAGE_INCREASE:
                        stPlayer.iUnitSlot = obj.ObjectCount;
                        break;
                    case Defines.E_POSSESSIONUP.PARTS_STORAGE_INCREASE:
                        stPlayer.iPartsSlot = obj.ObjectCount;
                        break;
                    case Defines.E_POSSESSIONUP.TRAINING_STORAGE_INCREASE:
                        break;
                    case Defines.E_POSSESSIONUP.BATTLE_INVENTORY_INCREASE:
                        break;
                    case Defines.E_POSSESSIONUP.PARTS_KEEP_SLOT:
                        stPlayer.iKeepPartsSlot = obj.ObjectCount;
                        break;
                    case Defines.E_POSSESSIONUP.UNIT_KEEP_SLOT:
                        stPlayer.iKeepUnitSlot = obj.ObjectCount;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// オブジェクト(プレゼント含め)の名前を取得
    /// </summary>
    /// <param name="eObjectKind">オブジェクトの種類</param>
    /// <param name="iObjectId">オブジェクトID</param>
    /// <param name="strTitle">      用途名</param>
    public static void GetObjectName(Defines.E_OBJECT_KIND eObjectKind, int iObjectId, out string strTitle)
    {
        int ConstKind = (int)eObjectKind;
        // strTitle starts empty, so kinds that reach default, or part ids outside the four
        // categories, return an empty string.
        strTitle = string.Empty;

        switch (eObjectKind)
        {
            //資源系
            case Defines.E_OBJECT_KIND.TAMAHAGANE:
            case Defines.E_OBJECT_KIND.FAME:
            case Defines.E_OBJECT_KIND.MATERIAL:
            case Defines.E_OBJECT_KIND.FP:
            case Defines.E_OBJECT_KIND.EVENT_POINT:
            case Defines.E_OBJECT_KIND.GATYA_TICKET:
			// SSRガチャのチケット処理
            case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:	
                // The text id is 20 plus the kind's integer value, so a kind whose value is 3
                // reads text 23.
                strTitle = TextManager.Get(20 + ConstKind, TextManager.E_TYPE.TEXT).strText;
                break;
            //アイテム系
            case Defines.E_OBJECT_KIND.ITEM:
                ItemByteData.Param iteminfo = ga.util.Singleton<ItemManager>.instance.Get(iObjectId);
                // The item master is dereferenced directly, so iObjectId must be a known item.
                strTitle = iteminfo.GetName();
                break;
            //ユニット系
            case Defines.E_OBJECT_KIND.UNIT:
                UnitByteData.Param unitInfo = TeamDatabase.GetUnit(iObjectId);
                TextManager.Data textData = TextManager.Get(unitInfo.iLibId, TextManager.E_TYPE.UNIT);
                strTitle = textData.strText;
                break;
            //パーツ系
            case Defines.E_OBJECT_KIND.PARTS:
                
                // Integer division by 100000000 takes the category from the leading digits. For
                // example, 300000042 gives 3, which is the leg branch. A result of 0, or above 4,
                // leaves the title empty.
                int iTheNum = iObjectId / 100000000;

                switch( iTheNum )
                {
                    case 1:
                        TankWeaponData.Param param_wep = TeamDatabase.GetTankWeaponData(iObjectId);
                        strTitle = param_wep.GetName();
                        break;
                    case 2:
                        TankTopData.Param param_top = TeamDatabase.GetTankTopData(iObjectId);
                        strTitle = param_top.GetName();
                        break;
                    case 3:
                        TankLegData.Param param_leg = TeamDatabase.GetTankLegData(iObjectId);
                        strTitle = param_leg.GetName();
                        break;
                    case 4:
                        TankSetData.Param param_set = TeamDatabase.GetTankSetData(iObjectId);
                        strTitle = param_set.GetName();
                        break;
                }
                break;
            //ネーム系
            case Defines.E_OBJECT_KIND.TITLE_NAME:
                strTitle = TextManager.Get(iObjectId, TextManager.E_TYPE.TITLE).strText;
                break;
            //イベントBuff系
            case Defines.E_OBJECT_KIND.EVENT_BUFF:
                strTitle = TextManager.Get(iObjectId, TextManager.E_TYPE.EVENT_BUFF).strText;
                break;
            default:
                break;
            // 売上未検証内容
            case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
                // The unverified goods master is read by id, and its strName is returned as-is.
                UnverifiedGoodsByteData.Param stUnverifiedGoods = UnverifiedGoodsManager.Get(iObjectId);
                strTitle = stUnverifiedGoods.strName;
                break;
        }

        return;
    }

    /// <summary>
    /// 武器のレアリティのスプライトを取得
    /// </summary>
    /// <param name="eRarity"></param>
    /// <returns></returns>
    public static Sprite GetPartsRarity1(Defines.E_PARTS_RARITY eRarity)
    {
        // NONE loads the transparent sprite through Resources.Load on every call. Unlike the
        // rarity array, this sprite is not cached.
        if (eRarity == Defines.E_PARTS_RARITY.NONE)
        {
            Sprite resultSpritePath = (Sprite)Resources.Load("img/common/transparence", typeof(Sprite));
            return resultSpritePath;
        }
        else if (eRarity == 0)
        {
            // Defaultで通常(COMMON)に飛ばすが、レアリティが0の場合はエラーをはく
            eRarity = Defines.E_PARTS_RARITY.COMMON;
            Debug.LogError("Rarity is 0!!");
        }

        // The index is the rarity value minus one, so rarity value 1 reads slot 0. Values above 6
        // throw IndexOutOfRangeException.
        return _asprRarity[(int)eRarity - 1];
    }

    /// <summary>
    /// This works the same as GetPartsRarity1 but reads the second set, whose MASTERPIECE slot
    /// holds the UNIQUE image.
    /// </summary>
    public static Sprite GetPartsRarity2(Defines.E_PARTS_RARITY eRarity)
    {
        if (eRarity == Defines.E_PARTS_RARITY.NONE)
        {
            Sprite resultSpritePath = (Sprite)Resources.Load("img/common/transparence", typeof(Sprite));
            return resultSpritePath;
        }
        else if (eRarity == 0)
        {
            // Defaultで通常(COMMON)に飛ばすが、レアリティが0の場合はエラーをはく
            eRarity = Defines.E_PARTS_RARITY.COMMON;
            Debug.LogError("Rarity is 0!!");
        }

        return _asprRarity2[(int)eRarity - 1];
    }

    /// <summary>
    /// 武器のカテゴリアイコン画像を取得する
    /// </summary>
    public static Sprite GetGenreW(int iType)
    {
        // Genre types are 1-based. Type 0, or any type above 8, throws IndexOutOfRangeException.
        return _asprGenreW[iType - 1];
    }

    /// <summary>
    /// 砲塔のカテゴリアイコン画像を取得する
    /// </summary>
    public static Sprite GetGenreT(int iType)
    {
        // Turret genres accept types 1 to 5.
        return _asprGenreT[iType - 1];
    }

    /// <summary>
    /// 装甲のカテゴリアイコン画像を取得する
    /// </summary>
    public static Sprite GetGenreL(int iType)
    {
        // Leg genres accept types 1 to 5.
        return _asprGenreL[iType - 1];
    }

    /// <summary>
    /// ミッションみてねの「状態」を取得
    /// </summary>
    /// <returns>状態系アイコン</returns>
    public static Sprite GetMissionState(int iState)
    {
        // iState is used directly as the index, so it must be a BaseMissionState value, which lies
        // in 0..5.
        return _asprMissionState[iState];
    }
    
    /// <summary>
    /// ミッションみてねの「チェック」を取得
    /// </summary>
    /// <returns>チェックアイコン</returns>
    public static Sprite GetMissionBtnCheck(int iChecked)
    {
        // iChecked must be the OFF or ON value of BaseMissionCheck.
        return _asprMissionCheck[iChecked];
    }

    /// <summary>
    /// ミッションみてねの「切り替え」を取得
    /// </summary>
    /// <returns>切り替え</returns>
    public static Sprite GetMissionSwitchButton(int iCheck)
    {
        // iCheck must be the SHOW_ALL or FAVORITE value of BaseMissionSwitch.
        return _asprMissionSwitchButton[iCheck];
    }

    /// <summary>
    /// ミッションみてねの「ランクスタンプ」を取得
    /// </summary>
    /// <returns>ランクスタンプ</returns>
    public static Sprite GetMissionRankStamp(int iRank)
    {
        // Ranks are 1-based. D through S occupy slots 0 to 4.
        return _asprRankStamp[iRank - 1];
    }

    /// <summary>
    /// STBattleFriendDataからSTFriendDetailへ統一できるように、変換した。
    /// </summary>
    /// <returns></returns>
    public static Defines.STFriendDetail Convert_BTFToFDetail(Defines.STBattleFriendData stBattlefriendData)
    {
        // Fields are copied one by one. The sbyte and byte casts on level-raise and parameter-type
        // keep only the low 8 bits in the default unchecked context, so 300 cast to byte becomes
        // 44.
        Defines.STFriendDetail stFriendDetail = new Defines.STFriendDetail
        {
            lSuid                           = stBattlefriendData.lSuid,
            iCommanderId                    = stBattlefriendData.iCommanderId,					//戦車長ユニットマスターID
            iCommanderLevel                 = stBattlefriendData.iCommanderLevel,				//戦車長ユニットレベル
            iCommanderLevelRaise            = (sbyte)stBattlefriendData.iCommanderLevelRaise,			//戦車長ユニット強化値
            iCommanderParameterType         = (byte)stBattlefriendData.iCommanderParameterType,		//戦車長ユニットパラメータ設定
            iCommanderFriendshipPoint       = stBattlefriendData.iCommanderFriendshipPoint, 	//戦車長ユニット親密度
            iAttackerId                     = stBattlefriendData.iAttackerId,					//砲撃手ユニットマスターID
            iAttackerLevel                  = stBattlefriendData.iAttackerLevel,				//砲撃手ユニットレベル
            iAttackerLevelRaise             = (sbyte)stBattlefriendData.iAttackerLevelRaise,			//砲撃手ユニット強化値
            iAttackerParameterType          = (byte)stBattlefriendData.iAttackerParameterType,		//砲撃手ユニットパラメータ設定
            iAttackerFriendshipPoint        = stBattlefriendData.iAttackerFriendshipPoint,	//砲撃手ユニット親密度
            iDriverId                       = stBattlefriendData.iDriverId,						//操縦士ユニットマスターID
            iDriverLevel                    = stBattlefriendData.iDriverLevel,					//操縦士ユニットレベル
            iDriverLevelRaise               = (sbyte)stBattlefriendData.iDriverLevelRaise,			//操縦士ユニット強化値
            iDriverParameterType            = (byte)stBattlefriendData.iDriverParameterType,		//操縦士ユニットパラメータ設定
			iDriverFriendshipPoint		  	= stBattlefriendData.iDriverFriendshipPoint,	//操縦士ユニット親密度
            iWeaponPartsId                  = stBattlefriendData.iWeaponPartsId,				//装備ユニットマスターID
            iTopPartsId                     = stBattlefriendData.iTopPartsId,					//砲塔ユニットマスターID
            iLegPartsId                     = stBattlefriendData.iLegPartsId,					//車体ユニットマスターID
            strName                         = stBattlefriendData.strName,							//名前
            iSkillID1                       = stBattlefriendData.iSkillID1,						//戦車スキルID１
            iSkillID2                       = stBattlefriendData.iSkillID2,						//戦車スキルID２
            iWeaponTexture					= stBattlefriendData.iWeaponTexture,				//装備テクスチャ番号
            iTopTexture						= stBattlefriendData.iTopTexture,					//砲塔テクスチャ番号
            iLegTexture						= stBattlefriendData.iLegTexture,					//車体テクスチャ番号
            iCommanderPerk1                 = stBattlefriendData.iCommanderPerk1,				//戦車長固有スキルマスターID１
            iCommanderPerk2                 = stBattlefriendData.iCommanderPerk2,				//戦車長固有スキルマスターID２
            iCommanderPerk3                 = stBattlefriendData.iCommanderPerk3,				//戦車長固有スキルマスターID３
            iAttackerPerk1                  = stBattlefriendData.iAttackerPerk1,				//砲撃手固有スキルマスターID１
            iAttackerPerk2                  = stBattlefriendData.iAttackerPerk2,				//砲撃手固有スキルマスターID２
            iAttackerPerk3                  = stBattlefriendData.iAttackerPerk3,				//砲撃手固有スキルマスターID３
            iDriverPerk1                    = stBattlefriendData.iDriverPerk1,					//操縦士固有スキルマスターID１
            iDriverPerk2                    = stBattlefriendData.iDriverPerk2,					//操縦士固有スキルマスターID２
            iDriverPerk3                    = stBattlefriendData.iDriverPerk3					//操縦士固有スキルマスターID３
        };

        return stFriendDetail;
    }

    public static int CheckMissionState(Dictionary<int, int> dicRank)
    { 
        // The full-score branch runs only when there is one entry per objective. Keys 0 to MAX-1
        // must all be present, or the dictionary indexer throws KeyNotFoundException.
        if (dicRank.Count == (int)Defines.BaseMissionObjective.MAX)
        {
            int iRankSum = 0;
            // The ceiling is rank S times the objective count. A sum that reaches it means every
            // objective is rank S and gives PERFECT. With three objectives at S, S and A the sum
            // stays below the ceiling, so the result is COMPLETE.
            int iRankSumMax = (int)Defines.BaseMissionRank.S * (int)Defines.BaseMissionObjective.MAX;

            for (int i = 0; i < (int)Defines.BaseMissionObjective.MAX; i++)
            {
                iRankSum += dicRank[i];
            }

            if (iRankSum < iRankSumMax)
            {
                return (int)Defines.BaseMissionState.COMPLETE;
            }

            return (int)Defines.BaseMissionState.PERFECT;
        }
        else
        {
            // With fewer entries, the first mode key present from 0 upward decides the result
            // alone, and later keys are never examined. Rank C or better gives PLAYED.
            for (int i = 0; i < (int)Defines.MissionMode.MAX; i++)
            {
                if (dicRank.ContainsKey(i) == true)
                {
                    if (dicRank[i] >= (int)Defines.BaseMissionRank.C)
                    {
                        return (int)Defines.BaseMissionState.PLAYED;
                    }
                    else
                    {
                        return (int)Defines.BaseMissionState.TRANSPARENCE;
                    }
                }
            }
        }

        // This covers the case where no mode key is present at all, and also an objective-count
        // dictionary whose keys all lie outside the mode range.
        return (int)Defines.BaseMissionState.TRANSPARENCE;
    }

    #region RankUp and SkillUp系

    /// <summary>
    /// 経験値のデータセット
    /// </summary>
    /// <param name="stExp">経験値のデータ</param>
    /// <param name="stBeforeUnit">演算前ユニット</param>
    /// <param name="stAfterUnit">演算後ユニット</param>
    public static void SetExperienceData(ref Defines.STExperience stExp, Defines.STUnitData stBeforeUnit,Defines.STUnitData stAfterUnit,int iBarLength = 0)
    {
        // Bar bounds come from the minimum exp of the level and of the next level. A unit at level
        // 5 uses level 5's minimum as its floor and level 6's minimum as its ceiling.
        ExpByteData.Param paramBefore = ExpManager.Get(stBeforeUnit.iLevel);
        ExpByteData.Param paramBeforeMax = ExpManager.Get(stBeforeUnit.iLevel + 1);
        ExpByteData.Param paramAfter = ExpManager.Get(stAfterUnit.iLevel);
        ExpByteData.Param paramAfterMax = ExpManager.Get(stAfterUnit.iLevel + 1);
        // 演算前
        stExp.iBeforeLevel = stBeforeUnit.iLevel;
        stExp.iBeforeExp = stBeforeUnit.iExp;
        // A missing exp row leaves that field unchanged, so it keeps whatever value stExp held
        // before. This is the case at a level with no following row.
        if(paramBefore != null)
        {
            stExp.iBeforeLevelMinExp = paramBefore.iMinExp;
        }
        if(paramBeforeMax != null)
        {
            stExp.iBeforeLevelMaxExp = paramBeforeMax.iMinExp;
        }
        // 演算後
        stExp.iAfterLevel = stAfterUnit.iLevel;
        stExp.iAfterExp = stAfterUnit.iExp;
        if(paramAfterMax != null)
        {
            stExp.iAfterLevelMaxExp = paramAfterMax.iMinExp;
        }
        if(paramAfter != null)
        {
            stExp.iAfterLevelMinExp = paramAfter.iMinExp;
        }
        stExp.lUnitSn = stAfterUnit.lUnitSn;
        stExp.iBarLength = iBarLength;
    }

    /// <summary>
    /// 経験値のデータセット
    /// </summary>
    /// <param name="stExp">経験値のデータ</param>
    /// <param name="stPlayer">プレイヤーのデータ</param>
    public static void SetExperienceData(ref Defines.STExperience stExp, ResultPlayer stPlayer,int iBarLength = 0)
    {
        // stExp is replaced with a fresh value first. iExp is then read from all four rows without
        // null checks, so each level and the level after it must have a row.
        stExp = new Defines.STExperience();
        PlayerExpData.Param paramBefore = ga.util.Singleton<PlayerExpMgr>.instance.GetData(stPlayer.BeforeLevel);
        PlayerExpData.Param paramBeforeMax = ga.util.Singleton<PlayerExpMgr>.instance.GetData(stPlayer.BeforeLevel + 1);
        PlayerExpData.Param paramAfter = ga.util.Singleton<PlayerExpMgr>.instance.GetData(stPlayer.AfterLevel);
        PlayerExpData.Param paramAfterMax = ga.util.Singleton<PlayerExpMgr>.instance.GetData(stPlayer.AfterLevel + 1);

        stExp.iBeforeLevel = stPlayer.BeforeLevel;
        stExp.iBeforeExp = stPlayer.BeforeExp;
        stExp.iBeforeLevelMinExp = paramBefore.iExp;
        stExp.iBeforeLevelMaxExp = paramBeforeMax.iExp;

        stExp.iAfterLevel = stPlayer.AfterLevel;
        stExp.iAfterExp = stPlayer.AfterExp;
        stExp.iAfterLevelMinExp = paramAfter.iExp;
        stExp.iAfterLevelMaxExp = paramAfterMax.iExp;
        stExp.iBarLength = iBarLength;
    }

    /// <summary>
    /// 指定のTransformを"Canvas/scene"の2番目の子の下に移す
    /// Listviewについての注意：ヒエラルキー最弱定義されてないとダメ
    /// </summary>
    public static void SetAsTopLevelNode_Sibling(Transform tr)
    {
        // Canvas/scene is looked up by name on every call, and its child at index 1, the second
        // one, becomes the parent. At least two children must exist.
        Transform parent = GameObject.Find("Canvas/scene").transform.GetChild(1);
        tr.SetParent(parent);

        // After reparenting, the local transform is reset so the node sits at its new parent's
        // origin at unit scale.
        AppUI.SetLocalPosition(tr, 0f, 0f, 0f);
        AppUI.SetLocalScale(tr, 1f, 1f, 1f);
    }

    /// <summary>
    /// ミッションプロトコルから飛んできたミッションチームのステータスを確認する（現在は処理なし）
    /// </summary>
    /// <param name="list"></param>
    public static void CheckOpenTeam(List<Defines.STBaseMission> list)
    {
    }

    /// <summary>
    /// より正確なパーツサイズの記載方法に変更する
    /// </summary>
    public static string Calc_PartsSize(TankWeaponData.Param stWeapon = null, TankTopData.Param stTop = null, TankLegData.Param stLeg = null)
    {
        // The size comes from the first non-null argument in the order weapon, top, leg. With none
        // given it stays 0 and falls through to the last text.
        float fSize = 0.0f;

        if (stWeapon != null)  { fSize = stWeapon.fSize; }
        else if (stTop != null)    { fSize = stTop.fSize;}
        else if (stLeg != null)    { fSize = stLeg.fSize;}

        // Sizes in [0.7, 0.85) pick text 26052 and sizes in [0.85, 1.0) pick 26053. Everything
        // else, including values below 0.7 and 1.0 or more, picks 26054. For example, 0.9 returns
        // text 26053.
        if(fSize >= 0.7f && fSize < 0.85f)
        {
            return TextManager.Get(26052, TextManager.E_TYPE.TEXT).strText;
        }
        else if(fSize >= 0.85f && fSize < 1.0f)
        {
            return TextManager.Get(26053, TextManager.E_TYPE.TEXT).strText;
        }       
        return TextManager.Get(26054, TextManager.E_TYPE.TEXT).strText;
    }

    #endregion

    #region 図鑑関係
    /// <summary>
    /// 保有ユニットからビットマップ作成
    /// </summary>
    /// <param name="iLibId"></param>
    public static void SetHaveUnit(int iLibId)
    {
        // BitArray.Set throws ArgumentOutOfRangeException when iLibId is at or beyond the bitmap's
        // length.
        baHaveUnit.Set(iLibId, true);
    }
    public static void SetHaveParts(int iPartsId)
    {
        // The category is chosen by the same leading-digit rule as GetObjectName. The bit set is
        // the master's iLibId, not the part id.
        int theNum = iPartsId / 100000000;
        
        switch( theNum )
        {
            case 1:
                TankWeaponData.Param param_wep = TeamDatabase.GetTankWeaponData(iPartsId);
                baHaveWeapon.Set(param_wep.iLibId, true);
                break;
            case 2:
                TankTopData.Param param_top = TeamDatabase.GetTankTopData(iPartsId);
                baHaveTop.Set(param_top.iLibId, true);
                break;
            case 3:
                TankLegData.Param param_leg = TeamDatabase.GetTankLegData(iPartsId);
                baHaveLeg.Set(param_leg.iLibId, true);
                break;
            case 4:
                TankSetData.Param param_set = TeamDatabase.GetTankSetData(iPartsId);
                baHaveSet.Set(param_set.iLibId, true);
                break;
        }
    }
    #endregion

    /// <summary>
    /// ストーリーではないのにドラマを見てない場合
    /// </summary>
    /// <returns></returns>
    public static bool HaveSeenDramaFromNoStrory(GameObject go, bool bSaveReq = false)
    {
        bool NoSaw = false;

        // The gallery entry is found by the current iEpisodeId. A missing entry, or an article id
        // of 0 or less, counts as nothing unseen and returns false.
        GalleryByteData.Param galleryParam = GalleryManager.galleryData.paramEpisodeKey.Find(iEpisodeId);
        if(galleryParam != null
            && galleryParam.iArticleId > 0 
            && stPlayer.abitSawDrama.Get(galleryParam.iArticleId) == false)
        {
            // 未見であることを、返却値に保存
            NoSaw = true;

            // 見たことを、ローカルに保存し、サーバに伝える
            if( bSaveReq == true )
            {
                // The drama is marked as seen locally before the server request, so a second call
                // returns false even before the server replies.
                stPlayer.abitSawDrama.Set(galleryParam.iArticleId, true);
                ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.DRAMA_COUNT, galleryParam.iArticleId, true);
            }
        }

        return NoSaw;
    }

    /// <summary>
    /// 単語を範囲外文字かどうか確認
    /// </summary>
    /// <param name="strMsg">確認対象文字列</param>
    /// <returns>禁則文字かどうか</returns>
    public static bool CheckWord(string strMsg)
    {
        // Allowed characters are removed in successive passes. Anything left afterwards is a
        // character outside the allowed set.
        string chk_msg = strMsg;

        //記号チェック
        chk_msg = System.Text.RegularExpressions.Regex.Replace(chk_msg, "[！＄％ % ＃＆（）＝～￥「」‘【】『』＋＿ー＾ ^； ; : ：≫≪》《。、？・，,〇×△▽▼▲↑→←↓⇔†‡∀ω±÷∂∞∑☆★ヾゝゞ〃仝…○●◎◇◆□■♭々〆‥※〒¶♪／＼∥〓‡Å℃‰￡￠πΠϒヰヱ∩]", string.Empty);

        //文字チェック
        chk_msg = System.Text.RegularExpressions.Regex.Replace(chk_msg, "[a-zA-Z0-9가-힇ぁ-んァ-ヶ一-龥]", string.Empty);

        //変換チェック
        chk_msg = System.Text.RegularExpressions.Regex.Replace(chk_msg, "[*!$#&()=~@+_?.-/]", string.Empty);

        chk_msg = System.Text.RegularExpressions.Regex.Replace(chk_msg, "uD83D[uDC00-uDFFF]|uD83C[uDC00-uDFFF]|uFFFD", string.Empty);
        // Any leftover character shows the error toast and rejects the word before the bad-word
        // list is checked.
        if (chk_msg.Length > 0)
        {
            AppUI.Toast(TextManager.Get(-3901, TextManager.E_TYPE.ERROR_PROTOCOL).strText, 3f, E_TOAST_TYPE.DARK, true);
            return false;
        }
        else
        {
            // 禁則ワード確認
            int iWordMax = TextManager.GetBadwordDictionary().Count;
            // Bad words are read with keys 1 to Count. The first one found as a substring of the
            // original message (ordinal, case-sensitive) rejects it with the same toast.
            for( int i = 0; i < iWordMax; ++i )
            {
                TextManager.Data StringData = null;
                TextManager.GetBadwordDictionary().TryGetValue(i + 1, out StringData);

				if( strMsg.Contains(StringData.strText) )
				{
                    AppUI.Toast(TextManager.Get(-3901, TextManager.E_TYPE.ERROR_PROTOCOL).strText, 
                        3f, E_TOAST_TYPE.DARK, true);
					return false;
				}
            }
            return true;
        }
    }

    public static Defines.E_DAY GetDay()
    {
        // lServerTimeTick is passed to DateTime as a tick count. The hour then picks the bucket: 5
        // to 10 is morning, 11 to 15 is noon, 16 to 18 is evening, and every other hour is night,
        // so hour 4 is night.
        DateTime Time = new DateTime(lServerTimeTick);
        int iHour = Time.Hour;

        if (5 <= iHour && 11 > iHour)
        {
            return Defines.E_DAY.MORNING;
        }
        else if (11 <= iHour && 16 > iHour)
        {
            return Defines.E_DAY.NOON;
        }
        else if (16 <= iHour && 19 > iHour)
        {
            return Defines.E_DAY.EVENING;
        }
        else // Night
        {
            return Defines.E_DAY.NIGHT;
        }
    }

    public static void SetLastListViewContentsPos(float x, float y)
    {
        // Only x and y are stored. GetLastListViewContentsPos returns them until the next call
        // overwrites them.
        _v2ListViewLastPos.x = x;
        _v2ListViewLastPos.y = y;
    }

    public static Vector2 GetLastListViewContentsPos()
    {
        return _v2ListViewLastPos;
    }
}
