/*
 * Empty request asking for the count of new notices.
 */
using ProtoBuf;

[ProtoContract]
public class NewNoticeCountReq : Protocol
{
	public NewNoticeCountReq() : base(ProtocolID.NewNoticeCount) {}
}
