/*
 * Sends a list of long unit serials under ProtocolID.UnitKeepOut, the same layout as
 * PartsKeepOutReq; the response declares no fields.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class UnitKeepOutReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<long> UnitSnList
	{
		get;
		set;
	}
	public UnitKeepOutReq() : base(ProtocolID.UnitKeepOut) { }
}
[ProtoBuf.ProtoContractAttribute]
public class UnitKeepOutRes : Protocol
{
	public UnitKeepOutRes() : base(ProtocolID.UnitKeepOut) { }
}
