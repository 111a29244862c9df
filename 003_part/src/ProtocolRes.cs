using ProtoBuf;

/// <summary>
/// プロトコルレスポンス
/// </summary>
[ProtoContract]
public class ProtocolRes
{
	/// <summary>
	/// 処理結果（０：成功／マイナス：失敗）
	/// </summary>
	[ProtoMember(1)]
	public short Result { get; set; }

	/// <summary>
	/// プロトコル
	/// </summary>
	[ProtoMember(2)]
	public Protocol Protocol { get; set; }
}
