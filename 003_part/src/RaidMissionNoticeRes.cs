/*
 * Response returning a batch of RaidMissionNoticeInfo entries and LastNoticeSn, the latest notice
 * serial number, in tags 1 and 2.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class RaidMissionNoticeRes : Protocol
{
	/// <summary>
	/// 通知
	/// </summary>
	[ProtoMember(1)]
	public List<RaidMissionNoticeInfo> RaidMissionNoticeList { get; set; }
	/// <summary>
	/// 最新の通知
	/// </summary>
	[ProtoMember(2)]
	public long LastNoticeSn { get; set; }

	public RaidMissionNoticeRes() : base(ProtocolID.RaidMissionNotice) {}
}
