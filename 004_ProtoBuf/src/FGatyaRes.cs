/*
 * Response with a price object, a result list, a remaining buy count, and lists of inventory,
 * event buff, parts, unit and reward object data.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

[Serializable]
public class FGatyaRes : ProtoBufModel
{
	public RewardObjectData PriceObjectData;

	public List<FGatyaResultData> ResultList;

	public int RemainBuyCount;

	public List<InventoryData> Inventory;

	public List<EventBuffData> EventBuff;

	public List<PartsData> Parts;

	public List<UnitData> Unit;

	public List<RewardObjectData> ObjectData;
}
