using System;
using ProtoBuf;

/// <summary>
/// 準備チーム 解放リクエスト
/// </summary>
[ProtoContract]
public class UpdateTeamPreparedReq : Protocol
{
    /// <summary>
    /// PartySn, TeamStateNo and PreparedId identify the party, its formation slot and the prepared
    /// team to open or select.
    /// </summary>
    public UpdateTeamPreparedReq()
		: base(ProtocolID.UpdateTeamPrepared)
    { }

	/// <summary>
	/// パーティSN
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int64 PartySn { get; set; }
	/// <summary>
	/// チーム編成ID
	/// </summary>
	[ProtoMember( 2 )]
	public System.Byte TeamStateNo { get; set; }
	/// <summary>
	/// 開放/選択する準備チームID
	/// </summary>
	[ProtoMember( 3 )]
	public System.Int32 PreparedId { get; set; }

}
