/*
 * Protobuf response for DailyMissionUnlock, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// 解放クエストレスポンス
/// </summary>
[ProtoContract]
public class DailyMissionUnlockRes : Protocol 
{
	public DailyMissionUnlockRes()
		: base(ProtocolID.DailyMissionUnlock)
	{ }
}
