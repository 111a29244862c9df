/*
 * Response carrying a list of BuyCountData under protobuf tag 1, tagged CheckShopBuyCount.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class CheckShopBuyCountRes : Protocol
{
	[ProtoMember(1)]
	public List<BuyCountData> ShopBuyCountList { get; set; }

	public CheckShopBuyCountRes() : base(ProtocolID.CheckShopBuyCount) {}
}
