using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// A request and its response share one ProtocolID, here 1205, so the pair is matched by number and
/// direction rather than by distinct IDs.
/// </summary>
[ProtoContract]
public class FriendAllowReq : Protocol
{
	public FriendAllowReq()
		: base((ProtocolID)1205)
	{
	}

	[ProtoMember(1)]
	public long FriendSn { get; set; }
}

[ProtoContract]
public class FriendAllowRes : Protocol
{
	public FriendAllowRes()
		: base((ProtocolID)1205)
	{
	}
}

/// <summary>
/// Delete uses 1208; the friend IDs are not sequential by operation (allow 1205, reject 1206,
/// reject-all 1207).
/// </summary>
[ProtoContract]
public class FriendDeleteReq : Protocol
{
	public FriendDeleteReq()
		: base((ProtocolID)1208)
	{
	}

	[ProtoMember(1)]
	public long FriendSn { get; set; }
}

[ProtoContract]
public class FriendDeleteRes : Protocol
{
	public FriendDeleteRes()
		: base((ProtocolID)1208)
	{
	}
}

[ProtoContract]
public class FriendInvitationsReq : Protocol
{
	public FriendInvitationsReq()
		: base((ProtocolID)1202)
	{
	}
}

[ProtoContract]
public class FriendInvitationsRes : Protocol
{
	public FriendInvitationsRes()
		: base((ProtocolID)1202)
	{
	}

	[ProtoMember(1)]
	public List<FriendData> Friends { get; set; }
}

[ProtoContract]
public class FriendRandomReq : Protocol
{
	public FriendRandomReq()
		: base((ProtocolID)1210)
	{
	}
}

[ProtoContract]
public class FriendRandomRes : Protocol
{
	public FriendRandomRes()
		: base((ProtocolID)1210)
	{
	}

	[ProtoMember(1)]
	public List<FriendData> Friends { get; set; }
}

/// <summary>
/// RejectType is signed, so negative values survive the round trip.
/// </summary>
[ProtoContract]
public class FriendRejectReq : Protocol
{
	public FriendRejectReq()
		: base((ProtocolID)1206)
	{
	}

	[ProtoMember(1)]
	public long FriendSn { get; set; }

	[ProtoMember(2)]
	public sbyte RejectType { get; set; }
}

[ProtoContract]
public class FriendRejectRes : Protocol
{
	public FriendRejectRes()
		: base((ProtocolID)1206)
	{
	}
}

[ProtoContract]
public class FriendRejectAllReq : Protocol
{
	public FriendRejectAllReq()
		: base((ProtocolID)1207)
	{
	}

	[ProtoMember(1)]
	public sbyte RejectType { get; set; }
}

[ProtoContract]
public class FriendRejectAllRes : Protocol
{
	public FriendRejectAllRes()
		: base((ProtocolID)1207)
	{
	}
}
