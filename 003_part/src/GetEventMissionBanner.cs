/*
 * Fetches event mission banners: the request has no fields and the response returns only a list of
 * int banner IDs under the same ProtocolID.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class GetEventMissionBannerReq : Protocol
{
	public GetEventMissionBannerReq() : base(ProtocolID.GetEventMissionBanner) { }
}
[ProtoBuf.ProtoContractAttribute]
public class GetEventMissionBannerRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<int> BannerIdList
	{
		get;
		set;
	}
	public GetEventMissionBannerRes() : base(ProtocolID.GetEventMissionBanner) { }
}
