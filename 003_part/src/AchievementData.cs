/*
 * Protobuf contract for one achievement's progress, carrying its ID, the required count, its state
 * and a date.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class AchievementData
{
    [ProtoMember(1)]
    public int AchievementId { get; set; }

    [ProtoMember(2)]
    public int RequireCount { get; set; }

    [ProtoMember(3)]
    public AchievementState AchievementState { get; set; }

    [ProtoMember(4)]
    public DateTime Date { get; set; }
}
