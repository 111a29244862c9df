/*
 * Connects the game's screens to the server through an Obsanor.ProtoWebClient: Connect creates the
 * client, Update pumps it once per frame, and each Req* method builds one typed request and hands
 * it to client.Request. Finished request/response pairs come back through OnProcess, which
 * switches on the response's ProtocolID, casts both halves to their concrete types and calls the
 * matching Res* handler. Most handlers leave through SetLog or a code-specific branch when result
 * is non-zero; otherwise they update SharedData and forward the response to whichever scene or
 * popup is alive, found through that class's static _this. Failures reported by the client are
 * queued on client._listFail and drained one at a time by DispatchError, and the static _this set
 * in Awake is how other code reaches the instance.
 */
#region USING

using System;

using System.Collections;

using System.Collections.Generic;


using System.Text;

using System.Linq;

using System.Reflection;

using UnityEngine;





using ga;



using ga.util;

using Defines;


#endregion//USING

/// <summary>
/// The client calls back into this object: OnProcess runs for finished exchanges, and OnRetry,
/// OnTimeOut, OnRetryFailed and OnError run for transport and server failures.
/// </summary>
public class ProtoHandler : MonoBehaviour, Obsanor.ProtoWebClientHandler {
	/// <summary>
	/// Assigned in Awake, so it is null until this component has awoken; if more than one instance
	/// awakes, the last one to do so is the one every caller reaches.
	/// </summary>
	public static ProtoHandler _this { get; protected set; }

	/// <summary>
	/// Forced team lineup built by ResGetMissionTeams when no sortie screen is open.
	/// ResStartStoryMission reads it on its self-built path when the episode's bPrepared flag is
	/// set, so it stays null until a mission-teams reply has arrived.
	/// </summary>
	private STTeamData[] astForcedTeam;

	/// <summary>
	/// Created by Connect. Update, every Req* method and all the failure callbacks dereference it,
	/// so it must exist before any of them run.
	/// </summary>
	public Obsanor.ProtoWebClient client = null;

	void Awake() { _this = this; }

	/// <summary>
	/// Replaces any earlier client and registers this object as its handler, so responses reach
	/// OnProcess and failures reach the On* callbacks. The numeric arguments are passed straight to
	/// the client constructor.
	/// </summary>
	public void	Connect( string strUrl ) {
		client = new Obsanor.ProtoWebClient( strUrl, 5, 30000 );
		client.Handler = this;
	}

	/// <summary>
	/// There is no null guard here, so Connect has to run before the first Update, or this throws a
	/// NullReferenceException every frame.
	/// </summary>
	void Update() {
		client.Process();
	}

	/// <summary>
	/// Receives one finished exchange: rar.Req holds the request that was sent and rar.Res the
	/// server's reply, including its status code.
	/// </summary>
	public void		OnProcess( Obsanor.ReqAndRes rar ) {
		try {
			Protocol QRequest = rar.Req.Protocol;
			Protocol SResponse = rar.Res.Protocol;
			// result is the server status code; every handler treats 0 as success, and most treat
			// any other value as an error.
			var result = rar.Res.Result;

			// If a time-out popup is on screen, it is dismissed by simulating its Yes button
			// before the response is handled, so a reply that arrives late closes the stale popup.
			if( null != PopupBoard._this && PopupBoard._this._bPopupTimeOut )
				PopupBoard._this.OnClickYes();

			// Dispatch is keyed on the response's ID. Each case casts the request and response to
			// the exact pair its handler expects, so a mismatched pair raises
			// InvalidCastException, which the catch below logs. An ID with no case is ignored
			// without any message.
			switch( SResponse.ProtocolID ) {
//// COMMON
			case ProtocolID.Alive:	// 공통	상시 확인 프로토콜 유지
				// Keep-alive replies go through the same path as every other protocol; ResAlive
				// may send a follow-up live-notice request.
				ResAlive( result,(AliveReq)QRequest,(AliveRes)SResponse );
				break;

			case ProtocolID.BillingBalance:	this.ResBillingBalance( result,(BillingBalanceReq)QRequest,(BillingBalanceRes)SResponse );	break;
			case ProtocolID.BillingCheck:		this.ResBillingCheck( result,(BillingCheckReq)QRequest,(BillingCheckRes)SResponse );	break;
			case ProtocolID.BillingCharge:		this.ResBillingCharge( result,(BillingChargeReq)QRequest,(BillingChargeRes)SResponse );	break;
			case ProtocolID.BillingGoods:		this.ResBillingGoods( result,(BillingGoodsReq)QRequest,(BillingGoodsRes)SResponse );	break;
			case ProtocolID.HandShake:			this.ResHandShake( result,(HandShakeReq)QRequest,(HandShakeRes)SResponse );	break;
			case ProtocolID.Register:			this.ResRegister( result,(RegisterReq)QRequest,(RegisterRes)SResponse );	break;
			case ProtocolID.Auth:				this.ResAuth( result,(AuthReq)QRequest,(AuthRes)SResponse );	break;
			case ProtocolID.ErrorString:		this.ResErrorString( result,(ErrorStringReq)QRequest,(ErrorStringRes)SResponse );	break;

			case ProtocolID.GcmRegister:    this.ResGcmRegister( result, (GcmRegisterReq)QRequest, (GcmRegisterRes)SResponse ); break;
			case ProtocolID.GcmUnregister:  this.ResGcmUnregister( result, (GcmUnregisterReq)QRequest, (GcmUnregisterRes)SResponse ); break;
			case ProtocolID.ApnsRegister:  this.ResApnsRegister( result, (ApnsRegisterReq)QRequest, (ApnsRegisterRes)SResponse ); break;

			case ProtocolID.GetPatchList: this.ResGetPatchList( result, (GetPatchListReq)QRequest, (GetPatchListRes)SResponse ); break;

//// TAMAHAGANE
			case ProtocolID.BillingBirth:		this.ResBillingBirth( result,(BillingBirthReq)QRequest,(BillingBirthRes)SResponse );	break;	
			// Cases written with and without this. call the same instance methods; the prefix
			// changes nothing.
			case ProtocolID.TotalChargedBonus:		ResTotalChargedBonus( result,(TotalChargedBonusReq)QRequest,(TotalChargedBonusRes)SResponse );	break;	

//// PLAYER
			case ProtocolID.StartGame:				ResStartGame( result,(StartGameReq)QRequest,(StartGameRes)SResponse );	break;
			case ProtocolID.ChangePlayerName:		ResChangePlayerName( result,(ChangePlayerNameReq)QRequest,(ChangePlayerNameRes)SResponse );	break;

// PERSONALITY
			case ProtocolID.Personality: ResPersonality( result,(PersonalityReq)QRequest,(PersonalityRes)SResponse );	break;

//// ORGANIZE
			case ProtocolID.UpdateTeamPrepared:	ResUpdateTeamPrepared( result,(UpdateTeamPreparedReq)QRequest,(UpdateTeamPreparedRes)SResponse );	break;
			case ProtocolID.UpdateTeamList:		ResUpdateTeamList( result,(UpdateTeamListReq)QRequest,(UpdateTeamListRes)SResponse );	break;
			case ProtocolID.UpdateTeamSkill:		ResUpdateTeamSkill( result,(UpdateTeamSkillReq)QRequest,(UpdateTeamSkillRes)SResponse );	break;
			case ProtocolID.GetTeam:				ResGetTeam( result,(GetTeamReq)QRequest,(GetTeamRes)SResponse );	break;
			case ProtocolID.UpdatePartyType: 		ResUpdatePartyType( result, (UpdatePartyTypeReq)QRequest, (UpdatePartyTypeRes)SResponse ); break;
			case ProtocolID.UpdateFriendWeaponType: ResUpdateFriendWeaponType( result, (UpdateFriendWeaponTypeReq)QRequest, (UpdateFriendWeaponTypeRes)SResponse ); break;

			case ProtocolID.UpdatePartyName:	 		ResUpdatePartyName( result, (UpdatePartyNameReq)QRequest, (UpdatePartyNameRes)SResponse ); break;

// UNIT
			case ProtocolID.UnitEvolution:		ResUnitEvolution( result,(UnitEvolutionReq)QRequest,(UnitEvolutionRes)SResponse );	break;
			case ProtocolID.UnitLevelRaise:		ResUnitLevelRaise( result,(UnitLevelRaiseReq)QRequest,(UnitLevelRaiseRes)SResponse );	break;
			case ProtocolID.UnitBreak:			ResUnitBreak( result,(UnitBreakReq)QRequest,(UnitBreakRes)SResponse );	break;
			case ProtocolID.UnitLock:			ResUnitLock( result,(UnitLockReq)QRequest,(UnitLockRes)SResponse );	break;
			case ProtocolID.UnitSuccession:		ResUnitSuccession( result,(UnitSuccessionReq)QRequest,(UnitSuccessionRes)SResponse );	break;
			case ProtocolID.UnitRecruitPaid:		this.ResUnitRecruitPaid( result,(UnitRecruitPaidReq)QRequest,(UnitRecruitPaidRes)SResponse );	break;
			case ProtocolID.UpdateUnitImage:		ResUpdateUnitImage( result,(UpdateUnitImageReq)QRequest,(UpdateUnitImageRes)SResponse );	break;
            case ProtocolID.UpdatePartner: ResUpdatePartner(result, (UpdatePartnerReq)QRequest, (UpdatePartnerRes)SResponse); break;
			case ProtocolID.UnitRecruitPaidUnlock:	this.ResUnitRecruitPaidUnlock( result,(UnitRecruitPaidUnlockReq)QRequest,(UnitRecruitPaidUnlockRes)SResponse );	break;
			case ProtocolID.GetUnit:	this.ResGetUnit( result, (GetUnitReq)QRequest, (GetUnitRes)SResponse ); break;
			case ProtocolID.UnitPerkUpdate: ResUnitPerkUpdate( result, (UnitPerkUpdateReq)QRequest, (UnitPerkUpdateRes)SResponse ); break;
			case ProtocolID.UnitPerkList: ResUnitPerkList( result, (UnitPerkListReq)QRequest, (UnitPerkListRes)SResponse ); break;
			case ProtocolID.UnitPerkPosUpdate: ResUnitPerkPosUpdate( result, (UnitPerkPosUpdateReq)QRequest, (UnitPerkPosUpdateRes)SResponse ); break;
			case ProtocolID.UnitKeepIn: ResUnitKeepIn( result, (UnitKeepInReq)QRequest, (UnitKeepInRes)SResponse ); break;
			case ProtocolID.UnitKeepOut: ResUnitKeepOut( result, (UnitKeepOutReq)QRequest, (UnitKeepOutRes)SResponse ); break;

// PARTS
			case ProtocolID.PartsLock:		ResPartsLock( result,(PartsLockReq)QRequest,(PartsLockRes)SResponse );	break;
			case ProtocolID.PartsDestruction:	ResPartsDestruction( result,(PartsDestructionReq)QRequest,(PartsDestructionRes)SResponse );	break;
			case ProtocolID.PartsDevelop:		ResPartsDevelop( result,(PartsDevelopReq)QRequest,(PartsDevelopRes)SResponse );	break;
			case ProtocolID.PartsUpgrade:		ResPartsUpgrade( result,(PartsUpgradeReq)QRequest,(PartsUpgradeRes)SResponse );	break;
			case ProtocolID.PartsColor:			ResPartsColor( result,(PartsColorReq)QRequest,(PartsColorRes)SResponse );	break;
			case ProtocolID.PartsKeepIn: ResPartsKeepIn( result, (PartsKeepInReq)QRequest, (PartsKeepInRes)SResponse ); break;
			case ProtocolID.PartsKeepOut: ResPartsKeepOut( result, (PartsKeepOutReq)QRequest, (PartsKeepOutRes)SResponse ); break;

// GROWTH
			case ProtocolID.GetGrowthObject: ResGetGrowthObject( result, (GetGrowthObjectReq)QRequest, (GetGrowthObjectRes)SResponse ); break;
			case ProtocolID.GrowthObjectUpgrade: ResGrowthObjectUpgrade( result, (GrowthObjectUpgradeReq)QRequest, (GrowthObjectUpgradeRes)SResponse ); break;

// QUEST
			case ProtocolID.QuestList:	ResQuestList( result,(QuestListReq)QRequest,(QuestListRes)SResponse );	break;
			case ProtocolID.QuestReward:	ResQuestReward( result,(QuestRewardReq)QRequest,(QuestRewardRes)SResponse );	break;
			case ProtocolID.AchievementList: ResAchievementList( result, (AchievementListReq)QRequest, (AchievementListRes)SResponse ); break;
			case ProtocolID.AchievementReward: ResAchievementReward( result, (AchievementRewardReq)QRequest, (AchievementRewardRes)SResponse ); break;

// FRIEND
			case ProtocolID.FriendList:		ResFriendList( result,(FriendListReq)QRequest,(FriendListRes)SResponse );	break;
			case ProtocolID.FriendInvitations:	ResFriendInvitations( result,(FriendInvitationsReq)QRequest,(FriendInvitationsRes)SResponse );	break;
			case ProtocolID.FriendRequest:		ResFriendRequest( result,(FriendRequestReq)QRequest,(FriendRequestRes)SResponse );	break;
			case ProtocolID.FriendRequests:		ResFriendRequests( result,(FriendRequestsReq)QRequest,(FriendRequestsRes)SResponse );	break;
			case ProtocolID.FriendAllow:		ResFriendAllow( result,(FriendAllowReq)QRequest,(FriendAllowRes)SResponse );	break;
			case ProtocolID.FriendReject:		ResFriendReject( result,(FriendRejectReq)QRequest,(FriendRejectRes)SResponse );	break;
			case ProtocolID.FriendRejectAll:	ResFriendRejectAll( result,(FriendRejectAllReq)QRequest,(FriendRejectAllRes)SResponse );	break;
			case ProtocolID.FriendDelete:		ResFriendDelete( result,(FriendDeleteReq)QRequest,(FriendDeleteRes)SResponse );	break;
			case ProtocolID.FriendSearch:		ResFriendSearch( result,(FriendSearchReq)QRequest,(FriendSearchRes)SResponse );	break;
			case ProtocolID.FriendRandom:		ResFriendRandom( result,(FriendRandomReq)QRequest,(FriendRandomRes)SResponse );	break;
			case ProtocolID.FriendDetailData:	ResFriendDetailData( result,(FriendDetailDataReq)QRequest,(FriendDetailDataRes)SResponse );	break;

// SHOP
			case ProtocolID.ShopItemBuy:		this.ResShopItemBuy( result,(ShopItemBuyReq)QRequest,(ShopItemBuyRes)SResponse );	break;
			case ProtocolID.EventBuffSkill:		ResEventBuffSkill( result,(EventBuffSkillReq)QRequest,(EventBuffSkillRes)SResponse );	break;
			case ProtocolID.CheckShopBuyCount: ResCheckShopBuyCount( result, (CheckShopBuyCountReq)QRequest, (CheckShopBuyCountRes)SResponse ); break;
			case ProtocolID.BonusGatyaGroupList: ResBonusGatyaGroupList(result, (BonusGatyaGroupListReq)QRequest, (BonusGatyaGroupListRes)SResponse); break;
			case ProtocolID.BonusGatyaList: ResBonusGatyaList(result, (BonusGatyaListReq)QRequest, (BonusGatyaListRes)SResponse); break;
			case ProtocolID.BonusGatyaLevelList: ResBonusGatyaLevelList(result, (BonusGatyaLevelListReq)QRequest, (BonusGatyaLevelListRes)SResponse); break;

// BATTLE
			case ProtocolID.UpdateMission:			ResUpdateMission( result,(UpdateMissionReq)QRequest,(UpdateMissionRes)SResponse );	break;
			case ProtocolID.UpdateStoryMission:		ResUpdateStoryMission( result,(UpdateStoryMissionReq)QRequest,(UpdateStoryMissionRes)SResponse );	break;
			case ProtocolID.UpdateSpecialMission:	ResUpdateSpecialMission( result,(UpdateSpecialMissionReq)QRequest,(UpdateSpecialMissionRes)SResponse );	break;
			case ProtocolID.UpdateRaidMission:		ResUpdateRaidMission( result,(UpdateRaidMissionReq)QRequest,(UpdateRaidMissionRes)SResponse );	break;
			case ProtocolID.DropObject:				ResDropObject( result,(DropObjectReq)QRequest,(DropObjectRes)SResponse );	break;
			case ProtocolID.UpdateMissionFailed:	ResUpdateMissionFailed( result,(UpdateMissionFailedReq)QRequest,(UpdateMissionFailedRes)SResponse );	break;
			case ProtocolID.UpdateRaidGhost:		ResUpdateRaidGhost( result, (UpdateRaidGhostReq)QRequest, (UpdateRaidGhostRes)SResponse );	break;
			case ProtocolID.UpdateDailyMission:		ResUpdateDailyMission( result,(UpdateDailyMissionReq)QRequest, (UpdateDailyMissionRes)SResponse );	break;
			case ProtocolID.UpdateRaidMissionFailed: ResUpdateRaidMissionFailed( result, (UpdateRaidMissionFailedReq)QRequest, (UpdateRaidMissionFailedRes)SResponse ); break;

// MISSION
			case ProtocolID.GetStoryMissions:		ResGetStoryMissions( result,(GetStoryMissionsReq)QRequest,(GetStoryMissionsRes)SResponse );	break;
			case ProtocolID.GetEventMissions:		ResGetEventMissions( result,(GetEventMissionsReq)QRequest,(GetEventMissionsRes)SResponse );	break;
			case ProtocolID.GetSpecialMissions:	ResGetSpecialMissions( result,(GetSpecialMissionsReq)QRequest,(GetSpecialMissionsRes)SResponse );	break;
			case ProtocolID.GetDailyMissions:		ResGetDailyMissions( result,(GetDailyMissionsReq)QRequest,(GetDailyMissionsRes)SResponse );	break;
			case ProtocolID.GetMissionTeams:	    ResGetMissionTeams( result,(GetMissionTeamsReq)QRequest,(GetMissionTeamsRes)SResponse );    break;
			case ProtocolID.DailyMissionUnlock:	ResDailyMissionUnlock( result,(DailyMissionUnlockReq)QRequest,(DailyMissionUnlockRes)SResponse );	break;
			case ProtocolID.GetEventMissionBanner: ResGetEventMissionBanner( result, (GetEventMissionBannerReq)QRequest, (GetEventMissionBannerRes)SResponse ); break;

//// MATERIAL
		case ProtocolID.MaterialFever:		ResMaterialFever( result,(MaterialFeverReq)QRequest,(MaterialFeverRes)SResponse );	break;

// ADJUTANT기타
			case ProtocolID.ChangeAdjutant:		ResChangeAdjutant( result,(ChangeAdjutantReq)QRequest,(ChangeAdjutantRes)SResponse );	break;

// BASE
			case ProtocolID.BaseList:			ResBaseList( result,(BaseListReq)QRequest,(BaseListRes)SResponse );	break;
			case ProtocolID.BaseUpdate:			ResBaseUpdate( result,(BaseUpdateReq)QRequest,(BaseUpdateRes)SResponse );	break;

// TITLE
			case ProtocolID.TitleList:			ResTitleList( result,(TitleListReq)QRequest,(TitleListRes)SResponse );	break;
			case ProtocolID.TitleChange:			ResTitleChange( result,(TitleChangeReq)QRequest,(TitleChangeRes)SResponse );	break;

//// BATTLE
			case ProtocolID.StartStoryMission:	ResStartStoryMission( result,(StartStoryMissionReq)QRequest,(StartStoryMissionRes)SResponse );	break;
			case ProtocolID.StartEventMission:	ResStartEventMission( result,(StartEventMissionReq)QRequest,(StartEventMissionRes)SResponse );	break;
			case ProtocolID.StartSpecialMission:	ResStartSpecialMission( result,(StartSpecialMissionReq)QRequest,(StartSpecialMissionRes)SResponse );	break;
			case ProtocolID.StartRaidMission:		ResStartRaidMission( result,(StartRaidMissionReq)QRequest,(StartRaidMissionRes)SResponse );	break;
			case ProtocolID.StartDailyMission:	ResStartDailyMission( result,(StartDailyMissionReq)QRequest,(StartDailyMissionRes)SResponse );	break;

//// FUEL
		case ProtocolID.GetFuel:				ResGetFuel( result,(GetFuelReq)QRequest,(GetFuelRes)SResponse );	break;
		case ProtocolID.GetRepeatBaseInfo:	ResGetRepeatBaseInfo( result,(GetRepeatBaseInfoReq)QRequest,(GetRepeatBaseInfoRes)SResponse );	break;

// MAILBOX
			case ProtocolID.MailBoxList:				ResMailBoxList( result,(MailBoxListReq)QRequest,(MailBoxListRes)SResponse );	break;
			case ProtocolID.MailBoxReceiveAll:		ResMailBoxReceiveAll( result,(MailBoxReceiveAllReq)QRequest,(MailBoxReceiveAllRes)SResponse );	break;
			case ProtocolID.MailBoxReceiveResource:	ResMailBoxReceiveResource( result,(MailBoxReceiveResourceReq)QRequest,(MailBoxReceiveResourceRes)SResponse );	break;
			case ProtocolID.MailBoxReceiveSelected:	ResMailBoxReceiveSelected( result,(MailBoxReceiveSelectedReq)QRequest,(MailBoxReceiveSelectedRes)SResponse );	break;
			case ProtocolID.MailBoxCount:				ResMailBoxCount( result,(MailBoxCountReq)QRequest,(MailBoxCountRes)SResponse );	break;

// TRAINING
			case ProtocolID.TrainingGetUnits:	ResTrainingGetUnits( result,(TrainingGetUnitsReq)QRequest,(TrainingGetUnitsRes)SResponse );	break;
			case ProtocolID.TrainingUnlock:		ResTrainingUnlock( result,(TrainingUnlockReq)QRequest,(TrainingUnlockRes)SResponse );	break;
			case ProtocolID.TrainingAddUnit:	ResTrainingAddUnit( result,(TrainingAddUnitReq)QRequest,(TrainingAddUnitRes)SResponse );	break;
			case ProtocolID.TrainingRemoveUnit:	ResTrainingRemoveUnit( result,(TrainingRemoveUnitReq)QRequest,(TrainingRemoveUnitRes)SResponse );	break;

// ITEM
			case ProtocolID.GetItemSlot:		ResGetItemSlot( result,(GetItemSlotReq)QRequest,(GetItemSlotRes)SResponse );	break;
			case ProtocolID.ItemSlotUpdate:	ResItemSlotUpdate( result,(ItemSlotUpdateReq)QRequest,(ItemSlotUpdateRes)SResponse );	break;
			case ProtocolID.UseItemUnit:		ResUseItemUnit( result,(UseItemUnitReq)QRequest,(UseItemUnitRes)SResponse );	break;
			case ProtocolID.UseItemBattle:		ResUseItemBattle( result,(UseItemBattleReq)QRequest,(UseItemBattleRes)SResponse );	break;
			case ProtocolID.ItemSlotUnlock:	ResItemSlotUnlock( result,(ItemSlotUnlockReq)QRequest,(ItemSlotUnlockRes)SResponse );	break;
			case ProtocolID.PartySlotUnlock:	ResPartySlotUnlock( result,(PartySlotUnlockReq)QRequest,(PartySlotUnlockRes)SResponse );	break;
			case ProtocolID.UseItem:	ResUseItem( result, (UseItemReq)QRequest, (UseItemRes)SResponse ); break;

// MISC
			case ProtocolID.GetInventoryList:	ResGetInventoryList( result,(GetInventoryListReq)QRequest,(GetInventoryListRes)SResponse );	break;
			case ProtocolID.NoticeList: ResNoticeList( result,(NoticeListReq)QRequest,(NoticeListRes)SResponse ); break;
			case ProtocolID.BannerList: ResBannerList( result, (BannerListReq)QRequest, (BannerListRes)SResponse ); break;
			case ProtocolID.LiveNotice: ResLiveNotice( result, (LiveNoticeReq)QRequest, (LiveNoticeRes)SResponse ); break;
			case ProtocolID.NewNoticeCount: ResNewNoticeCount(result, (NewNoticeCountReq)QRequest, (NewNoticeCountRes)SResponse); break;
			case ProtocolID.EventAnnounce: ResEventAnnounce( result, (EventAnnounceReq)QRequest, (EventAnnounceRes)SResponse ); break;
			case ProtocolID.SetLastEventAnnounce: ResSetLastEventAnnounce( result, (SetLastEventAnnounceReq)QRequest, (SetLastEventAnnounceRes)SResponse ); break;
			case ProtocolID.AdjutantNotice: ResAdjutantNotice( result, (AdjutantNoticeReq)QRequest, (AdjutantNoticeRes)SResponse ); break;
			case ProtocolID.RankWeekly: ResRankWeekly( result, (RankWeeklyReq)QRequest, (RankWeeklyRes)SResponse ); break;
			case ProtocolID.GetGalleryList:	ResGetGalleryList( result,(GetGalleryListReq)QRequest,(GetGalleryListRes)SResponse );	break;
			case ProtocolID.GetGalleryUnitFlag: ResGetGalleryUnitFlag( result, (GetGalleryUnitFlagReq)QRequest, (GetGalleryUnitFlagRes)SResponse ); break;
			case ProtocolID.ServerTime: ResServerTime( result, (ServerTimeReq)QRequest, (ServerTimeRes)SResponse ); break;

//// TUTORIAL
			case ProtocolID.UpdateTutorial:	ResUpdateTutorial( result, (UpdateTutorialReq)QRequest, (UpdateTutorialRes)SResponse );break;
			case ProtocolID.GetTutorial:		ResGetTutorial( result, (GetTutorialReq)QRequest, (GetTutorialRes)SResponse );break;
			case ProtocolID.UpdateTutorialSequence:	ResUpdateTutorialSequence( result, (UpdateTutorialSequenceReq)QRequest, (UpdateTutorialSequenceRes)SResponse );break;
			case ProtocolID.UpdateTutorialUi:			ResUpdateTutorialUi( result, (UpdateTutorialUiReq)QRequest, (UpdateTutorialUiRes)SResponse ); break;
			case ProtocolID.UpdateTutorialBattle:		ResUpdateTutorialBattle( result, (UpdateTutorialBattleReq)QRequest, (UpdateTutorialBattleRes)SResponse );break;
			case ProtocolID.UpdateSawDrama:		ResUpdateSawDrama( result,(UpdateSawDramaReq)QRequest,(UpdateSawDramaRes)SResponse );	break;

// 매일매일보상
			case ProtocolID.GetLoginBonus: ResGetLoginBonus( result, (GetLoginBonusReq)QRequest, (GetLoginBonusRes)SResponse ); break;

// 결투
			case ProtocolID.BattleContinue:		ResBattleContinue( result,(BattleContinueReq)QRequest,(BattleContinueRes)SResponse );	break;

// FUEL
			case ProtocolID.FuelTankUse:		ResFuelTankUse( result, (FuelTankUseReq)QRequest, (FuelTankUseRes)SResponse );break;

// 전투 친구 리스트
			case ProtocolID.GetBattleFriendList:	ResGetBattleFriendList( result, (GetBattleFriendListReq)QRequest, (GetBattleFriendListRes)SResponse );break;

// RAID MISSION
			case ProtocolID.RaidInviteList:	ResRaidInviteList( result,(RaidInviteListReq)QRequest,(RaidInviteListRes)SResponse );	break;
			case ProtocolID.RaidJoinList:		ResRaidJoinList( result,(RaidJoinListReq)QRequest,(RaidJoinListRes)SResponse );	break;
			case ProtocolID.GetRaidMissions:	ResGetRaidMissions( result,(GetRaidMissionsReq)QRequest,(GetRaidMissionsRes)SResponse );	break;
			case ProtocolID.GetRaidMissionInfo:		ResGetRaidMissionInfo( result,(GetRaidMissionInfoReq)QRequest,(GetRaidMissionInfoRes)SResponse );	break;
			case ProtocolID.GetRaidGhosts:	ResGetRaidGhosts( result,(GetRaidGhostsReq)QRequest,(GetRaidGhostsRes)SResponse );	break;
			case ProtocolID.RaidMyInfo:		ResRaidMyInfo( result, (RaidMyInfoReq)QRequest, (RaidMyInfoRes)SResponse );	break;
			case ProtocolID.RaidMissionReward: ResRaidMissionReward( result, (RaidMissionRewardReq)QRequest, (RaidMissionRewardRes)SResponse );	break;
			case ProtocolID.RaidMissionNotice: ResRaidMissionNotice( result, (RaidMissionNoticeReq)QRequest, (RaidMissionNoticeRes)SResponse ); break;
			case ProtocolID.RaidInvite:		ResRaidInvite( result, (RaidInviteReq)QRequest, (RaidInviteRes)SResponse );break;
			case ProtocolID.GetRaidChat:		ResGetRaidChat( result, (GetRaidChatReq)QRequest, (GetRaidChatRes)SResponse );break;
			case ProtocolID.SetRaidChat:		ResSetRaidChat( result, (SetRaidChatReq)QRequest, (SetRaidChatRes)SResponse );break;

// ETC
			case ProtocolID.UpdateEventMission2: ResUpdateEventMission2( result, (UpdateEventMission2Req)QRequest, (UpdateEventMission2Res)SResponse ); break;
			case ProtocolID.GetGatyaSetting2: ResGetGatyaSetting2( result, (GetGatyaSetting2Req)QRequest, (GetGatyaSetting2Res)SResponse ); break;
			case ProtocolID.UseItemUnit2: ResUseItemUnit2( result, (UseItemUnit2Req)QRequest, (UseItemUnit2Res)SResponse ); break;
			case ProtocolID.UnitLevelRaise2: ResUnitLevelRaise2( result, (UnitLevelRaise2Req)QRequest, (UnitLevelRaise2Res)SResponse ); break;
			case ProtocolID.UnitRecruitPaid2: ResUnitRecruitPaid2( result, (UnitRecruitPaid2Req)QRequest, (UnitRecruitPaid2Res)SResponse ); break;
			case ProtocolID.FGatyaList: ResFGatyaList( result, (FGatyaListReq)QRequest, (FGatyaListRes)SResponse ); break;
			case ProtocolID.FGatya: ResFGatya( result, (FGatyaReq)QRequest, (FGatyaRes)SResponse ); break;

// LEGION
			case ProtocolID.LegionCreate:			this.ResLegionCreate( result, (LegionCreateReq)QRequest, (LegionCreateRes)SResponse ); break;
			case ProtocolID.LegionInfo:			this.ResLegionInfo( result, (LegionInfoReq)QRequest, (LegionInfoRes)SResponse ); break;
			case ProtocolID.LegionSearch:			this.ResLegionSearch( result, (LegionSearchReq)QRequest, (LegionSearchRes)SResponse ); break;
			case ProtocolID.LegionJoin:			this.ResLegionJoin( result, (LegionJoinReq)QRequest, (LegionJoinRes)SResponse ); break;
			case ProtocolID.LegionRefuse:			this.ResLegionRefuse( result, (LegionRefuseReq)QRequest, (LegionRefuseRes)SResponse ); break;
			case ProtocolID.LegionReject:			this.ResLegionReject( result, (LegionRejectReq)QRequest, (LegionRejectRes)SResponse ); break;
			case ProtocolID.LegionChat:			this.ResLegionChat( result, (LegionChatReq)QRequest, (LegionChatRes)SResponse ); break;
			case ProtocolID.LegionMember:			this.ResLegionMember( result, (LegionMemberReq)QRequest, (LegionMemberRes)SResponse ); break;
			case ProtocolID.LegionJoinList:		this.ResLegionJoinList( result, (LegionJoinListReq)QRequest, (LegionJoinListRes)SResponse ); break;
			case ProtocolID.LegionBreak:			this.ResLegionBreak( result, (LegionBreakReq)QRequest, (LegionBreakRes)SResponse ); break;
			case ProtocolID.LegionPosition:		this.ResLegionPosition( result, (LegionPositionReq)QRequest, (LegionPositionRes)SResponse ); break;
			case ProtocolID.LegionJoinCondition:	this.ResLegionJoinCondition( result, (LegionJoinConditionReq)QRequest, (LegionJoinConditionRes)SResponse ); break;
			case ProtocolID.LegionName:			this.ResLegionName( result, (LegionNameReq)QRequest, (LegionNameRes)SResponse ); break;
			case ProtocolID.LegionIntro:			this.ResLegionIntro( result, (LegionIntroReq)QRequest, (LegionIntroRes)SResponse ); break;
			case ProtocolID.LegionMaterial:		this.ResLegionMaterial( result, (LegionMaterialReq)QRequest, (LegionMaterialRes)SResponse ); break;
			case ProtocolID.LegionRanking:			ResLegionRanking( result, (LegionRankingReq)QRequest, (LegionRankingRes)SResponse ); break;
			}
		} catch( Exception e ) {
			// Any exception thrown by a cast or by a handler is logged and swallowed here, so it
			// never propagates out of OnProcess to the client that called it.
			Debug.LogError( e );
		}
	}
	
