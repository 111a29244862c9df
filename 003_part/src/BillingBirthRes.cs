/*
 * BillingBirth response that returns one byte value, Birth, on tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class BillingBirthRes : Protocol
{
	public BillingBirthRes() : base(ProtocolID.BillingBirth) {}
    [ProtoMember(1)]
   	public byte Birth { get; set; }

}
