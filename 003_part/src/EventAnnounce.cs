/*
 * Requests event announcements with a single bool testFlag and receives a list of
 * EventAnnounceData; both messages share ProtocolID.EventAnnounce.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class EventAnnounceReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public bool testFlag
	{
		get;
		set;
	}
	public EventAnnounceReq() : base(ProtocolID.EventAnnounce) { }
}
[ProtoBuf.ProtoContractAttribute]
public class EventAnnounceRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<EventAnnounceData> AnnounceList
	{
		get;
		set;
	}
	public EventAnnounceRes() : base(ProtocolID.EventAnnounce) { }
}
