/*
 * Protobuf contract for a tutorial ID and its short status.
 */
using ProtoBuf;

[ProtoContract]
public class TutorialData
{
    [ProtoMember(2)]
    public int TutorialId { get; set; }

    [ProtoMember(3)]
    public short Status { get; set; }
}
