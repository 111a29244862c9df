/*
 * Protobuf contract for one gained object in a mission result, given as kind, ID, count, serial,
 * rarity, a parameter and a rank-reward flag.
 */
using ProtoBuf;

[ProtoContract]
public class ResultGainItem
{
    [ProtoMember(1)]
    public sbyte ObjectKind { get; set; }

    [ProtoMember(2)]
    public int ObjectId { get; set; }

    [ProtoMember(3)] 
    public int ObjectCount { get; set; }    

    [ProtoMember(4)]
    public long ObjectSn { get; set; }

    [ProtoMember(5)]
    public int ObjectRarity { get; set; }

    [ProtoMember(6)]
    public int ObjectParam { get; set; }

    [ProtoMember(7)]
    public bool RankRewardFlag { get; set; }
}
