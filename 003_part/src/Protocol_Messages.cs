/*
 * Defines the request and response message contracts that protobuf-net writes to and reads from
 * the wire, with one class for each direction of each operation. Each parameterless constructor
 * passes a fixed ProtocolID to the Protocol base, so a request and its response carry the same id,
 * and the direction of travel tells them apart. The classes hold plain data with no logic. The
 * ProtoMember numbers, not the property names, form the wire contract: renaming a property is
 * harmless, but renumbering a field, or giving it a type with a different wire encoding, breaks
 * decoding on the other side.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

//********// 以下为协议  //********//

[ProtoContract]
public class BillingChargeReq : Protocol
{
    /// <summary>
    /// Because the id is set here, a sender can write new BillingChargeReq { ItemNo = ... } without
    /// touching ProtocolID. Every message constructor below follows the same pattern.
    /// </summary>
    public BillingChargeReq() : base(ProtocolID.BillingCharge)
    {
    }
    /// <summary>
    /// A string property left null is not written, so the receiver reads null for it, not an empty
    /// string.
    /// </summary>
    [ProtoMember(1)]
    public string ItemNo { get; set; }
    [ProtoMember(2)]
    public string OrderNum { get; set; }
    [ProtoMember(3)]
    public string AcptNo { get; set; }
    [ProtoMember(4)]
    public string AcptEncrypt { get; set; }

}

[ProtoContract]
public class BillingChargeRes : Protocol
{
    public BillingChargeRes() : base(ProtocolID.BillingCharge)
    {
    }
    /// <summary>
    /// The two Charged* amounts and the three Cur* amounts are independent fields. Nothing here
    /// ties CurTotalCash to CurCashPaid plus CurCashFree, so each value is taken as sent.
    /// </summary>
    [ProtoMember(1)]
    public int ChargedCashPaid { get; set; }
    [ProtoMember(2)]
    public int ChargedCashFree { get; set; }
    [ProtoMember(3)]
    public int CurTotalCash { get; set; }
    [ProtoMember(4)]
    public int CurCashPaid { get; set; }
    [ProtoMember(5)]
    public int CurCashFree { get; set; }
    [ProtoMember(6)]
    public string ItemNo { get; set; }
    [ProtoMember(7)]
    public string TradeId { get; set; }

}

[ProtoContract]
public class BillingCheckReq : Protocol
{
    public BillingCheckReq() : base(ProtocolID.BillingCheck)
    {
    }
    [ProtoMember(1)]
    public string ItemNo { get; set; }
    [ProtoMember(2)]
    public int Amount { get; set; }

}

[ProtoContract]
public class BillingCheckRes : Protocol
{
    public BillingCheckRes() : base(ProtocolID.BillingCheck)
    {
    }
    /// <summary>
    /// This field has the same name and type as BillingChargeReq.OrderNum, but it is number 1 here
    /// and number 2 there. Copy values between the two classes by property, never by field number.
    /// </summary>
    [ProtoMember(1)]
    public string OrderNum { get; set; }
    [ProtoMember(2)]
    public string ItemNo { get; set; }

}

[ProtoContract]
public class BillingGoodsReq : Protocol
{
    /// <summary>
    /// Declares no members of its own, so it carries nothing beyond the base id. StartGameReq,
    /// ChangeAdjutantRes, ChangePlayerNameRes and FriendListReq are the same.
    /// </summary>
    public BillingGoodsReq() : base(ProtocolID.BillingGoods)
    {
    }
}

[ProtoContract]
public class BillingGoodsRes : Protocol
{
    public BillingGoodsRes() : base(ProtocolID.BillingGoods)
    {
    }
    /// <summary>
    /// An array rather than a List. When the sender has no goods, nothing is written, and the
    /// property stays null after decoding, so check for null before iterating.
    /// </summary>
    [ProtoMember(1)]
    public GoodsInfo[] GoodsList { get; set; }

}

[ProtoContract]
public class RegisterReq : Protocol
{
    public RegisterReq() : base(ProtocolID.Register)
    {
    }
    /// <summary>
    /// protobuf-net writes an enum as its integer value. Renumbering DeviceOS members changes what
    /// a peer decodes, even if the names stay the same.
    /// </summary>
    [ProtoMember(1)]
    public DeviceOS DeviceOS { get; set; }

}

