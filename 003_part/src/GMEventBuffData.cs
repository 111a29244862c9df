/*
 * Protobuf contract for one GM buff, holding its type, an integer rate and an end time.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class GMEventBuffData
{
    [ProtoMember(1)]
    public int BuffType { get; set; }

    [ProtoMember(2)]
    public int BuffRate { get; set; }

    [ProtoMember(3)]
    public DateTime EndDate { get; set; }

}
