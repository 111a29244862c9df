/*
 * Request and response for ProtocolID.UpdateEventMission2, built on UpdateMissionReq and
 * UpdateMissionRes, which take the ID through their constructors. At tags 4 to 9 the request adds
 * drop and bonus serial lists, the teams sent out, friend teams, play time and per-team results.
 * At tags 8 to 22 the response adds gained items, player and unit results, experience and material
 * gains, fuel state, slot counts, a fever flag, reward objects and a rank. A list or object stays
 * null when the peer sends none, so a reader expecting an empty list may find null.
 */
using System.Collections.Generic;using ProtoBuf;using System;

[ProtoContract(Name=@"UpdateEventMission2Req")]
public class UpdateEventMission2Req : UpdateMissionReq
{
  
    /// <summary>
    /// Long serials are sent one varint each; an empty list writes nothing and reads back as null.
    /// </summary>
    private List<long> _DropSns;
    [ProtoMember(4, Name=@"DropSns", DataFormat = DataFormat.TwosComplement)]
    public List<long> DropSns
    {
        get { return _DropSns; }
        set { _DropSns = value; }
    }
  
    private List<TeamData> _Teams;
    [ProtoMember(5, Name=@"Teams", DataFormat = DataFormat.Default)]
    public List<TeamData> Teams
    {
        get { return _Teams; }
        set { _Teams = value; }
    }
  
    /// <summary>
    /// Bonus serials are ints and drop serials are longs; a value above 2,147,483,647 fits only
    /// DropSns.
    /// </summary>
    private List<int> _BonusSns;
    [ProtoMember(6, Name=@"BonusSns", DataFormat = DataFormat.TwosComplement)]
    public List<int> BonusSns
    {
        get { return _BonusSns; }
        set { _BonusSns = value; }
    }
  
    private List<BattleFriendDetailData> _FriendTeams;
    [ProtoMember(7, Name=@"FriendTeams", DataFormat = DataFormat.Default)]
    public List<BattleFriendDetailData> FriendTeams
    {
        get { return _FriendTeams; }
        set { _FriendTeams = value; }
    }
  
    /// <summary>
    /// Play time as an int; a zero is not written, so zero and a missing field read back alike.
    /// </summary>
    private int _PlayTime;
    [ProtoMember(8, Name=@"PlayTime", DataFormat = DataFormat.TwosComplement)]
    public int PlayTime
    {
        get { return _PlayTime; }
        set { _PlayTime = value; }
    }
  
    /// <summary>
    /// Holds one TeamResultData per entry; nothing here ties its count or order to Teams.
    /// </summary>
    private List<TeamResultData> _EpisodeResult;
    [ProtoMember(9, Name=@"EpisodeResult", DataFormat = DataFormat.Default)]
    public List<TeamResultData> EpisodeResult
    {
        get { return _EpisodeResult; }
        set { _EpisodeResult = value; }
    }
    
    public UpdateEventMission2Req() : base(ProtocolID.UpdateEventMission2)
    {
    }
}

[ProtoContract(Name=@"UpdateEventMission2Res")]
public class UpdateEventMission2Res : UpdateMissionRes
{
  
    private List<ResultGainItem> _ResultGainItem;
    [ProtoMember(8, Name=@"ResultGainItem", DataFormat = DataFormat.Default)]
    public List<ResultGainItem> ResultGainItem
    {
        get { return _ResultGainItem; }
        set { _ResultGainItem = value; }
    }

    /// <summary>
    /// Written only when set: with IsRequired false and a null value, nothing goes out at tag 9,
    /// and a reply without it leaves this null.
    /// </summary>
    private ResultPlayer _ResultPlayerData = null;
    [ProtoMember(9, IsRequired = false, Name=@"ResultPlayerData", DataFormat = DataFormat.Default)]
    public ResultPlayer ResultPlayerData
    {
        get { return _ResultPlayerData; }
        set { _ResultPlayerData = value; }
    }
  
    private List<ResultUnit> _ResultUnits;
    [ProtoMember(10, Name=@"ResultUnits", DataFormat = DataFormat.Default)]
    public List<ResultUnit> ResultUnits
    {
        get { return _ResultUnits; }
        set { _ResultUnits = value; }
    }
  
