/// <summary>
/// Numbers every request and response kind as a ushort, grouped by hundreds per area: 1xx for
/// connection, 2xx for push registration and patches, 3xx for billing, and so on up to 43xx for
/// legions, with 0 as None. Each Req and Res class shown passes the same value to its Protocol
/// base, so one number names both directions of an exchange. Some numbers within a group are
/// skipped. A new entry needs a number no other entry uses, or the two can't be told apart. The
/// highest, 4320, is far below ushort's 65535.
/// </summary>
public enum ProtocolID : ushort
{
    None = 0,

    HandShake = 101,
    Register = 102,
    Auth = 103,
    Alive = 104,
    ErrorString = 105,

    GcmRegister = 201,
    GcmUnregister = 202,
    ApnsRegister = 203,
    GetPatchList = 204,

    BillingBalance = 301,
    BillingCheck = 302,
    BillingCharge = 303,
    BillingGoods = 304,
    BillingApply = 305,
    BillingBirth = 306,
    TotalChargedBonus = 307,

    StartGame = 401,

    ChangePlayerName = 501,
    Personality = 502,

    UpdateTeamPrepared = 602,
    UpdateTeamList = 603,
    UpdateTeamSkill = 604,
    GetTeam = 605,
    UpdatePartyType = 606,
    UpdateFriendWeaponType = 607,
    UpdatePartyName = 608,

    UnitEvolution = 702,
    UnitLevelRaise = 703,
    UnitBreak = 704,
    UnitLock = 705,
    UnitSuccession = 706,
    UnitRecruitFree = 707,
    UnitRecruitPaid = 708,
    UnitRecruitEvent = 709,
    GetGatyaSetting = 710,
    UpdateUnitImage = 711,
    UpdatePartner = 712,
    UnitRecruitPaidUnlock = 713,
    GetUnit = 714,

    UnitPerkUpdate = 715,
    UnitPerkList = 716,
    UnitPerkPosUpdate = 717,
    UnitKeepIn = 718,
    UnitKeepOut = 719,

    PartsLock = 802,
    PartsDestruction = 803,
    PartsDevelop = 804,
    PartsUpgrade = 805,
    PartsColor = 806,
    PartsKeepIn = 807,
    PartsKeepOut = 808,

    GetGrowthObject = 901,
    GrowthObjectUpgrade = 902,

    QuestList = 1001,
    QuestReward = 1003,

    AchievementList = 1101,
    AchievementReward = 1103,

    FriendList = 1201,
    FriendInvitations = 1202,
    FriendRequest = 1203,
    FriendRequests = 1204,
    FriendAllow = 1205,
    FriendReject = 1206,
    FriendRejectAll = 1207,
    FriendDelete = 1208,
    FriendSearch = 1209,
    FriendRandom = 1210,
    FriendDetailData = 1211,

    ShopItemBuy = 1303,
    EventBuffSkill = 1304,
    CheckShopBuyCount = 1305,
    BonusGatyaGroupList = 1306,
    BonusGatyaList = 1307,
    BonusGatyaLevelList = 1308,

    UpdateMission = 1400,
    UpdateStoryMission = 1401,
    UpdateEventMission = 1402,
    UpdateSpecialMission = 1403,
    UpdateRaidMission = 1404,
    RaidMission = 1406,
    DropObject = 1407,
    UpdateMissionFailed = 1408,
    UpdateRaidGhost = 1409,
    UpdateDailyMission = 1410,
    UpdateRaidMissionFailed = 1411,

    GetStoryMissions = 1501,
    GetEventMissions = 1502,
    GetSpecialMissions = 1503,
    GetDailyMissions = 1504,
    GetMissionTeams = 1505,
    DailyMissionUnlock = 1506,
    GetEventMissionBanner = 1507,

    FriendCodeEnter = 1601,

    MaterialFever = 1701,

    ChangeAdjutant = 1801,

    GetRaidRequest = 1804,

    TitleList = 1901,
    TitleChange = 1902,

    StartStoryMission = 2001,
    StartEventMission = 2002,
    StartSpecialMission = 2003,
    StartRaidMission = 2004,
    StartDailyMission = 2005,

    GetFuel = 2102,
    GetRepeatBaseInfo = 2103,

    CouponEnter = 2201,

    MailBoxList = 2301,
    MailBoxReceiveAll = 2302,
    MailBoxReceiveResource = 2303,
    MailBoxReceiveSelected = 2304,
    MailBoxCount = 2305,

    TrainingGetUnits = 2401,
    TrainingUnlock = 2402,
    TrainingAddUnit = 2403,
    TrainingRemoveUnit = 2404,

    GetItemSlot = 2501,
    ItemSlotUpdate = 2502,
    UseItemUnit = 2503,
    UseItemBattle = 2504,
    ItemSlotUnlock = 2505,
    PartySlotUnlock = 2506,
    UseItem = 2507,

    BaseList = 2601,
    BaseUpdate = 2602,

    NoticeList = 2701,
    BannerList = 2702,
    LiveNotice = 2703,
    NewNoticeCount = 2704,
    EventAnnounce = 2705,
    SetLastEventAnnounce = 2706,
    AdjutantNotice = 2707,

    RankWeekly = 2708,

    GetInventoryList = 2801,

    UpdateTutorial = 3001,
    GetTutorial = 3002,
    UpdateTutorialSequence = 3003,
    UpdateTutorialUi = 3004,
    UpdateTutorialBattle = 3005,
    UpdateSawDrama = 3006,

    GetLoginBonus = 3101,

    BattleContinue = 3301,

    FuelTankBuyAndUse = 3401,
    FuelTankUse = 3402,

    GetBattleFriendList = 3501,

    GetGalleryList = 3601,
    GetGalleryUnitFlag = 3602,

    ServerTime = 3801,

    TutorialUpdate2 = 3901,

    RaidInviteList = 4001,
    RaidJoinList = 4002,
    GetRaidMissions = 4003,
    GetRaidMissionInfo = 4004,
    GetRaidGhosts = 4005,
    RaidMyInfo = 4006,
    RaidMissionReward = 4007,
    RaidMissionNotice = 4008,
    RaidInvite = 4009,
    GetRaidChat = 4010,
    SetRaidChat = 4011,

    UpdateEventMission2 = 4101,
    GetGatyaSetting2 = 4102,
    UnitRecruitFree2 = 4103,
    UnitRecruitPaid2 = 4104,
    UnitRecruitEvent2 = 4105,
    UseItemUnit2 = 4106,
    UnitLevelRaise2 = 4107,
    FGatyaList = 4111,
    FGatya = 4112,

    LegionCreate = 4301,
    LegionInfo = 4302,
    LegionList = 4303,
    LegionSearch = 4304,
    LegionDetailInfo = 4305,
    LegionJoin = 4306,
    LegionScout = 4307,
    LegionAccept = 4308,
    LegionRefuse = 4309,
    LegionReject = 4310,
    LegionMember = 4311,
    LegionJoinList = 4312,
    LegionBreak = 4313,
    LegionPosition = 4314,
    LegionJoinCondition = 4315,
    LegionName = 4316,
    LegionIntro = 4317,
    LegionMaterial = 4318,
    LegionRanking = 4319,
    LegionChat = 4320,
}
