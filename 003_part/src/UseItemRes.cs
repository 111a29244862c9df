using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// アイテム使用レスポンス
/// </summary>
[ProtoContract]
public class UseItemRes : Protocol 
{
	/// <summary>
	/// The reply echoes back the InventorySn of the item and returns the event buffs that now
	/// apply.
	/// </summary>
	public UseItemRes()
		: base(ProtocolID.UseItem)
	{ }

	/// <summary>
	/// プレイヤー自身の持ち物SN
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int64 InventorySn { get; set; }

	/// <summary>
	/// イベントバフデータ
	/// </summary>
	[ProtoMember( 2 )]
	public System.Collections.Generic.List<EventBuffData> EventBuff { get; set; }

}
