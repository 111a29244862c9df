/*
 * BannerList response with a banner array, a Hash and a PatchUrl; if no banners are sent,
 * BannerList stays null after deserializing.
 */
using ProtoBuf;

[ProtoContract]
public class BannerListRes : Protocol
{
	public BannerListRes() : base(ProtocolID.BannerList) {}
    [ProtoMember(1)]
   	public BannerData[] BannerList { get; set; }

    [ProtoMember(2)]
   	public long Hash { get; set; }

    [ProtoMember(3)]
   	public string PatchUrl { get; set; }

}
