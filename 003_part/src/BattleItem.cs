using System;
using ProtoBuf;

/// <summary>
/// バトル用アイテム情報
/// </summary>
[ProtoContract]
public class BattleItem
{
	/// <summary>
	/// スロット番号
	/// </summary>
	[ProtoMember( 1 )]
	public System.Byte SlotNumber { get; set; }

	/// <summary>
	/// 使用日時
	/// </summary>
	[ProtoMember( 2 )]
	public System.DateTime UseTime { get; set; }

}
