/*
 * Protobuf contract pairing a title ID with its title string.
 */
using ProtoBuf;

[ProtoContract]
public class TitleData
{
    [ProtoMember(2)]
    public int TitleId { get; set; }

    [ProtoMember(3)]
    public string Title { get; set; }
}
