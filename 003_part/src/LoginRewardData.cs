/*
 * One reward entry made of kind, id, count and param; ObjectKind is a signed byte.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class LoginRewardData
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
