/*
 * Friend-management messages, each a Req/Res pair whose two constructors pass the same ProtocolID
 * to the Protocol base. Allow, delete and reject name one friend by a long serial, RejectAll acts
 * on every pending one at once, and Invitations and Random fetch FriendData lists without
 * arguments. Allow, Delete, Reject and RejectAll responses carry no fields, so the reply itself is
 * the result.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class FriendAllowReq : Protocol
{
	public FriendAllowReq()
		: base(ProtocolID.FriendAllow)
	{
	}

	[ProtoMember(1)]
	public long FriendSn { get; set; }
}

[ProtoContract]
public class FriendAllowRes : Protocol
{
	public FriendAllowRes()
		: base(ProtocolID.FriendAllow)
	{
	}
}

[ProtoContract]
public class FriendDeleteReq : Protocol
{
	public FriendDeleteReq()
		: base(ProtocolID.FriendDelete)
	{
	}

	[ProtoMember(1)]
	public long FriendSn { get; set; }
}

[ProtoContract]
public class FriendDeleteRes : Protocol
{
	public FriendDeleteRes()
		: base(ProtocolID.FriendDelete)
	{
	}
}

[ProtoContract]
public class FriendInvitationsReq : Protocol
{
	public FriendInvitationsReq()
		: base(ProtocolID.FriendInvitations)
	{
	}
}

[ProtoContract]
public class FriendInvitationsRes : Protocol
{
	public FriendInvitationsRes()
		: base(ProtocolID.FriendInvitations)
	{
	}

	/// <summary>
	/// Not initialized, so an absent or empty list on the wire reads back as null; check for null
	/// before iterating.
	/// </summary>
	[ProtoMember(1)]
	public List<FriendData> Friends { get; set; }
}

[ProtoContract]
public class FriendRandomReq : Protocol
{
	public FriendRandomReq()
		: base(ProtocolID.FriendRandom)
	{
	}
}

[ProtoContract]
public class FriendRandomRes : Protocol
{
	public FriendRandomRes()
		: base(ProtocolID.FriendRandom)
	{
	}

	[ProtoMember(1)]
	public List<FriendData> Friends { get; set; }
}

[ProtoContract]
public class FriendRejectReq : Protocol
{
	public FriendRejectReq()
		: base(ProtocolID.FriendReject)
	{
	}

	[ProtoMember(1)]
	public long FriendSn { get; set; }

	/// <summary>
	/// Signed byte, so values run from -128 to 127; protobuf-net writes it as a varint under tag 2.
	/// </summary>
	[ProtoMember(2)]
	public sbyte RejectType { get; set; }
}

[ProtoContract]
public class FriendRejectRes : Protocol
{
	public FriendRejectRes()
		: base(ProtocolID.FriendReject)
	{
	}
}

[ProtoContract]
public class FriendRejectAllReq : Protocol
{
	public FriendRejectAllReq()
		: base(ProtocolID.FriendRejectAll)
	{
	}

	/// <summary>
	/// Same signed RejectType as FriendRejectReq, but at tag 1 because this request carries no
	/// FriendSn.
	/// </summary>
	[ProtoMember(1)]
	public sbyte RejectType { get; set; }
}

[ProtoContract]
public class FriendRejectAllRes : Protocol
{
	public FriendRejectAllRes()
		: base(ProtocolID.FriendRejectAll)
	{
	}
}
