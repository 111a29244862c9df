/*
 * Request for the notices of one raid mission; RaidMissionNoticeSn sets the starting notice, and
 * the response's LastNoticeSn gives the latest one.
 */
using ProtoBuf;

[ProtoContract]
public class RaidMissionNoticeReq : Protocol
{
	/// <summary>
	/// レイドミッションSN
	/// </summary>
	[ProtoMember(1)]
	public long RaidMissionSn { get; set; }

	/// <summary>
	/// 最初の通知SN（初回はこちらを設定。基本的には基盤側で生成してあげるのでいらない）
	/// </summary>
	[ProtoMember(2)]
	public long RaidMissionNoticeSn { get; set; }

	public RaidMissionNoticeReq() : base(ProtocolID.RaidMissionNotice) {}
}
