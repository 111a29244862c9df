/*
 * Shop catalogue and purchase messages. ShopData describes one product: string id, image, the
 * object sold with a count bonus, price type, float price and discount, an optional sale window
 * and buy counters. BuyCountData pairs a numeric shop id with a player's purchase count.
 * ShopItemBuyReq/Res perform a purchase, and the response reports the price object, both remaining
 * currency values, the remaining buy count and lists of inventory, event buffs, parts, units and
 * reward objects.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class ShopData
{
	[ProtoMember(1)]
	public string Id { get; set; }

	[ProtoMember(2)]
	public string ImgId { get; set; }

	[ProtoMember(3)]
	public sbyte ObjectKind { get; set; }

	[ProtoMember(4)]
	public int ObjectId { get; set; }

	[ProtoMember(5)]
	public int ObjectCount { get; set; }

	[ProtoMember(6)]
	public int CountBonus { get; set; }

	[ProtoMember(7)]
	public sbyte PriceType { get; set; }

	[ProtoMember(8)]
	public float Price { get; set; }

	[ProtoMember(9)]
	public float Discount { get; set; }

	[ProtoMember(10)]
	public short ImgSaleId { get; set; }

	/// <summary>
	/// Nullable: protobuf-net skips a null value and an absent tag reads back as null, so a product
	/// can have no start or no end time.
	/// </summary>
	[ProtoMember(11)]
	public DateTime? StartTime { get; set; }

	[ProtoMember(12)]
	public DateTime? EndTime { get; set; }

	[ProtoMember(13)]
	public int BuyCnt { get; set; }

	[ProtoMember(14)]
	public int PlayerBuyCnt { get; set; }

	[ProtoMember(15)]
	public string MarketId { get; set; }
}

[ProtoContract]
public class BuyCountData
{
	/// <summary>
	/// An int here, while ShopData.Id and ShopItemBuyReq.ShopId are strings.
	/// </summary>
	[ProtoMember(1)]
	public int ShopId { get; set; }

	[ProtoMember(2)]
	public int PlayerBuyCnt { get; set; }
}

[ProtoContract]
public class ShopItemBuyReq : Protocol
{
	public ShopItemBuyReq()
		: base(ProtocolID.ShopItemBuy)
	{
	}

	[ProtoMember(1)]
	public string ShopId { get; set; }

	[ProtoMember(2)]
	public int Count { get; set; }

	[ProtoMember(3)]
	public int BonusGatyaId { get; set; }

	[ProtoMember(4)]
	public int DevelopLevel { get; set; }
}

[ProtoContract]
public class ShopItemBuyRes : Protocol
{
	public ShopItemBuyRes()
		: base(ProtocolID.ShopItemBuy)
	{
	}

	[ProtoMember(1)]
	public RewardObjectData PriceObjectData { get; set; }

	[ProtoMember(2)]
	public int RemainPaidTamahagane { get; set; }

	[ProtoMember(3)]
	public int RemainFreeTamahagane { get; set; }

	/// <summary>
	/// Tags 4 and 5 are unused; RemainBuyCount sits at tag 6.
	/// </summary>
	[ProtoMember(6)]
	public int RemainBuyCount { get; set; }

	[ProtoMember(7)]
	public List<InventoryData> Inventory { get; set; }

	[ProtoMember(8)]
	public List<EventBuffData> EventBuff { get; set; }

	[ProtoMember(9)]
	public List<PartsData> Parts { get; set; }

	[ProtoMember(10)]
	public List<UnitData> Unit { get; set; }

	[ProtoMember(11)]
	public List<RewardObjectData> ObjectData { get; set; }
}
