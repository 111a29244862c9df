/*
 * Turns server protocol messages into client-side data classes, filling in table rows looked up
 * through TeamDatabase, StatsValuesMgr and EventBuffManager as each one is built. Part wrappers
 * come in two forms: list-view entries that look up weapon, top and leg rows lazily and cache
 * them, and auto-organize entries that get weight, genre and a score at construction.
 * BasePartsSort builds integer sort results: the chosen sort key adds or subtracts 100, the part
 * id adds or subtracts 10 as a tie-breaker, and an optional sign flips the whole result. Several
 * constructors also write to shared state, such as the SharedData ownership flags.
 */
using System;

namespace Defines
{
    /// <summary>
    /// A friend's battle loadout built from a BattleFriendDetailData message, with three crew
    /// slots, perks, skills, textures and resolved tank part rows; it adds two skill unit ids to
    /// the inherited STFriendDetail fields.
    /// </summary>
    [Serializable]
    public class STBattleFriendData : STFriendDetail
    {
        public int iSkillUnitId1;
        public int iSkillUnitId2;

        /// <summary>
        /// Copies every field from the message and stores the caller's team type, then resolves the
        /// weapon, top and leg table rows. The per-part ids must be assigned before the set check,
        /// because the else branch reads them back.
        /// </summary>
        public STBattleFriendData(BattleFriendDetailData datas, int iTeamType)
        {          

            strComment = datas.PartyName;
            iAttackerId = datas.Attacker.UnitId;
            iAttackerImageId = datas.Attacker.ImageId;
            iAttackerLevel = datas.Attacker.Level;
            iAttackerLevelRaise = datas.Attacker.LevelRaise;
            iAttackerFriendshipPoint = datas.Attacker.FriendShipPoint;
            iCommanderId = datas.Commander.UnitId;
            iCommanderImageId = datas.Commander.ImageId;
            iCommanderLevel = datas.Commander.Level;
            iCommanderLevelRaise = datas.Commander.LevelRaise;
            iCommanderFriendshipPoint = datas.Commander.FriendShipPoint;
            iDriverId = datas.Driver.UnitId;
            iDriverImageId = datas.Driver.ImageId;
            iDriverLevel = datas.Driver.Level;
            iDriverLevelRaise = datas.Driver.LevelRaise;
            iDriverFriendshipPoint = datas.Driver.FriendShipPoint;
            bFriendFlag = datas.FriendFlag;
            iLegPartsId = datas.LegPartsId;
            iLevel = datas.Level;
            strName = datas.Name;
            lSuid = datas.Suid;
            iTopPartsId = datas.TopPartsId;
            iWeaponPartsId = datas.WeaponPartsId;
            iTitleId = datas.TitleId;
            bFriendFlag = datas.FriendFlag;
            iSkillID1 = datas.SkillId1;
            iSkillID2 = datas.SkillId2;
            iSkillUnitId1 = datas.SkillUnitId1;
            iSkillUnitId2 = datas.SkillUnitId2;
            iWeaponTexture = datas.WeaponTexture;
            iTopTexture = datas.TopTexture;
            iLegTexture = datas.LegTexture;
            this.iTeamType = iTeamType;
            iCommanderPerk1 = datas.Commander.PerkId1;
            iCommanderPerk2 = datas.Commander.PerkId2;
            iCommanderPerk3 = datas.Commander.PerkId3;
            iAttackerPerk1 = datas.Attacker.PerkId1;
            iAttackerPerk2 = datas.Attacker.PerkId2;
            iAttackerPerk3 = datas.Attacker.PerkId3;
            iDriverPerk1 = datas.Driver.PerkId1;
            iDriverPerk2 = datas.Driver.PerkId2;
            iDriverPerk3 = datas.Driver.PerkId3;
            iSetPartsId = datas.SetPartsId;
            // A positive set id takes priority: the three separate part ids from the message are
            // replaced by the set's component ids. Zero or a negative value keeps the ids sent by
            // the server.
            if (iSetPartsId > 0)
            {
                int iWeaponId = 0, iTopId = 0, iLegId = 0;
                // Fills the three locals through ref parameters from the set id; they start at 0
                // so that each has a defined value before the call.
                TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, iSetPartsId);
                WeaponData = TeamDatabase.GetTankWeaponData(iWeaponId);
                TopData = TeamDatabase.GetTankTopData(iTopId);
                LegData = TeamDatabase.GetTankLegData(iLegId);
                // The stored part ids are overwritten so that they match the rows just loaded, not
                // the values the message carried.
                iWeaponPartsId = iWeaponId;
                iTopPartsId = iTopId;
                iLegPartsId = iLegId;
            }
            else
            {
                WeaponData = TeamDatabase.GetTankWeaponData(iWeaponPartsId);
                TopData = TeamDatabase.GetTankTopData(iTopPartsId);
                LegData = TeamDatabase.GetTankLegData(iLegPartsId);
            }

        }

    }

    /// <summary>
    /// One row in a parts list view; the weapon, top, leg and set rows are looked up on first use
    /// and kept.
    /// </summary>
    public class STPartsForListview
    {
        public bool bNowClick;

        public bool bEquiped;
        public bool bUseToOtherTeam;
        public long lPartsSn;

        /// <summary>
        /// Source part; its ePartsType and iId drive every lazy lookup below, so it has to be set
        /// before any getter is called.
        /// </summary>
        public TankParts stParts;

        /// <summary>
        /// Caches for the getters. A null means not looked up yet, so a lookup that returns null
        /// runs again on the next call.
        /// </summary>
        private TankWeaponData.Param stWeapon;
        private TankTopData.Param stTop;
        private TankLegData.Param stleg;
        private TankSetData.Param stSet;

        /// <summary>
        /// Uses stParts.iId directly as the set id, whatever the part type, and caches the row
        /// after the first lookup.
        /// </summary>
        public TankSetData.Param GetSetHagane() { if (stSet == null) { stSet = TeamDatabase.GetTankSetData(stParts.iId); } return stSet; }
        /// <summary>
        /// For a SET part, the weapon id is first resolved from the set id; any other type uses its
        /// own id. GetTop and GetLeg below follow the same pattern for their slots.
        /// </summary>
        public TankWeaponData.Param GetWeapon() { if (stWeapon == null) { int WeaponId = 0; if (stParts.ePartsType == E_PARTS_TYPE.SET) { TeamDatabase.GetTankWeaponID_From_Set(ref WeaponId, stParts.iId); } else { WeaponId = stParts.iId; } stWeapon = TeamDatabase.GetTankWeaponData(WeaponId); } return stWeapon; }
        public TankTopData.Param GetTop() { if (stTop == null) {  int TopId = 0; if (stParts.ePartsType == E_PARTS_TYPE.SET) { TeamDatabase.GetTankTopID_From_Set(ref TopId, stParts.iId); } else { TopId = stParts.iId; }  stTop = TeamDatabase.GetTankTopData(TopId); } return stTop; }
        public TankLegData.Param GetLeg() { if (stleg == null) { int LegId = 0; if (stParts.ePartsType == E_PARTS_TYPE.SET) { TeamDatabase.GetTankLegID_From_Set(ref LegId, stParts.iId); } else { LegId = stParts.iId; }  stleg = TeamDatabase.GetTankLegData(LegId); } return stleg; }

    }

    /// <summary>
    /// A candidate part for automatic team organizing, with the weight, capacity, genre and score
    /// values that the search mode needs, computed once in the constructor.
    /// </summary>
    public class STPartsForAutoOrganize
    {
        #region constant

        /// <summary>
        /// Rarity bonus values for ranking, spaced six apart from 5 up to 35; only the leg branch
        /// of WEAPON_START uses them.
        /// </summary>
        protected const int __RANK_HL = 35;
        protected const int __RANK_U = 29;
        protected const int __RANK_L = 23;
        protected const int __RANK_HR = 17;
        protected const int __RANK_R = 11;
        protected const int __RANK_N = 5;
        #endregion

        public STPartsData stParts;

        public E_WEAPON_GENRE eWeaponGenre;
        public E_TOP_GENRE eTopGenre;
        public E_LEG_GENRE eLegGenre;

        /// <summary>
        /// Fields that the constructor does not set for a given part type or mode stay at their
        /// defaults, for example 0 or the default enum value.
        /// </summary>
        public int iWeight;
        public int iWeightCapacity;
        public float fValue;
        public int iRankingScore;

        /// <summary>
        /// Picks the stats to compute from the search mode and the slot decoded from the part id.
        /// In SEARCH_START, weapon parts match no case, so only stParts gets set for them.
        /// </summary>
        public STPartsForAutoOrganize(STPartsData stParts, E_AUTO_SEARCH_TYPE eSearchType)
        {
            this.stParts = stParts;

            // The part id divided by the id cipher gives a slot number starting at 1; one is
            // subtracted before the cast to E_TANK_PARTS.
            E_TANK_PARTS ePartsType = (E_TANK_PARTS)(stParts.iPartsId / Define.CIPHER_OF_PARTSID - 1);

            switch (eSearchType)
            {
                #region E_AUTO_SEARCH_TYPE.WEAPON_START
                // Weapon-first mode: weapons and tops use weight and a computed stat average, legs
                // use capacity and also get a ranking score.
                case E_AUTO_SEARCH_TYPE.WEAPON_START:
                    {
                        switch (ePartsType)
                        {
                            #region E_TANK_PARTS.WEAPON
                            case E_TANK_PARTS.WEAPON:
                                {
                                    TankWeaponData.Param param = TeamDatabase.GetTankWeaponData(stParts.iPartsId);
                                    iWeight = param.iWeight;
                                    // The weapon average is looked up by the table row's iId,
                                    // while the top and leg branches pass stParts.iPartsId.
                                    fValue = StatsValuesMgr.Cal_PureWeaponAverage(param.iId);
                                    eWeaponGenre = (E_WEAPON_GENRE)param.iGenre;
                                }
                                break;
                            #endregion E_TANK_PARTS.WEAPON
                            #region E_TANK_PARTS.TOP
                            case E_TANK_PARTS.TOP:
                                {
                                    eWeaponGenre = E_WEAPON_GENRE.NONE;

                                    TankTopData.Param param = TeamDatabase.GetTankTopData(stParts.iPartsId);
                                    iWeight = param.iWeight;
                                    fValue = StatsValuesMgr.Cal_PureTopAverage(stParts.iPartsId);
                                    eTopGenre = (E_TOP_GENRE)param.iGenre;
                                }
                                break;
                            #endregion E_TANK_PARTS.TOP
                            #region E_TANK_PARTS.LEG
                            case E_TANK_PARTS.LEG:
                                {
                                    eWeaponGenre = E_WEAPON_GENRE.NONE;

                                    TankLegData.Param param = TeamDatabase.GetTankLegData(stParts.iPartsId);
                                    iWeightCapacity = param.iWeightCapacity;
                                    fValue = StatsValuesMgr.Cal_PureLegAverage(stParts.iPartsId);
                                    eLegGenre = (E_LEG_GENRE)param.iGenre;

                                    int iRarity = 0;

                                    // Any rarity not listed here leaves the bonus at 0.
                                    switch (param.eRarity)
                                    {
                                        case E_PARTS_RARITY.COMMON: iRarity = __RANK_N; break;
                                        case E_PARTS_RARITY.RARE: iRarity = __RANK_R; break;
                                        case E_PARTS_RARITY.HIGH_RARE: iRarity = __RANK_HR; break;
                                        case E_PARTS_RARITY.LEGEND: iRarity = __RANK_L; break;
                                        case E_PARTS_RARITY.UNIQUE: iRarity = __RANK_U; break;
                                        case E_PARTS_RARITY.HIGHLEGEND: iRarity = __RANK_HL; break;
                                    }

                                    // The rarity's enum value adds two points per step above 1,
                                    // plus the bonus. For example, if RARE casts to 2, the score
                                    // is 1 + 2 + 11 = 14.
                                    iRankingScore = 1 + (((int)param.eRarity - 1) * 2) + iRarity;
                                }
                                break;
                            #endregion E_TANK_PARTS.LEG
                        }
                    }
                    break;
                #endregion E_AUTO_SEARCH_TYPE.WEAPON_START
                #region E_AUTO_SEARCH_TYPE.SEARCH_START
                // Search-first mode: tops are valued by their raw iSearch stat, not by a computed
                // average, and legs by their leg average; leg genre is not set here.
                case E_AUTO_SEARCH_TYPE.SEARCH_START:
                    {
                        switch (ePartsType)
                        {
                            #region E_TANK_PARTS.TOP
                            case E_TANK_PARTS.TOP:
                                {
                                    eWeaponGenre = E_WEAPON_GENRE.NONE;

                                    TankTopData.Param param = TeamDatabase.GetTankTopData(stParts.iPartsId);
                                    iWeight = param.iWeight;
                                    fValue = param.iSearch;
                                    eTopGenre = (E_TOP_GENRE)param.iGenre;
                                }
                                break;
                            #endregion E_TANK_PARTS.TOP
                            #region E_TANK_PARTS.LEG
                            case E_TANK_PARTS.LEG:
                                {
                                    eWeaponGenre = E_WEAPON_GENRE.NONE;

                                    TankLegData.Param param = TeamDatabase.GetTankLegData(stParts.iPartsId);
                                    iWeightCapacity = param.iWeightCapacity;
                                    fValue = StatsValuesMgr.Cal_PureLegAverage(stParts.iPartsId);
                                }
                                break;
                            #endregion E_TANK_PARTS.LEG
                        }
                    }
                    break;
                #endregion E_AUTO_SEARCH_TYPE.SEARCH_START
            }
        }

        public STPartsForAutoOrganize()
        {
            
        }
        
        /// <summary>
        /// Recomputes from stParts.iPartsId on each call and does not touch the fValue field; the
        /// local variable hides that field. GetTopValue and GetLegValue work the same way.
        /// </summary>
        public float GetWeaponValue()
        {
            float fValue = 0;
            fValue = StatsValuesMgr.Cal_PureWeaponAverage(stParts.iPartsId);

            return fValue;
        }
        public float GetTopValue()
        {
            float fValue = 0;
            fValue = StatsValuesMgr.Cal_PureTopAverage(stParts.iPartsId);
            return fValue;
        }
        public float GetLegValue()
        {
            float fValue = 0;
            fValue = StatsValuesMgr.Cal_PureLegAverage(stParts.iPartsId);
            return fValue;
        }
    }

    /// <summary>
    /// Wraps a unit for auto organizing; each aptitude is computed fresh on every call from the
    /// unit serial, with 0 as the second argument.
    /// </summary>
    public class STUnitsForAutoOrganize
    {
        public STUnitData stUnit;
        public STUnitsForAutoOrganize(STUnitData stUnit)
        {
            this.stUnit = stUnit;
        }


        public float GetCommanderAptitude()
        {
            float fPartAptitude = StatsValuesMgr.Cal_CommanderAptitude(stUnit.lUnitSn, 0);
            return fPartAptitude;
        }


        public float GetAttackerAptitude()
        {
            float fPartAptitude = StatsValuesMgr.Cal_AttackerAptitude(stUnit.lUnitSn, 0);
            return fPartAptitude;
        }

        public float GetDriverAptitude()
        {
            float fPartAptitude = StatsValuesMgr.Cal_DriverAptitude(stUnit.lUnitSn, 0);
            return fPartAptitude;
        }
    }

    /// <summary>
    /// A drop result item with flags for rare drops and rank rewards.
    /// </summary>
    public class STDropItem : ResultGainItem
    {
        public bool IsRareDropItem;       // RaidResult
        public bool IsRankItem;            // RaidResult

        public STDropItem()
        {

        }

        /// <summary>
        /// Copies the inherited item fields and maps RankRewardFlag to IsRankItem; the rare-drop
        /// flag comes from the caller and defaults to false.
        /// </summary>
        public STDropItem(ResultGainItem resultItem, bool IsRareDropItem = false)
        {
            ObjectCount = resultItem.ObjectCount;
            ObjectId = resultItem.ObjectId;
            ObjectKind = resultItem.ObjectKind;
            ObjectRarity = resultItem.ObjectRarity;
            ObjectSn = resultItem.ObjectSn;
            IsRankItem = resultItem.RankRewardFlag;
            this.IsRareDropItem = IsRareDropItem;
        }
    }

    /// <summary>
    /// An active event buff, copied from the message and paired with its byte-table row.
    /// </summary>
    public class STEventBuffData
    {
        public DateTime dtEndDate;
        public int iEventBuffId;
        public int iEventId;
        public int iSkillGroupId;

        public EventBuffByteData.Param param;

        public STEventBuffData(EventBuffData eventbuff)
        {
            dtEndDate = eventbuff.EndDate;
            iEventBuffId = eventbuff.EventBuffId;
            iEventId = eventbuff.EventId;
            iSkillGroupId = eventbuff.SkillGroupId;

            // The row is looked up by the buff id right after that id is copied, so the buff id
            // must be set first.
            param = EventBuffManager.Get(iEventBuffId);

        }

    }

    /// <summary>
    /// A raid friend summary; rarity comes from the commander unit's table row, not from the
    /// message.
    /// </summary>
    public class STRaidFriendData
    {
        public int iCommanderId;            // RaidResult
        public int iCommanderImageId;       // RaidResult
        public bool bFriendState;
        public DateTime LastLoginDate;     // RaidResult
        public int iLevel;                  // RaidResult
        public string strName;              // RaidResult
        public long lSuid;                   // RaidResult
        public int iTitleId;                // RaidResult
        public E_RARITY_CARD eRarity;

        public STRaidFriendData()
        {

        }

        /// <summary>
        /// bFriendState is not set by this constructor and stays false.
        /// </summary>
        public STRaidFriendData(RaidUnitedFriendData proto)
        {
            iCommanderId = proto.CommanderId;
            iCommanderImageId = proto.CommanderImageId;
            LastLoginDate = proto.LastLoginDate;
            iLevel = proto.Level;
            strName = proto.Name;
            lSuid = proto.Suid;
            iTitleId = proto.TitleId;

            // Looks up the commander unit to get its card rarity; the commander id has to be
            // assigned before this line.
            UnitByteData.Param param = TeamDatabase.GetUnit(iCommanderId);
            eRarity = param.eRarity;
        }

    }

    /// <summary>
    /// A raid participant list row, with contribution, damage, rank and MVP flags added to the
    /// friend summary.
    /// </summary>
    public class STRaidFriendListData : STRaidFriendData
    {
        public int iContributionPoint;
        public int iTotalDamage;

        public bool IsMvp;
        public bool IsSecondMvp;
        public bool IsThirdMvp;

        public bool IsDicovery;
        public int iRank;

        public STRaidFriendListData()
        {

        }

        /// <summary>
        /// Reads the commander id from CommanderUnitId and the suid from FriendSuid. The MVP and
        /// discovery flags are not set here and stay false.
        /// </summary>
        public STRaidFriendListData(RaidUnitedFriendListData proto)
        {
            iCommanderImageId = proto.CommanderImageId;
            iCommanderId = proto.CommanderUnitId;
            iContributionPoint = proto.ContributionPoint;
            lSuid = proto.FriendSuid;
            iLevel = proto.Level;
            strName = proto.Name;
            iTitleId = proto.TitleId;
            iTotalDamage = proto.TotalDamage;
            iRank = proto.Rank;

            UnitByteData.Param param = TeamDatabase.GetUnit(iCommanderId);
            eRarity = param.eRarity;
        }

    }

    public class STRaidMissionInfoData
    {
        public int iMvpPoint;
        public string strMvpUserName;
        public int iTotalPoint;

        public STRaidMissionInfoData(RaidMissionInfoData proto)
        {
            iMvpPoint = proto.MvpPoint;
            strMvpUserName = proto.MvpUserName;
            iTotalPoint = proto.TotalPoint;
        }

    }

    /// <summary>
    /// Raid ghost data as a byte array; stBattleFriendDetail is null after either constructor.
    /// </summary>
    public class STRaidGhostData
    {
        public byte[] Ghost;
        public STBattleFriendData stBattleFriendDetail;

        public STRaidGhostData()
        {

        }

        public STRaidGhostData(RaidGhostData proto)
        {
            Ghost = proto.Ghost;

        }
    }

    /// <summary>
    /// Item ids and item counts for a level raise, read by matching index.
    /// </summary>
    public class STLevelRaiseItemData
    {
        public int[] aiItemId;             
        public int[] aiItemCnt;

        public STLevelRaiseItemData()
        {

        }

        /// <summary>
        /// Assigns the row's array references without copying them, so a change through either
        /// object is visible in both.
        /// </summary>
        public STLevelRaiseItemData(LevelRaiseItemData.Param proto)
        {
            aiItemId = proto.aiItemId;
            aiItemCnt = proto.aiItemCnt;
        }
    }

    /// <summary>
    /// A live notice whose text is chosen by the app language when the server text is JSON.
    /// </summary>
    public class STLiveNotice
    {
        public int iNoticeSn;
        public string strNotice;
        public LiveNoticeType eNoticeType;
        public bool bShow;

        public STLiveNotice(LiveNoticeRes res)
        {
            iNoticeSn = res.NoticeSn;
            try
            {
                // Parses the text as JSON and reads the entry keyed by the app language's
                // lowercase text.
                SimpleJSON.JSONNode jSon = SimpleJSON.JSONNode.Parse(res.NoticeText);
                strNotice = jSon[App.language.GetLowerText()];
            }
            catch
            {
                // Any exception from parsing or lookup falls back to the raw notice text, so plain
                // non-JSON text is still shown.
                strNotice = res.NoticeText;
            }
            eNoticeType = res.NoticeType;
        }
    }

    /// <summary>
    /// A part shown in the develop or production view, with its production id, type, grade, rarity,
    /// effect level and material value.
    /// </summary>
    public class STDevelopPart
    {
        public int iPartsId;               //!< 부품ID
        public int iPartsIdForProduction;   // 제작에 사용할 부품 id, 철강부품경우 매터리얼 id가 들어있다.
        public E_TANK_PARTS ePartsTypeForProduction;
        public int iPartsGradeForProduction;
        public int iEffectLevel;          // 1~5
        public int iTextureId;
        public long lPartsSn;               //!< 보유한파츠인경우 sn, 신품은 0 
        public int iRarity;
        public int iMaterialBack;
        public TankParts tankParts;
        public STPartsData stParts;


        public STDevelopPart()
        {

        }

        /// <summary>
        /// Builds the part data, then branches on the id cipher quotient: 1 is weapon, 2 is top, 3
        /// is leg, 4 is set. Any other quotient leaves the type fields and rarity at 0.
        /// </summary>
        public STDevelopPart(PartsData parts)
        {
            this.lPartsSn = parts.PartsSn;
            this.iPartsId = parts.PartsId;
            this.iPartsIdForProduction = parts.PartsId;

            // Built before the switch and kept in stParts whatever the quotient is.
            stParts = new STPartsData(parts);

            switch (this.iPartsId / Define.CIPHER_OF_PARTSID)
            {
                case 1:
                    {
                        TankWeaponData.Param data = TeamDatabase.GetTankWeaponData(this.iPartsId);
                        tankParts = data;
                        this.ePartsTypeForProduction = E_TANK_PARTS.WEAPON;
                        this.iPartsGradeForProduction = data.iGrade;
                        iRarity = (int)data.eRarity;
                        iMaterialBack = data.iMaterialBack;

                        // Marks this library entry as owned in the shared flags; the length check
                        // skips any index past the end of the array.
                        if (data.iLibId < SharedData.baHaveWeapon.Length && !SharedData.baHaveWeapon[data.iLibId])
                        {
                            SharedData.baHaveWeapon[data.iLibId] = true;
                        }
                    }
                    break;
                case 2:
                    {
                        TankTopData.Param data = TeamDatabase.GetTankTopData(this.iPartsId);
                        tankParts = data;
                        this.ePartsTypeForProduction = E_TANK_PARTS.TOP;
                        this.iPartsGradeForProduction = data.iGrade;
                        iRarity = (int)data.eRarity;
                        iMaterialBack = data.iMaterialBack;

                        if (data.iLibId < SharedData.baHaveTop.Length && !SharedData.baHaveTop[data.iLibId])
                        {
                            SharedData.baHaveTop[data.iLibId] = true;
                        }
                    }
                    break;
                case 3:
                    {
                        TankLegData.Param data = TeamDatabase.GetTankLegData(this.iPartsId);
                        tankParts = data;
                        this.ePartsTypeForProduction = E_TANK_PARTS.LEG;
                        // In the leg branch, the grade is written into iPartsIdForProduction and
                        // iPartsGradeForProduction is left unset.
                        this.iPartsIdForProduction = data.iGrade;
                        iRarity = (int)data.eRarity;
                        iMaterialBack = data.iMaterialBack;

                        if (data.iLibId < SharedData.baHaveLeg.Length && !SharedData.baHaveLeg[data.iLibId])
                        {
                            SharedData.baHaveLeg[data.iLibId] = true;
                        }
                    }
                    break;

                // A set takes its rarity from its weapon component and adds up the material values
                // of all three components. It does not update the SharedData ownership flags.
                case 4:
                    {
                        TankSetData.Param data = TeamDatabase.GetTankSetData(this.iPartsId);
                        tankParts = data;
                        this.ePartsTypeForProduction = E_TANK_PARTS.SET;

                        int iWeaponId = 0, iTopId = 0, iLegId = 0;
                        TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, this.iPartsId);
                        var weapon = TeamDatabase.GetTankWeaponData(iWeaponId);
                        var top = TeamDatabase.GetTankTopData(iTopId);
                        var leg = TeamDatabase.GetTankLegData(iLegId);
                        this.iPartsIdForProduction = data.iGrade;
                        iRarity = (int)weapon.eRarity;
                        // For example, components with material values 10, 20 and 30 give
                        // iMaterialBack = 60.
                        iMaterialBack = weapon.iMaterialBack + top.iMaterialBack + leg.iMaterialBack;
                    }
                    break;
            }

            // Rarities up to 3 are used as the effect level directly; anything above 3 becomes 5.
            // So rarity 2 gives 2 and rarity 4 gives 5.
            iEffectLevel = iRarity;
            if (iRarity > 3)
            {
                iEffectLevel = 5;
            }

            this.iTextureId = parts.Texture;

        }


    }

    /// <summary>
    /// A raid chat line; the message constructor sets only the index and the text, so iUnitId and
    /// strName stay at their defaults.
    /// </summary>
    public class STRaidChatData
    {
        public int iChatIdx;            // RaidChatResult
        public int iUnitId;            // RaidChatResult
        public string strMessage;       // RaidChatResult
        public string strName;          // RaidChatResult

        public STRaidChatData()
        {

        }
        public STRaidChatData(RaidChat proto)
        {
            iChatIdx = proto.ChatIndex;
            strMessage = proto.Message;
        }
    }

    /// <summary>
    /// Login and auth values kept together; the comments on each field list the responses that
    /// carry it.
    /// </summary>
    public class AuthData
    {
        public UserType eUserType;              // CheckHiveLoginResult, SaveUserDataResult, AuthCheckResult, AccountReactivateRes
        public string strUserId;                // CheckHiveLoginResult, AccountReactivateRes
        public string strUserToken;             // CheckHiveLoginResult, AccountReactivateRes
        public string DeviceToken;            // AuthCheckResult, AccountReactivateRes
    }

    /// <summary>
    /// A unit perk id and its position index.
    /// </summary>
    public class STPerkData
    {
        public int iPerkId;
        public int iPerkPosition;

        /// <summary>
        /// Private, so code outside the class has to build an instance from a UnitPerkData message.
        /// </summary>
        private STPerkData() { }
        public STPerkData(UnitPerkData proto)
        {
            iPerkId = proto.PerkId;
            iPerkPosition = proto.PosIndex;
        }
    }

    /// <summary>
    /// A premium flag id with its expiry time; it too can only be built from its message outside
    /// the class.
    /// </summary>
    public class STPremiumFlag
    {
        public DateTime dExpireTime;
        public int iPremiumId;

        private STPremiumFlag() { }
        public STPremiumFlag(PremiumFlag proto)
        {
            dExpireTime = proto.ExpireDate;
            iPremiumId =  proto.PremiumId;
        }
    }

    /// <summary>
    /// Image id, object parameter and rank of a fame production entry, filled in directly by
    /// callers.
    /// </summary>
    public class STFameProductionDatas
    {
        public int iImageId;
        public int iObjectParam;
        public int iRank;
    }

    /// <summary>
    /// Base for part list sorting. Derived classes set _eSort and call the per-slot compare
    /// methods.
    /// </summary>
    public class BasePartsSort
    {
        #region field

        /// <summary>
        /// The active sort key. Only derived classes can assign it, because no setter is shown
        /// here.
        /// </summary>
        protected E_SORT_PARTS _eSort;

        #endregion field
        #region constructor

        public BasePartsSort()
        {
        }

        #endregion constructor

        #region protected - 비교하기

        /// <summary>
        /// Adds ±100 for the selected shared key, then ±10 by part id, to the starting weight the
        /// caller passes in. Numeric keys put larger values first: the result is negative when a is
        /// larger. With RARITY, if a is higher and a.iId is 100 while b.iId is 200, the result is
        /// -100 + 10 = -90.
        /// </summary>
        protected virtual int CompareBase(STPartsForListview a, STPartsForListview b, int iWeight = 0)
        {

            // A sort key with no case here, such as a weapon-only stat, adds only the id
            // tie-breaker.
            switch (_eSort)
            {
                case E_SORT_PARTS.OBTAIN:
                    // A higher serial counts as a newer acquisition and is placed before a lower
                    // one.
                    if (a.lPartsSn > b.lPartsSn) { iWeight -= 100; }
                    else if (a.lPartsSn < b.lPartsSn) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.NAME:
                    {
                        string strNameA = a.stParts.GetName();
                        string strNameB = b.stParts.GetName();
                        int iResult = 0;
                        iResult = string.Compare(strNameA, strNameB);
                        // Names use the opposite sign from the numeric keys, so they sort in
                        // ascending order.
                        if (iResult > 0) { iWeight += 100; }
                        else if (iResult < 0) { iWeight -= 100; }
                    }
                    break;
                case E_SORT_PARTS.RARITY:
                    if ((int)a.stParts.eRarity > (int)b.stParts.eRarity) { iWeight -= 100; }
                    else if ((int)a.stParts.eRarity < (int)b.stParts.eRarity) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.GRADE:
                    if (a.stParts.iGrade > b.stParts.iGrade) { iWeight -= 100; }
                    else if (a.stParts.iGrade < b.stParts.iGrade) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.CATEGORY:
                    if (a.stParts.iGenre > b.stParts.iGenre) { iWeight -= 100; }
                    else if (a.stParts.iGenre < b.stParts.iGenre) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.TROUBLEPROOF:
                    if (a.stParts.iTroubleProof > b.stParts.iTroubleProof) { iWeight -= 100; }
                    else if (a.stParts.iTroubleProof < b.stParts.iTroubleProof) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.WEIGHT:
                    if (a.stParts.iWeight > b.stParts.iWeight) { iWeight -= 100; }
                    else if (a.stParts.iWeight < b.stParts.iWeight) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.DEVLEVEL:
                    if (a.stParts.iDevelopLevel > b.stParts.iDevelopLevel) { iWeight -= 100; }
                    else if (a.stParts.iDevelopLevel < b.stParts.iDevelopLevel) { iWeight += 100; }
                    break;
            }

            // The ±10 id weight settles ties; it cannot outweigh the ±100 key weight when the
            // starting weight is 0.
            if (a.stParts.iId > b.stParts.iId) { iWeight -= 10; }
            else if (a.stParts.iId < b.stParts.iId) { iWeight += 10; }

            return iWeight;

        }

        /// <summary>
        /// Handles the shared keys plus weapon stat keys. The final multiply by iSign reverses the
        /// order, so -90 with iSign -1 becomes 90.
        /// </summary>
        protected virtual int CompareWeapon(STPartsForListview a, STPartsForListview b, int iSign, int iWeight = 0)
        {

            switch (_eSort)
            {
                case E_SORT_PARTS.OBTAIN:
                case E_SORT_PARTS.NAME:
                case E_SORT_PARTS.RARITY:
                case E_SORT_PARTS.GRADE:
                case E_SORT_PARTS.CATEGORY:
                case E_SORT_PARTS.TROUBLEPROOF:
                case E_SORT_PARTS.WEIGHT:
                case E_SORT_PARTS.DEVLEVEL:
                    // CompareBase already adds the id weight, and the id check below adds it
                    // again, so with equal keys and different ids the result is ±20 before the
                    // sign is applied.
                    iWeight = CompareBase(a, b, iWeight);
                    break;
                case E_SORT_PARTS.PWR_MAX:
                    // A stat is compared only when both weapon rows resolve; if either is null,
                    // only the id weight is counted.
                    if (a.GetWeapon() != null && b.GetWeapon() != null)
                    {
                        if (a.GetWeapon().iAttackMax > b.GetWeapon().iAttackMax) { iWeight -= 100; }
                        else if (a.GetWeapon().iAttackMax < b.GetWeapon().iAttackMax) { iWeight += 100; }
                    }

                    break;
                case E_SORT_PARTS.PWR_MIN:
                    {
                        if (a.GetWeapon() != null && b.GetWeapon() != null)
                        {
                            if (a.GetWeapon().iAttackMin > b.GetWeapon().iAttackMin) { iWeight -= 100; }
                            else if (a.GetWeapon().iAttackMin < b.GetWeapon().iAttackMin) { iWeight += 100; }
                        }
                    }
                    break;
                case E_SORT_PARTS.CRI:
                    {
                        if (a.GetWeapon() != null && b.GetWeapon() != null)
                        {
                            if (a.GetWeapon().iCritical > b.GetWeapon().iCritical) { iWeight -= 100; }
                            else if (a.GetWeapon().iCritical < b.GetWeapon().iCritical) { iWeight += 100; }
                        }
                    }
                    break;
                case E_SORT_PARTS.ACC:
                    {
                        if (a.GetWeapon() != null && b.GetWeapon() != null)
                        {
                            if (a.GetWeapon().iAccuracy > b.GetWeapon().iAccuracy) { iWeight -= 100; }
                            else if (a.GetWeapon().iAccuracy < b.GetWeapon().iAccuracy) { iWeight += 100; }
                        }
                    }
                    break;
                case E_SORT_PARTS.RLD:
                    {
                        if (a.GetWeapon() != null && b.GetWeapon() != null)
                        {
                            if (a.GetWeapon().iReload > b.GetWeapon().iReload) { iWeight -= 100; }
                            else if (a.GetWeapon().iReload < b.GetWeapon().iReload) { iWeight += 100; }
                        }
                    }
                    break;
                case E_SORT_PARTS.ATK_RANGE:
                    {
                        if (a.GetWeapon() != null && b.GetWeapon() != null)
                        {
                            if (a.GetWeapon().iRangeMax > b.GetWeapon().iRangeMax) { iWeight -= 100; }
                            else if (a.GetWeapon().iRangeMax < b.GetWeapon().iRangeMax) { iWeight += 100; }
                        }
                    }
                    break;
            }

            if (a.stParts.iId > b.stParts.iId) { iWeight -= 10; }
            else if (a.stParts.iId < b.stParts.iId) { iWeight += 10; }

            // The sign multiplies everything, including any starting weight passed in by the
            // caller.
            return iWeight * iSign;

        }

        /// <summary>
        /// Handles the shared keys plus top stat keys (durability, search, reduction, normal and
        /// energy resistance), with larger values first; the lookups are cached after the first
        /// GetTop call.
        /// </summary>
        protected virtual int CompareTop(STPartsForListview a, STPartsForListview b, int iSign, int iWeight = 0)
        {

            switch (_eSort)
            {
                case E_SORT_PARTS.OBTAIN:
                case E_SORT_PARTS.NAME:
                case E_SORT_PARTS.RARITY:
                case E_SORT_PARTS.GRADE:
                case E_SORT_PARTS.CATEGORY:
                case E_SORT_PARTS.TROUBLEPROOF:
                case E_SORT_PARTS.WEIGHT:
                case E_SORT_PARTS.DEVLEVEL:
                    iWeight = CompareBase(a, b, iWeight);
                    break;
                // Unlike the weapon compare, the top stat comparisons do not check for a null row.
                case E_SORT_PARTS.DUR:
                    if (a.GetTop().iHealth > b.GetTop().iHealth) { iWeight -= 100; }
                    else if (a.GetTop().iHealth < b.GetTop().iHealth) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.SEA:
                    if (a.GetTop().iSearch > b.GetTop().iSearch) { iWeight -= 100; }
                    else if (a.GetTop().iSearch < b.GetTop().iSearch) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.RE:
                    if (a.GetTop().iReduction > b.GetTop().iReduction) { iWeight -= 100; }
                    else if (a.GetTop().iReduction < b.GetTop().iReduction) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.REG:
                    if (a.GetTop().iResistNormal > b.GetTop().iResistNormal) { iWeight -= 100; }
                    else if (a.GetTop().iResistNormal < b.GetTop().iResistNormal) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.REE:
                    if (a.GetTop().iResistEnergy > b.GetTop().iResistEnergy) { iWeight -= 100; }
                    else if (a.GetTop().iResistEnergy < b.GetTop().iResistEnergy) { iWeight += 100; }
                    break;
            }

            if (a.stParts.iId > b.stParts.iId) { iWeight -= 10; }
            else if (a.stParts.iId < b.stParts.iId) { iWeight += 10; }

            return iWeight * iSign;

        }

        /// <summary>
        /// Handles the shared keys plus leg stat keys (speed, acceleration, radius, capacity), with
        /// larger values first, then the id weight and the sign, as in the weapon and top compares.
        /// </summary>
        protected virtual int CompareLeg(STPartsForListview a, STPartsForListview b, int iSign, int iWeight = 0)
        {

            switch (_eSort)
            {
                case E_SORT_PARTS.OBTAIN:
                case E_SORT_PARTS.NAME:
                case E_SORT_PARTS.RARITY:
                case E_SORT_PARTS.GRADE:
                case E_SORT_PARTS.CATEGORY:
                case E_SORT_PARTS.TROUBLEPROOF:
                case E_SORT_PARTS.WEIGHT:
                case E_SORT_PARTS.DEVLEVEL:
                    iWeight = CompareBase(a, b, iWeight);
                    break;
                case E_SORT_PARTS.SPD:

                    if (a.GetLeg().iSpeed > b.GetLeg().iSpeed) { iWeight -= 100; }
                    else if (a.GetLeg().iSpeed < b.GetLeg().iSpeed) { iWeight += 100; }

                    break;
                case E_SORT_PARTS.ACL:
                    if (a.GetLeg().iAccel > b.GetLeg().iAccel) { iWeight -= 100; }
                    else if (a.GetLeg().iAccel < b.GetLeg().iAccel) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.RAD:
                    if (a.GetLeg().iRadius > b.GetLeg().iRadius) { iWeight -= 100; }
                    else if (a.GetLeg().iRadius < b.GetLeg().iRadius) { iWeight += 100; }
                    break;
                case E_SORT_PARTS.CAPA:
                    if (a.GetLeg().iWeightCapacity > b.GetLeg().iWeightCapacity) { iWeight -= 100; }
                    else if (a.GetLeg().iWeightCapacity < b.GetLeg().iWeightCapacity) { iWeight += 100; }
                    break;
            }

            // For leg stat keys, this id weight is the only tie-breaker, so equal stats with a
            // larger a.iId give -10 before the sign is applied.
            if (a.stParts.iId > b.stParts.iId) { iWeight -= 10; }
            else if (a.stParts.iId < b.stParts.iId) { iWeight += 10; }

            return iWeight * iSign;

        }

        #endregion protected - 비교하기
    }
}