	/// <summary>
	/// Shared error path for most handlers. It hides the loading spinner and the tip, logs the
	/// code, and then reacts according to the code. Callers pass their own method name through
	/// reflection as strFunc.
	/// </summary>
	private void	SetLog(string strFunc, short result) {
		Loading.HideSpin( false );
		Loading.HideTip( false, 2.0f );
		Debug.Log( "result : " + result );

		// Every code except -5 and -9999 takes the default branch: its localized text from the
		// ERROR_PROTOCOL table is shown as a three-second toast and also logged as an error.
		switch(result) {
		default:
			string msg = TextManager.Get( result,TextManager.E_TYPE.ERROR_PROTOCOL ).strText;
			AppUI.Toast( msg,3.0f,E_TOAST_TYPE.DEFAULT,true );

			Debug.LogError( result + "  " + msg );
			break;

		// For -5 the title scene's LoginedOtherDevice runs, if the title scene exists; no toast is
		// shown.
		case -5 :
			if( null != STitle._this )
				STitle._this.LoginedOtherDevice();
			break;

		// For -9999 nothing is shown to the player; only the spinner hide, the tip hide and the
		// log line above apply.
		case -9999 :
			if( null != SRoot._this ) {
			}
			break;
		}
	}


    /// <summary>
    /// Handles the version check. On success it picks the login state from the stored user type; on
    /// failure it blocks progress with a version popup.
    /// </summary>
    public void ResHandShake(short result,HandShakeReq req,HandShakeRes res)
    {
        if (result != 0) { SetLog(MethodBase.GetCurrentMethod().Name,result); return; }

        if (res.VersionOK)
        {
			// Google and iOS users get their platform-specific login state; any other user type
			// falls through to the guest login state.
			if ( SharedData.authData.eUserType == UserType.GOOGLE )
                TitleLogin._this.SetLoginState(TitleLogin.E_LOGIN.S1_LOGIN_Google);
            else if( SharedData.authData.eUserType == UserType.IOS )
                TitleLogin._this.SetLoginState(TitleLogin.E_LOGIN.S1_LOGIN_Ios);
			else
                TitleLogin._this.SetLoginState(TitleLogin.E_LOGIN.S1_LOGIN_Guest);
            
            // Marks the handshake as done for the rest of the app, but only once the version has
            // been accepted.
            SRoot._bHandShaked = true;
        }
        else
        {
            // The version popup is parented to the title scene's object, so this branch expects
            // STitle._this to be alive.
            Loading.HideSpin( false );
			Popup.InstantiatePopup( STitle._this.gameObject, TextManager.Get(-10,TextManager.E_TYPE.ERROR_PROTOCOL).strText, 0, 0 ,false, Defines.E_POPUP.YES, "NewVersion" );
        }
    }

    /// <summary>
    /// Registration replies are accepted and ignored, failures included.
    /// </summary>
    public void		ResRegister( short result,RegisterReq req,RegisterRes res ) { }