[ProtoContract]
public class RegisterRes : Protocol
{
    public RegisterRes() : base(ProtocolID.Register)
    {
    }
    [ProtoMember(1)]
    public string UserId { get; set; }
    [ProtoMember(2)]
    public string UserToken { get; set; }
    [ProtoMember(3)]
    public int UserType { get; set; }
    [ProtoMember(4)]
    public long UserIdentity { get; set; }
    /// <summary>
    /// The TotalCash, RealCash and BonusCash trio appears again in BillingApplyRes, as fields 1 to
    /// 3 instead of 5 to 7. Any code that moves values between the two must match them by name.
    /// </summary>
    [ProtoMember(5)]
    public int TotalCash { get; set; }
    [ProtoMember(6)]
    public int RealCash { get; set; }
    [ProtoMember(7)]
    public int BonusCash { get; set; }

}

[ProtoContract]
public class StartGameReq : Protocol
{
    public StartGameReq() : base(ProtocolID.StartGame)
    {
    }
}

[ProtoContract]
public class StartGameRes : Protocol
{
    public StartGameRes() : base(ProtocolID.StartGame)
    {
    }
    /// <summary>
    /// The largest message in this set: one response carrying many separate collections and scalars
    /// side by side, with no field depending on another.
    /// </summary>
    [ProtoMember(1)]
    public Player Player { get; set; }
    [ProtoMember(2)]
    public PropertyData Property { get; set; }
    /// <summary>
    /// protobuf-net writes nothing for a null or empty list, so each List in this class decodes as
    /// null when the sender had no entries. That covers Teams, Units, Parties, PartsList,
    /// EventBuffs, GoodsList and gatyaDetailList, and readers must allow for null.
    /// </summary>
    [ProtoMember(3)]
    public List<TeamData> Teams { get; set; }
    [ProtoMember(4)]
    public List<UnitData> Units { get; set; }
    [ProtoMember(5)]
    public List<PartyData> Parties { get; set; }
    [ProtoMember(6)]
    public List<PartsData> PartsList { get; set; }
    /// <summary>
    /// LastStoryId and LastEventId are shorts, so they can hold at most 32767, unlike the int
    /// EpisodeId fields in the mission requests.
    /// </summary>
    [ProtoMember(7)]
    public short LastStoryId { get; set; }
    [ProtoMember(8)]
    public short LastEventId { get; set; }
    [ProtoMember(9)]
    public FriendFameData FriendFame { get; set; }
    [ProtoMember(10)]
    public List<EventBuffData> EventBuffs { get; set; }
    [ProtoMember(11)]
    public List<UnverifiedGoodsData> GoodsList { get; set; }
    /// <summary>
    /// This and the four arrays after it travel as opaque length-prefixed bytes. This class gives
    /// them no length or layout, so an absent array decodes as null and an empty one may do the
    /// same.
    /// </summary>
    [ProtoMember(12)]
    public byte[] UnitFlag { get; set; }
    [ProtoMember(13)]
    public byte[] WeaponPartsFlag { get; set; }
    [ProtoMember(14)]
    public byte[] TopPartsFlag { get; set; }
    [ProtoMember(15)]
    public byte[] LegPartsFlag { get; set; }
    [ProtoMember(16)]
    public byte[] SetPartsFlag { get; set; }
    /// <summary>
    /// An sbyte, so it ranges from -128 to 127.
    /// </summary>
    [ProtoMember(17)]
    public sbyte FreeContinueCount { get; set; }
    [ProtoMember(18)]
    public int TotalCharged { get; set; }
    [ProtoMember(19)]
    public long RaidChatUnitSn { get; set; }
    [ProtoMember(20)]
    public List<GatyaDetailData> gatyaDetailList { get; set; }

}

[ProtoContract]
public class BillingApplyReq : Protocol
{
    public BillingApplyReq() : base(ProtocolID.BillingApply)
    {
    }
    [ProtoMember(1)]
    public string ItemNo { get; set; }
    [ProtoMember(2)]
    public string ItemName { get; set; }
    [ProtoMember(3)]
    public int ItemCount { get; set; }
    /// <summary>
    /// ItemCount and Amount are separate ints. Nothing here derives one from the other.
    /// </summary>
    [ProtoMember(4)]
    public int Amount { get; set; }

}

