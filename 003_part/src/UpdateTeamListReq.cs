/*
 * Request sending a list of TeamData together with a party serial and a byte party type.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UpdateTeamListReq : Protocol
{
    [ProtoMember(1)]
    public List<TeamData> Teams { get; set; }

    [ProtoMember(2)]
    public long PartySn { get; set; }

    [ProtoMember(3)]
    public byte PartyType { get; set; }

    public UpdateTeamListReq()
        : base(ProtocolID.UpdateTeamList)
    {
    }
}
