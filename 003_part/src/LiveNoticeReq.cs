/*
 * Request carrying a notice serial number in tag 1 for ProtocolID.LiveNotice.
 */
using ProtoBuf;

[ProtoContract]
public class LiveNoticeReq : Protocol
{
	[ProtoMember(1)]
	public int NoticeSn { get; set; }

	public LiveNoticeReq() : base(ProtocolID.LiveNotice) { }
}
