/*
 * Protobuf contract for a buff and the span from StartDate to EndDate.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class BuffData
{
    [ProtoMember(2)]
    public int BuffId { get; set; }

    [ProtoMember(3)]
    public DateTime StartDate { get; set; }

    [ProtoMember(4)]
    public DateTime EndDate { get; set; }
}
