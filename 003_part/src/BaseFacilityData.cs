/*
 * Protobuf contract holding one facility's ID with its experience and level.
 */
using ProtoBuf;

[ProtoContract]
public class BaseFacilityData
{
    [ProtoMember(1)]
    public int FacilityId { get; set; }

    [ProtoMember(2)]
    public int Exp { get; set; }

    [ProtoMember(3)]
    public int Level { get; set; }
}
