/*
 * Generic object entry of kind, id, count and param, on the same tags and types as
 * LoginRewardData.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class ObjectData
{
    [ProtoMember(1)]
    public SByte ObjectKind { get; set; }

    [ProtoMember(2)]
    public int ObjectId { get; set; }

    [ProtoMember(3)]
    public int ObjectCount { get; set; }

    [ProtoMember(4)]
    public int ObjectParam { get; set; }

}
