/*
 * Reward entry with a kind, an id and a count, and no param field, unlike LoginRewardData.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class MissionRewardData
{
    [ProtoMember(1)]
    public SByte ObjectKind { get; set; }

    [ProtoMember(2)]
    public int ObjectId { get; set; }

    [ProtoMember(3)]
    public int ObjectCount { get; set; }

}
