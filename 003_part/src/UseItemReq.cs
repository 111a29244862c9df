using System;
using ProtoBuf;

/// <summary>
/// アイテム使用リクエスト
/// </summary>
[ProtoContract]
public class UseItemReq : Protocol 
{
	/// <summary>
	/// InventorySn names which held item to use.
	/// </summary>
	public UseItemReq()
		: base(ProtocolID.UseItem)
    { }

	/// <summary>
	/// 持ち物SN
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int64 InventorySn { get; set; }

}
