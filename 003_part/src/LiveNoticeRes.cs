using ProtoBuf;

/// <summary>
/// Reply with one live notice's serial, type and text.
/// </summary>
[ProtoContract]
public class LiveNoticeRes : Protocol
{
	/// <summary>
	/// 告知SN
	/// </summary>
	[ProtoMember(1)]
	public int NoticeSn { get; set; }

	/// <summary>
	/// 種別
	/// </summary>
	[ProtoMember(2)]
	public LiveNoticeType NoticeType { get; set; }

	/// <summary>
	/// 告知内容
	/// </summary>
	[ProtoMember(3)]
	public string NoticeText { get; set; }

	/// <summary>
	/// Shares the LiveNoticeReq id with the request.
	/// </summary>
	public LiveNoticeRes() : base(ProtocolID.LiveNotice) { }
}
