/*
 * Server-side schedule for a GM buff that keeps the day, the start and end dates and the start and
 * end times as plain strings, unlike GMEventBuffData, which uses a DateTime end date.
 */
using ProtoBuf;

public class GMEventBuffServerData
{
    [ProtoMember(1)]
    public int BuffType { get; set; }

    [ProtoMember(2)]
    public int BuffRate { get; set; }

    [ProtoMember(3)]
    public string BuffDay { get; set; } //曜日

    [ProtoMember(4)]
    public string StartDate { get; set; } //起動日

    [ProtoMember(5)]
    public string EndDate { get; set; } //終了日

    [ProtoMember(6)]
    public string StartTime { get; set; } //起動時間

    [ProtoMember(7)]
    public string EndTime { get; set; } //終了時間
}
