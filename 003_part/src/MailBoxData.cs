/*
 * Mailbox messages. MailBoxList takes a country code string and returns MailBoxData entries, each
 * keyed by MailBoxSn and describing one object by kind, id, count and parameter, with a message
 * and a status flag. ReceiveAll and ReceiveResource take no arguments and answer with the claimed
 * serials, a result flag and reward objects. ReceiveSelected names one MailBoxSn and returns that
 * serial with its single reward.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class MailBoxData
{
	[ProtoMember(1)]
	public long MailBoxSn { get; set; }

	[ProtoMember(2)]
	public sbyte ObjectKind { get; set; }

	[ProtoMember(3)]
	public int ObjectId { get; set; }

	[ProtoMember(4)]
	public int ObjectCount { get; set; }

	[ProtoMember(5)]
	public int ObjectParam { get; set; }

	[ProtoMember(6)]
	public string Message { get; set; }

	/// <summary>
	/// false is the protobuf default and is not written, so an entry sent with false and one with
	/// the tag absent both read back as false.
	/// </summary>
	[ProtoMember(7)]
	public bool Status { get; set; }
}

[ProtoContract]
public class MailBoxListReq : Protocol
{
	public MailBoxListReq()
		: base(ProtocolID.MailBoxList)
	{
	}

	[ProtoMember(1)]
	public string CountryCode { get; set; }
}

[ProtoContract]
public class MailBoxListRes : Protocol
{
	public MailBoxListRes()
		: base(ProtocolID.MailBoxList)
	{
	}

	[ProtoMember(1)]
	public List<MailBoxData> MailBoxList { get; set; }
}

[ProtoContract]
public class MailBoxReceiveAllReq : Protocol
{
	public MailBoxReceiveAllReq()
		: base(ProtocolID.MailBoxReceiveAll)
	{
	}
}

[ProtoContract]
public class MailBoxReceiveAllRes : Protocol
{
	public MailBoxReceiveAllRes()
		: base(ProtocolID.MailBoxReceiveAll)
	{
	}

	/// <summary>
	/// Null rather than empty when nothing was claimed, since protobuf-net omits empty lists.
	/// </summary>
	[ProtoMember(1)]
	public List<long> ReceivedMailBoxSns { get; set; }

	[ProtoMember(2)]
	public bool ResultReceiveAll { get; set; }

	[ProtoMember(3)]
	public List<RewardObjectData> ReceiveObjects { get; set; }
}

[ProtoContract]
public class MailBoxReceiveResourceReq : Protocol
{
	public MailBoxReceiveResourceReq()
		: base(ProtocolID.MailBoxReceiveResource)
	{
	}
}

[ProtoContract]
public class MailBoxReceiveResourceRes : Protocol
{
	public MailBoxReceiveResourceRes()
		: base(ProtocolID.MailBoxReceiveResource)
	{
	}

	/// <summary>
	/// Same field names and tags as MailBoxReceiveAllRes, only under its own ProtocolID, so code
	/// reading one can read the other.
	/// </summary>
	[ProtoMember(1)]
	public List<long> ReceivedMailBoxSns { get; set; }

	[ProtoMember(2)]
	public bool ResultReceiveAll { get; set; }

	[ProtoMember(3)]
	public List<RewardObjectData> ReceiveObjects { get; set; }
}

[ProtoContract]
public class MailBoxReceiveSelectedReq : Protocol
{
	public MailBoxReceiveSelectedReq()
		: base(ProtocolID.MailBoxReceiveSelected)
	{
	}

	[ProtoMember(1)]
	public long MailBoxSn { get; set; }
}

[ProtoContract]
public class MailBoxReceiveSelectedRes : Protocol
{
	public MailBoxReceiveSelectedRes()
		: base(ProtocolID.MailBoxReceiveSelected)
	{
	}

	[ProtoMember(1)]
	public long ReceivedMailBoxSn { get; set; }

	/// <summary>
	/// The reward uses tag 3 with tag 2 left unused, the same tag the two bulk responses give their
	/// reward list.
	/// </summary>
	[ProtoMember(3)]
	public RewardObjectData ReceiveObject { get; set; }
}
