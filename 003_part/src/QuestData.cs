/*
 * Quest progress made of id, required count, QuestState and a date; QuestListData uses identical
 * tags.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class QuestData
{
    [ProtoMember(1)]
    public int QuestId { get; set; }

    [ProtoMember(2)]
    public int RequireCount { get; set; }

    [ProtoMember(3)]
    public QuestState QuestState { get; set; }

    [ProtoMember(4)]
    public DateTime Date { get; set; }

}