    /// <summary>
    /// CharacterExpUp and PlayerExpUp are separate ints; nothing in this class adds them or ties
    /// them to ResultUnits.
    /// </summary>
    private int _CharacterExpUp;
    [ProtoMember(11, Name=@"CharacterExpUp", DataFormat = DataFormat.TwosComplement)]
    public int CharacterExpUp
    {
        get { return _CharacterExpUp; }
        set { _CharacterExpUp = value; }
    }
  
    private int _PlayerExpUp;
    [ProtoMember(12, Name=@"PlayerExpUp", DataFormat = DataFormat.TwosComplement)]
    public int PlayerExpUp
    {
        get { return _PlayerExpUp; }
        set { _PlayerExpUp = value; }
    }
  
    private int _MaterialUp;
    [ProtoMember(13, Name=@"MaterialUp", DataFormat = DataFormat.TwosComplement)]
    public int MaterialUp
    {
        get { return _MaterialUp; }
        set { _MaterialUp = value; }
    }
  
    private int _GainMaterial;
    [ProtoMember(14, Name=@"GainMaterial", DataFormat = DataFormat.TwosComplement)]
    public int GainMaterial
    {
        get { return _GainMaterial; }
        set { _GainMaterial = value; }
    }
  
    /// <summary>
    /// RestFuel and MaxFuel are shorts, each within -32,768 to 32,767; for example, 40 rest out of
    /// 120 max are sent as two plain numbers.
    /// </summary>
    private short _RestFuel;
    [ProtoMember(15, Name=@"RestFuel", DataFormat = DataFormat.TwosComplement)]
    public short RestFuel
    {
        get { return _RestFuel; }
        set { _RestFuel = value; }
    }
  
    private short _MaxFuel;
    [ProtoMember(16, Name=@"MaxFuel", DataFormat = DataFormat.TwosComplement)]
    public short MaxFuel
    {
        get { return _MaxFuel; }
        set { _MaxFuel = value; }
    }

    /// <summary>
    /// Keeps DateTime's default when the peer sends no charge time, never null.
    /// </summary>
    private DateTime _NextCharge;
    [ProtoMember(17, Name=@"NextCharge", DataFormat = DataFormat.Default)]
    public DateTime NextCharge
    {
        get { return _NextCharge; }
        set { _NextCharge = value; }
    }
  
    /// <summary>
    /// Slot counts are shorts; a missing one reads back as 0.
    /// </summary>
    private short _UnitSlot;
    [ProtoMember(18, Name=@"UnitSlot", DataFormat = DataFormat.TwosComplement)]
    public short UnitSlot
    {
        get { return _UnitSlot; }
        set { _UnitSlot = value; }
    }
  
    private short _PartsSlot;
    [ProtoMember(19, Name=@"PartsSlot", DataFormat = DataFormat.TwosComplement)]
    public short PartsSlot
    {
        get { return _PartsSlot; }
        set { _PartsSlot = value; }
    }
  
    /// <summary>
    /// False both when the peer sends false and when the field is missing.
    /// </summary>
    private bool _OccurMaterialFever;
    [ProtoMember(20, Name=@"OccurMaterialFever", DataFormat = DataFormat.Default)]
    public bool OccurMaterialFever
    {
        get { return _OccurMaterialFever; }
        set { _OccurMaterialFever = value; }
    }
  
    private List<RewardObjectData> _RewardObject;
    [ProtoMember(21, Name=@"RewardObject", DataFormat = DataFormat.Default)]
    public List<RewardObjectData> RewardObject
    {
        get { return _RewardObject; }
        set { _RewardObject = value; }
    }
  
    /// <summary>
    /// One byte, 0 to 255, like the Rank in RaidUnitedFriendListData.
    /// </summary>
    private byte _Rank;
    [ProtoMember(22, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
    public byte Rank
    {
        get { return _Rank; }
        set { _Rank = value; }
    }
    
    public UpdateEventMission2Res() : base(ProtocolID.UpdateEventMission2)
    {
    }
}
