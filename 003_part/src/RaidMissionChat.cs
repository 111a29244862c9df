using ProtoBuf;

/// <summary>
/// One chat entry on a raid; a plain contract with no ProtocolID of its own.
/// </summary>
[ProtoContract]
public class RaidMissionChat
{
	/// <summary>
	/// チャットのインデックス
	/// </summary>
	[ProtoMember(1)]
	public byte ChatIndex { get; set; }

	/// <summary>
	/// メッセージ内容
	/// </summary>
	[ProtoMember(2)]
	public string Message { get; set; }

	/// <summary>
	/// 当人のユニットID
	/// </summary>
	[ProtoMember(3)]
	public int UnitId { get; set; }
}
