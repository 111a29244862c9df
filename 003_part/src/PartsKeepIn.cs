/*
 * Sends a list of long parts serials under ProtocolID.PartsKeepIn; the response declares no
 * fields. An empty list puts no entries on the wire.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class PartsKeepInReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<long> PartsSnList
	{
		get;
		set;
	}
	public PartsKeepInReq() : base(ProtocolID.PartsKeepIn) { }
}
[ProtoBuf.ProtoContractAttribute]
public class PartsKeepInRes : Protocol
{
	public PartsKeepInRes() : base(ProtocolID.PartsKeepIn) { }
}
