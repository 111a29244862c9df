using ProtoBuf;
/// <summary>
/// Sends the serial number of the last announce the client has seen.
/// </summary>
[ProtoBuf.ProtoContractAttribute]
public class SetLastEventAnnounceReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long AnnounceSn
	{
		get;
		set;
	}
	public SetLastEventAnnounceReq() : base(ProtocolID.PID_SET_LAST_EVENT_ANNOUNCE) { }
}
[ProtoBuf.ProtoContractAttribute]
public class SetLastEventAnnounceRes : Protocol
{
	public SetLastEventAnnounceRes() : base(ProtocolID.PID_SET_LAST_EVENT_ANNOUNCE) { }
}
