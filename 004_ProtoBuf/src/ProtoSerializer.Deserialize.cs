/*
 * Turns a numeric type key from protobuf-net into a call to the matching strongly typed Read
 * method, for every type this model knows. The library passes the key, the instance to read into
 * and the positioned reader, and one switch maps the key to a single Read or helper call. Keys 0
 * through 482 each have exactly one case. Most cases cast the incoming value to a concrete type so
 * that overload resolution picks the right Read, while key 425 and keys 470 through 482 pass the
 * value uncast to helpers named after their key. Any other key yields null, and the meaning of
 * each key is fixed only by its case label in this switch.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Overrides TypeModel.Deserialize, which protobuf-net calls to read an object of a type
	/// registered in this model. value is the object to merge into; the library may pass null when
	/// no instance exists yet. source is already positioned at that object's fields. This method
	/// reads nothing from source itself. It only chooses which Read runs and returns that call's
	/// result unchanged, so the identity and contents of the returned object are decided entirely
	/// by the chosen Read or helper.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoReader source)
	{
		// key is matched against a dense run of integer constants, so at most one case applies.
		// Every case ends in return, which means no case falls through to the next and nothing
		// after the switch runs for a matched key. A new type needs a new key rather than a reused
		// one, because C# rejects duplicate case labels at compile time.
		switch (key)
		{
		// Key 0 reads AchievementListReq, yet AchievementListRes sits far away at 105. A request
		// and its response therefore do not always hold neighbouring keys, and one key must never
		// be derived from the other by adding one.
		case 0:
			// The explicit cast does two jobs. At compile time it selects the Read overload taking
			// AchievementListReq. At run time it throws InvalidCastException if value is a
			// non-null object of another type, so a key that disagrees with the passed instance
			// fails before any field is read from source.
			return Read((AchievementListReq)value, source);
		// From key 1 to key 104, requests take odd keys and each response takes the next even key.
		// Tracing key 3: the value is cast to RegisterReq and the Read overload for that type
		// runs, while key 4 reaches the RegisterRes overload.
		case 1:
			return Read((HandShakeReq)value, source);
		case 2:
			return Read((HandShakeRes)value, source);
		case 3:
			return Read((RegisterReq)value, source);
		case 4:
			return Read((RegisterRes)value, source);
		case 5:
			return Read((AuthReq)value, source);
		case 6:
			return Read((AuthRes)value, source);
		case 7:
			return Read((AliveReq)value, source);
		case 8:
			return Read((AliveRes)value, source);
		case 9:
			return Read((ErrorStringReq)value, source);
		case 10:
			return Read((ErrorStringRes)value, source);
		case 11:
			return Read((GcmRegisterReq)value, source);
		case 12:
			return Read((GcmRegisterRes)value, source);
		case 13:
			return Read((GcmUnregisterReq)value, source);
		case 14:
			return Read((GcmUnregisterRes)value, source);
		case 15:
			return Read((ApnsRegisterReq)value, source);
		case 16:
			return Read((ApnsRegisterRes)value, source);
		// GetPatchListReq and GetPatchListRes at 17 and 18 are separate types from PatchListReq
		// and PatchListRes at 422 and 423. Each pair has its own keys, so an instance of one
		// cannot be read under the other's key without the cast failing.
		case 17:
			return Read((GetPatchListReq)value, source);
		case 18:
			return Read((GetPatchListRes)value, source);
		case 19:
			return Read((BillingBalanceReq)value, source);
		case 20:
			return Read((BillingBalanceRes)value, source);
		case 21:
			return Read((BillingCheckReq)value, source);
		case 22:
			return Read((BillingCheckRes)value, source);
		case 23:
			return Read((BillingChargeReq)value, source);
		case 24:
			return Read((BillingChargeRes)value, source);
		case 25:
			return Read((BillingGoodsReq)value, source);
		case 26:
			return Read((BillingGoodsRes)value, source);
		case 27:
			return Read((BillingApplyReq)value, source);
		case 28:
			return Read((BillingApplyRes)value, source);
		case 29:
			return Read((BillingBirthReq)value, source);
		case 30:
			return Read((BillingBirthRes)value, source);
		case 31:
			return Read((TotalChargedBonusReq)value, source);
		case 32:
			return Read((TotalChargedBonusRes)value, source);
		case 33:
			return Read((StartGameReq)value, source);
		case 34:
			return Read((StartGameRes)value, source);
		case 35:
			return Read((ChangePlayerNameReq)value, source);
		case 36:
			return Read((ChangePlayerNameRes)value, source);
		case 37:
			return Read((PersonalityReq)value, source);
		case 38:
			return Read((PersonalityRes)value, source);
		case 39:
			return Read((UpdateTeamPreparedReq)value, source);
		case 40:
			return Read((UpdateTeamPreparedRes)value, source);
		case 41:
			return Read((UpdateTeamListReq)value, source);
		case 42:
			return Read((UpdateTeamListRes)value, source);
		case 43:
			return Read((UpdateTeamSkillReq)value, source);
		case 44:
			return Read((UpdateTeamSkillRes)value, source);
		// Tracing key 45: it is odd and below 105, so under the rule above it is a request,
		// GetTeamReq, and its response GetTeamRes sits at 46. Passing a GetTeamRes instance under
		// key 45 would throw at the cast rather than read the wrong layout.
		case 45:
			return Read((GetTeamReq)value, source);
		case 46:
			return Read((GetTeamRes)value, source);
		case 47:
			return Read((UpdatePartyTypeReq)value, source);
		case 48:
			return Read((UpdatePartyTypeRes)value, source);
		case 49:
			return Read((UpdateFriendWeaponTypeReq)value, source);
		case 50:
			return Read((UpdateFriendWeaponTypeRes)value, source);
		case 51:
			return Read((UpdatePartyNameReq)value, source);
		case 52:
			return Read((UpdatePartyNameRes)value, source);
		case 53:
			return Read((UnitEvolutionReq)value, source);
		case 54:
			return Read((UnitEvolutionRes)value, source);
		case 55:
			return Read((UnitLevelRaiseReq)value, source);
		case 56:
			return Read((UnitLevelRaiseRes)value, source);
		case 57:
			return Read((UnitBreakReq)value, source);
		case 58:
			return Read((UnitBreakRes)value, source);
		case 59:
			return Read((UnitLockReq)value, source);
		case 60:
			return Read((UnitLockRes)value, source);
		case 61:
			return Read((UnitSuccessionReq)value, source);
		case 62:
			return Read((UnitSuccessionRes)value, source);
		// UnitRecruitPaidReq and its response at 63 and 64 are distinct from UnitRecruitPaid2Req
		// and UnitRecruitPaid2Res at 306 and 307. Each set has its own Read overloads, and its own
		// cast chooses them.
		case 63:
			return Read((UnitRecruitPaidReq)value, source);
		case 64:
			return Read((UnitRecruitPaidRes)value, source);
		case 65:
			return Read((UpdateUnitImageReq)value, source);
		case 66:
			return Read((UpdateUnitImageRes)value, source);
		case 67:
			return Read((UpdatePartnerReq)value, source);
		case 68:
			return Read((UpdatePartnerRes)value, source);
		case 69:
			return Read((UnitRecruitPaidUnlockReq)value, source);
		case 70:
			return Read((UnitRecruitPaidUnlockRes)value, source);
		case 71:
			return Read((GetUnitReq)value, source);
		case 72:
			return Read((GetUnitRes)value, source);
		case 73:
			return Read((UnitPerkUpdateReq)value, source);
		case 74:
			return Read((UnitPerkUpdateRes)value, source);
		case 75:
			return Read((UnitPerkListReq)value, source);
		case 76:
			return Read((UnitPerkListRes)value, source);
		case 77:
			return Read((UnitPerkPosUpdateReq)value, source);
		case 78:
			return Read((UnitPerkPosUpdateRes)value, source);
		case 79:
			return Read((UnitKeepInReq)value, source);
		case 80:
			return Read((UnitKeepInRes)value, source);
		case 81:
			return Read((UnitKeepOutReq)value, source);
		case 82:
			return Read((UnitKeepOutRes)value, source);
		case 83:
			return Read((PartsLockReq)value, source);
		case 84:
			return Read((PartsLockRes)value, source);
		case 85:
			return Read((PartsDestructionReq)value, source);
		case 86:
			return Read((PartsDestructionRes)value, source);
		case 87:
			return Read((PartsDevelopReq)value, source);
		case 88:
			return Read((PartsDevelopRes)value, source);
		case 89:
			return Read((PartsUpgradeReq)value, source);
		case 90:
			return Read((PartsUpgradeRes)value, source);
		case 91:
			return Read((PartsColorReq)value, source);
		case 92:
			return Read((PartsColorRes)value, source);
		case 93:
			return Read((PartsKeepInReq)value, source);
		case 94:
			return Read((PartsKeepInRes)value, source);
		case 95:
			return Read((PartsKeepOutReq)value, source);
		case 96:
			return Read((PartsKeepOutRes)value, source);
		case 97:
			return Read((GetGrowthObjectReq)value, source);
		case 98:
			return Read((GetGrowthObjectRes)value, source);
		case 99:
			return Read((GrowthObjectUpgradeReq)value, source);
		case 100:
			return Read((GrowthObjectUpgradeRes)value, source);
		case 101:
			return Read((QuestListReq)value, source);
		case 102:
			return Read((QuestListRes)value, source);
		case 103:
			return Read((QuestRewardReq)value, source);
		case 104:
			return Read((QuestRewardRes)value, source);
		// Key 105 breaks the odd and even pattern because it completes the pair begun at key 0.
		// From 106 onward, requests land on even keys: for example, AchievementRewardReq is at 106
		// with its response at 107, and FriendListReq is at 108 with FriendListRes at 109.
		case 105:
			return Read((AchievementListRes)value, source);
		case 106:
			return Read((AchievementRewardReq)value, source);
		case 107:
			return Read((AchievementRewardRes)value, source);
		case 108:
			return Read((FriendListReq)value, source);
		case 109:
			return Read((FriendListRes)value, source);
		case 110:
			return Read((FriendInvitationsReq)value, source);
		case 111:
			return Read((FriendInvitationsRes)value, source);
		case 112:
			return Read((FriendRequestReq)value, source);
		case 113:
			return Read((FriendRequestRes)value, source);
		case 114:
			return Read((FriendRequestsReq)value, source);
		case 115:
			return Read((FriendRequestsRes)value, source);
		case 116:
			return Read((FriendAllowReq)value, source);
		case 117:
			return Read((FriendAllowRes)value, source);
		case 118:
			return Read((FriendRejectReq)value, source);
		case 119:
			return Read((FriendRejectRes)value, source);
		case 120:
			return Read((FriendRejectAllReq)value, source);
		case 121:
			return Read((FriendRejectAllRes)value, source);
		case 122:
			return Read((FriendDeleteReq)value, source);
		case 123:
			return Read((FriendDeleteRes)value, source);
		case 124:
			return Read((FriendSearchReq)value, source);
		case 125:
			return Read((FriendSearchRes)value, source);
		case 126:
			return Read((FriendRandomReq)value, source);
		case 127:
			return Read((FriendRandomRes)value, source);
		case 128:
			return Read((FriendDetailDataReq)value, source);
		case 129:
			return Read((FriendDetailDataRes)value, source);
		case 130:
			return Read((ShopItemBuyReq)value, source);
		case 131:
			return Read((ShopItemBuyRes)value, source);
		case 132:
			return Read((EventBuffSkillReq)value, source);
		case 133:
			return Read((EventBuffSkillRes)value, source);
		case 134:
			return Read((CheckShopBuyCountReq)value, source);
		case 135:
			return Read((CheckShopBuyCountRes)value, source);
		case 136:
			return Read((BonusGatyaGroupListReq)value, source);
		case 137:
			return Read((BonusGatyaGroupListRes)value, source);
		case 138:
			return Read((BonusGatyaListReq)value, source);
		case 139:
			return Read((BonusGatyaListRes)value, source);
		case 140:
			return Read((BonusGatyaLevelListReq)value, source);
		case 141:
			return Read((BonusGatyaLevelListRes)value, source);
		// Keys 142 to 153 hold six mission update requests followed by their six responses in the
		// same order. Within this block a response key is its request key plus six:
		// UpdateRaidMissionReq at 144 pairs with UpdateRaidMissionRes at 150, and
		// UpdateSpecialMissionReq at 147 pairs with 153.
		case 142:
			return Read((UpdateMissionReq)value, source);
		case 143:
			return Read((UpdateStoryMissionReq)value, source);
		case 144:
			return Read((UpdateRaidMissionReq)value, source);
		case 145:
			return Read((UpdateDailyMissionReq)value, source);
		case 146:
			return Read((UpdateEventMission2Req)value, source);
		case 147:
			return Read((UpdateSpecialMissionReq)value, source);
		case 148:
			return Read((UpdateMissionRes)value, source);
		case 149:
			return Read((UpdateStoryMissionRes)value, source);
		case 150:
			return Read((UpdateRaidMissionRes)value, source);
		case 151:
			return Read((UpdateDailyMissionRes)value, source);
		case 152:
			return Read((UpdateEventMission2Res)value, source);
		case 153:
			return Read((UpdateSpecialMissionRes)value, source);
		case 154:
			return Read((DropObjectReq)value, source);
		case 155:
			return Read((DropObjectRes)value, source);
		// The failure messages repeat the grouped layout on a smaller scale. Two requests sit at
		// 156 and 157 and their responses at 158 and 159, so the offset here is two rather than
		// six.
		case 156:
			return Read((UpdateMissionFailedReq)value, source);
		case 157:
			return Read((UpdateRaidMissionFailedReq)value, source);
		case 158:
			return Read((UpdateMissionFailedRes)value, source);
		case 159:
			return Read((UpdateRaidMissionFailedRes)value, source);
		// Adjacent request and response keys resume at 160. From here each request is followed
		// directly by its response, through the last Legion pair ending at 351.
		case 160:
			return Read((UpdateRaidGhostReq)value, source);
		case 161:
			return Read((UpdateRaidGhostRes)value, source);
		case 162:
			return Read((GetStoryMissionsReq)value, source);
		case 163:
			return Read((GetStoryMissionsRes)value, source);
		case 164:
			return Read((GetEventMissionsReq)value, source);
		case 165:
			return Read((GetEventMissionsRes)value, source);
		case 166:
			return Read((GetSpecialMissionsReq)value, source);
		case 167:
			return Read((GetSpecialMissionsRes)value, source);
		case 168:
			return Read((GetDailyMissionsReq)value, source);
		case 169:
			return Read((GetDailyMissionsRes)value, source);
		case 170:
			return Read((GetMissionTeamsReq)value, source);
		case 171:
			return Read((GetMissionTeamsRes)value, source);
		case 172:
			return Read((DailyMissionUnlockReq)value, source);
		case 173:
			return Read((DailyMissionUnlockRes)value, source);
		case 174:
			return Read((GetEventMissionBannerReq)value, source);
		case 175:
			return Read((GetEventMissionBannerRes)value, source);
		case 176:
			return Read((MaterialFeverReq)value, source);
		case 177:
			return Read((MaterialFeverRes)value, source);
		case 178:
			return Read((ChangeAdjutantReq)value, source);
		case 179:
			return Read((ChangeAdjutantRes)value, source);
		case 180:
			return Read((TitleListReq)value, source);
		case 181:
			return Read((TitleListRes)value, source);
		case 182:
			return Read((TitleChangeReq)value, source);
		case 183:
			return Read((TitleChangeRes)value, source);
		// The start messages for each mission kind, keys 184 to 193, pair each request with the
		// very next key. This differs from the update block at 142, where each response trails its
		// request by six.
		case 184:
			return Read((StartStoryMissionReq)value, source);
		case 185:
			return Read((StartStoryMissionRes)value, source);
		case 186:
			return Read((StartEventMissionReq)value, source);
		case 187:
			return Read((StartEventMissionRes)value, source);
		case 188:
			return Read((StartSpecialMissionReq)value, source);
		case 189:
			return Read((StartSpecialMissionRes)value, source);
		case 190:
			return Read((StartRaidMissionReq)value, source);
		case 191:
			return Read((StartRaidMissionRes)value, source);
		case 192:
			return Read((StartDailyMissionReq)value, source);
		case 193:
			return Read((StartDailyMissionRes)value, source);
		case 194:
			return Read((GetFuelReq)value, source);
		case 195:
			return Read((GetFuelRes)value, source);
		case 196:
			return Read((GetRepeatBaseInfoReq)value, source);
		case 197:
			return Read((GetRepeatBaseInfoRes)value, source);
		case 198:
			return Read((MailBoxListReq)value, source);
		case 199:
			return Read((MailBoxListRes)value, source);
		case 200:
			return Read((MailBoxReceiveAllReq)value, source);
		case 201:
			return Read((MailBoxReceiveAllRes)value, source);
		case 202:
			return Read((MailBoxReceiveResourceReq)value, source);
		case 203:
			return Read((MailBoxReceiveResourceRes)value, source);
		case 204:
			return Read((MailBoxReceiveSelectedReq)value, source);
		case 205:
			return Read((MailBoxReceiveSelectedRes)value, source);
		case 206:
			return Read((MailBoxCountReq)value, source);
		case 207:
			return Read((MailBoxCountRes)value, source);
		case 208:
			return Read((TrainingGetUnitsReq)value, source);
		case 209:
			return Read((TrainingGetUnitsRes)value, source);
		case 210:
			return Read((TrainingUnlockReq)value, source);
		case 211:
			return Read((TrainingUnlockRes)value, source);
		case 212:
			return Read((TrainingAddUnitReq)value, source);
		case 213:
			return Read((TrainingAddUnitRes)value, source);
		case 214:
			return Read((TrainingRemoveUnitReq)value, source);
		case 215:
			return Read((TrainingRemoveUnitRes)value, source);
		case 216:
			return Read((GetItemSlotReq)value, source);
		case 217:
			return Read((GetItemSlotRes)value, source);
		case 218:
			return Read((ItemSlotUpdateReq)value, source);
		case 219:
			return Read((ItemSlotUpdateRes)value, source);
		case 220:
			return Read((UseItemUnitReq)value, source);
		case 221:
			return Read((UseItemUnitRes)value, source);
		case 222:
			return Read((UseItemBattleReq)value, source);
		case 223:
			return Read((UseItemBattleRes)value, source);
		case 224:
			return Read((ItemSlotUnlockReq)value, source);
		case 225:
			return Read((ItemSlotUnlockRes)value, source);
		case 226:
			return Read((PartySlotUnlockReq)value, source);
		case 227:
			return Read((PartySlotUnlockRes)value, source);
		case 228:
			return Read((UseItemReq)value, source);
		case 229:
			return Read((UseItemRes)value, source);
		case 230:
			return Read((BaseListReq)value, source);
		case 231:
			return Read((BaseListRes)value, source);
		case 232:
			return Read((BaseUpdateReq)value, source);
		case 233:
			return Read((BaseUpdateRes)value, source);
		case 234:
			return Read((NoticeListReq)value, source);
		case 235:
			return Read((NoticeListRes)value, source);
		case 236:
			return Read((BannerListReq)value, source);
		case 237:
			return Read((BannerListRes)value, source);
		case 238:
			return Read((LiveNoticeReq)value, source);
		case 239:
			return Read((LiveNoticeRes)value, source);
		case 240:
			return Read((NewNoticeCountReq)value, source);
		case 241:
			return Read((NewNoticeCountRes)value, source);
		case 242:
			return Read((EventAnnounceReq)value, source);
		case 243:
			return Read((EventAnnounceRes)value, source);
		case 244:
			return Read((SetLastEventAnnounceReq)value, source);
		case 245:
			return Read((SetLastEventAnnounceRes)value, source);
		case 246:
			return Read((AdjutantNoticeReq)value, source);
		case 247:
			return Read((AdjutantNoticeRes)value, source);
		case 248:
			return Read((RankWeeklyReq)value, source);
		case 249:
			return Read((RankWeeklyRes)value, source);
		case 250:
			return Read((GetInventoryListReq)value, source);
		case 251:
			return Read((GetInventoryListRes)value, source);
		case 252:
			return Read((UpdateTutorialReq)value, source);
		case 253:
			return Read((UpdateTutorialRes)value, source);
		case 254:
			return Read((GetTutorialReq)value, source);
		case 255:
			return Read((GetTutorialRes)value, source);
		case 256:
			return Read((UpdateTutorialSequenceReq)value, source);
		case 257:
			return Read((UpdateTutorialSequenceRes)value, source);
		case 258:
			return Read((UpdateTutorialUiReq)value, source);
		case 259:
			return Read((UpdateTutorialUiRes)value, source);
		case 260:
			return Read((UpdateTutorialBattleReq)value, source);
		case 261:
			return Read((UpdateTutorialBattleRes)value, source);
		case 262:
			return Read((UpdateSawDramaReq)value, source);
		case 263:
			return Read((UpdateSawDramaRes)value, source);
		case 264:
			return Read((GetLoginBonusReq)value, source);
		case 265:
			return Read((GetLoginBonusRes)value, source);
		case 266:
			return Read((BattleContinueReq)value, source);
		case 267:
			return Read((BattleContinueRes)value, source);
		case 268:
			return Read((FuelTankUseReq)value, source);
		case 269:
			return Read((FuelTankUseRes)value, source);
		case 270:
			return Read((GetBattleFriendListReq)value, source);
		case 271:
			return Read((GetBattleFriendListRes)value, source);
		case 272:
			return Read((GetGalleryListReq)value, source);
		case 273:
			return Read((GetGalleryListRes)value, source);
		case 274:
			return Read((GetGalleryUnitFlagReq)value, source);
		case 275:
			return Read((GetGalleryUnitFlagRes)value, source);
		case 276:
			return Read((ServerTimeReq)value, source);
		case 277:
			return Read((ServerTimeRes)value, source);
		case 278:
			return Read((RaidInviteListReq)value, source);
		case 279:
			return Read((RaidInviteListRes)value, source);
		case 280:
			return Read((RaidMyInfoReq)value, source);
		case 281:
			return Read((RaidMyInfoRes)value, source);
		case 282:
			return Read((RaidMissionRewardReq)value, source);
		case 283:
			return Read((RaidMissionRewardRes)value, source);
		case 284:
			return Read((RaidMissionNoticeReq)value, source);
		case 285:
			return Read((RaidMissionNoticeRes)value, source);
		case 286:
			return Read((RaidInviteReq)value, source);
		case 287:
			return Read((RaidInviteRes)value, source);
		case 288:
			return Read((GetRaidMissionInfoReq)value, source);
		case 289:
			return Read((GetRaidMissionInfoRes)value, source);
		case 290:
			return Read((RaidJoinListReq)value, source);
		case 291:
			return Read((RaidJoinListRes)value, source);
		case 292:
			return Read((SetRaidChatReq)value, source);
		case 293:
			return Read((SetRaidChatRes)value, source);
		case 294:
			return Read((GetRaidChatReq)value, source);
		case 295:
			return Read((GetRaidChatRes)value, source);
		case 296:
			return Read((GetRaidMissionsReq)value, source);
		case 297:
			return Read((GetRaidMissionsRes)value, source);
		case 298:
			return Read((GetRaidGhostsReq)value, source);
		case 299:
			return Read((GetRaidGhostsRes)value, source);
		// FGatyaListReq and FGatyaReq begin two consecutive pairs, 300 and 301, then 302 and 303.
		// The two requests are different types with different keys and are not interchangeable at
		// the cast.
		case 300:
			return Read((FGatyaListReq)value, source);
		case 301:
			return Read((FGatyaListRes)value, source);
		case 302:
			return Read((FGatyaReq)value, source);
		case 303:
			return Read((FGatyaRes)value, source);
		case 304:
			return Read((GetGatyaSetting2Req)value, source);
		case 305:
			return Read((GetGatyaSetting2Res)value, source);
		// Keys 306 to 311 hold types with a 2 suffix. Key 310 casts to UnitLevelRaise2Req, a
		// different type from UnitLevelRaiseReq at 55, so the two are read by different overloads
		// even though their names differ by one character.
		case 306:
			return Read((UnitRecruitPaid2Req)value, source);
		case 307:
			return Read((UnitRecruitPaid2Res)value, source);
		case 308:
			return Read((UseItemUnit2Req)value, source);
		case 309:
			return Read((UseItemUnit2Res)value, source);
		case 310:
			return Read((UnitLevelRaise2Req)value, source);
		case 311:
			return Read((UnitLevelRaise2Res)value, source);
		// The Legion messages fill keys 312 to 351 as twenty request and response pairs. Each
		// request is on an even key here, for example LegionJoinReq at 322 and LegionJoinRes at
		// 323.
		case 312:
			return Read((LegionCreateReq)value, source);
		case 313:
			return Read((LegionCreateRes)value, source);
		case 314:
			return Read((LegionInfoReq)value, source);
		case 315:
			return Read((LegionInfoRes)value, source);
		case 316:
			return Read((LegionListReq)value, source);
		case 317:
			return Read((LegionListRes)value, source);
		case 318:
			return Read((LegionSearchReq)value, source);
		case 319:
			return Read((LegionSearchRes)value, source);
		case 320:
			return Read((LegionDetailInfoReq)value, source);
		case 321:
			return Read((LegionDetailInfoRes)value, source);
		case 322:
			return Read((LegionJoinReq)value, source);
		case 323:
			return Read((LegionJoinRes)value, source);
		case 324:
			return Read((LegionScoutReq)value, source);
		case 325:
			return Read((LegionScoutRes)value, source);
		case 326:
			return Read((LegionAcceptReq)value, source);
		case 327:
			return Read((LegionAcceptRes)value, source);
		case 328:
			return Read((LegionRefuseReq)value, source);
		case 329:
			return Read((LegionRefuseRes)value, source);
		case 330:
			return Read((LegionRejectReq)value, source);
		case 331:
			return Read((LegionRejectRes)value, source);
		case 332:
			return Read((LegionMemberReq)value, source);
		case 333:
			return Read((LegionMemberRes)value, source);
		case 334:
			return Read((LegionJoinListReq)value, source);
		case 335:
			return Read((LegionJoinListRes)value, source);
		case 336:
			return Read((LegionBreakReq)value, source);
		case 337:
			return Read((LegionBreakRes)value, source);
		case 338:
			return Read((LegionPositionReq)value, source);
		case 339:
			return Read((LegionPositionRes)value, source);
		case 340:
			return Read((LegionJoinConditionReq)value, source);
		case 341:
			return Read((LegionJoinConditionRes)value, source);
		case 342:
			return Read((LegionNameReq)value, source);
		case 343:
			return Read((LegionNameRes)value, source);
		case 344:
			return Read((LegionIntroReq)value, source);
		case 345:
			return Read((LegionIntroRes)value, source);
		case 346:
			return Read((LegionMaterialReq)value, source);
		case 347:
			return Read((LegionMaterialRes)value, source);
		case 348:
			return Read((LegionRankingReq)value, source);
		case 349:
			return Read((LegionRankingRes)value, source);
		// LegionChatReq and LegionChatRes at 350 and 351 are the last request and response pair
		// before the run of types without those suffixes.
		case 350:
			return Read((LegionChatReq)value, source);
		case 351:
			return Read((LegionChatRes)value, source);
		// From 352 onward the keys name types without a Req or Res suffix, such as AchievementData
		// here. They are dispatched exactly like the messages above, by casting value and calling
		// the matching Read. Inserting a type in the middle of this run would change the key of
		// every type after it. Appending after the last case leaves existing keys untouched.
		case 352:
			return Read((AchievementData)value, source);
		// Protocol at 353 is a different type from ProtocolReq and ProtocolRes at 430 and 431, and
		// each of the three casts selects its own overload.
		case 353:
			return Read((Protocol)value, source);
		case 354:
			return Read((AdjutantNoticeData)value, source);
		case 355:
			return Read((BannerData)value, source);
		case 356:
			return Read((BaseData)value, source);
		case 357:
			return Read((BaseFacilityData)value, source);
		case 358:
			return Read((BaseGrowthData)value, source);
		case 359:
			return Read((BattleFriendDetailData)value, source);
		case 360:
			return Read((BattleItem)value, source);
		case 361:
			return Read((BonusGatyaData)value, source);
		case 362:
			return Read((BonusGatyaGroupData)value, source);
		case 363:
			return Read((BonusGatyaLevelData)value, source);
		case 364:
			return Read((BuffData)value, source);
		case 365:
			return Read((BuyCountData)value, source);
		case 366:
			return Read((CardData)value, source);
		case 367:
			return Read((CardExpData)value, source);
		case 368:
			return Read((CardKindData)value, source);
		case 369:
			return Read((DailyMissionData)value, source);
		case 370:
			return Read((DropItemData)value, source);
		case 371:
			return Read((DropObjectData)value, source);
		case 372:
			return Read((DroppedItemData)value, source);
		case 373:
			return Read((EventAnnounceData)value, source);
		case 374:
			return Read((EventBuffData)value, source);
		case 375:
			return Read((EventBuffValue)value, source);
		case 376:
			return Read((EventLoginRewardData)value, source);
		case 377:
			return Read((EventMissionData)value, source);
		case 378:
			return Read((ExpendItemData)value, source);
		case 379:
			return Read((FGatyaData)value, source);
		case 380:
			return Read((FGatyaResultData)value, source);
		case 381:
			return Read((ForcedTeamData)value, source);
		case 382:
			return Read((FreeMissionData)value, source);
		case 383:
			return Read((FriendData)value, source);
		case 384:
			return Read((FriendDetailData)value, source);
		case 385:
			return Read((FriendFameData)value, source);
		case 386:
			return Read((FriendUnitData)value, source);
		case 387:
			return Read((FuelData)value, source);
		case 388:
			return Read((GainProbability)value, source);
		case 389:
			return Read((GatyaDetailData)value, source);
		case 390:
			return Read((GatyaSetting2)value, source);
		case 391:
			return Read((GatyaSettingServer)value, source);
		case 392:
			return Read((GatyaUnlockFlag)value, source);
		case 393:
			return Read((GlobalNoticeData)value, source);
		case 394:
			return Read((GMBuffDiffList)value, source);
		case 395:
			return Read((GMEventBuffData)value, source);
		case 396:
			return Read((GoodsData)value, source);
		case 397:
			return Read((GoodsInfo)value, source);
		case 398:
			return Read((HeadlineItemData)value, source);
		case 399:
			return Read((HeadlineLinkData)value, source);
		case 400:
			return Read((InventoryData)value, source);
		case 401:
			return Read((ItemEffectData)value, source);
		case 402:
			return Read((ItemSlotData)value, source);
		case 403:
			return Read((LegionChatData)value, source);
		case 404:
			return Read((LegionData)value, source);
		case 405:
			return Read((LegionDetailData)value, source);
		case 406:
			return Read((LegionJoinData)value, source);
		case 407:
			return Read((LegionMemberData)value, source);
		case 408:
			return Read((LevelRaise)value, source);
		case 409:
			return Read((LibraryData)value, source);
		case 410:
			return Read((LoginRewardData)value, source);
		case 411:
			return Read((MailBoxData)value, source);
		case 412:
			return Read((MissionCardData)value, source);
		case 413:
			return Read((MissionData)value, source);
		case 414:
			return Read((MissionDropItemData)value, source);
		case 415:
			return Read((MissionEventData)value, source);
		case 416:
			return Read((MissionRewardData)value, source);
		case 417:
			return Read((NoticeData)value, source);
		case 418:
			return Read((ObjectData)value, source);
		case 419:
			return Read((PartsData)value, source);
		case 420:
			return Read((PartyData)value, source);
		case 421:
			return Read((PatchFileInfo)value, source);
		// PatchListReq and PatchListRes appear here among the suffix-free types rather than beside
		// GetPatchListReq at 17. Key order in this switch is therefore not a grouping by feature.
		case 422:
			return Read((PatchListReq)value, source);
		case 423:
			return Read((PatchListRes)value, source);
		case 424:
			return Read((PaymentData)value, source);
		// Key 425 is the first case that does not cast. value goes to _425 as a plain object, so
		// this method cannot raise InvalidCastException for this key, and any type check on value
		// is left to that helper.
		case 425:
			return _425(value, source);
		// Dispatch returns to the cast-and-Read form at 426 with Player, so a mismatched instance
		// for this key again fails at the cast.
		case 426:
			return Read((Player)value, source);
		case 427:
			return Read((PremiumData)value, source);
		case 428:
			return Read((PremiumFlag)value, source);
		case 429:
			return Read((PropertyData)value, source);
		case 430:
			return Read((ProtocolReq)value, source);
		case 431:
			return Read((ProtocolRes)value, source);
		case 432:
			return Read((QuestData)value, source);
		case 433:
			return Read((QuestListData)value, source);
		case 434:
			return Read((RaidChat)value, source);
		case 435:
			return Read((RaidGhostData)value, source);
		case 436:
			return Read((RaidMissionChat)value, source);
		case 437:
			return Read((RaidMissionData)value, source);
		case 438:
			return Read((RaidMissionEnemyData)value, source);
		case 439:
			return Read((RaidMissionFirst)value, source);
		case 440:
			return Read((RaidMissionInfoData)value, source);
		case 441:
			return Read((RaidMissionListData)value, source);
		case 442:
			return Read((RaidMissionNoticeInfo)value, source);
		case 443:
			return Read((RaidMissionOccurRes)value, source);
		case 444:
			return Read((RaidUnitedFriendData)value, source);
		case 445:
			return Read((RaidUnitedFriendListData)value, source);
		case 446:
			return Read((RankData)value, source);
		case 447:
			return Read((ResultGainItem)value, source);
		case 448:
			return Read((ResultPlayer)value, source);
		// ResultUnit and ResultUnit2 are distinct types at 449 and 450, each reached through its
		// own cast and overload.
		case 449:
			return Read((ResultUnit)value, source);
		case 450:
			return Read((ResultUnit2)value, source);
		case 451:
			return Read((RewardObjectData)value, source);
		case 452:
			return Read((SaleData)value, source);
		case 453:
			return Read((ShopData)value, source);
		case 454:
			return Read((SlotExtensionData)value, source);
		case 455:
			return Read((TeamData)value, source);
		case 456:
			return Read((TeamResultData)value, source);
		case 457:
			return Read((TeamSkill)value, source);
		case 458:
			return Read((TitleData)value, source);
		case 459:
			return Read((TrainingData)value, source);
		case 460:
			return Read((TrainingResultUnit)value, source);
		case 461:
			return Read((TrainingUnit)value, source);
		case 462:
			return Read((TrainingUnitData)value, source);
		case 463:
			return Read((TutorialData)value, source);
		case 464:
			return Read((UnitData)value, source);
		case 465:
			return Read((UnitLevelData)value, source);
		case 466:
			return Read((UnitPerkData)value, source);
		case 467:
			return Read((UnitSuccessionData)value, source);
		case 468:
			return Read((UnlockSetting)value, source);
		// UnverifiedGoodsData at 469 is the last key dispatched through a cast. Every key after it
		// goes to a helper named after its number.
		case 469:
			return Read((UnverifiedGoodsData)value, source);
		// Keys 470 through 482, thirteen in all, each pass value uncast to a helper named after
		// its key, as 425 does. The case label and the helper's name are separate, so renumbering
		// a case does not rename its helper.
		case 470:
			return _470(value, source);
		case 471:
			return _471(value, source);
		case 472:
			return _472(value, source);
		case 473:
			return _473(value, source);
		case 474:
			return _474(value, source);
		case 475:
			return _475(value, source);
		case 476:
			return _476(value, source);
		case 477:
			return _477(value, source);
		case 478:
			return _478(value, source);
		case 479:
			return _479(value, source);
		case 480:
			return _480(value, source);
		case 481:
			return _481(value, source);
		// Key 482 is the highest handled. Key 483 and any larger or negative key fall through to
		// the return below.
		case 482:
			return _482(value, source);
		}
		// This line is reached only when no case matched, for example for key -1 or 483. Returning
		// null instead of throwing means a bad key reaches the caller as a missing object rather
		// than as an error raised in this method.
		return null;
	}
}
