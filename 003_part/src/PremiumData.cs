/*
 * Describes one premium entry: an int id, one ObjectData, and a start date and an end date.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class PremiumData
{
    [ProtoMember(1)]
    public int PremiumId { get; set; }

    [ProtoMember(2)]
    public ObjectData Object { get; set; }

    [ProtoMember(3)]
    public DateTime StartDate { get; set; }

    [ProtoMember(4)]
    public DateTime EndDate { get; set; }

}