[ProtoContract]
public class BillingApplyRes : Protocol
{
    public BillingApplyRes() : base(ProtocolID.BillingApply)
    {
    }
    [ProtoMember(1)]
    public int TotalCash { get; set; }
    [ProtoMember(2)]
    public int RealCash { get; set; }
    [ProtoMember(3)]
    public int BonusCash { get; set; }
    [ProtoMember(4)]
    public string ItemPurchasedId { get; set; }

}

[ProtoContract]
public class ChangeAdjutantReq : Protocol
{
    public ChangeAdjutantReq() : base(ProtocolID.ChangeAdjutant)
    {
    }
    [ProtoMember(1)]
    public long AdjutantUnitSn { get; set; }

}

[ProtoContract]
public class ChangeAdjutantRes : Protocol
{
    public ChangeAdjutantRes() : base(ProtocolID.ChangeAdjutant)
    {
    }
}

/// <summary>
/// Sends only the new name; the response carries no fields, so the client learns of success only
/// from receiving it.
/// </summary>
[ProtoContract]
public class ChangePlayerNameReq : Protocol
{
    public ChangePlayerNameReq() : base(ProtocolID.ChangePlayerName)
    {
    }
    [ProtoMember(1)]
    public string Name { get; set; }

}

[ProtoContract]
public class ChangePlayerNameRes : Protocol
{
    public ChangePlayerNameRes() : base(ProtocolID.ChangePlayerName)
    {
    }
}

[ProtoContract]
public class FriendListReq : Protocol
{
    public FriendListReq() : base(ProtocolID.FriendList)
    {
    }
}

[ProtoContract]
public class FriendListRes : Protocol
{
    public FriendListRes() : base(ProtocolID.FriendList)
    {
    }
    [ProtoMember(1)]
    public List<FriendData> Friends { get; set; }

}

[ProtoContract]
public class FriendRequestReq : Protocol
{
    public FriendRequestReq() : base(ProtocolID.FriendRequest)
    {
    }
    /// <summary>
    /// A long, the same type as FriendSuid in the mission-start requests.
    /// </summary>
    [ProtoMember(1)]
    public long ToSuid { get; set; }

}

[ProtoContract]
public class FriendRequestRes : Protocol
{
    public FriendRequestRes() : base(ProtocolID.FriendRequest)
    {
    }
    [ProtoMember(1)]
    public FriendData Friend { get; set; }

}

[ProtoContract]
public class FriendSearchReq : Protocol
{
    public FriendSearchReq() : base(ProtocolID.FriendSearch)
    {
    }
    [ProtoMember(1)]
    public string Name { get; set; }
    //フレンド検索タイプ
    [ProtoMember(2)]
    public byte SearchType { get; set; }

}

[ProtoContract]
public class FriendSearchRes : Protocol
{
    public FriendSearchRes() : base(ProtocolID.FriendSearch)
    {
    }
    [ProtoMember(1)]
    public List<FriendData> Friends { get; set; }

}

[ProtoContract]
public class GetGrowthObjectReq : Protocol
{
    public GetGrowthObjectReq() : base(ProtocolID.GetGrowthObject)
    {
    }
    /// <summary>
    /// BaseId is an int here and in GrowthObjectUpgradeReq and PartsDevelopReq.
    /// </summary>
    [ProtoMember(1)]
    public int BaseId { get; set; }

}

[ProtoContract]
public class GetGrowthObjectRes : Protocol
{
    public GetGrowthObjectRes() : base(ProtocolID.GetGrowthObject)
    {
    }
    [ProtoMember(1)]
    public List<BaseFacilityData> Facilities { get; set; }

}

[ProtoContract]
public class GrowthObjectUpgradeReq : Protocol
{
    public GrowthObjectUpgradeReq() : base(ProtocolID.GrowthObjectUpgrade)
    {
    }
    [ProtoMember(1)]
    public int BaseId { get; set; }
    [ProtoMember(2)]
    public int FacilityId { get; set; }
    //このレベルアップに使用したアイテムの使用数
    [ProtoMember(3)]
    public int GoodsCount { get; set; }

}

