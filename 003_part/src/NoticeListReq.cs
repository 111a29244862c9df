/*
 * Requests notices by sending a long Hash and an int CountryType.
 */
using ProtoBuf;

[ProtoContract]
public class NoticeListReq : Protocol
{
	public NoticeListReq() : base(ProtocolID.NoticeList) {}

    [ProtoMember(1)]
   	public long Hash { get; set; }

    [ProtoMember(2)]
   	public int CountryType { get; set; }

}
