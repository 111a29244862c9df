/*
 * Response with one int, the new-notice count, in tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class NewNoticeCountRes : Protocol
{
	[ProtoMember(1)]
	public int NewNoticeCount { get; set; }

	public NewNoticeCountRes() : base(ProtocolID.NewNoticeCount) {}
}