[ProtoContract]
public class GrowthObjectUpgradeRes : Protocol
{
    public GrowthObjectUpgradeRes() : base(ProtocolID.GrowthObjectUpgrade)
    {
    }
    [ProtoMember(1)]
    public BaseFacilityData BaseData { get; set; }

}

[ProtoContract]
public class MaterialFeverReq : Protocol
{
    public MaterialFeverReq() : base(ProtocolID.MaterialFever)
    {
    }
    [ProtoMember(1)]
    public int EpisodeId { get; set; }
    /// <summary>
    /// Difficulty is an sbyte here and in StartEventMissionReq, holding -128 to 127.
    /// StartStoryMissionReq and StartSpecialMissionReq use short for it.
    /// </summary>
    [ProtoMember(2)]
    public sbyte Difficulty { get; set; }
    [ProtoMember(3)]
    public int GainMaterial { get; set; }
    /// <summary>
    /// A bool that is false is not written, so a false value and a missing field look the same to
    /// the receiver.
    /// </summary>
    [ProtoMember(4)]
    public bool RareDropResult { get; set; }
    [ProtoMember(5)]
    public List<TeamData> Teams { get; set; }
    [ProtoMember(6)]
    public List<BattleFriendDetailData> FriendTeams { get; set; }
}

[ProtoContract]
public class MaterialFeverRes : Protocol
{
    public MaterialFeverRes() : base(ProtocolID.MaterialFever)
    {
    }
    [ProtoMember(1)]
    public int PossessMaterial { get; set; }
    [ProtoMember(2)]
    public ResultGainItem RareDropObject { get; set; }

}

[ProtoContract]
public class PartsDestructionReq : Protocol
{
    public PartsDestructionReq() : base(ProtocolID.PartsDestruction)
    {
    }
    /// <summary>
    /// BreakCount in the response is a separate field; nothing here makes it equal the number of
    /// entries in PartsSns.
    /// </summary>
    [ProtoMember(1)]
    public List<long> PartsSns { get; set; }

}

[ProtoContract]
public class PartsDestructionRes : Protocol
{
    public PartsDestructionRes() : base(ProtocolID.PartsDestruction)
    {
    }
    [ProtoMember(1)]
    public int Material { get; set; }
    [ProtoMember(2)]
    public int BreakCount { get; set; }

}

[ProtoContract]
public class PartsDevelopReq : Protocol
{
    public PartsDevelopReq() : base(ProtocolID.PartsDevelop)
    {
    }
    [ProtoMember(1)]
    public int BaseId { get; set; }
    /// <summary>
    /// A short, limited to 32767, although PartsDestructionRes reports Material as an int.
    /// </summary>
    [ProtoMember(2)]
    public short Material { get; set; }
    [ProtoMember(3)]
    public byte DevelopType { get; set; }
    /// <summary>
    /// A byte, so it holds 0 to 255 and cannot be negative.
    /// </summary>
    [ProtoMember(4)]
    public byte Count { get; set; }

}

[ProtoContract]
public class PartsDevelopRes : Protocol
{
    public PartsDevelopRes() : base(ProtocolID.PartsDevelop)
    {
    }
    [ProtoMember(1)]
    public List<PartsData> GetParts { get; set; }

}

[ProtoContract]
public class PartsLockReq : Protocol
{
    public PartsLockReq() : base(ProtocolID.PartsLock)
    {
    }
    [ProtoMember(1)]
    public long PartsSn { get; set; }
    [ProtoMember(2)]
    public bool Lock { get; set; }

}

[ProtoContract]
public class PartsLockRes : Protocol
{
    public PartsLockRes() : base(ProtocolID.PartsLock)
    {
    }
    /// <summary>
    /// Returns the same two fields as the request, so the receiver can apply the reported lock
    /// state by PartsSn from the response alone.
    /// </summary>
    [ProtoMember(1)]
    public long PartsSn { get; set; }
    [ProtoMember(2)]
    public bool Lock { get; set; }

}

[ProtoContract]
public class PersonalityReq : Protocol
{
    public PersonalityReq() : base(ProtocolID.Personality)
    {
    }
    [ProtoMember(1)]
    public Personality Personality { get; set; }

}

