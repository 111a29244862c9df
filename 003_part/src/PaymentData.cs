/*
 * Carries three payment strings, OrderNum, AcptNo and ActEncrypt, each serialized by tag.
 */
using ProtoBuf;

[ProtoContract]
public class PaymentData
{
    [ProtoMember(1)]
    public string OrderNum { get; set; }

    [ProtoMember(2)]
    public string AcptNo { get; set; }

    [ProtoMember(3)]
    public string ActEncrypt { get; set; }

}
