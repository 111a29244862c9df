/*
 * Protobuf contract for a party, holding its serial, type, number and name, a friend team serial,
 * and three team serials with one state int for each.
 */
using ProtoBuf;

[ProtoContract]
public class PartyData
{
    [ProtoMember(1)]
    public long PartySn { get; set; }

    [ProtoMember(2)]
    public byte PartyType { get; set; }

    [ProtoMember(3)]
    public long FriendTeamSn { get; set; }

    [ProtoMember(4)]
    public int PartyNo { get; set; }

    [ProtoMember(5)]
    public long TeamSn1 { get; set; }

    [ProtoMember(6)]
    public long TeamSn2 { get; set; }

    [ProtoMember(7)]
    public long TeamSn3 { get; set; }

    /// <summary>
    /// TeamState1 to TeamState3 sit at tags 8 to 10, three above TeamSn1 to TeamSn3 at tags 5 to 7.
    /// </summary>
    [ProtoMember(8)]
    public int TeamState1 { get; set; }

    [ProtoMember(9)]
    public int TeamState2 { get; set; }

    [ProtoMember(10)]
    public int TeamState3 { get; set; }

    [ProtoMember(11)]
    public string PartyName { get; set; }
}
