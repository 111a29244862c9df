/*
 * Protobuf contract for one free-mission episode, with ranks, clear states and a single short fuel
 * cost rather than a list of costs.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class FreeMissionData
{
    [ProtoMember(1)]
    public int EpisodeId { get; set; }

    [ProtoMember(2)]
    public List<byte> Rank { get; set; }

    [ProtoMember(3)]
    public short ConsumeFuel { get; set; }

    [ProtoMember(5)]
    public List<bool> ClearState { get; set; }
}