[ProtoContract]
public class PersonalityRes : Protocol
{
    public PersonalityRes() : base(ProtocolID.Personality)
    {
    }
    /// <summary>
    /// Carries both the full UnitData and a separate UnitSn field. Each is filled or left empty on
    /// its own, so read them independently.
    /// </summary>
    [ProtoMember(1)]
    public UnitData Unit { get; set; }
    [ProtoMember(2)]
    public long UnitSn { get; set; }

}

[ProtoContract]
public class StartStoryMissionReq : Protocol
{
    public StartStoryMissionReq() : base(ProtocolID.StartStoryMission)
    {
    }
    [ProtoMember(1)]
    public int EpisodeId { get; set; }
    [ProtoMember(2)]
    public short Difficulty { get; set; }
    //フレンドのSUID
    [ProtoMember(3)]
    public long FriendSuid { get; set; }
    //編成番号
    [ProtoMember(4)]
    public byte PartyNo { get; set; }

}

[ProtoContract]
public class StartStoryMissionRes : Protocol
{
    /// <summary>
    /// StartEventMissionRes and StartSpecialMissionRes declare these same six fields with the same
    /// numbers and types, but the three classes are unrelated. A layout change to one must be
    /// repeated by hand in the others.
    /// </summary>
    public StartStoryMissionRes() : base(ProtocolID.StartStoryMission)
    {
    }
    [ProtoMember(1)]
    public List<int> EventBuffIds { get; set; }
    [ProtoMember(2)]
    public ItemSlotData Item { get; set; }
    [ProtoMember(3)]
    public short RestFuel { get; set; }
    /// <summary>
    /// Of the three start responses' fields, NextCharge is the only DateTime; protobuf-net gives
    /// DateTime its own encoding, so both peers must decode it with protobuf-net.
    /// </summary>
    [ProtoMember(4)]
    public DateTime NextCharge { get; set; }
    [ProtoMember(5)]
    public long EpisodeSn { get; set; }
    [ProtoMember(6)]
    public List<GMEventBuffData> GMBuffList { get; set; }

}

[ProtoContract]
public class StartEventMissionReq : Protocol
{
    public StartEventMissionReq() : base(ProtocolID.StartEventMission)
    {
    }
    [ProtoMember(1)]
    public int EpisodeId { get; set; }
    [ProtoMember(2)]
    public sbyte Difficulty { get; set; }
    //フレンドのSUID
    [ProtoMember(3)]
    public long FriendSuid { get; set; }
    //編成番号
    [ProtoMember(4)]
    public byte PartyNo { get; set; }

}

[ProtoContract]
public class StartEventMissionRes : Protocol
{
    public StartEventMissionRes() : base(ProtocolID.StartEventMission)
    {
    }
    [ProtoMember(1)]
    public List<int> EventBuffIds { get; set; }
    [ProtoMember(2)]
    public ItemSlotData Item { get; set; }
    [ProtoMember(3)]
    public short RestFuel { get; set; }
    [ProtoMember(4)]
    public DateTime NextCharge { get; set; }
    [ProtoMember(5)]
    public long EpisodeSn { get; set; }
    [ProtoMember(6)]
    public List<GMEventBuffData> GMBuffList { get; set; }

}

[ProtoContract]
public class StartSpecialMissionReq : Protocol
{
    public StartSpecialMissionReq() : base(ProtocolID.StartSpecialMission)
    {
    }
    [ProtoMember(1)]
    public int EpisodeId { get; set; }
    [ProtoMember(2)]
    public short Difficulty { get; set; }
    //フレンドのSUID
    [ProtoMember(3)]
    public long FriendSuid { get; set; }
    //編成番号
    [ProtoMember(4)]
    public byte PartyNo { get; set; }

}

[ProtoContract]
public class StartSpecialMissionRes : Protocol
{
    public StartSpecialMissionRes() : base(ProtocolID.StartSpecialMission)
    {
    }
    [ProtoMember(1)]
    public List<int> EventBuffIds { get; set; }
    [ProtoMember(2)]
    public ItemSlotData Item { get; set; }
    [ProtoMember(3)]
    public short RestFuel { get; set; }
    [ProtoMember(4)]
    public DateTime NextCharge { get; set; }
    [ProtoMember(5)]
    public long EpisodeSn { get; set; }
    [ProtoMember(6)]
    public List<GMEventBuffData> GMBuffList { get; set; }

}

