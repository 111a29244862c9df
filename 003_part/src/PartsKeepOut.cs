/*
 * Sends a list of long parts serials under ProtocolID.PartsKeepOut; the response declares no
 * fields. An empty list puts no entries on the wire.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class PartsKeepOutReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<long> PartsSnList
	{
		get;
		set;
	}
	public PartsKeepOutReq() : base(ProtocolID.PartsKeepOut) { }
}
[ProtoBuf.ProtoContractAttribute]
public class PartsKeepOutRes : Protocol
{
	public PartsKeepOutRes() : base(ProtocolID.PartsKeepOut) { }
}
