/*
 * Declares the request and response messages that share ProtocolID.BillingBalance; the request
 * carries no fields, and the response returns four int amounts under tags 1 to 4.
 */
using ProtoBuf;

[ProtoContract]
public class BillingBalanceReq : Protocol
{
	public BillingBalanceReq()
		: base(ProtocolID.BillingBalance)
	{
	}
}
[ProtoContract]
public class BillingBalanceRes : Protocol
{
	[ProtoMember(1)]
	public int TotalCash
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int RealCash
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int BonusCash
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public int MaxCash
	{
		get;
		set;
	}

	public BillingBalanceRes()
		: base(ProtocolID.BillingBalance)
	{
	}
}
