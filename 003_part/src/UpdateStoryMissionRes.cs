/*
 * Mission result reply listing gained objects, player and unit experience changes, material gains
 * and fever, rewards, remaining fuel with the next charge time, slot counts and the rank earned.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
[ProtoInclude(14042, typeof(UpdateRaidMissionRes))]
public class UpdateStoryMissionRes : UpdateMissionRes
{
    [ProtoMember(1)]
    public List<ResultGainItem> ResultGainItem { get; set; }

    [ProtoMember(2)]
    public ResultPlayer ResultPlayerData { get; set; }

    [ProtoMember(3)]
    public List<ResultUnit> ResultUnits { get; set; }

    [ProtoMember(4)]
    public int CharacterExpUp { get; set; }

    [ProtoMember(5)]
    public int PlayerExpUp { get; set; }

    [ProtoMember(6)]
    public int MaterialUp { get; set; }

    [ProtoMember(7)]
    public bool OccurMaterialFever { get; set; }

    [ProtoMember(8)]
    public int GainMaterial { get; set; }

    [ProtoMember(9)]
    public List<RewardObjectData> RewardObject { get; set; }

    [ProtoMember(10)]
    public short RestFuel { get; set; }

    [ProtoMember(11)]
    public DateTime NextCharge { get; set; }

    [ProtoMember(12)]
    public int LastMissionId { get; set; }

    [ProtoMember(13)]
    public short UnitSlot { get; set; }

    [ProtoMember(14)]
    public short PartsSlot { get; set; }

    [ProtoMember(15)]
    public byte Rank { get; set; }

    public UpdateStoryMissionRes()
        : base(ProtocolID.UpdateStoryMission)
    {
    }

    /// <summary>
    /// Lets subclasses such as UpdateRaidMissionRes pass their own protocol ID on to
    /// UpdateMissionRes.
    /// </summary>
    public UpdateStoryMissionRes(ProtocolID protocolId)
        : base(protocolId)
    {
    }
}