[ProtoContract]
public class UnitBreakReq : Protocol
{
    public UnitBreakReq() : base(ProtocolID.UnitBreak)
    {
    }
    /// <summary>
    /// A list of unit sns. A null or empty list writes nothing, and the receiver sees null.
    /// </summary>
    [ProtoMember(1)]
    public List<long> UnitSns { get; set; }

}

[ProtoContract]
public class UnitBreakRes : Protocol
{
    public UnitBreakRes() : base(ProtocolID.UnitBreak)
    {
    }
    [ProtoMember(1)]
    public int CurrentFame { get; set; }
    [ProtoMember(2)]
    public int CurrentFp { get; set; }
    [ProtoMember(3)]
    public List<UnitData> BreakUnits { get; set; }

}

[ProtoContract]
public class UnitEvolutionReq : Protocol
{
    public UnitEvolutionReq() : base(ProtocolID.UnitEvolution)
    {
    }
    [ProtoMember(1)]
    public long BaseUnitSn { get; set; }
    /// <summary>
    /// Despite its singular name, this is a list of sns.
    /// </summary>
    [ProtoMember(2)]
    public List<long> MaterialUnitSn { get; set; }

}

[ProtoContract]
public class UnitEvolutionRes : Protocol
{
    public UnitEvolutionRes() : base(ProtocolID.UnitEvolution)
    {
    }
    /// <summary>
    /// A false EvolutionExecution is indistinguishable on the wire from one that was never set.
    /// </summary>
    [ProtoMember(1)]
    public bool EvolutionExecution { get; set; }
    [ProtoMember(2)]
    public UnitData EvolutionUnit { get; set; }

}

[ProtoContract]
public class UnitLevelRaiseReq : Protocol
{
    public UnitLevelRaiseReq() : base(ProtocolID.UnitLevelRaise)
    {
    }
    [ProtoMember(1)]
    public long UnitSn { get; set; }
    /// <summary>
    /// A byte category, range 0 to 255.
    /// </summary>
    [ProtoMember(2)]
    public byte MaterialCategory { get; set; }

}

[ProtoContract]
public class UnitLevelRaiseRes : Protocol
{
    public UnitLevelRaiseRes() : base(ProtocolID.UnitLevelRaise)
    {
    }
    [ProtoMember(1)]
    public int RemainFP { get; set; }
    [ProtoMember(2)]
    public int RemainFame { get; set; }
    [ProtoMember(3)]
    public UnitData LevelRaiseUnit { get; set; }

}

[ProtoContract]
public class UnitLockReq : Protocol
{
    public UnitLockReq() : base(ProtocolID.UnitLock)
    {
    }
    [ProtoMember(1)]
    public long UnitSn { get; set; }
    [ProtoMember(2)]
    public bool Lock { get; set; }

}

[ProtoContract]
public class UnitLockRes : Protocol
{
    public UnitLockRes() : base(ProtocolID.UnitLock)
    {
    }
    [ProtoMember(1)]
    public long UnitSn { get; set; }
    [ProtoMember(2)]
    public bool Lock { get; set; }

}

[ProtoContract]
public class UnitSuccessionReq : Protocol
{
    public UnitSuccessionReq() : base(ProtocolID.UnitSuccession)
    {
    }
    [ProtoMember(1)]
    public UnitSuccessionData BaseUnit { get; set; }
    [ProtoMember(2)]
    public UnitSuccessionData MaterialUnit { get; set; }
    [ProtoMember(3)]
    public int UseItemId { get; set; }

}

[ProtoContract]
public class UnitSuccessionRes : Protocol
{
    public UnitSuccessionRes() : base(ProtocolID.UnitSuccession)
    {
    }
    /// <summary>
    /// ResultSuccession and ResultDestroyUnit are independent flags, and each decodes as false when
    /// absent.
    /// </summary>
    [ProtoMember(1)]
    public bool ResultSuccession { get; set; }
    [ProtoMember(2)]
    public UnitData BaseUnit { get; set; }
    [ProtoMember(3)]
    public bool ResultDestroyUnit { get; set; }
    //アイテム効果
    [ProtoMember(4)]
    public List<InventoryData> Inventory { get; set; }

}

