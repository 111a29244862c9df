/*
 * Request under the BannerList ID that sends a long Hash on tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class BannerListReq : Protocol
{
	public BannerListReq() : base(ProtocolID.BannerList) {}

    [ProtoMember(1)]
   	public long Hash { get; set; }

}
