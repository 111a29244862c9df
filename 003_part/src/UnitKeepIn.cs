/*
 * Sends a list of long unit serials under ProtocolID.UnitKeepIn, the same layout as
 * PartsKeepInReq; the response declares no fields.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class UnitKeepInReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<long> UnitSnList
	{
		get;
		set;
	}
	public UnitKeepInReq() : base(ProtocolID.UnitKeepIn) { }
}
[ProtoBuf.ProtoContractAttribute]
public class UnitKeepInRes : Protocol
{
	public UnitKeepInRes() : base(ProtocolID.UnitKeepIn) { }
}
