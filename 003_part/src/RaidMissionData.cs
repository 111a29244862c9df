/*
 * Protobuf contract for a raid holding its serial, mission ID and level, current and maximum HP,
 * start and end times, and a long LastAttackSuid of the same type as Player.Suid.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class RaidMissionData
{
     [ProtoMember(1)]
    public long RaidSn { get; set; }

    [ProtoMember(2)]
    public int RaidMissionId { get; set; }

    [ProtoMember(3)]
    public int Level { get; set; }

    [ProtoMember(4)]
    public int Hp { get; set; }

    [ProtoMember(5)]
    public int MaxHp { get; set; }

    [ProtoMember(6)]
    public long LastAttackSuid { get; set; }

    [ProtoMember(7)]
    public DateTime StartDate { get; set; }

    [ProtoMember(8)]
    public DateTime EndDate { get; set; }

}
