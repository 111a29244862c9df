using ProtoBuf;

/// <summary>
/// 解放クエストリクエスト
/// </summary>
[ProtoContract]
public class DailyMissionUnlockReq : Protocol 
{
	/// <summary>
	/// Genre, DailyId and EpisodeId go out as protobuf fields 1 to 3, and the server reads them
	/// back by those numbers.
	/// </summary>
	public DailyMissionUnlockReq()
		: base(ProtocolID.DailyMissionUnlock)
    { }

	/// <summary>
	/// クエストの状態 アンロックされているクエストのデイリーIDを送信することで解放される
	/// </summary>
	[ProtoMember( 1 )]
	public System.Byte Genre { get; set; }
	/// <summary>
	/// クエストの状態 アンロックされているクエストのデイリーIDを送信することで解放される
	/// </summary>
	[ProtoMember( 2 )]
	public System.Byte DailyId { get; set; }
	/// <summary>
	/// クエストの状態 アンロックされているクエストのデイリーIDを送信することで解放される
	/// </summary>
	[ProtoMember( 3 )]
	public System.Int32 EpisodeId { get; set; }

}