/// <summary>
/// This class derives from UpdateMissionReq directly, not from UpdateStoryMissionReq, yet it
/// repeats that class's fields 4 to 9. A handler that tests for UpdateStoryMissionReq will not
/// match it.
/// </summary>
[ProtoContract]
public class UpdateSpecialMissionReq : UpdateMissionReq
{
    public UpdateSpecialMissionReq() : base(ProtocolID.UpdateSpecialMission)
    {
    }
    [ProtoMember(4)]
    public List<long> DropSns { get; set; }
    [ProtoMember(5)]
    public List<TeamData> Teams { get; set; }
    [ProtoMember(6)]
    public List<int> BonusSns { get; set; }
    [ProtoMember(7)]
    public List<BattleFriendDetailData> FriendTeams { get; set; }
    //プレイ時間
    [ProtoMember(8)]
    public int PlayTime { get; set; }
    [ProtoMember(9)]
    public List<TeamResultData> EpisodeResult { get; set; }
}

/// <summary>
/// Derives from UpdateMissionRes, and its own fields start at 8.
/// </summary>
[ProtoContract]
public class UpdateSpecialMissionRes : UpdateMissionRes
{
    public UpdateSpecialMissionRes() : base(ProtocolID.UpdateSpecialMission)
    {
    }
    [ProtoMember(8)]
    public List<ResultGainItem> ResultGainItem { get; set; }
    [ProtoMember(9)]
    public ResultPlayer ResultPlayerData { get; set; }
    [ProtoMember(10)]
    public List<ResultUnit> ResultUnits { get; set; }
    [ProtoMember(11)]
    public int CharacterExpUp { get; set; }
    [ProtoMember(12)]
    public int PlayerExpUp { get; set; }
    [ProtoMember(13)]
    public int MaterialUp { get; set; }
    [ProtoMember(14)]
    public int GainMaterial { get; set; }
    [ProtoMember(15)]
    public short RestFuel { get; set; }
    /// <summary>
    /// RestFuel and MaxFuel are shorts, so they are bounded by 32767.
    /// </summary>
    [ProtoMember(16)]
    public short MaxFuel { get; set; }
    [ProtoMember(17)]
    public DateTime NextCharge { get; set; }
    //サーバーでカウントするため最新の値を返します。
    [ProtoMember(18)]
    public short UnitSlot { get; set; }
    //サーバーでカウントするため最新の値を返します。
    [ProtoMember(19)]
    public short PartsSlot { get; set; }
    [ProtoMember(20)]
    public bool OccurMaterialFever { get; set; }
    [ProtoMember(21)]
    public List<RewardObjectData> RewardObject { get; set; }
    /// <summary>
    /// A byte rank, holding 0 to 255.
    /// </summary>
    [ProtoMember(22)]
    public byte Rank { get; set; }

}

/// <summary>
/// Registers a subtype with protobuf-net, whose fields are nested under field 14041 of this
/// message. That number must not be reused by any ProtoMember in this class and must stay fixed for
/// peers to decode the subtype.
/// </summary>
[ProtoContract]
[ProtoInclude(14041,typeof(UpdateRaidMissionReq))]
public class UpdateStoryMissionReq : UpdateMissionReq
{
    /// <summary>
    /// Used when this exact type is created, giving it the UpdateStoryMission id.
    /// </summary>
    public UpdateStoryMissionReq() : base(ProtocolID.UpdateStoryMission)
    {
    }
    /// <summary>
    /// Lets a derived type keep this class's fields while passing its own ProtocolID. Passing
    /// UpdateStoryMission gives the same result as the parameterless constructor.
    /// </summary>
    public UpdateStoryMissionReq(ProtocolID protocolId) : base(protocolId)
    {
    }
    [ProtoMember(4)]
    public List<long> DropSns { get; set; }
    [ProtoMember(5)]
    public List<TeamData> Teams { get; set; }
    [ProtoMember(6)]
    public List<int> BonusSns { get; set; }
    [ProtoMember(7)]
    public List<BattleFriendDetailData> FriendTeams { get; set; }
    //プレイ時間
    [ProtoMember(8)]
    public int PlayTime { get; set; }
    /// <summary>
    /// The last field of the request. Like the other lists, it decodes as null when the sender had
    /// no entries.
    /// </summary>
    [ProtoMember(9)]
    public List<TeamResultData> EpisodeResult { get; set; }
}
