/*
 * Protobuf contract for one unit's level state, holding its serial and unit ID, level, experience,
 * a byte LevelRaise and three perk IDs.
 */
using ProtoBuf;

[ProtoContract]
public class UnitLevelData
{
    [ProtoMember(1)]
    public long UnitSn { get; set; }

    [ProtoMember(2)]
    public int UnitId { get; set; }

    [ProtoMember(3)]
    public int Level { get; set; }

    [ProtoMember(4)]
    public int Exp { get; set; }

    [ProtoMember(5)]
    public byte LevelRaise { get; set; }

    [ProtoMember(6)]
    public int PerkId1 { get; set; }

    [ProtoMember(7)]
    public int PerkId2 { get; set; }

    [ProtoMember(8)]
    public int PerkId3 { get; set; }
}
