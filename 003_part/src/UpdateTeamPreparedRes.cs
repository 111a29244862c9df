using ProtoBuf;

/// <summary>
/// 準備チーム 解放レスポンス
/// </summary>
[ProtoContract]
public class UpdateTeamPreparedRes : Protocol
{
    /// <summary>
    /// The reply has no fields; it only confirms the update under the same ProtocolID as the
    /// request.
    /// </summary>
    public UpdateTeamPreparedRes()
		: base(ProtocolID.UpdateTeamPrepared)
	{ }
}
