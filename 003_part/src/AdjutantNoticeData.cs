/*
 * Holds one notice record as a protobuf-net contract; fields are matched on the wire by their tag
 * numbers, not by property names.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class AdjutantNoticeData
{
    [ProtoMember(1)]
    public int MessagetId { get; set; }

    [ProtoMember(2)]
    public string Text { get; set; }

    [ProtoMember(3)]
    public int Importance { get; set; }

    [ProtoMember(4)]
    public DateTime UpdateDate { get; set; }

    [ProtoMember(5)]
    public int param2 { get; set; }

    [ProtoMember(6)]
    public int param3 { get; set; }

}
