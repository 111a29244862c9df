/*
 * Protobuf contract for a goods ID and its count.
 */
using ProtoBuf;

[ProtoContract]
public class UnverifiedGoodsData
{
    [ProtoMember(2)]
    public int GoodsId { get; set; }

    [ProtoMember(3)]
    public int GoodsCount { get; set; }
}
