using ProtoBuf;

/// <summary>
/// バトルレポート保存リクエスト
/// </summary>
[ProtoContract]
public class UpdateRaidGhostReq : Protocol 
{
	/// <summary>
	/// Tags start at 2 in this message. GhostData goes as raw bytes, and a null array is left out
	/// of the message entirely.
	/// </summary>
	public UpdateRaidGhostReq()
		: base(ProtocolID.UpdateRaidGhost)
    { }

	/// <summary>
	/// RaidMissionSn
	/// レイドSN
	/// </summary>
	[ProtoMember( 2 )]
	public System.Int64 RaidMissionSn { get; set; }
	/// <summary>
	/// バトルレポートバイナリ
	/// </summary>
	[ProtoMember( 3 )]
	public System.Byte[] GhostData { get; set; }
}
