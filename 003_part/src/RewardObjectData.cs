/*
 * Like ObjectData but starts with a long ObjectSn, which moves every other field up by one tag.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class RewardObjectData
{
    [ProtoMember(1)]
    public long ObjectSn { get; set; }

    [ProtoMember(2)]
    public SByte ObjectKind { get; set; }

    [ProtoMember(3)]
    public int ObjectId { get; set; }

    [ProtoMember(4)]
    public int ObjectCount { get; set; }

    [ProtoMember(5)]
    public int ObjectParam { get; set; }

}