	/// <summary>
	/// The patch list is forwarded only while the patch downloader component exists; otherwise a
	/// successful reply is dropped.
	/// </summary>
	public void		ResGetPatchList(short result, GetPatchListReq req, GetPatchListRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != PatchsByProtocol._this ) PatchsByProtocol._this.ResGetPatchList( res );
	}

	/// <summary>
	/// Three codes are handled here instead of through SetLog, so they skip SetLog's spinner and
	/// tip hiding. Every other non-zero code goes through SetLog as usual.
	/// </summary>
	public void		ResAuth( short result, AuthReq req, AuthRes res ) {
		if( result != 0 ){
			switch ( result ) {
			case -12 :
				// Code -12 shows the message stored under -4, not the text for its own code.
				AppUI.Toast( TextManager.Get( -4,TextManager.E_TYPE.ERROR_PROTOCOL ).strText ,3.0f,E_TOAST_TYPE.DEFAULT,true );
				break;
			case -11 :
				// -11 sends the title scene into its new-account flow, and -5 into
				// LoginedOtherDevice; both are guarded on the title scene existing.
				if( null != STitle._this ) STitle._this.NewAccount();
				break;
			case -5:
				if( null != STitle._this ) STitle._this.LoginedOtherDevice();
				break;
			default:
				SetLog( MethodBase.GetCurrentMethod().Name, result );
				break;
			}
			return;
		}

		// On success the title scene receives the auth reply; nothing is stored here.
		if( null != STitle._this )
			STitle._this.ResAuth(res);
	}

	/// <summary>
	/// Keep-alive reply. Outside the title scene it chains a live-notice request for the notice
	/// serial the server reported, and that request's reply lands in ResLiveNotice.
	/// </summary>
	public void		ResAlive( short result, AliveReq req, AliveRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null == STitle._this ) {
			Debug.LogCyan( "NoticeSn "+res.NoticeSn );
			ReqLiveNotice( res.NoticeSn );
		}
	}

	/// <summary>
	/// Only errors are handled; a successful balance reply changes no local state.
	/// </summary>
	public void		ResBillingBalance( short result, BillingBalanceReq req, BillingBalanceRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

	}

	public void		ResBillingGoods( short result, BillingGoodsReq req, BillingGoodsRes res ) {
		// The code is logged before the error check, so failures appear twice in the log.
		Debug.LogGreen( "ResBillingGoods  " + result );
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		// Returns quietly when the server sent no goods list.
		if( null == res.GoodsList ) return;
		string goodslistlog = string.Empty;
		List<String> productIds = new List<String>();
		for( int i = 0 ; i < res.GoodsList.Length ; i++ ) 
		{
			productIds.Add(res.GoodsList[i].ProductId);
			goodslistlog += i + "  " + res.GoodsList[i].ProductId + "   " + res.GoodsList[i].ProductName + "  " + res.GoodsList[i].ProductPrice + "\n";
		}
	}

	/// <summary>
	/// First step of a purchase: the server validates the item and issues an order number before
	/// the store flow starts.
	/// </summary>
	public void		ResBillingCheck( short result, BillingCheckReq req, BillingCheckRes res ) {
		// On failure, the battle fade-out's purchase event is completed with null before the error
		// is shown.
		if( result != 0 ) { 
			// 이벤트 완료처리
			if(null != BattleFadeOut._this)
				BattleFadeOut._this.OnPurchaseSucceededEvent(null);

			SetLog( MethodBase.GetCurrentMethod().Name, result ); return; 
		}

		// Starts the local in-app purchase using the server's item number and order number. If the
		// local purchase manager refuses to start, an error popup is shown and the spinner is
		// hidden here.
		if( !LocalIAPMgr._this.PurchaseStart( res.ItemNo, res.OrderNum ) )
		{
			PopupError.InstantiatePopup( GameObject.Find("overlay"),TextManager.GetNewAddText(1000005).strText , PopupError.E_ACTION.NONE );
			Loading.HideSpin( false );
		}
	}

	/// <summary>
	/// Final step of a purchase. The spinner is hidden first, so it closes on every path through
	/// this method.
	/// </summary>
	public void		ResBillingCharge( short result, BillingChargeReq req, BillingChargeRes res ) {
		Loading.HideSpin( false );

		if ( result != 0 )
		{
			// 이벤트 완료처리
			if(null != BattleFadeOut._this)
				BattleFadeOut._this.OnPurchaseSucceededEvent(null);

			// Codes 11 and 12 still consume the pending product locally, the second with an empty
			// trade id. Every non-zero code, these two included, then shows the generic
			// purchase-failure popup.
			switch ( result )
			{
				case 11 : LocalIAPMgr._this.processConsumeProduct(res.TradeId); break;		// 이미 구입한 상품
				case 12 : LocalIAPMgr._this.processConsumeProduct(string.Empty); break;		//진행중인 결제가 없음.
			}

			var popup = Popup.InstantiatePopup( GameObject.Find("overlay"),TextManager.GetNewAddText(1000001).strText, 0,0 ,false, Defines.E_POPUP.YES );
		}
		else
		{
			// On success the server's paid and free Tamahagane balances overwrite the local ones
			// before the product is consumed.
			SharedData.stProperty.iTamahaganePaid = res.CurCashPaid;
			SharedData.stProperty.iTamahaganeFree = res.CurCashFree;

			LocalIAPMgr._this.processConsumeProduct(res.TradeId);
		}
	}

    /// <summary>
    /// Loads the initial game state: it fills SharedData with the ownership bit sets, the player,
    /// property, event buffs, unverified goods, parties, parts, teams and units, then passes the
    /// reply to the base scene.
    /// </summary>
    public void ResStartGame(short result, StartGameReq req, StartGameRes res)
    {
        if (result != 0) { SetLog(MethodBase.GetCurrentMethod().Name, result); return; }
        SharedData.iBattleFreeContinueCount = res.FreeContinueCount;
        // Each ownership bit set is made 80 bits longer than the server flags. For example, a
        // 10-byte UnitFlag gives 80 server bits, so baHaveUnit gets 160 entries, with bits 0 to 79
        // copied and bits 80 to 159 left false.
        int addIndex = 80;
        if (res.UnitFlag != null)
        {
            // BitArray built from a byte array takes eight bits per byte, starting with the lowest
            // bit of the first byte, so bit i stands for byte i/8, bit i%8.
            System.Collections.BitArray haveybitArray = new System.Collections.BitArray(res.UnitFlag);
            SharedData.baHaveUnit = new System.Collections.BitArray(addIndex + haveybitArray.Count);
            for (int i = 0; i < haveybitArray.Length; i++)
            {
                SharedData.baHaveUnit.Set(i, haveybitArray[i]);
            }
        }

        // Weapon, top, leg and set part flags follow the same copy-into-a-longer-array pattern. A
        // null flag field leaves the array already in SharedData as it was.
        if (res.WeaponPartsFlag != null)
        {
            System.Collections.BitArray haveWeaponBitArray = new System.Collections.BitArray(res.WeaponPartsFlag);
            SharedData.baHaveWeapon = new System.Collections.BitArray(addIndex + haveWeaponBitArray.Count);
            for (int i = 0; i < haveWeaponBitArray.Length; i++)
            {
                SharedData.baHaveWeapon.Set(i, haveWeaponBitArray[i]);
            }
        }

        if (res.TopPartsFlag != null)
        {
            System.Collections.BitArray haveTopBitArray = new System.Collections.BitArray(res.TopPartsFlag);
            SharedData.baHaveTop = new System.Collections.BitArray(addIndex + haveTopBitArray.Count);
            for (int i = 0; i < haveTopBitArray.Length; i++)
            {
                SharedData.baHaveTop.Set(i, haveTopBitArray[i]);
            }
        }

        if (res.LegPartsFlag != null)
        {
            System.Collections.BitArray haveLegBitArray = new System.Collections.BitArray(res.LegPartsFlag);
            SharedData.baHaveLeg = new System.Collections.BitArray(addIndex + haveLegBitArray.Count);
            for (int i = 0; i < haveLegBitArray.Length; i++)
            {
                SharedData.baHaveLeg.Set(i, haveLegBitArray[i]);
            }
        }

        if (res.SetPartsFlag != null)
        {
            System.Collections.BitArray haveSetBitArray = new System.Collections.BitArray(res.SetPartsFlag);
            SharedData.baHaveSet = new System.Collections.BitArray(addIndex + haveSetBitArray.Count);
            for (int i = 0; i < haveSetBitArray.Length; i++)
            {
                SharedData.baHaveSet.Set(i, haveSetBitArray[i]);
            }
        }

        SharedData.stPlayer.Set(res.Player);
        SharedData.stProperty.Set(res.Property);
        // Event buffs are keyed by buff id in tableEventBuff; the table is not cleared first here,
        // but ResStartStoryMission's self-built path does clear it.
        if (res.EventBuffs != null)
        {
            int iCount = res.EventBuffs.Count;
            for (int i = 0; i < iCount; i++)
            {
                STEventBuffData stEventBuffData = new STEventBuffData(res.EventBuffs[i]);
                SharedData.tableEventBuff.Add(stEventBuffData.iEventBuffId, stEventBuffData);
            }
        }


        // Unverified goods are keyed by goods id in tableUnverifiedGoods, again appended without
        // clearing.
        if (res.GoodsList != null)
        {
            for (int i = 0; i < res.GoodsList.Count; i++)
            {
                STUnverifiedGoodsData stUnverifiedGoodsData = new STUnverifiedGoodsData(res.GoodsList[i]);
                SharedData.tableUnverifiedGoods.Add(stUnverifiedGoodsData.iGoodsId, stUnverifiedGoodsData);
            }
        }

        // Parties, PartsList, Teams and Units are read without null checks, so the start reply
        // must always carry them. Parties and teams are appended to the existing lists rather than
        // replacing them.
        for (int i = 0; i < res.Parties.Count; i++)
        {
            STPartyData _data = new STPartyData(res.Parties[i]);
            SharedData.listMyParty.Add(_data);
        }

        // Each part is filed in the keep table or the regular table according to its bKeep flag,
        // keyed by its part serial.
        for (int i = 0; i < res.PartsList.Count; i++)
        {
            STPartsData _data = new STPartsData(res.PartsList[i]);
            if (_data.bKeep)
                SharedData.tableMyPartsKeep.Add(_data.lPartsSn, _data);
            else
                SharedData.tableMyParts.Add(_data.lPartsSn, _data);

        }

        for (int i = 0; i < res.Teams.Count; i++)
        {
            STTeamData _data = new STTeamData(res.Teams[i]);
            SharedData.listMyTeam.Add(_data);
        }

        // Only the regular unit table is cleared before it is refilled; the unit keep table and
        // the parts tables are appended to.
        SharedData.tableMyUnit.Clear();
        for (int i = 0; i < res.Units.Count; i++)
        {
            STUnitData _data = new STUnitData(res.Units[i]);
            _data.iLevelRaise = res.Units[i].LevelRaise;
            // A unit whose PartnerFlag is 1 is also copied into stPartnerUnit, and the unit whose
            // serial equals RaidChatUnitSn into stRaidChattingUnit. Each gets its own new
            // STUnitData, separate from the table entry.
            if (res.Units[i].PartnerFlag == 1)
            {
                SharedData.stPartnerUnit = new STUnitData(res.Units[i]);
            }
            if (res.Units[i].UnitSn == res.RaidChatUnitSn)
            {
                SharedData.stRaidChattingUnit = new STUnitData(res.Units[i]);
            }

            if (_data.bKeep)
                SharedData.tableMyUnitKeep.Add(_data.lUnitSn, _data);
            else
                SharedData.tableMyUnit.Add(_data.lUnitSn, _data);
        }
        // When the server reports a total charged amount of zero, the locally saved charge-bonus
        // file is deleted, which resets the client's cumulative billing record.
        if (res.TotalCharged == 0)
        {
            ByteArrayManager loader = new ByteArrayManager();
            if (loader.IsExist(Define.SHOP_CHARGE_BONUS_SAV))
            {
                Debug.LogGreen("The cumulative billing amount initialization!");
                loader.DeleteFile(Application.persistentDataPath + "/" + Define.SHOP_CHARGE_BONUS_SAV);
            }
        }

        // SBase._this is called without a null check, so this reply must arrive while the base
        // scene exists.
        SBase._this.ResStartGame(res);
    }
	
	/// <summary>
	/// The story mission list goes to the first alive of three receivers: the mission screen, the
	/// notice popup's scene mover, then the base scene.
	/// </summary>
	public void		ResGetStoryMissions( short result, GetStoryMissionsReq req, GetStoryMissionsRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SMission._this )
			SMission._this.ResGetStoryMission( res );
		else if( null != PopupNotice._this )
			PopupNotice._this._moveScene.ResGetStoryMission( res );
		else if( null != SBase._this )
			SBase._this.ResGetStoryMission( res );
	}

	/// <summary>
	/// Fuel is stored in SharedData.stFuel before forwarding, so the stored value is current when
	/// the base scene or the battle result screen handles the reply.
	/// </summary>
	public void		ResGetFuel(short result, GetFuelReq req, GetFuelRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		SharedData.stFuel.Set( res );

		if( null != SBase._this ) {
			SBase._this.ResGetFuel( res );
		} else if( null != SBattleResult._this ) {
			SBattleResult._this.ResGetFuel( res );
			return;
		}
	}

	public void		ResGetUpdateStoryMission( short result, UpdateStoryMissionReq req, UpdateStoryMissionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBase._this )
			SBattle._this.ResUpdateStoryMission( res );
	}
	
	/// <summary>
	/// The name change reply goes to the config name screen if it is open, otherwise to the name
	/// input popup.
	/// </summary>
	public void		ResChangePlayerName( short result, ChangePlayerNameReq req, ChangePlayerNameRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != ConfigName._this ) {
			if( null != ConfigName._this ) ConfigName._this.ResChangePlayerName( res );
		} else if( null != PopupInputName._this ) {
			if( null != PopupInputName._this ) PopupInputName._this.ResChangePlayerName( res );
		}
	}

	/// <summary>
	/// Daily mission unlock results are shown only by the mission screen; with it closed, success
	/// has no effect here.
	/// </summary>
	public void		ResDailyMissionUnlock( short result, DailyMissionUnlockReq req, DailyMissionUnlockRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SMission._this )
			SMission._this.ResDailyMissionUnlock( res );
	}

	/// <summary>
	/// With the base scene open, that scene handles the base list. Otherwise the current base id
	/// and the list of bases are stored here, the world map scene is loaded and the spinner is
	/// hidden.
	/// </summary>
	public void		ResBaseList( short result, BaseListReq req, BaseListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBase._this )
			SBase._this.ResBaseList( res );
		else
		{
			SharedData.stPlayer.iBaseId = res.CurrentBaseId;
			SharedData.stBaseList.Init3( res.Bases );

			App.sceneManager.ChangeScene( "SWorldMap" );
			Loading.HideSpin( false );
		}
	}

	/// <summary>
	/// Base changes are confirmed to the world map only; the stored base id is not touched here.
	/// </summary>
	public void		ResBaseUpdate( short result, BaseUpdateReq req, BaseUpdateRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SWorldMap._this )
			SWorldMap._this.ResBaseUpdate();
	}

	/// <summary>
	/// The adjutant list is only told that the change succeeded; the reply's contents are not read.
	/// </summary>
	public void		ResChangeAdjutant( short result, ChangeAdjutantReq req, ChangeAdjutantRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != AdjutantList._this )
			AdjutantList._this.ResChangeAdjutant();
	}

	/// <summary>
	/// Notice lists reach only the notice popup.
	/// </summary>
	public void		ResNoticeList( short result, NoticeListReq req, NoticeListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != PopupNotice._this )
			PopupNotice._this.ResNoticeList( res );
	}

	/// <summary>
	/// Team list updates go to the party composition screen first; only if it is closed does the
	/// organize screen receive them.
	/// </summary>
	public void		ResUpdateTeamList( short result, UpdateTeamListReq req, UpdateTeamListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SPartyCompositionSetting._this )
			SPartyCompositionSetting._this.ResUpdateTeamList( res );
		else if( null != SOrganize._this )
			SOrganize._this.ResUpdateTeamList( res );
	}

	/// <summary>
	/// Two paths: when a sortie screen is open it handles the start. Otherwise this method builds
	/// the battle start data itself and loads the battle scene directly.
	/// </summary>
	public void		ResStartStoryMission( short result, StartStoryMissionReq req, StartStoryMissionRes res )
    {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

        if (null != SSortie._this)
            SSortie._this.ResStartStoryMission(res);
        else {
            // The self-built path clears the event buff table and fixes the difficulty at 1.
            SharedData.tableEventBuff.Clear();
            SharedData.iDifficultyCurrentmission = 1;

            // During the S2_BATTLE_EP101 tutorial step, a placeholder unit with serial 0, one team
            // using it for all three roles and party 0 holding that team are added. This ensures
            // listMyParty[0] exists below, and a BattleTankManager is attached to the root object
            // if none is present.
            if (SharedData.iTutorialSequence == (int)Defines.E_TUTORIAL_SEQ.S2_BATTLE_EP101)
            {
                Debug.LogRed("튜토리얼 때문에 SharedData.listMyParty.add 가짜값을 넣어서 작동시키기 때문에 꼭 해제해야 한다. SBattle OnClickNext()에서 지워주고 있음");
                if (SharedData.iTutorialSequence == (int)Defines.E_TUTORIAL_SEQ.S2_BATTLE_EP101)
                {
                    if (ga.util.SingletonMono<BattleTankManager>.instance == null)
                    {
                        SRoot._this.gameObject.AddComponent<BattleTankManager>();
                    }
                }
                STUnitData _unit = new STUnitData(TeamDatabase.GetUnit(1), 0);
                _unit.lUnitSn = 0;
                SharedData.tableMyUnit.Add(_unit.lUnitSn, _unit);

                STTeamData _team = new STTeamData();
                _team.lUnitCommanderSn = _unit.lUnitSn;
                _team.lUnitAttackerSn = _unit.lUnitSn;
                _team.lUnitDriverSn = _unit.lUnitSn;
                SharedData.listMyTeam.Add(_team);

                STPartyData st = new STPartyData();
                st.iPartyNo = 0;
                st.alTeamSn[0] = _team.lTeamSn;
                SharedData.listMyParty.Add(st);
            }


            SSortie._stStart = new STGameStart();
            SSortie._stStart.iDifficult = SharedData.iDifficultyCurrentmission;
            SSortie._stStart.iEpisodeId = SharedData.iEpisodeId;
            SSortie._stStart.listTeam = new List<STTeamData>();
            // The teams come from party 0, so listMyParty needs at least one entry here.
            STPartyData stParty = SharedData.listMyParty[0];
            // When the episode data has bPrepared set, the teams are copied from astForcedTeam,
            // which ResGetMissionTeams must already have filled. Otherwise each of party 0's three
            // slots is taken only if its aiTeamStats entry equals E_FRIEND_STATE.NONE.
            bool bForceTeam = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId).bPrepared;
            if (!bForceTeam)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (stParty.aiTeamStats[i] == (int)Defines.E_FRIEND_STATE.NONE)
                    {
                        STTeamData stTeam = SharedData.FindTeam(stParty.alTeamSn[i]);
                        SSortie._stStart.listTeam.Add(stTeam);
                    }
                }
            }
            else
            {
                int length = astForcedTeam.Length;
                for (int i = 0; i < length; i++)
                {
                    SSortie._stStart.listTeam.Add(astForcedTeam[i]);

                }
            }

            // Builds a synthetic story mission record: chapter 1, marked forced and not favorite,
            // with four entries each for clear state, fuel cost and rank, all false or zero.
            STStoryMission _data = new STStoryMission();
            _data.iChapter = 1;
            _data.iEpisodeId = SharedData.iEpisodeId;
            _data.iRewardId = 0;

            _data.IsFavoriteMission = false;
            _data.IsForcedMission = true;

            _data.listClearState = new List<bool>();
            _data.listClearState.Add(false);
            _data.listClearState.Add(false);
            _data.listClearState.Add(false);
            _data.listClearState.Add(false);

            _data.listConsumeFuel = new List<short>();
            _data.listConsumeFuel.Add(0);
            _data.listConsumeFuel.Add(0);
            _data.listConsumeFuel.Add(0);
            _data.listConsumeFuel.Add(0);

            _data.listRanks = new List<byte>();
            _data.listRanks.Add(0);
            _data.listRanks.Add(0);
            _data.listRanks.Add(0);
            _data.listRanks.Add(0);


            // Both reward lists hold five entries; only the one at index 1 carries iId 1 and iKind
            // 1, and the rest are default STReward values.
            _data.listRewardObject = new List<EpisodeData.STReward>();
            EpisodeData.STReward stReward = new EpisodeData.STReward();
            stReward.iId = 1;
            stReward.iKind = 1;

            _data.listRewardObject.Add(new EpisodeData.STReward());
            _data.listRewardObject.Add(stReward);
            _data.listRewardObject.Add(new EpisodeData.STReward());
            _data.listRewardObject.Add(new EpisodeData.STReward());
            _data.listRewardObject.Add(new EpisodeData.STReward());

            _data.listRewardObjectSRank = new List<EpisodeData.STReward>();
            stReward = new EpisodeData.STReward();
            stReward.iId = 1;
            stReward.iKind = 1;

            _data.listRewardObjectSRank.Add(new EpisodeData.STReward());
            _data.listRewardObjectSRank.Add(stReward);
            _data.listRewardObjectSRank.Add(new EpisodeData.STReward());
            _data.listRewardObjectSRank.Add(new EpisodeData.STReward());
            _data.listRewardObjectSRank.Add(new EpisodeData.STReward());




            // The battle scene gets index 0, the synthetic mission and an empty friend team list
            // as its scene parameters, in that order.
            int iIndex = 0;
            bool bRaid = false;
            System.Collections.Generic.List<BattleFriendDetailData> friendTeams = new System.Collections.Generic.List<BattleFriendDetailData>();
            App.sceneManager.ChangeScene("SBattle", true, new object[] { iIndex, _data, friendTeams });
        }

        // 아이템 사용의 경우 결투장에 진입할때 미션당 사용 가능한 아이템의 카운트를 설정해준다.
        if (ga.util.Singleton<ItemManager>.instance != null)
        {
            // This runs on both paths; on the self-built path it comes after the scene change has
            // already been requested.
            ga.util.Singleton<ItemManager>.instance.SetBattleBagSlotInfo(res.Item);
        }
	}

	/// <summary>
	/// Code -2213 returns without SetLog, so it produces no toast and no spinner hide. The daily,
	/// special, event and raid-failed update handlers apply the same rule.
	/// </summary>
	public void		ResUpdateStoryMission( short result, UpdateStoryMissionReq req, UpdateStoryMissionRes res ) {
		if( result != 0 ) { if( result != -2213 ) SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattle._this )
			SBattle._this.ResUpdateStoryMission( res );
	}
	
	public void		ResPartsDevelop( short result, PartsDevelopReq req, PartsDevelopRes res ) {
		// On failure the develop screen is tweened back in after the error is shown.
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); if( null != SDevelop._this ) SDevelop._this.TweenIn(); return; }

		if( null != SDevelop._this )
			SDevelop._this.ResPartsDevelop( res );
	}
	
	public void		ResPartsLock( short result, PartsLockReq req, PartsLockRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		// The parts detail screen is refreshed on its own. Of the three list screens that follow,
		// only the first one alive receives the reply.
		if( null != SPartsDetail._this ) 
			SPartsDetail._this.ResPartsLock( res );

		if( null != SPartsManage._this ) {
			SPartsManage._this.ResPartsLock( res );
		}else if( null != SOrganizeParts._this ) {
			SOrganizeParts._this.ResPartsLock( res );
		}else if( null != DevelopPartsDetroy._this ) {
			DevelopPartsDetroy._this.ResPartsLock( res );
		}
	}
	
	/// <summary>
	/// Upgrade results reach only the set-upgrade popup.
	/// </summary>
	public void		ResPartsUpgrade( short result, PartsUpgradeReq req, PartsUpgradeRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != PopupSetUpgrade._this )
			PopupSetUpgrade._this.ResPartsUpgrade( res );
	}
	
	/// <summary>
	/// Colour change results reach only the colour change screen.
	/// </summary>
	public void		ResPartsColor( short result, PartsColorReq req, PartsColorRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SChangePartsColor._this )
			SChangePartsColor._this.ResPartsColor( res );
	}
	
	/// <summary>
	/// Party slot unlocks use the same first-alive order as ResUpdateTeamList: party composition,
	/// then organize.
	/// </summary>
	public void		ResPartySlotUnlock( short result, PartySlotUnlockReq req, PartySlotUnlockRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SPartyCompositionSetting._this )
			SPartyCompositionSetting._this.ResPartySlotUnlock( res );
		else if( null != SOrganize._this )
			SOrganize._this.ResPartySlotUnlock( res );
	}
	
	/// <summary>
	/// Destruction results go to the parts destruction screen, else to the develop screen's destroy
	/// panel.
	/// </summary>
	public void		ResPartsDestruction( short result, PartsDestructionReq req, PartsDestructionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SPartsDestruction._this )
			SPartsDestruction._this.ResPartsDestruction( res );
		else if( null != DevelopPartsDetroy._this ) {
			DevelopPartsDetroy._this.ResPartsDestruction( res );
		}
	}
	
	/// <summary>
	/// The friend screen is the only receiver for the list, search, random, requests, invitations,
	/// allow, reject-all and delete replies.
	/// </summary>
	public void		ResFriendList( short result, FriendListReq req, FriendListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SFriend._this )
			SFriend._this.ResFriendList( res );
	}
	
	public void		ResFriendSearch( short result, FriendSearchReq req, FriendSearchRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SFriend._this )
			SFriend._this.ResFriendSearch( res );
	}
	
	public void		ResFriendRandom( short result, FriendRandomReq req, FriendRandomRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SFriend._this )
			SFriend._this.ResFriendRandom( res );
	}

	/// <summary>
	/// Codes -1302 and -1306 are not sent to SetLog; any other non-zero code is.
	/// </summary>
	public void		ResFriendRequest( short result, FriendRequestReq req, FriendRequestRes res ) {
		if( result != 0 ) {
			// -1302 falls through to the forwarding below, so the receiving screen gets the reply
			// while result still holds -1302.
			if( result != -1302 && result != -1306 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
			// -1306 shows its localized text as a toast and hides the spinner and tip directly,
			// then stops.
			if( result == -1306 ) {
				AppUI.Toast( TextManager.Get( result,TextManager.E_TYPE.ERROR_PROTOCOL ).strText ,3.0f,E_TOAST_TYPE.DEFAULT,true );
				Loading.HideSpin( false );
				Loading.HideTip( false, 2.0f );
				return;
			}
		}

		if( null != SFriend._this )
			SFriend._this.ResFriendRequest( res );
		else if( null != SBattleResult._this )
			SBattleResult._this.ResFriendRequest( res, result );

		// The spinner is hidden after forwarding, on both the success path and the -1302 path.
		Loading.HideSpin( false );
	}
	
	public void		ResFriendRequests( short result, FriendRequestsReq req, FriendRequestsRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SFriend._this )
			SFriend._this.ResFriendRequests( res );
	}
	
	public void		ResFriendInvitations( short result, FriendInvitationsReq req, FriendInvitationsRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SFriend._this )
			SFriend._this.ResFriendInvitations( res );
	}
	
	public void		ResFriendAllow( short result, FriendAllowReq req, FriendAllowRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SFriend._this )
			SFriend._this.ResFriendAllow( res );
	}
	
	/// <summary>
	/// Failures here bypass SetLog: the toast shows the method name and the raw code, and the
	/// spinner and tip are left as they are.
	/// </summary>
	public void		ResFriendReject( short result, FriendRejectReq req, FriendRejectRes res ) {
		if( result != 0 ) { string msg = string.Format( "[{0}] {1}",MethodBase.GetCurrentMethod().Name,result );
			AppUI.Toast( msg, 3.0f, E_TOAST_TYPE.DEFAULT, true ); Debug.LogError( msg ); return; }

		if( null != SFriend._this )
			SFriend._this.ResFriendReject( res );
	}
	
	public void		ResFriendRejectAll( short result, FriendRejectAllReq req, FriendRejectAllRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SFriend._this )
			SFriend._this.ResFriendRejectAll();
	}

	/// <summary>
	/// Friend details go to the friend screen, else the raid attend list, else the raid cooperation
	/// list.
	/// </summary>
	public void		ResFriendDetailData(short result, FriendDetailDataReq req, FriendDetailDataRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SFriend._this ) {
			SFriend._this.ResFriendDetailData( res );
		} else if( null != RaidAttendList._this ) {
			RaidAttendList._this.ResFriendDetailData( res );
		} else if( null != RaidCooperationList._this ) {
			RaidCooperationList._this.ResFriendDetailData( res );
		}
	}
	
	public void		ResFriendDelete( short result, FriendDeleteReq req, FriendDeleteRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SFriend._this )
			SFriend._this.ResFriendDelete( res );
	}
	
	/// <summary>
	/// listTitle is replaced only when the server sent a list; a null list keeps the old titles
	/// before the base scene is notified.
	/// </summary>
	public void		ResTitleList( short result, TitleListReq req, TitleListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != res.Titles ) {
			SharedData.listTitle.Clear();
			SharedData.listTitle.AddRange( res.Titles.ToArray() );
		}

		if( null != SBase._this )
			SBase._this.ResTitleList( res );
	}
	
	/// <summary>
	/// Nothing happens unless the player info screen is open; if the quest screen is open as well,
	/// the quest screen receives the refresh instead.
	/// </summary>
	public void		ResTitleChange( short result, TitleChangeReq req, TitleChangeRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SPlayerinfo._this ) {
			if( null != SQuest._this ) {
				SQuest._this.ResTitleChange();
			} else {
				SPlayerinfo._this.ResTitleChange();
			}
		}
	}
	
	/// <summary>
	/// Applies a purchase to local state (inventory, parts, units, property counts, slot caps and
	/// Tamahagane balances), then notifies the first open screen that can show the purchase.
	/// </summary>
	public void		ResShopItemBuy( short result, ShopItemBuyReq req, ShopItemBuyRes res ) {
		Debug.LogYellow( "ResShopItemBuy " + result );
		if( result != 0 ) {
			// -2304 is handled only while the shop is open: go back a scene, show the error, mark
			// the item sold out. With the shop closed, this code produces nothing at all. Every
			// other code goes back a scene and shows the error.
			if( result == -2304 ) {
				if( null != SShop._this ) {
					App.sceneManager.BackScene();
					SetLog( MethodBase.GetCurrentMethod().Name, result );
					SShop._this.SoldOut();
				}
			}
			else {
				App.sceneManager.BackScene();
				SetLog( MethodBase.GetCurrentMethod().Name, result );
			}
			return;
		}

		Debug.LogCyan( "res.Inventory  " + res.Inventory );
		if( null != res.Inventory ) {
			int inventoryCount = res.Inventory.Count;
			Debug.LogCyan( inventoryCount );
			for( int i = 0 ; i < inventoryCount ; ++i ) {
				Debug.LogCyan( res.Inventory[i].ItemId + "   " + res.Inventory[i].ItemCount + "   " + res.Inventory[i].InventorySn );
				// Item id 1 also copies its count into stFuel.iFuelTankCount, on top of the normal
				// inventory update.
				switch( res.Inventory[i].ItemId ) {
				case 1: SharedData.stFuel.iFuelTankCount = res.Inventory[i].ItemCount; break;
				}

				// An existing inventory entry takes the server's count. A new one is created only
				// if ItemManager knows the item id; an unknown id shows an error popup and
				// returns, skipping every later update, including the balances and the screen
				// notification.
				STInventory existItem = SharedData.stInventoryList.tableInven.Find( res.Inventory[i].InventorySn );
				if( null == existItem ) {
					ItemByteData.Param p = Singleton<ItemManager>.instance.Get( res.Inventory[i].ItemId );
					if( null == p ) {
						PopupError.InstantiatePopupWithLog( GameObject.Find("overlay"), "ItemId is Null : " + res.Inventory[i].ItemId, PopupError.E_ACTION.NONE );
						return;
					}

					existItem = new STInventory( res.Inventory[i], 5 );
					SharedData.stInventoryList.tableInven.Add( existItem.lInventorySn, existItem );
				}
				else {
					existItem.iItemCount = res.Inventory[i].ItemCount;
				}
				Debug.LogGreen( existItem.iItemId + "   " + existItem.iItemCount + "   " + (Defines.E_OBJECT_KIND)existItem.iObjectKind );
			}
		}

		// Purchased parts are filed by bKeep and marked owned through SetHaveParts.
		if( null != res.Parts ) {
			int partsCount = res.Parts.Count;
			for( int i = 0 ; i < partsCount ; ++i ) {
				STPartsData parts = new STPartsData( res.Parts[i] );
				if(!parts.bKeep)
					SharedData.tableMyParts.Add( parts.lPartsSn, parts );
				else
					SharedData.tableMyPartsKeep.Add( parts.lPartsSn, parts );
				SharedData.SetHaveParts( parts.iPartsId );
			}
		}

		// Purchased units likewise go to the keep or regular unit table and are marked owned by
		// library id through SetHaveUnit.
		if( null != res.Unit ) {
			int unitCount = res.Unit.Count;
			for( int i = 0 ; i < unitCount ; ++i ) {
				STUnitData unit = new STUnitData( res.Unit[i] );
				if(!unit.bKeep)
					SharedData.tableMyUnit.Add( unit.lUnitSn, unit );
				else
					SharedData.tableMyUnitKeep.Add( unit.lUnitSn, unit );
				SharedData.SetHaveUnit( unit.iLibId );
			}
		}

		// Each reward object first goes through SharedData.SetProperty. The switch then applies
		// kind-specific updates, where ObjectCount is an absolute total that overwrites the local
		// value.
		if( null != res.ObjectData ) {
			int objectCount = res.ObjectData.Count;
			for( int i = 0 ; i < objectCount ; ++i ) {
				RewardObjectData rewardObjectData = res.ObjectData[i];
				SharedData.SetProperty( rewardObjectData );
				switch( (Defines.E_OBJECT_KIND)rewardObjectData.ObjectKind ) {
				// A premium account reward sends a repeat-base info request, whose reply is
				// handled by ResGetRepeatBaseInfo.
				case Defines.E_OBJECT_KIND.PREMIUM_ACCOUNT: this.ReqGetRepeatBaseInfo();break;
				case Defines.E_OBJECT_KIND.FP : SharedData.stProperty.iFp = rewardObjectData.ObjectCount; break;
				case Defines.E_OBJECT_KIND.FAME : SharedData.stProperty.iFame = rewardObjectData.ObjectCount; break;
				// ITEM rewards follow the same find-or-create rule as the inventory list above,
				// keyed by ObjectSn and checked against ItemManager by ObjectId, with the same
				// early return on an unknown id.
				case Defines.E_OBJECT_KIND.ITEM :
						STInventory item = SharedData.stInventoryList.tableInven.Find(rewardObjectData.ObjectSn);
						if( null == item ) {
							ItemByteData.Param p = Singleton<ItemManager>.instance.Get( rewardObjectData.ObjectId );
							if( null == p ) {
								PopupError.InstantiatePopupWithLog( GameObject.Find("overlay"), "ItemId is Null : " + rewardObjectData.ObjectId, PopupError.E_ACTION.NONE );
								return;
							}

							item = new STInventory( rewardObjectData );
							SharedData.stInventoryList.tableInven.Add( item.lInventorySn, item );
						}
						else {
							item.iItemCount = rewardObjectData.ObjectCount;
						}
					break;
				case Defines.E_OBJECT_KIND.EVENT_POINT: SharedData.stProperty.iEventPoint = rewardObjectData.ObjectCount; break;
				case Defines.E_OBJECT_KIND.MATERIAL : SharedData.stProperty.iMaterial = rewardObjectData.ObjectCount; break;
				case Defines.E_OBJECT_KIND.GATYA_TICKET : SharedData.stProperty.iGachaTicket = rewardObjectData.ObjectCount; break;
				case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET : SharedData.stProperty.iSSRGachaTicket = rewardObjectData.ObjectCount; break;
                // Unverified goods are looked up by ObjectId and either created and added, or
                // updated in place, through Set.
                case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:

                    STUnverifiedGoodsData data = SharedData.tableUnverifiedGoods.Find(rewardObjectData.ObjectId);

                    if (data == null)
                    {
                        data = new STUnverifiedGoodsData();
                        data.Set(rewardObjectData);
                        SharedData.tableUnverifiedGoods.Add(data.iGoodsId, data);
                    }
                    else
                        data.Set(rewardObjectData);

                    break;
				// Storage upgrades set the new slot cap from ObjectCount. Party storage, training
				// storage and battle inventory increases are accepted without any local change.
				case Defines.E_OBJECT_KIND.POSSESSIONUP : 
					switch((Defines.E_POSSESSIONUP)rewardObjectData.ObjectId) {
					case Defines.E_POSSESSIONUP.PARTY_STORAGE_INCREASE: break;
					case Defines.E_POSSESSIONUP.UNIT_STORAGE_INCREASE: 
						SharedData.stPlayer.iUnitSlot = rewardObjectData.ObjectCount; 
						break;
					case Defines.E_POSSESSIONUP.PARTS_STORAGE_INCREASE: 
						SharedData.stPlayer.iPartsSlot = rewardObjectData.ObjectCount;
						break;
					case Defines.E_POSSESSIONUP.TRAINING_STORAGE_INCREASE: break;
					case Defines.E_POSSESSIONUP.BATTLE_INVENTORY_INCREASE: break;
					case Defines.E_POSSESSIONUP.PARTS_KEEP_SLOT:
						SharedData.stPlayer.iKeepPartsSlot = rewardObjectData.ObjectCount;
						break;
					case Defines.E_POSSESSIONUP.UNIT_KEEP_SLOT:
						SharedData.stPlayer.iKeepUnitSlot = rewardObjectData.ObjectCount;
						break;
					}
					break;
				}
			}
		}

		// Balances are taken from the reply after all item changes, so they reflect the server's
		// state after the purchase.
		SharedData.stProperty.iTamahaganePaid = res.RemainPaidTamahagane;
		SharedData.stProperty.iTamahaganeFree = res.RemainFreeTamahagane;

		// Only the first alive of shop, battle fade-out and develop screen is notified.
		if( null != SShop._this ) {
			SShop._this.ResShopItemBuy( res );
		} else if( null != BattleFadeOut._this ) {
			BattleFadeOut._this.ResShopItemBuy( res );
		} else if( null != SDevelop._this ) {
			SDevelop._this.ResShopItemBuy( res );
		}
	}

	// 일일임무 출격, 소탕
	public void		ResStartDailyMission( short result, StartDailyMissionReq req, StartDailyMissionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
        // 아이템 사용의 경우 결투장에 진입할때 미션당 사용 가능한 아이템의 카운트를 설정해준다.
        if (Singleton<ItemManager>.instance != null)
        {
            Singleton<ItemManager>.instance.SetBattleBagSlotInfo(res.Item);
        }
        // The bag slot info above is set even when no sortie screen is open to receive the start.
        if ( null != SSortie._this )
			SSortie._this.ResStartDailyMission( res );
	}
	
	/// <summary>
	/// Level raise replies reach the unit management screen for both protocol versions.
	/// </summary>
	public void		ResUnitLevelRaise( short result, UnitLevelRaiseReq req, UnitLevelRaiseRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitManage._this )
			SUnitManage._this.ResUnitLevelRaise( res );
	}
	
	public void		ResUnitLevelRaise2( short result, UnitLevelRaise2Req req, UnitLevelRaise2Res res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitManage._this )
			SUnitManage._this.ResUnitLevelRaise2( res );
	}

	/// <summary>
	/// Evolution results reach only the evolution screen.
	/// </summary>
	public void		ResUnitEvolution( short result, UnitEvolutionReq req, UnitEvolutionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitEvolution._this )
			SUnitEvolution._this.ResUnitEvolution( res );
	}
	
	/// <summary>
	/// Banner list replies are ignored, including their result code.
	/// </summary>
	public void		ResBannerList( short result, BannerListReq req, BannerListRes res ) {
	}
	
	/// <summary>
	/// Succession results reach only the succession screen.
	/// </summary>
	public void		ResUnitSuccession( short result, UnitSuccessionReq req, UnitSuccessionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitSuccession._this )
			SUnitSuccession._this.ResUnitSuccession( res );
	}

	/// <summary>
	/// Inventory lists go to the base scene first, else the item screen.
	/// </summary>
	public void		ResGetInventoryList( short result, GetInventoryListReq req, GetInventoryListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBase._this )
			SBase._this.ResGetInventoryList( res );
		else if( null != SItem._this )
			SItem._this.ResGetInventoryList( res );
	}

	/// <summary>
	/// PersonalityMain._this is called without a null check, so the personality screen must be open
	/// when this reply arrives.
	/// </summary>
	public void		ResPersonality( short result,PersonalityReq req,PersonalityRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		PersonalityMain._this.ResPersonality( res );
	}
	
	/// <summary>
	/// Prepared team updates reach only the fixed team list.
	/// </summary>
	public void		ResUpdateTeamPrepared( short result, UpdateTeamPreparedReq req, UpdateTeamPreparedRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != FixedTeamList._this )
			FixedTeamList._this.ResUpdateTeamPrepared( res );
	}
	
	/// <summary>
	/// Only failures are acted on; a successful reply changes nothing here.
	/// </summary>
	public void		ResUseItemUnit( short result, UseItemUnitReq req, UseItemUnitRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}
	
	/// <summary>
	/// Empty: neither success nor failure of this protocol is handled.
	/// </summary>
	public void		ResUnitRecruitPaid( short result, UnitRecruitPaidReq req, UnitRecruitPaidRes res ) {
	}
	
	/// <summary>
	/// Unit break results reach only the unit destruction screen.
	/// </summary>
	public void		ResUnitBreak( short result, UnitBreakReq req, UnitBreakRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitDestruction._this )
			SUnitDestruction._this.ResUnitBreak( res );
	}
	
	/// <summary>
	/// SMailBox._this is dereferenced without a check in all four mailbox handlers, so the mailbox
	/// scene must be alive when their replies arrive.
	/// </summary>
	public void		ResMailBoxList(short result, MailBoxListReq req, MailBoxListRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		SMailBox._this.ResMailBoxList( res );
	}
	
	public void		ResMailBoxReceiveAll( short result, MailBoxReceiveAllReq req, MailBoxReceiveAllRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		SMailBox._this.ResMailBoxReceiveAll( res );
	}
	
	public void		ResMailBoxReceiveResource( short result, MailBoxReceiveResourceReq req, MailBoxReceiveResourceRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		SMailBox._this.ResMailBoxReceiveResource( res );
	}
	
	public void		ResMailBoxReceiveSelected( short result, MailBoxReceiveSelectedReq req, MailBoxReceiveSelectedRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		SMailBox._this.ResMailBoxReceiveSelected( res );
	}
	
	/// <summary>
	/// Mailbox count replies are ignored.
	/// </summary>
	public void		ResMailBoxCount( short result, MailBoxCountReq req, MailBoxCountRes res ) {
	}
	
	/// <summary>
	/// New notice counts reach only the base scene.
	/// </summary>
	public void		ResNewNoticeCount( short result, NewNoticeCountReq req, NewNoticeCountRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBase._this )
			SBase._this.ResNewNoticeCount( res );
	}

	/// <summary>
	/// Growth objects reach only the growth screen.
	/// </summary>
	public void		ResGetGrowthObject( short result, GetGrowthObjectReq req, GetGrowthObjectRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SGrowth._this )
			SGrowth._this.ResGetGrowthObject( res );
	}
    
    /// <summary>
    /// Fills in any team members and parts the client does not have yet, taking them from the
    /// reply's lists, and then overwrites each local team with the server's team data.
    /// </summary>
    public void ResGetTeam(short result, GetTeamReq req, GetTeamRes res)
    {
        if (result != 0) { SetLog(MethodBase.GetCurrentMethod().Name, result); return; }

        if (res == null) return;
        // Nothing is done when the reply or any of its three lists is missing.
        if (res.TeamList == null || res.Units == null || res.PartsList == null) return;
        
        List<TeamData> teamList = res.TeamList;
        List<UnitData> unitList = res.Units;
        List<PartsData> partsList = res.PartsList;

        int iCount = teamList.Count;
        for (int i = 0; i < iCount; i++)
        {
            STTeamData stTeam = new STTeamData(teamList[i]);
            // Units are looked up only in tableMyUnit, so a member stored in the keep table counts
            // as missing and is rebuilt from the reply.
            STUnitData commander = SharedData.tableMyUnit.Find(stTeam.lUnitCommanderSn);
            STUnitData attacker = SharedData.tableMyUnit.Find(stTeam.lUnitAttackerSn);
            STUnitData driver = SharedData.tableMyUnit.Find(stTeam.lUnitDriverSn);
            // A missing member is built from the reply's unit with the same serial, filed by
            // bKeep, and its library id is marked as owned in baHaveUnit.
            if (commander == null)
            {
                UnitData commanderData = unitList.Find(item => item.UnitSn == stTeam.lUnitCommanderSn);
                STUnitData stUnitCommander = new STUnitData(commanderData); 
				if(!stUnitCommander.bKeep)
                	SharedData.tableMyUnit.Add(stUnitCommander.lUnitSn, stUnitCommander);
				else
					SharedData.tableMyUnitKeep.Add(stUnitCommander.lUnitSn, stUnitCommander);

                // The library id must be below baHaveUnit's length, which ResStartGame set; an
                // index beyond it makes the BitArray indexer throw ArgumentOutOfRangeException.
                SharedData.baHaveUnit[stUnitCommander.iLibId] = true;
            }

            if (attacker == null)
            {
                UnitData attackerData = unitList.Find(item => item.UnitSn == stTeam.lUnitAttackerSn);
                STUnitData stUnitAttacker = new STUnitData(attackerData);

				if(!stUnitAttacker.bKeep)
                	SharedData.tableMyUnit.Add(stUnitAttacker.lUnitSn, stUnitAttacker);
				else
					SharedData.tableMyUnitKeep.Add(stUnitAttacker.lUnitSn, stUnitAttacker);

                SharedData.baHaveUnit[stUnitAttacker.iLibId] = true;
            }

            if (driver == null)
            {
                UnitData driverData = unitList.Find(item => item.UnitSn == stTeam.lUnitDriverSn);
                STUnitData stUnitDriver = new STUnitData(driverData);
                
				if(!stUnitDriver.bKeep)
                	SharedData.tableMyUnit.Add(stUnitDriver.lUnitSn, stUnitDriver);
				else
					SharedData.tableMyUnitKeep.Add(stUnitDriver.lUnitSn, stUnitDriver);


                SharedData.baHaveUnit[stUnitDriver.iLibId] = true;
            }

            // Parts work the same way, except that ownership is marked with the tank part table's
            // library id rather than the part id, and the part's texture id is copied onto stTeam.
            STPartsData weaPon = SharedData.tableMyParts.Find(stTeam.lPartsWeaponSn);
            STPartsData top = SharedData.tableMyParts.Find(stTeam.lPartsTopSn);
            STPartsData leg = SharedData.tableMyParts.Find(stTeam.lPartsLegSn);

            if (weaPon == null)
            {
                PartsData partsWeapon = partsList.Find(item => item.PartsSn == stTeam.lPartsWeaponSn);
                STPartsData stPartsWeapon = new STPartsData(partsWeapon);
                if(!stPartsWeapon.bKeep)
                	SharedData.tableMyParts.Add(stPartsWeapon.lPartsSn, stPartsWeapon);
				else
					SharedData.tableMyPartsKeep.Add(stPartsWeapon.lPartsSn, stPartsWeapon);

                TankWeaponData.Param stTankWeaponData = TeamDatabase.GetTankWeaponData(stPartsWeapon.iPartsId);
                SharedData.baHaveWeapon[stTankWeaponData.iLibId] = true;

                stTeam.iWeaponTextureId = partsWeapon.Texture;
            }
            if (top == null)
            {
                PartsData partsTop = partsList.Find(item => item.PartsSn == stTeam.lPartsTopSn);
                STPartsData stPartsTop = new STPartsData(partsTop);
                if(!stPartsTop.bKeep)
                	SharedData.tableMyParts.Add(stPartsTop.lPartsSn, stPartsTop);
                else
					SharedData.tableMyPartsKeep.Add(stPartsTop.lPartsSn, stPartsTop);

                TankTopData.Param stTankTopData = TeamDatabase.GetTankTopData(stPartsTop.iPartsId);
                SharedData.baHaveTop[stTankTopData.iLibId] = true;

                stTeam.iTopTextureId = partsTop.Texture;
            }
            if (leg == null)
            {
                PartsData partsLeg = partsList.Find(item => item.PartsSn == stTeam.lPartsLegSn);
                STPartsData stPartsLeg = new STPartsData(partsLeg);
   				if(!stPartsLeg.bKeep)
               		SharedData.tableMyParts.Add(stPartsLeg.lPartsSn, stPartsLeg);
				else
					SharedData.tableMyPartsKeep.Add(stPartsLeg.lPartsSn, stPartsLeg);
				
				

                TankLegData.Param stTankLegData = TeamDatabase.GetTankLegData(stPartsLeg.iPartsId);
                SharedData.baHaveLeg[stTankLegData.iLibId] = true;

                stTeam.iLegTextureId = partsLeg.Texture;
            }
            // A local team with this serial must already exist; it is updated from the raw
            // TeamData in the reply, not from stTeam.
            SharedData.FindTeam(stTeam.lTeamSn).Set(res.TeamList[i]);
        }
        // The battle result screen is notified only after every team has been merged.
        if (null != SBattleResult._this)
            SBattleResult._this.ResGetTeam(res);
    }

	/// <summary>
	/// -2800 is treated like success and forwarded to the battle result screen; other non-zero
	/// codes go to SetLog.
	/// </summary>
	public void		ResGetUnit(short result, GetUnitReq req, GetUnitRes res ) {
		if( result != 0 && result != -2800 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattleResult._this )
			SBattleResult._this.ResGetUnit( res );
	}

	public void ResGrowthObjectUpgrade(short result, GrowthObjectUpgradeReq req, GrowthObjectUpgradeRes res)
	{
		// -2800 is forwarded as well, and the growth screen receives the code along with the
		// request and reply.
		if( result != 0 && result != -2800 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SGrowth._this )
			SGrowth._this.ResGrowthObjectUpgrade( result, req, res );
	}

	/// <summary>
	/// Event missions go to the sub-mission screen first, then the mission screen, then the notice
	/// popup's scene mover.
	/// </summary>
	public void		ResGetEventMissions( short result, GetEventMissionsReq req, GetEventMissionsRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; } 

		if( null != SMissionSub._this )
			SMissionSub._this.ResGetEventMission( res );
		else if( null != SMission._this )
			SMission._this.ResGetEventMission( res );
		else if( null != PopupNotice._this )
			PopupNotice._this._moveScene.ResGetEventMission( res );
	}
	
	/// <summary>
	/// Event mission starts set the battle bag before forwarding, whether or not the sortie screen
	/// is open.
	/// </summary>
	public void		ResStartEventMission( short result, StartEventMissionReq req, StartEventMissionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
        // 아이템 사용의 경우 결투장에 진입할때 미션당 사용 가능한 아이템의 카운트를 설정해준다.
        if (Singleton<ItemManager>.instance != null)
        {
            Singleton<ItemManager>.instance.SetBattleBagSlotInfo(res.Item);
        }
        if ( null != SSortie._this )
			SSortie._this.ResStartEventMission( res );
	}
	
	/// <summary>
	/// The spinner is hidden for every failure. For -2017 the base scene receives null instead of a
	/// reply, and no error is shown.
	/// </summary>
	public void	ResGetLoginBonus(short result, GetLoginBonusReq req, GetLoginBonusRes res) {
		if( result != 0 ) {
			Loading.HideSpin(false);
			if( result == -2017 ) {
				if( null != SBase._this )
					SBase._this.ResGetLoginBonus( null );

				return;
			}
			SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		// A login bonus reply also refreshes the stored server time from CurrentDate.
		SharedData.lServerTimeTick = res.CurrentDate.Ticks;
		Debug.Log( "ResGetLoginBonus " + SharedData.lServerTimeTick );

		if( null != SBase._this )
			SBase._this.ResGetLoginBonus( res );
	}
	
	/// <summary>
	/// Push registration replies, for both GCM and APNs, are ignored.
	/// </summary>
	public void		ResApnsRegister( short result, ApnsRegisterReq req, ApnsRegisterRes res ) {
	}
	
	public void		ResGcmRegister( short result, GcmRegisterReq req, GcmRegisterRes res ) {
	}
	
	public void		ResGcmUnregister( short result, GcmUnregisterReq req, GcmUnregisterRes res ) {
	}
	
	/// <summary>
	/// Daily missions use the same receiver order as event missions.
	/// </summary>
	public void		ResGetDailyMissions( short result, GetDailyMissionsReq req, GetDailyMissionsRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SMissionSub._this )
			SMissionSub._this.ResGetDailyMission( res );
		else if( null != SMission._this )
			SMission._this.ResGetDailyMission( res );
		else if( null != PopupNotice._this )
			PopupNotice._this._moveScene.ResGetDailyMission( res );
	}

	/// <summary>
	/// On failure the error is shown and the material fever screen still receives the reply; that
	/// call is unguarded, so the screen must exist in that case.
	/// </summary>
	public void		ResMaterialFever( short result, MaterialFeverReq req, MaterialFeverRes res ) {
		if( result != 0 ) {
			SetLog( MethodBase.GetCurrentMethod().Name, result );

			SMaterialFever._this.ResMaterialFever( res );
			return; }

		if( null != SMaterialFever._this )
			SMaterialFever._this.ResMaterialFever( res );
	}

	/// <summary>
	/// Without a sortie screen, the drop list is loaded into GameManager and a story mission start
	/// is sent straight away; its reply then goes through ResStartStoryMission's self-built path.
	/// </summary>
	public void		ResDropObject( short result, DropObjectReq req, DropObjectRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SSortie._this )
			SSortie._this.ResDropObject( res );
		else {
            // Both GameManager lists are reset first, so drops from an earlier battle do not carry
            // over.
            Singleton<GameManager>.instance.ResetDropItemData();
            Singleton<GameManager>.instance.ResetBonusEnemyDataList();
			// Each drop object is registered both as drop item data and as bonus enemy data;
			// DropObjects must hold at least DropObjectCount entries.
			for( int index = 0; index < res.DropObjectCount; index++ ){
				Singleton<GameManager>.instance.AddDropItemData( res.DropObjects[ index ] );
                Singleton<GameManager>.instance.AddBonusEnemyData(res.DropObjects[index]);
			}

			Debug.Log( SharedData.iEpisodeId + "  " + SharedData.iDifficultyCurrentmission );
			// Sends friend serial 0 and party 0 with the current episode and difficulty, narrowing
			// the difficulty to sbyte.
			this.ReqStartStoryMission( SharedData.iEpisodeId, (sbyte)SharedData.iDifficultyCurrentmission, 0, 0 );
		}
	}

    /// <summary>
    /// Item slot updates and slot lists go to the sortie screen before the party composition
    /// screen.
    /// </summary>
    public void ResItemSlotUpdate(short result, ItemSlotUpdateReq req, ItemSlotUpdateRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SSortie._this )
			SSortie._this.ResItemSlotUpdate( res );
		else if( null != SPartyCompositionSetting._this )
			SPartyCompositionSetting._this.ResItemSlotUpdate( res );
	}

	public void		ResGetItemSlot(short result, GetItemSlotReq req, GetItemSlotRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SSortie._this )
			SSortie._this.ResGetItemSlot( res );
		else if( null != SPartyCompositionSetting._this )
			SPartyCompositionSetting._this.ResGetItemSlot( res );
	}

	/// <summary>
	/// The four training handlers forward only to the training screen.
	/// </summary>
	public void		ResTrainingAddUnit(short result, TrainingAddUnitReq req, TrainingAddUnitRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != STraining._this )
			STraining._this.ResTrainingAddUnit( res );
	}
	
	public void		ResTrainingGetUnits(short result, TrainingGetUnitsReq req, TrainingGetUnitsRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != STraining._this )
			STraining._this.ResTrainingGetUnits( res );
	}

	public void		ResTrainingRemoveUnit(short result, TrainingRemoveUnitReq req, TrainingRemoveUnitRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != STraining._this )
			STraining._this.ResTrainingRemoveUnit( res );
	}
	
	public void		ResTrainingUnlock(short result, TrainingUnlockReq req, TrainingUnlockRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != STraining._this )
			STraining._this.ResTrainingUnlock( res );
	}

	/// <summary>
	/// Team skill updates follow the composition-then-organize order.
	/// </summary>
	public void		ResUpdateTeamSkill( short result, UpdateTeamSkillReq req, UpdateTeamSkillRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SPartyCompositionSetting._this )
			SPartyCompositionSetting._this.ResUpdateTeamSkill( res );
		else if( null != SOrganize._this )
			SOrganize._this.ResUpdateTeamSkill( res );
	}
	
	public void		ResUseItemBattle( short result, UseItemBattleReq req, UseItemBattleRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}
	
	/// <summary>
	/// The unit detail screen is refreshed on its own; after that, only the first alive of the four
	/// list screens gets the reply.
	/// </summary>
	public void		ResUnitLock( short result, UnitLockReq req, UnitLockRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitDetail._this )
			SUnitDetail._this.ResUnitLock( res );

		if( null != SUnitManage._this ){
			SUnitManage._this.ResUnitLock( res );
		}else if( null != SOrganizeUnit._this ) {
			SOrganizeUnit._this.ResUnitLock( res );
		}else if( null != STraining._this ) {
			STraining._this.ResUnitLock( res );
		}else if( null != SRaidMissionChatting._this ) {
			SRaidMissionChatting._this.ResUnitLock( res );
		}
	}
	
	/// <summary>
	/// Keeps the continue counters in line with the server: the inventory entry for item id 2 and
	/// the free continue count.
	/// </summary>
	public void		ResBattleContinue( short result, BattleContinueReq req, BattleContinueRes res ) {
		Debug.Log( "ResBattleContinue  " + result );

        STInventory item = SharedData.stInventoryList.GetByItemId( 2 );
		if( result != 0 ) {
			if( null != item ) {
				// On failure, if the server's counts are not exactly one below the local ones, the
				// local counts are replaced and the continue popup is shown again. For example,
				// with 3 items and 1 free locally, a server reply of 3 and 1 means nothing was
				// used, so the popup reopens with those values.
				if( item.iItemCount - 1 != res.ContinueItemCount || SharedData.iBattleFreeContinueCount - 1 != res.FreeContinueCount ) {
					item.iItemCount = res.ContinueItemCount;
					SharedData.iBattleFreeContinueCount = res.FreeContinueCount;
					// SBattle._this is used without a check in both branches, so this reply must
					// arrive during battle.
					SBattle._this.PopUp_Continue();
					Debug.Log( "SBattle._this.PopUp_Continue" );
				}
			}

			SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		// On success the server's counts replace the local ones before the game resumes.
		SharedData.iBattleFreeContinueCount = res.FreeContinueCount;
		if( null != item )
			item.iItemCount = res.ContinueItemCount;

		SBattle._this.OnGameContinue();
		Debug.Log( "SBattle._this.OnGameContinue" );
	}

	/// <summary>
	/// Fuel values are copied from the reply. The fuel tank inventory entry is then created,
	/// updated, or removed once its count reaches zero.
	/// </summary>
	public void		ResFuelTankUse(short result, FuelTankUseReq req, FuelTankUseRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		SharedData.stFuel.iMaxFuel = res.Fuel.MaxFuel;
		SharedData.stFuel.iRestFuel = res.Fuel.RestFuel;
		SharedData.stFuel.dtNextCharge = res.Fuel.FuelDate;

		STInventory existItem = SharedData.stInventoryList.tableInven.Find( res.RemainFuelTank.InventorySn );
		if( null == existItem ) {
			// A new entry takes its category from ItemManager, which has to know the item id for
			// this lookup to succeed.
			int itemCategory = (int)Singleton<ItemManager>.instance.Get( res.RemainFuelTank.ItemId ).itemCategory;
			SharedData.stInventoryList.tableInven.Add( res.RemainFuelTank.InventorySn, new STInventory( res.RemainFuelTank, itemCategory ) );
		}
		else {
			existItem.iItemCount = res.RemainFuelTank.ItemCount;
			if( existItem.iItemCount == 0 ) {
				SharedData.stInventoryList.tableInven.Remove( res.RemainFuelTank.InventorySn, existItem );
			}
		}

		if( null != PopupFuel._this )
			PopupFuel._this.ResFuelTankUse( result, res );
	}
	
	/// <summary>
	/// Mission failures reach only the battle scene; unlike the raid variant, -2213 goes through
	/// SetLog here.
	/// </summary>
	public void		ResUpdateMissionFailed( short result, UpdateMissionFailedReq req, UpdateMissionFailedRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattle._this )
			SBattle._this.ResUpdateMissionFailed( res );
	}

	public void		ResUpdateRaidMissionFailed( short result, UpdateRaidMissionFailedReq req, UpdateRaidMissionFailedRes res ) {
		if( result != 0 ) { if( result != -2213 ) SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattle._this )
			SBattle._this.ResUpdateRaidMissionFailed( res );
	}

	/// <summary>
	/// With no quest screen open, the spinner is hidden here instead, for both the list and reward
	/// replies.
	/// </summary>
	public void		ResQuestList( short result, QuestListReq req, QuestListRes res ) {
		if( result != 0 ) {
			SetLog( MethodBase.GetCurrentMethod().Name, result );
			return;
		}

		if( null != SQuest._this ) {
			SQuest._this.ResQuestList( res );
		} else {
			Loading.HideSpin( false );
		}
	}
	
	public void		ResQuestReward( short result, QuestRewardReq req, QuestRewardRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SQuest._this ) {
			SQuest._this.ResQuestReward( res );
		} else {
			Loading.HideSpin( false );
		}
	}

    /// <summary>
    /// The spinner is hidden after forwarding, whichever screen, if any, received the reply.
    /// </summary>
    public void ResUpdateUnitImage(short result, UpdateUnitImageReq req, UpdateUnitImageRes res) {
		Debug.LogGreen( "ResUpdateUnitImage" );
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitDetail._this ) {
            SUnitDetail._this.ResUpdateUnitImage(res);
		}else if( null != AdjutantList._this ) {
			AdjutantList._this.ResUpdateUnitImage( res );
		}else if( null != SUnitManage._this ) {
			SUnitManage._this.ResUpdateUnitImage( res );
		}else if( null != SRaidMissionChatting._this ) {
			SRaidMissionChatting._this.ResUpdateUnitImage( res );
		}
		Loading.HideSpin( false );
    }
	
	/// <summary>
	/// Battle friend lists reach only the sortie screen.
	/// </summary>
	public void		ResGetBattleFriendList( short result, GetBattleFriendListReq req, GetBattleFriendListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SSortie._this )
			SSortie._this.ResGetBattleFriendList( res );
	}

	/// <summary>
	/// SQuest._this has no check here or in ResAchievementReward, so the quest scene must be open;
	/// the spinner is hidden after it handles the reply.
	/// </summary>
	public void		ResAchievementList( short result, AchievementListReq req, AchievementListRes res ) {
		if( result != 0 ) {
			SetLog( MethodBase.GetCurrentMethod().Name, result );
			return; }
		SQuest._this.ResAchievementList( res );
		Loading.HideSpin(false);
	}

	public void		ResAchievementReward( short result, AchievementRewardReq req, AchievementRewardRes res ) {
		if ( result != 0 )
		{
			SetLog( MethodBase.GetCurrentMethod().Name, result );
			return;
		}
		SQuest._this.ResAchievementReward( res );
		Loading.HideSpin(false);
	}
	
	/// <summary>
	/// Gallery lists reach only the gallery screen.
	/// </summary>
	public void		ResGetGalleryList( short result, GetGalleryListReq req, GetGalleryListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SGallery._this )
			SGallery._this.ResGetGalleryList( res );
	}
	
	/// <summary>
	/// Both the sortie screen and the item screen receive the unlock if both are alive.
	/// </summary>
	public void		ResItemSlotUnlock( short result, ItemSlotUnlockReq req, ItemSlotUnlockRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		Debug.LogCyan( res.CurrentPaidTamahagane + "    " + res.CurrentFreeTamahagane + "    " + res.SlotNumber );

		if( null != SSortie._this )
			SSortie._this.ResItemSlotUnlock( res );

		if( null != SItem._this )
			SItem._this.ResItemSlotUnlock( res );
	}
	
	/// <summary>
	/// Without a sortie screen, the mission teams become forced teams with team type 3 and all
	/// three member levels set to 1, stored in astForcedTeam for ResStartStoryMission. A start
	/// record at difficulty 1 for the current episode is also created.
	/// </summary>
	public void		ResGetMissionTeams( short result, GetMissionTeamsReq req, GetMissionTeamsRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SSortie._this ) {
			SSortie._this.ResGetMissionTeams( res );
		} else {
			int count = res.MissionTeam.Count;
			this.astForcedTeam = new STForcedTeamData[count];
			for( int i = 0; i < count; i++ ) {
				this.astForcedTeam[i] = new STForcedTeamData( res.MissionTeam[i] );
				this.astForcedTeam[i].iTeamType = 3;
				this.astForcedTeam[i].iCommanderLevel = 1;
				this.astForcedTeam[i].iAttackerLevel = 1;
				this.astForcedTeam[i].iDriverLevel = 1;
			}

			SSortie._stStart = new STGameStart();
			SharedData.iDifficultyCurrentmission = 1;
			SSortie._stStart.iDifficult = 1;
			SSortie._stStart.iEpisodeId = SharedData.iEpisodeId;
		}
	}

	/// <summary>
	/// Stores the server clock as ticks in SharedData.lServerTimeTick, the same field the login
	/// bonus reply writes.
	/// </summary>
	public void		ResServerTime(short result, ServerTimeReq req, ServerTimeRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		Debug.LogCyan( "ResServerTime  " + res.CurrentTime.Ticks );
		SharedData.lServerTimeTick = res.CurrentTime.Ticks;
	}

	/// <summary>
	/// Item use on a unit reaches only the unit item screen.
	/// </summary>
	public void		ResUseItemUnit2(short result, UseItemUnit2Req req, UseItemUnit2Res res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SUnitUseItem._this )
			SUnitUseItem._this.ResUseItemUnit2( res );
	}
	
	public void		ResUpdatePartner(short result, UpdatePartnerReq req, UpdatePartnerRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	/// <summary>
	/// Same -2213 rule as ResUpdateStoryMission.
	/// </summary>
	public void		ResUpdateEventMission2( short result, UpdateEventMission2Req req, UpdateEventMission2Res res ) {
		if( result != 0 ) { if( result != -2213 ) SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattle._this )
			SBattle._this.ResUpdateEventMission2( res );
	}

	/// <summary>
	/// Raid mission lists go to the mission screen, else the notice popup's scene mover.
	/// </summary>
	public void		ResGetRaidMissions( short result, GetRaidMissionsReq req, GetRaidMissionsRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SMission._this )
			SMission._this.ResGetRaidMission( res );
		else if( null != PopupNotice._this )
			PopupNotice._this._moveScene.ResGetRaidMissions( res );
	}

	public void		ResGatyaSetting2(short result, GetGatyaSetting2Req req, GetGatyaSetting2Res res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}
	
	/// <summary>
	/// Paid recruit results and unlocks go only to the recruit screen.
	/// </summary>
	public void		ResUnitRecruitPaid2(short result, UnitRecruitPaid2Req req, UnitRecruitPaid2Res res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SUnitRecruit._this )
			SUnitRecruit._this.ResUnitRecruitPaid2( res );
	}

	public void		ResUnitRecruitPaidUnlock(short result, UnitRecruitPaidUnlockReq req, UnitRecruitPaidUnlockRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SUnitRecruit._this )
			SUnitRecruit._this.ResUnitRecruitPaidUnlock( res );
	}

	public void		ResUnicRecruitPaidUnlock(short result, UnitRecruitPaidUnlockReq req, UnitRecruitPaidUnlockRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	/// <summary>
	/// Raid starts set the battle bag before forwarding, like the story and event starts.
	/// </summary>
	public void		ResStartRaidMission( short result, StartRaidMissionReq req, StartRaidMissionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
        // 아이템 사용의 경우 결투장에 진입할때 미션당 사용 가능한 아이템의 카운트를 설정해준다.
        if (Singleton<ItemManager>.instance != null)
        {
            Singleton<ItemManager>.instance.SetBattleBagSlotInfo(res.Item);
        }
        if ( null != SSortie._this )
			SSortie._this.ResStartRaidMission( res );
	}
	
	/// <summary>
	/// Gacha settings go to the recruit screen; this is the handler the dispatch switch calls for
	/// GetGatyaSetting2.
	/// </summary>
	public void		ResGetGatyaSetting2( short result, GetGatyaSetting2Req req, GetGatyaSetting2Res res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SUnitRecruit._this )
			SUnitRecruit._this.ResGetGatyaSetting2( res );
	}

	/// <summary>
	/// Raid ghost lists reach only the sortie screen.
	/// </summary>
	public void		ResGetRaidGhosts(short result, GetRaidGhostsReq req, GetRaidGhostsRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SSortie._this )
			SSortie._this.ResGetRaidGhosts( res );
	}
	
	/// <summary>
	/// A successful raid ghost upload is reported to the BattleNetManager singleton, not to a
	/// scene.
	/// </summary>
	public void		ResUpdateRaidGhost(short result, UpdateRaidGhostReq req, UpdateRaidGhostRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
        Singleton<BattleNetManager>.instance.ResUpdateRaidGhost();
	}

	/// <summary>
	/// Raid mission results reach only the battle scene; here -2213 does go through SetLog.
	/// </summary>
	public void		ResUpdateRaidMission(short result, UpdateRaidMissionReq req, UpdateRaidMissionRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattle._this )
			SBattle._this.ResUpdateRaidMission( res );
	}

	/// <summary>
	/// Tutorial state reaches only the title scene.
	/// </summary>
	public void		ResGetTutorial(short result, GetTutorialReq req, GetTutorialRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if(null != STitle._this)
			STitle._this.ResGetTutorial( res );
	}
	
	/// <summary>
	/// Tutorial battle and UI updates only log and report errors.
	/// </summary>
	public void		ResUpdateTutorialBattle(short result, UpdateTutorialBattleReq req, UpdateTutorialBattleRes res) {
		Debug.LogMagenta( "ResUpdateTutorialBattle" );
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}
	
	public void		ResUpdateTutorialUi(short result, UpdateTutorialUiReq req, UpdateTutorialUiRes res) {
		Debug.LogMagenta( "ResUpdateTutorialUi" );
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	/// <summary>
	/// A notice serial of 0 is not passed on, so an empty live notice leaves LiveNotice unchanged.
	/// </summary>
	public void		ResLiveNotice( short result, LiveNoticeReq req, LiveNoticeRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		Debug.LogCyan( "ResLiveNotice " + res.NoticeSn + "  " + res.NoticeText + "  " + res.NoticeType );
		if(null != LiveNotice._this && 0 != res.NoticeSn)
			LiveNotice._this.SetData( res );
	}
	
	/// <summary>
	/// The birth date and total-charged bonus replies reach only the shop.
	/// </summary>
	public void		ResBillingBirth(short result, BillingBirthReq req, BillingBirthRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SShop._this )
			SShop._this.ResBillingBirth( res );
	}
	
	public void		ResTotalChargedBonus(short result, TotalChargedBonusReq req, TotalChargedBonusRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SShop._this )
			SShop._this.ResTotalChargedBonus( res );
	}

	/// <summary>
	/// Event buffs go to the event buff list first, then to the player event buff panel.
	/// </summary>
	public void		ResEventBuffSkill(short result, EventBuffSkillReq req, EventBuffSkillRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != EventBuffList._this )
			EventBuffList._this.ResEventBuffSkill( res );
		else if( null != PlayerEventBuf._this )
			PlayerEventBuf._this.ResEventBuffSkill( res );
	}

	/// <summary>
	/// Same -2213 rule as ResUpdateStoryMission.
	/// </summary>
	public void		ResUpdateDailyMission( short result, UpdateDailyMissionReq req, UpdateDailyMissionRes res ) {
		if( result != 0 ) { if( result != -2213 ) SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattle._this )
			SBattle._this.ResUpdateDailyMission( res );
	}

	/// <summary>
	/// Shop buy counts reach only the base scene.
	/// </summary>
	public void		ResCheckShopBuyCount( short result, CheckShopBuyCountReq req, CheckShopBuyCountRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBase._this )
			SBase._this.ResCheckShopBuyCount( res );
	}
	
	/// <summary>
	/// Raid invite lists reach only the raid cooperation list.
	/// </summary>
	public void		ResRaidInviteList( short result, RaidInviteListReq req, RaidInviteListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != RaidCooperationList._this )
			RaidCooperationList._this.ResRaidInviteList( res );
	}

	/// <summary>
	/// Raid personal info and raid rewards reach only the mission screen.
	/// </summary>
	public void		ResRaidMyInfo( short result, RaidMyInfoReq req, RaidMyInfoRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SMission._this )
			SMission._this.ResRaidMyInfo( res );
	}

	public void		ResRaidMissionReward( short result, RaidMissionRewardReq req, RaidMissionRewardRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SMission._this )
			SMission._this.ResRaidMissionReward( res );
	}

	/// <summary>
	/// Acted on only during battle; otherwise the reply is dropped.
	/// </summary>
	public void		ResRaidMissionNotice( short result, RaidMissionNoticeReq req, RaidMissionNoticeRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattle._this ) {
			BattleNetManager battleManager = Singleton<BattleNetManager>.instance;
			if( null != battleManager ) {
				// If a disconnect message had been shown, a reconnect announcement is played and
				// the flag cleared, so the reconnect is announced once.
				if( SBattle._this._bIsShowedDisconnectedRaidMissionLog ) {
					battleManager.SetRealTimeLogDelayTime();
					battleManager.PlayNetAnnounce( BattleNetManager.eNetAnnounceType.Connect_RealLog, string.Empty, string.Empty, 0 );
					SBattle._this._bIsShowedDisconnectedRaidMissionLog = false;
				}
			}

			Debug.LogRed( string.Format( "Res Raid Announce : {0}, Count {1} ", (res == null) ? 0 : res.LastNoticeSn, (res == null || res.RaidMissionNoticeList == null) ? 0 : res.RaidMissionNoticeList.Count ) );
			// The notice list is forwarded only when present, but the request flag and timer below
			// are reset either way, which clears the battle scene's pending-request state.
			if( null != res && null != res.RaidMissionNoticeList ) {
				SBattle._this.ResRaidMissionNoticeInfo( res );
			}
			SBattle._this._bIsSendReqRaidMissionLog = false;
			SBattle._this._fCurReqRaidMissionLog = 0.0f;
		}
	}

	/// <summary>
	/// The special codes apply only while the raid cooperation list is open: -3704 and -3705 go
	/// back a scene and then show the error; -2211 calls CooperationTime_Error and returns without
	/// the generic error.
	/// </summary>
	public void		ResRaidInvite( short result, RaidInviteReq req, RaidInviteRes res ) {
		if( result != 0 ) {
			if( null != RaidCooperationList._this ) {
				if( result == -3704
						|| result == -3705 ) {
					App.sceneManager.BackScene();
				}else if( result == -2211 ) {
					RaidCooperationList._this.CooperationTime_Error();

					return;
				}
			}

			SetLog( MethodBase.GetCurrentMethod().Name, result );
			return;
		}

		if( null != RaidCooperationList._this )
			RaidCooperationList._this.ResRaidInvite( res );
	}
	
	/// <summary>
	/// Raid mission details reach only the raid mission screen.
	/// </summary>
	public void		ResGetRaidMissionInfo( short result, GetRaidMissionInfoReq req, GetRaidMissionInfoRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SRaidMission2._this )
			SRaidMission2._this.ResGetRaidMissionInfo( res ); 
	}

	/// <summary>
	/// Raid join lists go to the raid mission screen first, else the mission screen.
	/// </summary>
	public void		ResRaidJoinList( short result,RaidJoinListReq req, RaidJoinListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != SRaidMission2._this ) {
			SRaidMission2._this.ResRaidJoinList( res );
		}
		else if( null != SMission._this ) {
			SMission._this.ResRaidJoinList( res );
		}
	}
	
	/// <summary>
	/// Drama and error-string replies are ignored, including failures.
	/// </summary>
	public void		ResUpdateSawDrama(short result, UpdateSawDramaReq req, UpdateSawDramaRes res) {
	}
	
	public void		ResErrorString(short result, ErrorStringReq req, ErrorStringRes res) {
	}
	
	/// <summary>
	/// The friend weapon type reaches only the random friend team screen.
	/// </summary>
	public void		ResUpdateFriendWeaponType(short result, UpdateFriendWeaponTypeReq req, UpdateFriendWeaponTypeRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if(null != SRandomFriendTeam._this) {
			SRandomFriendTeam._this.ResUpdateFriendWeaponType( res );
		}
	}
	
	/// <summary>
	/// Party type changes go to mission settings first, else friend settings.
	/// </summary>
	public void		ResUpdatePartyType(short result, UpdatePartyTypeReq req, UpdatePartyTypeRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if(null != SMissionSetting._this) {
			SMissionSetting._this.ResUpdatePartyType( res );
		} else if(null != SFriendSetting._this) {
			SFriendSetting._this.ResUpdatePartyType( res );
		}
	}
	
	/// <summary>
	/// Event announcement replies, for both set and get, reach only the base scene.
	/// </summary>
	public void		ResSetLastEventAnnounce(short result, SetLastEventAnnounceReq req, SetLastEventAnnounceRes res) {
		Debug.LogGreen( "ResSetLastEventAnnounce " + result );
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBase._this )
			SBase._this.ResSetLastEventAnnounce( res );
	}
	
	public void		ResEventAnnounce(short result, EventAnnounceReq req, EventAnnounceRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBase._this )
			SBase._this.ResEventAnnounce( res );
	}
	
	/// <summary>
	/// Chat posts go to the raid chat popup first, else the raid chatting screen.
	/// </summary>
	public void		ResSetRaidChat(short result, SetRaidChatReq req, SetRaidChatRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != PopupRaidChatting._this ) {
			PopupRaidChatting._this.ResSetRaidChat( res );
		} else if( null != SRaidMissionChatting._this ) {
			SRaidMissionChatting._this.ResSetRaidChat( res );
		}
	}
	
	/// <summary>
	/// Chat lists go to the raid chatting screen first, else the sortie screen.
	/// </summary>
	public void		ResGetRaidChat(short result, GetRaidChatReq req, GetRaidChatRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SRaidMissionChatting._this )
			SRaidMissionChatting._this.ResGetRaidChat( res );
        else if (null != SSortie._this)
            SSortie._this.ResGetRaidChat(res);
	}
	
	/// <summary>
	/// Weekly ranks and adjutant notices reach only the notice popup.
	/// </summary>
	public void		ResRankWeekly(short result, RankWeeklyReq req, RankWeeklyRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( null != PopupNotice._this )
			PopupNotice._this.ResRankWeekly( res );
	}

	public void		ResAdjutantNotice( short result, AdjutantNoticeReq req, AdjutantNoticeRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( PopupNotice._this )
			PopupNotice._this.ResAdjutantNotice( res );
	}

	/// <summary>
	/// The gallery unit flag reaches only the unit detail screen.
	/// </summary>
	public void		ResGetGalleryUnitFlag( short result, GetGalleryUnitFlagReq req, GetGalleryUnitFlagRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( SUnitDetail._this )
			SUnitDetail._this.ResGetGalleryUnitFlag( res );
	}

	/// <summary>
	/// Tutorial sequence and tutorial flag updates only report errors.
	/// </summary>
	public void		ResUpdateTutorialSequence(short result, UpdateTutorialSequenceReq req, UpdateTutorialSequenceRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResUpdateTutorial(short result, UpdateTutorialReq req, UpdateTutorialRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	/// <summary>
	/// Base scene first, otherwise the shop, whose method is named ResRepeatBaseInfo.
	/// </summary>
	public void		ResGetRepeatBaseInfo(short result, GetRepeatBaseInfoReq req, GetRepeatBaseInfoRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBase._this )
			SBase._this.ResGetRepeatBaseInfo( res );
		else if( null != SShop._this )
			SShop._this.ResRepeatBaseInfo( res );
	}

	/// <summary>
	/// Event banners and special mission lists reach only the mission screen.
	/// </summary>
	public void		ResGetEventMissionBanner( short result, GetEventMissionBannerReq req, GetEventMissionBannerRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SMission._this )
			SMission._this.ResGetEventMissionBanner( res );
	}
	
	public void		ResGetSpecialMissions( short result, GetSpecialMissionsReq req, GetSpecialMissionsRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SMission._this )
			SMission._this.ResGetSpecialMission( res );
	}

	/// <summary>
	/// Unlike the other mission starts, here the bag slot info is set only when the sortie screen
	/// is open.
	/// </summary>
	public void ResStartSpecialMission(short result, StartSpecialMissionReq req, StartSpecialMissionRes res)
    {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

        if ( null != SSortie._this ) {
            // 아이템 사용의 경우 결투장에 진입할때 미션당 사용 가능한 아이템의 카운트를 설정해준다.
            if (Singleton<ItemManager>.instance != null)
            {
                Singleton<ItemManager>.instance.SetBattleBagSlotInfo(res.Item);
            }

			SSortie._this.ResStartSpecialMission( res );
        }
	}

	/// <summary>
	/// Same -2213 rule as ResUpdateStoryMission.
	/// </summary>
	public void		ResUpdateSpecialMission( short result, UpdateSpecialMissionReq req, UpdateSpecialMissionRes res ) {
		if( result != 0 ) { if( result != -2213 ) SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SBattle._this )
			SBattle._this.ResUpdateSpecialMission( res );
	}
	
	/// <summary>
	/// Perk lists go to both the perk setting and the succession screens when both are alive.
	/// </summary>
	public void		ResUnitPerkList( short result, UnitPerkListReq req, UnitPerkListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitPerkSetting._this )
			SUnitPerkSetting._this.ResUnitPerkList( res );

		if(null != SUnitSuccession._this)
			SUnitSuccession._this.ResUnitPerkList(res);
	}
	
	/// <summary>
	/// Perk updates and perk position updates reach only the perk setting screen.
	/// </summary>
	public void		ResUnitPerkUpdate( short result, UnitPerkUpdateReq req, UnitPerkUpdateRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitPerkSetting._this )
			SUnitPerkSetting._this.ResUnitPerkUpdate( res );
	}
	
	public void		ResUnitPerkPosUpdate( short result, UnitPerkPosUpdateReq req, UnitPerkPosUpdateRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SUnitPerkSetting._this )
			SUnitPerkSetting._this.ResUnitPerkPosUpdate( res );
	}
	
	/// <summary>
	/// Party names reach only the party comment popup.
	/// </summary>
	public void		ResUpdatePartyName(short result, UpdatePartyNameReq req, UpdatePartyNameRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if(null != PopupPartyComment._this) {
			PopupPartyComment._this.ResUpdatePartyName( res );
		}
	}
	
	/// <summary>
	/// Keep-in and keep-out replies for parts reach only the parts keep screen.
	/// </summary>
	public void		ResPartsKeepIn(short result, PartsKeepInReq req, PartsKeepInRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SPartsKeep._this )
			SPartsKeep._this.ResPartsKeepIn( res );
	}
	
	public void		ResPartsKeepOut(short result, PartsKeepOutReq req, PartsKeepOutRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SPartsKeep._this )
			SPartsKeep._this.ResPartsKeepOut( res );
	}
	
	public void		ResUnitKeepIn(short result, UnitKeepInReq req, UnitKeepInRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		// Forwarded only while the keep screen is open.
		if( SUnitKeep._this )
			SUnitKeep._this.ResUnitKeepIn( res );
	}
	
	/// <summary>
	/// Unit keep-out uses the same open-screen test as keep-in.
	/// </summary>
	public void		ResUnitKeepOut(short result, UnitKeepOutReq req, UnitKeepOutRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( SUnitKeep._this )
			SUnitKeep._this.ResUnitKeepOut( res );
	}

	/// <summary>
	/// Item use reaches only the player item panel.
	/// </summary>
	public void		ResUseItem(short result, UseItemReq req, UseItemRes res) {
		if( result != 0 ) {
			SetLog( MethodBase.GetCurrentMethod().Name, result );
			return;
		}

		if( PlayerItem._this )
			PlayerItem._this.ResUseItem( res );
	}
	
	/// <summary>
	/// Bonus gacha groups go to the shop, gacha lists to the second gacha tab, and level lists to
	/// the gacha list.
	/// </summary>
	public void		ResBonusGatyaGroupList(short result, BonusGatyaGroupListReq req, BonusGatyaGroupListRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != SShop._this )
			SShop._this.ResBonusGatyaGroupList( res );
	}
	
	public void		ResBonusGatyaList(short result, BonusGatyaListReq req, BonusGatyaListRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != ShopGatyaTab2._this )
			ShopGatyaTab2._this.ResBonusGatyaList( res );
	}

	public void		ResBonusGatyaLevelList(short result, BonusGatyaLevelListReq req, BonusGatyaLevelListRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }

		if( null != ShopGatyaList._this )
			ShopGatyaList._this.ResBonusGatyaLevelList( res );
	}
	
	/// <summary>
	/// Generic mission update replies only report errors.
	/// </summary>
	public void		ResUpdateMission(short result, UpdateMissionReq req, UpdateMissionRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}
	
	/// <summary>
	/// Fame gacha lists and pulls reach only the fame recruit screen.
	/// </summary>
	public void		ResFGatyaList(short result, FGatyaListReq req, FGatyaListRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( SUnitRecruitFame._this )
			SUnitRecruitFame._this.ResFGatyaList( res );
	}
	
	public void		ResFGatya(short result, FGatyaReq req, FGatyaRes res) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
		if( SUnitRecruitFame._this )
			SUnitRecruitFame._this.ResFGatya( res );
	}

	public void		ResLegionCreate( short result, LegionCreateReq req, LegionCreateRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionInfo( short result, LegionInfoReq req, LegionInfoRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionSearch( short result, LegionSearchReq req, LegionSearchRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionJoin( short result, LegionJoinReq req, LegionJoinRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionRefuse( short result, LegionRefuseReq req, LegionRefuseRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionReject( short result, LegionRejectReq req, LegionRejectRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionChat( short result, LegionChatReq req, LegionChatRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionMember( short result, LegionMemberReq req, LegionMemberRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionJoinList( short result, LegionJoinListReq req, LegionJoinListRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionBreak( short result, LegionBreakReq req, LegionBreakRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionPosition( short result, LegionPositionReq req, LegionPositionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionJoinCondition( short result, LegionJoinConditionReq req, LegionJoinConditionRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionName( short result, LegionNameReq req, LegionNameRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionIntro( short result, LegionIntroReq req, LegionIntroRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionMaterial( short result, LegionMaterialReq req, LegionMaterialRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	public void		ResLegionRanking( short result, LegionRankingReq req, LegionRankingRes res ) {
		if( result != 0 ) { SetLog( MethodBase.GetCurrentMethod().Name, result ); return; }
	}

	/// <summary>
	/// Turns a dotted version string into exactly four numbers: missing parts stay 0 and parts
	/// after the fourth are ignored, e.g. "1.2.3" gives [1,2,3,0]. ushort.Parse throws on a
	/// non-numeric part or on a value above 65535.
	/// </summary>
	private ushort[]	ParseVersion( string version ) {
		ushort[] versions = new ushort[4];
		string[] parts = version.Split( '.' );
		for( int i = 0; i < 4; i++ ) {
			if( i >= parts.Length )
				break;
			versions[i] = ushort.Parse( parts[i] );
		}
		return versions;
	}

	/// <summary>
	/// The client callbacks show nothing themselves; each one queues an STError on client._listFail
	/// for DispatchError to hand out later.
	/// </summary>
	public void		OnRetry( int retryCount ) {
		string msg = string.Format( "OnRetry : {0}", retryCount );
		client._listFail.Add( new Obsanor.STError( Obsanor.E_ERROR_TYPE.RETRY, msg, default(ProtocolID) ) );
	}

	public void		OnTimeOut() {
		Debug.Log( "OnTimeOut" );
		client._listFail.Add( new Obsanor.STError( Obsanor.E_ERROR_TYPE.TIME_OUT, string.Empty, default(ProtocolID) ) );
	}

	public void		OnRetryFailed() {
		Debug.Log( "OnRetryFailed" );
		client._listFail.Add( new Obsanor.STError( Obsanor.E_ERROR_TYPE.RETRYFAILED, string.Empty, default(ProtocolID) ) );
	}

	public void		OnError( short error, ProtocolID eProtocolID ) {
		// The message text combines the error code and the protocol through
		// ServerResult.GetMessage.
		string msg = ServerResult.GetMessage( error, eProtocolID );
		client._listFail.Add( new Obsanor.STError( Obsanor.E_ERROR_TYPE.ERROR, msg, default(ProtocolID) ) );
	}

	/// <summary>
	/// Removes and returns the oldest queued failure, first in first out, or returns null when none
	/// is waiting; each call takes at most one entry.
	/// </summary>
	public Obsanor.STError	DispatchError() {
		if( client._listFail.Count > 0 ) {
			Obsanor.STError err = client._listFail[0];
			client._listFail.RemoveAt(0);
			return err;
		}
		return null;
	}

	// proto
	public void ReqHandShake( string strVersion ) {
        ushort[] Version = ParseVersion( strVersion );
		HandShakeReq up = new HandShakeReq { Version = Version };
		up.AppVersion = App.gameConfig.GetString("game_version");
		client.Request( up );
	}

	/// <summary>
	/// This overload fills OS, market and device id from the app; AppVersion, PatchVersion and
	/// ChangeSuid are not set here.
	/// </summary>
	public void ReqAuth( UserType eUserType, string strUserId, string strUserToken ) {
		AuthReq up = new AuthReq();
		up.UserType = (int)eUserType;
		up.UserId = strUserId;
		up.UserToken = strUserToken;
		up.Os = App.DeviceOS;
		up.Market = App.Market;
		up.DeviceInfo = SystemInfo.deviceUniqueIdentifier;
        client.Request( up );
    }
	
	/// <summary>
	/// Sends a GCM registration only when the stored device token is neither null nor empty.
	/// </summary>
	public void ReqPushRegister() {
		if( null == SharedData.authData.DeviceToken )
			return;
		if( SharedData.authData.DeviceToken.Length == 0 )
			return;

		_this.ReqGcmRegister( SharedData.authData.DeviceToken );
	}

	public void ReqPushUnregister() {
	}

	IEnumerator CoWaitingDeviceID() {
		yield break;
	}

	public void ReqBillingGoods() {
	}

	/// <summary>
	/// The price is truncated to a whole number by the int cast, so 4.99 is sent as 4; the reply
	/// drives ResBillingCheck.
	/// </summary>
	public void ReqBillingCheck( string strItemNo, float fPrice ) {
		BillingCheckReq up = new BillingCheckReq();
		up.ItemNo = strItemNo;
		up.Amount = (int)fPrice;
		client.Request( up );
	}

	/// <summary>
	/// The arguments pass straight through; the reply drives ResBillingCharge, which consumes the
	/// product locally.
	/// </summary>
	public void ReqBillingCharge( string strItemNo, string strOrderNum, string strAcptNo, string strAcptEncrypt ) {
		BillingChargeReq up = new BillingChargeReq();
		up.ItemNo = strItemNo;
		up.OrderNum = strOrderNum;
		up.AcptNo = strAcptNo;
		up.AcptEncrypt = strAcptEncrypt;
		client.Request( up );
	}

    /// <summary>
    /// Overload without the AppVersion field; only the raw version numbers are sent.
    /// </summary>
    public void ReqHandShake(ushort[] Version)
    {
        HandShakeReq up = new HandShakeReq();
        up.Version = Version;
        client.Request(up);
    }

    /// <summary>
    /// Full auth overload: every field comes from the caller, except DeviceInfo, which is always
    /// the device's unique identifier.
    /// </summary>
    public void ReqAuth(int UserType, string UserId, string UserToken, DeviceOS Os, Market Market, string AppVersion,
        string PatchVersion, long ChangeSuid)
    {
        AuthReq up = new AuthReq();
        up.UserType = UserType;
        up.UserId = UserId;
        up.UserToken = UserToken;
        up.Os = Os;
        up.Market = Market;
        up.AppVersion = AppVersion;
        up.PatchVersion = PatchVersion;
        up.ChangeSuid = ChangeSuid;
        up.DeviceInfo = SystemInfo.deviceUniqueIdentifier;
        client.Request(up);
    }

    public void ReqErrorString(int ErrorCode, string ErrorString)
    {
        ErrorStringReq up = new ErrorStringReq();
        up.ErrorCode = ErrorCode;
        up.ErrorString = ErrorString;
        client.Request(up);
    }

    /// <summary>
    /// Both registration requests attach the nation code from the app's language setting;
    /// unregister sends only the id.
    /// </summary>
    public void ReqGcmRegister(string RegistrationID)
    {
        GcmRegisterReq up = new GcmRegisterReq();
        up.RegistrationID = RegistrationID;
        up.nationCode = App.language.getNationCode();
        client.Request(up);
    }

    public void ReqGcmUnregister(string RegistrationID)
    {
        GcmUnregisterReq up = new GcmUnregisterReq();
        up.RegistrationID = RegistrationID;
        client.Request(up);
    }

    public void ReqApnsRegister(string DeviceToken)
    {
        ApnsRegisterReq up = new ApnsRegisterReq();
        up.DeviceToken = DeviceToken;
        up.nationCode = App.language.getNationCode();	
        client.Request(up);
    }

    /// <summary>
    /// Patch list replies reach the patch downloader through ResGetPatchList.
    /// </summary>
    public void ReqGetPatchList(byte Os, byte RevType, string Lang, int Rev)
    {
        GetPatchListReq up = new GetPatchListReq();
        up.Os = Os;
        up.RevType = RevType;
        up.Lang = Lang;
        up.Rev = Rev;
        client.Request(up);
    }

    /// <summary>
    /// Sends the birth date as given; the reply reaches the shop through ResBillingBirth.
    /// </summary>
    public void ReqBillingBirth(DateTime Birthday)
    {
        BillingBirthReq up = new BillingBirthReq();
        up.Birthday = Birthday;
        client.Request( up );
    }

	public void ReqTotalChargedBonus() {
		TotalChargedBonusReq up = new TotalChargedBonusReq();
		client.Request( up );
    }

    /// <summary>
    /// Carries no fields; the reply fills SharedData through ResStartGame.
    /// </summary>
    public void ReqStartGame()
    {
        StartGameReq up = new StartGameReq();
        client.Request(up);
    }

    public void ReqChangePlayerName(string Name)
    {
        ChangePlayerNameReq up = new ChangePlayerNameReq();
        up.Name = Name;
        client.Request(up);
    }


    public void ReqPersonality(Personality Personality)
    {
        PersonalityReq up = new PersonalityReq();
        up.Personality = Personality;
        client.Request(up);
    }

    /// <summary>
    /// Prepared team, team list and team skill changes are each confirmed through their own Res*
    /// handler to the organize screens.
    /// </summary>
    public void ReqUpdateTeamPrepared(long PartySn, byte TeamStateNo, int PreparedId)
    {
        UpdateTeamPreparedReq up = new UpdateTeamPreparedReq();
        up.PartySn = PartySn;
        up.TeamStateNo = TeamStateNo;
        up.PreparedId = PreparedId;
        client.Request(up);
    }

    public void ReqUpdateTeamList(List<TeamData> Teams, long PartySn, byte PartyType)
    {
        UpdateTeamListReq up = new UpdateTeamListReq();
        up.Teams = Teams;
        up.PartySn = PartySn;
        up.PartyType = PartyType;
        client.Request(up);
    }

    public void ReqUpdateTeamSkill(long TeamSn, TeamSkill[] TeamSkills)
    {
        UpdateTeamSkillReq up = new UpdateTeamSkillReq();
        up.TeamSn = TeamSn;
        up.TeamSkills = TeamSkills;
        client.Request(up);
    }

    /// <summary>
    /// The reply is merged into the local unit, parts and team data by ResGetTeam.
    /// </summary>
    public void ReqGetTeam(List<long> TeamSnList)
    {
        GetTeamReq up = new GetTeamReq();
        up.TeamSnList = TeamSnList;
        client.Request(up);
    }

    /// <summary>
    /// Party type changes are confirmed to mission or friend settings through ResUpdatePartyType.
    /// </summary>
    public void ReqUpdatePartyType(byte PartyType, long beforePartySn, long PartySn, long friendTeamSn)
    {
        UpdatePartyTypeReq up = new UpdatePartyTypeReq();
        up.PartyType = PartyType;
        up.beforePartySn = beforePartySn;
        up.PartySn = PartySn;
        up.friendTeamSn = friendTeamSn;
        client.Request(up);
    }

    public void ReqUpdateFriendWeaponType(int FriendWeaponType)
    {
        UpdateFriendWeaponTypeReq up = new UpdateFriendWeaponTypeReq();
        up.FriendWeaponType = FriendWeaponType;
        client.Request(up);
    }

    public void ReqUpdatePartyName(long PartySn, string PartyName)
    {
        UpdatePartyNameReq up = new UpdatePartyNameReq();
        up.PartySn = PartySn;
        up.PartyName = PartyName;
        client.Request(up);
    }

    /// <summary>
    /// Unit evolution, level raise, break, lock and succession requests pass their serials through
    /// unchanged; each reply reaches the matching unit screen.
    /// </summary>
    public void ReqUnitEvolution(long BaseUnitSn, List<long> MaterialUnitSn)
    {
        UnitEvolutionReq up = new UnitEvolutionReq();
        up.BaseUnitSn = BaseUnitSn;
        up.MaterialUnitSn = MaterialUnitSn;
        client.Request(up);
    }

    public void ReqUnitLevelRaise(long UnitSn, byte MaterialCategory)
    {
        UnitLevelRaiseReq up = new UnitLevelRaiseReq();
        up.UnitSn = UnitSn;
        up.MaterialCategory = MaterialCategory;
        client.Request(up);
    }

    public void ReqUnitBreak(List<long> UnitSns)
    {
        UnitBreakReq up = new UnitBreakReq();
        up.UnitSns = UnitSns;
        client.Request(up);
    }

    public void ReqUnitLock(long UnitSn, bool Lock)
    {
        UnitLockReq up = new UnitLockReq();
        up.UnitSn = UnitSn;
        up.Lock = Lock;
        client.Request(up);
    }

    public void ReqUnitSuccession(UnitSuccessionData BaseUnit, UnitSuccessionData MaterialUnit, int UseItemId)
    {
        UnitSuccessionReq up = new UnitSuccessionReq();
        up.BaseUnit = BaseUnit;
        up.MaterialUnit = MaterialUnit;
        up.UseItemId = UseItemId;
        client.Request(up);
    }

    /// <summary>
    /// This paid recruit request has an empty reply handler; the second version below is forwarded
    /// to the recruit screen.
    /// </summary>
    public void ReqUnitRecruitPaid(int GatyaId)
    {
        UnitRecruitPaidReq up = new UnitRecruitPaidReq();
        up.GatyaId = GatyaId;
        client.Request(up);
    }

    public void ReqUpdateUnitImage(long UnitSn, short ImageId)
    {
        UpdateUnitImageReq up = new UpdateUnitImageReq();
        up.UnitSn = UnitSn;
        up.ImageId = ImageId;
        client.Request(up);
    }

    /// <summary>
    /// Partner updates only report errors on reply; local partner data is not changed here.
    /// </summary>
    public void ReqUpdatePartner(long UnitSn, bool flag)
    {
        UpdatePartnerReq up = new UpdatePartnerReq();
        up.UnitSn = UnitSn;
        up.flag = flag;
        client.Request(up);
    }

    public void ReqUnitRecruitPaidUnlock(int GatyaId)
    {
        UnitRecruitPaidUnlockReq up = new UnitRecruitPaidUnlockReq();
        up.GatyaId = GatyaId;
        client.Request(up);
    }

    /// <summary>
    /// The reply reaches the battle result screen, even when the code is -2800.
    /// </summary>
    public void ReqGetUnit(long UnitSn)
    {
        GetUnitReq up = new GetUnitReq();
        up.UnitSn = UnitSn;
        client.Request(up);
    }

    /// <summary>
    /// Perk changes and perk lists are keyed by unit serial; their replies reach the perk setting
    /// screen.
    /// </summary>
    public void ReqUnitPerkUpdate(long UnitSn, List<int> PerkIdList)
    {
        UnitPerkUpdateReq up = new UnitPerkUpdateReq();
        up.UnitSn = UnitSn;
        up.PerkIdList = PerkIdList;
        client.Request(up);
    }

    public void ReqUnitPerkList(long UnitSn)
    {
        UnitPerkListReq up = new UnitPerkListReq();
        up.UnitSn = UnitSn;
        client.Request(up);
    }

    public void ReqUnitPerkPosUpdate(long UnitSn, List<UnitPerkData> PerkIdList)
    {
        UnitPerkPosUpdateReq up = new UnitPerkPosUpdateReq();
        up.UnitSn = UnitSn;
        up.PerkIdList = PerkIdList;
        client.Request(up);
    }

    /// <summary>
    /// Moves units into or out of the keep storage; the keep screen receives the reply.
    /// </summary>
    public void ReqUnitKeepIn(List<long> UnitSnList)
    {
        UnitKeepInReq up = new UnitKeepInReq();
        up.UnitSnList = UnitSnList;
        client.Request(up);
    }

    public void ReqUnitKeepOut(List<long> UnitSnList)
    {
        UnitKeepOutReq up = new UnitKeepOutReq();
        up.UnitSnList = UnitSnList;
        client.Request(up);
    }

    /// <summary>
    /// Parts lock, destruction, develop, upgrade and colour requests pass their arguments through
    /// unchanged.
    /// </summary>
    public void ReqPartsLock(long PartsSn, bool Lock)
    {
        PartsLockReq up = new PartsLockReq();
        up.PartsSn = PartsSn;
        up.Lock = Lock;
        client.Request(up);
    }

    public void ReqPartsDestruction(List<long> PartsSns)
    {
        PartsDestructionReq up = new PartsDestructionReq();
        up.PartsSns = PartsSns;
        client.Request(up);
    }

    public void ReqPartsDevelop(int BaseId, short Material, byte DevelopType, byte Count)
    {
        PartsDevelopReq up = new PartsDevelopReq();
        up.BaseId = BaseId;
        up.Material = Material;
        up.DevelopType = DevelopType;
        up.Count = Count;
        client.Request(up);
    }

    public void ReqPartsUpgrade(long BasePartsSn, long InventorySn)
    {
        PartsUpgradeReq up = new PartsUpgradeReq();
        up.BasePartsSn = BasePartsSn;
        up.InventorySn = InventorySn;
        client.Request(up);
    }

    public void ReqPartsColor(long BasePartsSn, long InventorySn)
    {
        PartsColorReq up = new PartsColorReq();
        up.BasePartsSn = BasePartsSn;
        up.InventorySn = InventorySn;
        client.Request(up);
    }

    /// <summary>
    /// Moves parts into or out of the keep storage; the parts keep screen receives the reply.
    /// </summary>
    public void ReqPartsKeepIn(List<long> PartsSnList)
    {
        PartsKeepInReq up = new PartsKeepInReq();
        up.PartsSnList = PartsSnList;
        client.Request(up);
    }

    public void ReqPartsKeepOut(List<long> PartsSnList)
    {
        PartsKeepOutReq up = new PartsKeepOutReq();
        up.PartsSnList = PartsSnList;
        client.Request(up);
    }

    /// <summary>
    /// Growth object requests are keyed by base id; replies reach the growth screen.
    /// </summary>
    public void ReqGetGrowthObject(int BaseId)
    {
        GetGrowthObjectReq up = new GetGrowthObjectReq();
        up.BaseId = BaseId;
        client.Request(up);
    }

    public void ReqGrowthObjectUpgrade(int BaseId, int FacilityId, int GoodsCount)
    {
        GrowthObjectUpgradeReq up = new GrowthObjectUpgradeReq();
        up.BaseId = BaseId;
        up.FacilityId = FacilityId;
        up.GoodsCount = GoodsCount;
        client.Request(up);
    }

    /// <summary>
    /// Quest and achievement requests; the quest scene must be open for the achievement replies.
    /// </summary>
    public void ReqQuestList()
    {
        QuestListReq up = new QuestListReq();
        client.Request(up);
    }

    public void ReqQuestReward(int QuestId)
    {
        QuestRewardReq up = new QuestRewardReq();
        up.QuestId = QuestId;
        client.Request(up);
    }

    public void ReqAchievementList(byte StateType)
    {
        AchievementListReq up = new AchievementListReq();
        up.StateType = StateType;
        client.Request(up);
    }

    public void ReqAchievementReward(int AchievementId)
    {
        AchievementRewardReq up = new AchievementRewardReq();
        up.AchievementId = AchievementId;
        client.Request(up);
    }

    /// <summary>
    /// Friend requests carry only serials, search terms and type bytes; their replies are routed by
    /// the handlers above.
    /// </summary>
    public void ReqFriendList()
    {
        FriendListReq up = new FriendListReq();
        client.Request(up);
    }

    public void ReqFriendInvitations()
    {
        FriendInvitationsReq up = new FriendInvitationsReq();
        client.Request(up);
    }

    /// <summary>
    /// The reply is handled by ResFriendRequest, where -1302 counts as a result for the screen
    /// rather than an error.
    /// </summary>
    public void ReqFriendRequest(long ToSuid)
    {
        FriendRequestReq up = new FriendRequestReq();
        up.ToSuid = ToSuid;
        client.Request(up);
    }

    public void ReqFriendRequests()
    {
        FriendRequestsReq up = new FriendRequestsReq();
        client.Request(up);
    }

    public void ReqFriendAllow(long FriendSn)
    {
        FriendAllowReq up = new FriendAllowReq();
        up.FriendSn = FriendSn;
        client.Request(up);
    }

    public void ReqFriendReject(long FriendSn, sbyte RejectType)
    {
        FriendRejectReq up = new FriendRejectReq();
        up.FriendSn = FriendSn;
        up.RejectType = RejectType;
        client.Request(up);
    }

    public void ReqFriendRejectAll(sbyte RejectType)
    {
        FriendRejectAllReq up = new FriendRejectAllReq();
        up.RejectType = RejectType;
        client.Request(up);
    }

    public void ReqFriendDelete(long FriendSn)
    {
        FriendDeleteReq up = new FriendDeleteReq();
        up.FriendSn = FriendSn;
        client.Request(up);
    }

    public void ReqFriendSearch(string Name, byte SearchType)
    {
        FriendSearchReq up = new FriendSearchReq();
        up.Name = Name;
        up.SearchType = SearchType;
        client.Request(up);
    }

    public void ReqFriendRandom()
    {
        FriendRandomReq up = new FriendRandomReq();
        client.Request(up);
    }

    public void ReqFriendDetailData(long FriendSuid, byte PartyType)
    {
        FriendDetailDataReq up = new FriendDetailDataReq();
        up.FriendSuid = FriendSuid;
        up.PartyType = PartyType;
        client.Request(up);
    }

    public void ReqShopItemBuy(string ShopId, int Count, int BonusGatyaId, int DevelopLevel)
    {
        ShopItemBuyReq up = new ShopItemBuyReq();
        up.ShopId = ShopId;
        up.Count = Count;
		up.BonusGatyaId = BonusGatyaId;
		up.DevelopLevel = DevelopLevel;	// 발전소 레벨 구매 안와서 넣음
        client.Request(up);
    }

    /// <summary>
    /// Shop-side queries with no fields; each reply goes to the shop or base screens.
    /// </summary>
    public void ReqEventBuffSkill()
    {
        EventBuffSkillReq up = new EventBuffSkillReq();
        client.Request(up);
    }

    public void ReqCheckShopBuyCount()
    {
        CheckShopBuyCountReq up = new CheckShopBuyCountReq();
        client.Request(up);
    }

    public void ReqBonusGatyaGroupList()
    {
        BonusGatyaGroupListReq up = new BonusGatyaGroupListReq();
        client.Request(up);
    }

    public void ReqBonusGatyaList(int GroupID)
    {
        BonusGatyaListReq up = new BonusGatyaListReq();
        up.GroupID = GroupID;
        client.Request(up);
    }

    public void ReqBonusGatyaLevelList(int BonusGatyaId)
    {
        BonusGatyaLevelListReq up = new BonusGatyaLevelListReq();
        up.BonusGatyaId = BonusGatyaId;
        client.Request(up);
    }

    /// <summary>
    /// Sends an empty mission update; the reply only reports errors.
    /// </summary>
    public void ReqUpdateMission()
    {
        UpdateMissionReq up = new UpdateMissionReq();
        client.Request(up);
    }

    /// <summary>
    /// The mission result senders (story, special, daily and event mission 2) share one field set,
    /// with daily adding DailyId; the raid variants add the raid serials and per-target damage.
    /// </summary>
    public void ReqUpdateStoryMission(int EpisodeId, byte Difficulty, long EpisodeSn, List<long> DropSns, List<TeamData> Teams, List<int> BonusSns, List<BattleFriendDetailData> FriendTeams, int PlayTime, List<TeamResultData> EpisodeResult, byte PartyNo, List<GMEventBuffData> GMBuffList)
    {
        UpdateStoryMissionReq up = new UpdateStoryMissionReq();
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.EpisodeSn = EpisodeSn;
        up.DropSns = DropSns;
        up.Teams = Teams;
        up.BonusSns = BonusSns;
        up.FriendTeams = FriendTeams;
        up.PlayTime = PlayTime;
        up.EpisodeResult = EpisodeResult;
		up.PartyNo = PartyNo;
        up.GMBuffList = GMBuffList;
        client.Request(up);
    }

    public void ReqUpdateSpecialMission(int EpisodeId, byte Difficulty, long EpisodeSn, List<long> DropSns, List<TeamData> Teams, List<int> BonusSns, List<BattleFriendDetailData> FriendTeams, int PlayTime, List<TeamResultData> EpisodeResult, byte PartyNo, List<GMEventBuffData> GMBuffList)
    {
        UpdateSpecialMissionReq up = new UpdateSpecialMissionReq();
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.EpisodeSn = EpisodeSn;
        up.DropSns = DropSns;
        up.Teams = Teams;
        up.BonusSns = BonusSns;
        up.FriendTeams = FriendTeams;
        up.PlayTime = PlayTime;
        up.EpisodeResult = EpisodeResult;
		up.PartyNo = PartyNo;
        up.GMBuffList = GMBuffList;
        client.Request(up);
    }

	/// <summary>
	/// TargetDamage is passed as the caller's dictionary, keyed and valued by int.
	/// </summary>
	public void ReqUpdateRaidMission( int EpisodeId, byte Difficulty, long EpisodeSn, List<long> DropSns, List<TeamData> Teams, List<int> BonusSns, List<BattleFriendDetailData> FriendTeams, int PlayTime, List<TeamResultData> EpisodeResult, long RaidMissionSn, long RaidJoinSn, Dictionary<int, int> TargetDamage, byte PartyNo, List<GMEventBuffData> GMBuffList ) {
		UpdateRaidMissionReq up = new UpdateRaidMissionReq();
		up.EpisodeId = EpisodeId;
		up.Difficulty = Difficulty;
		up.EpisodeSn = EpisodeSn;
		up.DropSns = DropSns;
		up.Teams = Teams;
		up.BonusSns = BonusSns;
		up.FriendTeams = FriendTeams;
		up.PlayTime = PlayTime;
		up.EpisodeResult = EpisodeResult;
		up.RaidMissionSn = RaidMissionSn;
		up.RaidJoinSn = RaidJoinSn;
		up.TargetDamage = TargetDamage;
		up.PartyNo = PartyNo;
        up.GMBuffList = GMBuffList;
		client.Request( up );
	}

    /// <summary>
    /// The reply is handled by ResDropObject, which on its self-built path chains straight into
    /// ReqStartStoryMission.
    /// </summary>
    public void ReqDropObject(int EpisodeId, short Difficulty, List<TeamData> Teams, List<BattleFriendDetailData> FriendTeams)
    {
        DropObjectReq up = new DropObjectReq();
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.Teams = Teams;
        up.FriendTeams = FriendTeams;
        client.Request(up);
    }

    /// <summary>
    /// Failure reports carry the teams and a fail type; the reply reaches the battle scene.
    /// </summary>
    public void ReqUpdateMissionFailed(List<TeamData> Teams, MissionFailType FailType, int EpisodeId, byte Difficulty, long EpisodeSn, byte PartyNo, List<GMEventBuffData> GMBuffList)
    {
        UpdateMissionFailedReq up = new UpdateMissionFailedReq();
        up.Teams = Teams;
        up.FailType = FailType;
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.EpisodeSn = EpisodeSn;
		up.PartyNo = PartyNo;
        up.GMBuffList = GMBuffList;
        client.Request(up);
    }

    /// <summary>
    /// Uploads raw ghost bytes for a raid mission; success is reported to BattleNetManager.
    /// </summary>
    public void ReqUpdateRaidGhost(long RaidMissionSn, byte[] GhostData)
    {
        UpdateRaidGhostReq up = new UpdateRaidGhostReq();
        up.RaidMissionSn = RaidMissionSn;
        up.GhostData = GhostData;
        client.Request(up);
    }

    public void ReqUpdateDailyMission(byte DailyId, int EpisodeId, byte Difficulty, long EpisodeSn, List<long> DropSns, List<TeamData> Teams, List<int> BonusSns, List<BattleFriendDetailData> FriendTeams, int PlayTime, List<TeamResultData> EpisodeResult, byte PartyNo, List<GMEventBuffData> GMBuffList)
    {
        UpdateDailyMissionReq up = new UpdateDailyMissionReq();
        up.DailyId = DailyId;
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.EpisodeSn = EpisodeSn;
        up.DropSns = DropSns;
        up.Teams = Teams;
        up.BonusSns = BonusSns;
        up.FriendTeams = FriendTeams;
        up.PlayTime = PlayTime;
        up.EpisodeResult = EpisodeResult;
		up.PartyNo = PartyNo;
        up.GMBuffList = GMBuffList;
        client.Request( up );
    }

	/// <summary>
	/// The raid failure reply ignores -2213 in the same way as the other mission updates.
	/// </summary>
	public void ReqUpdateRaidMissionFailed( List<TeamData> Teams, MissionFailType FailType, int EpisodeId, byte Difficulty, long EpisodeSn, long RaidMissionSn, long RaidJoinSn, Dictionary<int,int> TargetDamage, byte PartyNo, List<GMEventBuffData> GMBuffList ) {
		UpdateRaidMissionFailedReq up = new UpdateRaidMissionFailedReq();
		up.Teams = Teams;
		up.FailType = FailType;
		up.EpisodeId = EpisodeId;
		up.Difficulty = Difficulty;
		up.EpisodeSn = EpisodeSn;
		up.RaidMissionSn = RaidMissionSn;
		up.RaidJoinSn = RaidJoinSn;
		up.TargetDamage = TargetDamage;
		up.PartyNo = PartyNo;
        up.GMBuffList = GMBuffList;
		client.Request( up );
	}

	// MISSION
    public void ReqGetStoryMissions()
    {
        GetStoryMissionsReq up = new GetStoryMissionsReq();
        client.Request(up);
    }

    public void ReqGetEventMissions(byte EpisodeType)
    {
        GetEventMissionsReq up = new GetEventMissionsReq();
        up.EpisodeType = EpisodeType;
        client.Request(up);
    }

    public void ReqGetSpecialMissions()
    {
        GetSpecialMissionsReq up = new GetSpecialMissionsReq();
        client.Request(up);
    }

	public void ReqGetDailyMissions() {
		GetDailyMissionsReq up = new GetDailyMissionsReq();
		client.Request( up );
	}


    /// <summary>
    /// The reply is handled by ResGetMissionTeams, which can fill astForcedTeam for the self-built
    /// battle path.
    /// </summary>
    public void ReqGetMissionTeams(int EpisodeId)
    {
        GetMissionTeamsReq up = new GetMissionTeamsReq();
        up.EpisodeId = EpisodeId;
        client.Request(up);
    }

    /// <summary>
    /// Unlock results reach only the mission screen.
    /// </summary>
    public void ReqDailyMissionUnlock(byte Genre, byte DailyId, int EpisodeId)
    {
        DailyMissionUnlockReq up = new DailyMissionUnlockReq();
        up.Genre = Genre;
        up.DailyId = DailyId;
        up.EpisodeId = EpisodeId;
        client.Request(up);
    }

	public void ReqGetEventMissionBanner() {
		GetEventMissionBannerReq up = new GetEventMissionBannerReq();
		client.Request( up );
	}
	
	// MATERIAL
    public void ReqMaterialFever(int EpisodeId, sbyte Difficulty, int GainMaterial, bool RareDropResult, List<TeamData> Teams, List<BattleFriendDetailData> FriendTeams)
    {
        MaterialFeverReq up = new MaterialFeverReq();
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.GainMaterial = GainMaterial;
        up.RareDropResult = RareDropResult;
        up.Teams = Teams;
        up.FriendTeams = FriendTeams;
        client.Request(up);
    }


	// ADJUTANT기타
    public void ReqChangeAdjutant(long AdjutantUnitSn)
    {
        ChangeAdjutantReq up = new ChangeAdjutantReq();
        up.AdjutantUnitSn = AdjutantUnitSn;
        client.Request(up);
    }


	// TITLE
    public void ReqTitleList()
    {
        TitleListReq up = new TitleListReq();
        client.Request(up);
    }

    public void ReqTitleChange(int TitleId)
    {
        TitleChangeReq up = new TitleChangeReq();
        up.TitleId = TitleId;
        client.Request(up);
    }


	// BATTLE
    public void ReqStartStoryMission(int EpisodeId, sbyte Difficulty, long FriendSuid, byte PartyNo)
    {
        StartStoryMissionReq up = new StartStoryMissionReq();
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.FriendSuid = FriendSuid;
        up.PartyNo = PartyNo;
        client.Request(up);
    }

    public void ReqStartEventMission(int EpisodeId, sbyte Difficulty, long FriendSuid, byte PartyNo)
    {
        StartEventMissionReq up = new StartEventMissionReq();
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.FriendSuid = FriendSuid;
        up.PartyNo = PartyNo;
        client.Request(up);
    }

    public void ReqStartSpecialMission(int EpisodeId, sbyte Difficulty, long FriendSuid, byte PartyNo)
    {
        StartSpecialMissionReq up = new StartSpecialMissionReq();
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.FriendSuid = FriendSuid;
        up.PartyNo = PartyNo;
        client.Request(up);
    }

    public void ReqStartRaidMission(long RaidMissionSn, int EpisodeId, byte Difficulty, long FriendSuid, byte PartyNo)
    {
        StartRaidMissionReq up = new StartRaidMissionReq();
        up.RaidMissionSn = RaidMissionSn;
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.FriendSuid = FriendSuid;
        up.PartyNo = PartyNo;
        client.Request(up);
    }

    /// <summary>
    /// The daily start also carries the daily id.
    /// </summary>
    public void ReqStartDailyMission(byte DailyId, int EpisodeId, sbyte Difficulty, long FriendSuid, byte PartyNo)
    {
        StartDailyMissionReq up = new StartDailyMissionReq();
        up.DailyId = DailyId;
        up.EpisodeId = EpisodeId;
        up.Difficulty = Difficulty;
        up.FriendSuid = FriendSuid;
        up.PartyNo = PartyNo;
        client.Request(up);
    }


	// BASE
    public void ReqBaseList()
    {
        BaseListReq up = new BaseListReq();
        client.Request(up);
    }

    public void ReqBaseUpdate(int CurrentBaseId)
    {
        BaseUpdateReq up = new BaseUpdateReq();
        up.CurrentBaseId = CurrentBaseId;
        client.Request(up);
    }

    /// <summary>
    /// CountryType follows the UI language: 1 for Korean, 2 for Japanese, 3 for English, and 1 for
    /// anything else.
    /// </summary>
    public void ReqNoticeList(long Hash)
    {
        NoticeListReq up = new NoticeListReq();
        up.Hash = Hash;
        if(App.language.Get() == Language.E_LANGUAGE.KOR) up.CountryType = 1;
		else if(App.language.Get() == Language.E_LANGUAGE.JPN) up.CountryType = 2;
		else if(App.language.Get() == Language.E_LANGUAGE.ENG) up.CountryType = 3;
		else up.CountryType = 1;
        client.Request(up);
    }

    /// <summary>
    /// Banner list replies are ignored by ResBannerList.
    /// </summary>
    public void ReqBannerList(long Hash)
    {
        BannerListReq up = new BannerListReq();
        up.Hash = Hash;
        client.Request(up);
    }

    /// <summary>
    /// Sent by ResAlive outside the title scene; a reply with serial 0 is not shown.
    /// </summary>
    public void ReqLiveNotice(int NoticeSn)
    {
        LiveNoticeReq up = new LiveNoticeReq();
        up.NoticeSn = NoticeSn;
        client.Request(up);
    }

    public void ReqNewNoticeCount()
    {
        NewNoticeCountReq up = new NewNoticeCountReq();
        client.Request(up);
    }

	/// <summary>
	/// The flag is sent as given; the reply reaches the base scene.
	/// </summary>
	public void ReqEventAnnounce( bool testFlag ) {
		EventAnnounceReq up = new EventAnnounceReq();
		up.testFlag = testFlag;
		client.Request(up);
	}
	
	public void ReqSetLastEventAnnounce( long AnnounceSn ) {
		SetLastEventAnnounceReq up = new SetLastEventAnnounceReq();
		up.AnnounceSn = AnnounceSn;
		client.Request(up);
	}

	public void ReqAdjutantNotice( byte NoticeTab ) {
		AdjutantNoticeReq up = new AdjutantNoticeReq();
		up.NoticeTab = NoticeTab;
		client.Request(up);
	}

	public void ReqRankWeekly() {
		RankWeeklyReq up = new RankWeeklyReq();
		client.Request( up );
	}


	// MAILBOX
    public void ReqMailBoxList( string CountryCode)
    {
        MailBoxListReq up = new MailBoxListReq();
        up.CountryCode = CountryCode;
        client.Request(up);
    }

    public void ReqMailBoxReceiveAll()
    {
        MailBoxReceiveAllReq up = new MailBoxReceiveAllReq();
        client.Request(up);
    }

    public void ReqMailBoxReceiveResource()
    {
        MailBoxReceiveResourceReq up = new MailBoxReceiveResourceReq();
        client.Request(up);
    }

    public void ReqMailBoxReceiveSelected(long MailBoxSn)
    {
        MailBoxReceiveSelectedReq up = new MailBoxReceiveSelectedReq();
        up.MailBoxSn = MailBoxSn;
        client.Request(up);
    }

    public void ReqMailBoxCount()
    {
        MailBoxCountReq up = new MailBoxCountReq();
        client.Request(up);
    }


	// TRAINING
    public void ReqTrainingGetUnits()
    {
        TrainingGetUnitsReq up = new TrainingGetUnitsReq();
        client.Request(up);
    }

    /// <summary>
    /// Training requests identify slots by byte numbers; replies reach the training screen.
    /// </summary>
    public void ReqTrainingUnlock(byte SlotNumber)
    {
        TrainingUnlockReq up = new TrainingUnlockReq();
        up.SlotNumber = SlotNumber;
        client.Request(up);
    }

    public void ReqTrainingAddUnit(List<TrainingUnit> TrainingUnits)
    {
        TrainingAddUnitReq up = new TrainingAddUnitReq();
        up.TrainingUnits = TrainingUnits;
        client.Request(up);
    }

    public void ReqTrainingRemoveUnit(List<byte> SlotNumber)
    {
        TrainingRemoveUnitReq up = new TrainingRemoveUnitReq();
        up.SlotNumber = SlotNumber;
        client.Request(up);
    }


	// ITEM
    public void ReqGetItemSlot(byte PartyNo)
    {
        GetItemSlotReq up = new GetItemSlotReq();
        up.PartyNo = PartyNo;
        client.Request(up);
    }

    public void ReqItemSlotUpdate(ItemSlotData ItemSlot, byte PartyNo)
    {
        ItemSlotUpdateReq up = new ItemSlotUpdateReq();
        up.ItemSlot = ItemSlot;
        up.PartyNo = PartyNo;
        client.Request(up);
    }

    public void ReqUseItemUnit(long UnitSn, long InventorySn, int ItemCount)
    {
        UseItemUnitReq up = new UseItemUnitReq();
        up.UnitSn = UnitSn;
        up.InventorySn = InventorySn;
        up.ItemCount = ItemCount;
        client.Request(up);
    }

    /// <summary>
    /// Battle item use only reports errors on reply.
    /// </summary>
    public void ReqUseItemBattle(int EpisodeId, long RaidMissionSn, byte Difficulty, List<BattleItem> UsedItemList, byte PartyNo)
    {
        UseItemBattleReq up = new UseItemBattleReq();
        up.EpisodeId = EpisodeId;
        up.RaidMissionSn = RaidMissionSn;
        up.Difficulty = Difficulty;
        up.UsedItemList = UsedItemList;
        up.PartyNo = PartyNo;
        client.Request(up);
    }

    public void ReqItemSlotUnlock(byte SlotNumber)
    {
        ItemSlotUnlockReq up = new ItemSlotUnlockReq();
        up.SlotNumber = SlotNumber;
        client.Request(up);
    }

    public void ReqPartySlotUnlock(byte SlotNumber)
    {
        PartySlotUnlockReq up = new PartySlotUnlockReq();
        up.SlotNumber = SlotNumber;
        client.Request(up);
    }

    /// <summary>
    /// The reply reaches the player item panel.
    /// </summary>
    public void ReqUseItem(long InventorySn)
    {
        UseItemReq up = new UseItemReq();
        up.InventorySn = InventorySn;
        client.Request(up);
    }

    public void ReqGetInventoryList()
    {
        GetInventoryListReq up = new GetInventoryListReq();
        client.Request(up);
    }

    /// <summary>
    /// Tutorial progress requests; their replies only report errors, except GetTutorial, which
    /// reaches the title scene.
    /// </summary>
    public void ReqUpdateTutorial(E_TutorialType TutorialType, int TutorialIndex, bool Flag)
    {
        UpdateTutorialReq up = new UpdateTutorialReq();
        up.TutorialType = TutorialType;
        up.TutorialIndex = TutorialIndex;
        up.Flag = Flag;
        client.Request(up);
    }

    public void ReqGetTutorial()
    {
        GetTutorialReq up = new GetTutorialReq();
        client.Request(up);
    }

    public void ReqUpdateTutorialSequence(int Sequence)
    {
        UpdateTutorialSequenceReq up = new UpdateTutorialSequenceReq();
        up.Sequence = Sequence;
        client.Request(up);
    }

    public void ReqUpdateTutorialUi(byte[] Ui)
    {
        UpdateTutorialUiReq up = new UpdateTutorialUiReq();
        up.Ui = Ui;
        client.Request(up);
    }

    public void ReqUpdateTutorialBattle(byte[] Battle)
    {
        UpdateTutorialBattleReq up = new UpdateTutorialBattleReq();
        up.Battle = Battle;
        client.Request(up);
    }

    /// <summary>
    /// Drama state is sent as raw bytes; its reply is ignored.
    /// </summary>
    public void ReqUpdateSawDrama(byte[] SawDrama)
    {
        UpdateSawDramaReq up = new UpdateSawDramaReq();
        up.SawDrama = SawDrama;
        client.Request(up);
    }

    /// <summary>
    /// The reply refreshes the server time and reaches the base scene; code -2017 hands the base
    /// scene null.
    /// </summary>
    public void ReqGetLoginBonus()
    {
        GetLoginBonusReq up = new GetLoginBonusReq();
        client.Request(up);
    }
	
	/// <summary>
	/// The reply is handled by ResBattleContinue, which compares the server counters with the local
	/// ones.
	/// </summary>
	public void ReqBattleContinue() {
		BattleContinueReq up = new BattleContinueReq();
		client.Request( up );
	}
	
	// FUEL
    public void ReqGetFuel()
    {
        // The reply stores fuel in SharedData before notifying the base or battle result screen.
        GetFuelReq up = new GetFuelReq();
        client.Request(up);
    }

    public void ReqGetRepeatBaseInfo()
    {
        GetRepeatBaseInfoReq up = new GetRepeatBaseInfoReq();
        client.Request(up);
    }

    /// <summary>
    /// The reply is handled by ResFuelTankUse, which may remove the emptied tank entry.
    /// </summary>
    public void ReqFuelTankUse(long InventorySn, int Count)
    {
        FuelTankUseReq up = new FuelTankUseReq();
        up.InventorySn = InventorySn;
        up.Count = Count;
        client.Request(up);
    }

	/// <summary>
	/// The reply reaches the sortie screen.
	/// </summary>
	public void ReqGetBattleFriendList(byte PartyType) {
		GetBattleFriendListReq up = new GetBattleFriendListReq();
		up.PartyType = PartyType;
		client.Request( up );
	}

	public void ReqGetGalleryList() {
		GetGalleryListReq up = new GetGalleryListReq();
		client.Request(up);
	}

	public void ReqGetGalleryUnitFlag(int UnitId) {
		GetGalleryUnitFlagReq up = new GetGalleryUnitFlagReq();
		up.UnitId = UnitId;
		client.Request(up);
	}

	/// <summary>
	/// The reply overwrites SharedData.lServerTimeTick.
	/// </summary>
	public void ReqServerTime() {
		ServerTimeReq up = new ServerTimeReq();
		client.Request(up);
	}

	// RAID MISSION
	public void ReqRaidInviteList( long RaidMissionSn ) {
		RaidInviteListReq up = new RaidInviteListReq();
		up.RaidMissionSn = RaidMissionSn;
		client.Request( up );
	}
	
	public void ReqRaidJoinList( long RaidMissionSn ) {
		RaidJoinListReq up = new RaidJoinListReq();
		up.RaidMissionSn = RaidMissionSn;
		client.Request( up );
	}
	
	// ETC
	public void ReqGetRaidMissions() {
		GetRaidMissionsReq up = new GetRaidMissionsReq();
		client.Request( up );
	}

	public void ReqGetRaidMissionInfo(long RaidMissionSn) {
		GetRaidMissionInfoReq up = new GetRaidMissionInfoReq();
		up.RaidMissionSn = RaidMissionSn;
		client.Request( up );
	}
	
	public void ReqGetRaidGhosts(long RaidMissionSn) {
		GetRaidGhostsReq up = new GetRaidGhostsReq();
		up.RaidMissionSn = RaidMissionSn;
		client.Request( up );
	}
	
	public void ReqRaidMyInfo() {
		RaidMyInfoReq up = new RaidMyInfoReq();
		client.Request( up );
	}

	public void ReqRaidMissionReward( long RaidMissionSn ) {
		RaidMissionRewardReq up = new RaidMissionRewardReq();
		up.RaidMissionSn = RaidMissionSn;
		client.Request( up );
	}

	/// <summary>
	/// The reply is handled by ResRaidMissionNotice, which resets the battle scene's request flag
	/// and timer.
	/// </summary>
	public void ReqRaidMissionNotice( long RaidMissionSn, long RaidMissionNoticeSn ) {
		RaidMissionNoticeReq up = new RaidMissionNoticeReq();
		up.RaidMissionSn = RaidMissionSn;
		up.RaidMissionNoticeSn = RaidMissionNoticeSn;
		client.Request( up );
	}
	
	/// <summary>
	/// The reply's special codes are handled only while the raid cooperation list is open.
	/// </summary>
	public void ReqRaidInvite( long RaidMissionSn, List<long> RaidInviteList ) {
		RaidInviteReq up = new RaidInviteReq();
		up.RaidMissionSn = RaidMissionSn;
		up.RaidInviteList = RaidInviteList;
		client.Request( up );
	}

	public void ReqGetRaidChat() {
		GetRaidChatReq up = new GetRaidChatReq();
		client.Request( up );
	}

	/// <summary>
	/// Chat posts carry the chat content plus the unit serial and unit id shown with it.
	/// </summary>
	public void ReqSetRaidChat(RaidChat ChatInfo, long ChatUnitSn, int ChatUnitId) {
		SetRaidChatReq up = new SetRaidChatReq();
		up.ChatInfo = ChatInfo;
		up.ChatUnitSn = ChatUnitSn;
        up.ChatUnitId = ChatUnitId;
		client.Request( up );
	}

	/// <summary>
	/// The event mission result reply ignores -2213.
	/// </summary>
	public void ReqUpdateEventMission2(int EpisodeId, byte Difficulty, long EpisodeSn, List<long> DropSns, List<TeamData> Teams, List<int> BonusSns, List<BattleFriendDetailData> FriendTeams, int PlayTime, List<TeamResultData> EpisodeResult, byte PartyNo, List<GMEventBuffData> GMBuffList) {
		UpdateEventMission2Req up = new UpdateEventMission2Req();
		up.EpisodeId = EpisodeId;
		up.Difficulty = Difficulty;
		up.EpisodeSn = EpisodeSn;
		up.DropSns = DropSns;
		up.Teams = Teams;
		up.BonusSns = BonusSns;
		up.FriendTeams = FriendTeams;
		up.PlayTime = PlayTime;
		up.EpisodeResult = EpisodeResult;
		up.PartyNo = PartyNo;
        up.GMBuffList = GMBuffList;
		client.Request( up );
	}
	
	/// <summary>
	/// Gacha, unit item and recruit version-2 requests; their replies reach the recruit and unit
	/// screens.
	/// </summary>
	public void ReqGetGatyaSetting2() {
		GetGatyaSetting2Req up = new GetGatyaSetting2Req();
		client.Request( up );
	}

	public void ReqUseItemUnit2(long UnitSn, long InventorySn, int ItemCount) {
		UseItemUnit2Req up = new UseItemUnit2Req();
		up.UnitSn = UnitSn;
		up.InventorySn = InventorySn;
		up.ItemCount = ItemCount;
		client.Request( up );
	}

	public void ReqUnitLevelRaise2(long UnitSn) {
		UnitLevelRaise2Req up = new UnitLevelRaise2Req();
		up.UnitSn = UnitSn;
		client.Request( up );
	}
	
	/// <summary>
	/// The payment type is passed through to the server unchanged.
	/// </summary>
	public void ReqUnitRecruitPaid2(int GatyaId, PaymentType PaymentType) {
		UnitRecruitPaid2Req up = new UnitRecruitPaid2Req();
		up.GatyaId = GatyaId;
		up.PaymentType = PaymentType;
		client.Request( up );
	}
	
	/// <summary>
	/// Fame gacha requests; replies reach the fame recruit screen.
	/// </summary>
	public void ReqFGatyaList() {
		FGatyaListReq up = new FGatyaListReq();
		client.Request( up );
	}

	public void ReqFGatya( int FGatyaId, short Round ) {
		FGatyaReq up = new FGatyaReq();
		up.FGatyaId = FGatyaId;
		up.Round = Round;
		client.Request( up );
	}

	/// <summary>
	/// The Legion requests send their fields as given, and their handlers only display errors.
	/// </summary>
	public void ReqLegionCreate( string Name ) {
		LegionCreateReq up = new LegionCreateReq();
		up.Name = Name;
		client.Request( up );
	}

	public void ReqLegionInfo() {
		LegionInfoReq up = new LegionInfoReq();
		client.Request( up );
	}

	public void ReqLegionSearch( string Name, byte PlayStyle, byte PlayTime ) {
		LegionSearchReq up = new LegionSearchReq();
		up.Name = Name;
		up.PlayStyle = PlayStyle;
		up.PlayTime = PlayTime;
		client.Request( up );
	}

	public void ReqLegionJoin( long LegionSn  ) {
		LegionJoinReq up = new LegionJoinReq();
		up.LegionSn = LegionSn;
		client.Request( up );
	}

	public void ReqLegionRefuse( long LegionSn ) {
		LegionRefuseReq up = new LegionRefuseReq();
		up.LegionSn = LegionSn;
		client.Request( up );
	}

	public void ReqLegionReject( long TartgetSuid ) {
		LegionRejectReq up = new LegionRejectReq();
		up.TargetSuid = TartgetSuid;
		client.Request( up );
	}

	public void ReqLegionChat( string Chat ) {
		LegionChatReq up = new LegionChatReq();
		up.Chat = Chat;
		client.Request( up );
	}

	public void ReqLegionMember() {
		LegionMemberReq up = new LegionMemberReq();
		client.Request( up );
	}

	public void ReqLegionJoinList() {
		LegionJoinListReq up = new LegionJoinListReq();
		client.Request( up );
	}

	public void ReqLegionBreak() {
		LegionBreakReq up = new LegionBreakReq();
		client.Request( up );
	}

	public void ReqLegionPosition( long TargetSuid, byte Position ) {
		LegionPositionReq up = new LegionPositionReq();
		up.TargetSuid = TargetSuid;
		up.Position = Position;
		client.Request( up );
	}

	/// <summary>
	/// Join conditions are sent as given, with no local range checks.
	/// </summary>
	public void ReqLegionJoinCondition( byte PlayTime, byte PlayStyle, int LimitLevel ) {
		LegionJoinConditionReq up = new LegionJoinConditionReq();
		up.PlayTime = PlayTime;
		up.PlayStyle = PlayStyle;
		up.LimitLevel = LimitLevel;
		client.Request( up );
	}
	
	public void ReqLegionName( string Name ) {
		LegionNameReq up = new LegionNameReq();
		up.Name = Name;
		client.Request( up );
	}

	public void ReqLegionIntro( string Intro ) {
		LegionIntroReq up = new LegionIntroReq();
		up.Intro = Intro;
		client.Request( up );
	}

	public void ReqLegionMaterial( int Material ) {
		LegionMaterialReq up = new LegionMaterialReq();
		up.Material = Material;
		client.Request( up );
	}

	/// <summary>
	/// Carries no fields; the reply only reports errors.
	/// </summary>
	public void ReqLegionRanking() {
		LegionRankingReq up = new LegionRankingReq();
		client.Request( up );
	}
}
