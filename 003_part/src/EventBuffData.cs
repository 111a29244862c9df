/*
 * Protobuf contract tying an event buff to a skill group and an event, with the time it ends.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class EventBuffData
{
    [ProtoMember(1)]
    public int EventBuffId { get; set; }

    [ProtoMember(2)]
    public int SkillGroupId { get; set; }

    [ProtoMember(3)]
    public int EventId { get; set; }

    [ProtoMember(4)]
    public DateTime EndDate { get; set; }
}
