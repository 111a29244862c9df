/*
 * Carries an int Fame amount and a CheckGetFame flag, each serialized by tag.
 */
using ProtoBuf;

[ProtoContract]
public class FriendFameData
{
    [ProtoMember(1)]
    public bool CheckGetFame { get; set; }

    [ProtoMember(2)]
    public int Fame { get; set; }

}
