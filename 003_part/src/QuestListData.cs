/*
 * Has the same four fields, types and tags as QuestData, so each type can read the other's bytes.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class QuestListData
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
