/*
 * Request under the BillingBirth ID that sends one Birthday date on tag 1.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class BillingBirthReq : Protocol
{
	public BillingBirthReq() : base(ProtocolID.BillingBirth) {}

    [ProtoMember(1)]
   	public DateTime Birthday { get; set; }

}
