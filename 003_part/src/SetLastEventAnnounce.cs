/*
 * Sends one long AnnounceSn under ProtocolID.SetLastEventAnnounce; the response declares no fields
 * of its own.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class SetLastEventAnnounceReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long AnnounceSn
	{
		get;
		set;
	}
	public SetLastEventAnnounceReq() : base(ProtocolID.SetLastEventAnnounce) { }
}
[ProtoBuf.ProtoContractAttribute]
public class SetLastEventAnnounceRes : Protocol
{
	public SetLastEventAnnounceRes() : base(ProtocolID.SetLastEventAnnounce) { }
}
