/*
 * Request and response for ProtocolID.AdjutantNotice: the request carries a single NoticeTab byte
 * and the response returns a list of NoticeData entries.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class AdjutantNoticeReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public byte NoticeTab
	{
		get;
		set;
	}
	public AdjutantNoticeReq() : base(ProtocolID.AdjutantNotice) { }
}
[ProtoBuf.ProtoContractAttribute]
public class AdjutantNoticeRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<NoticeData> NoticeList
	{
		get;
		set;
	}
	public AdjutantNoticeRes() : base(ProtocolID.AdjutantNotice) { }
}
