/*
 * Empty request under the FriendRequests ID; it sends no fields.
 */
using ProtoBuf;

[ProtoContract]
public class FriendRequestsReq : Protocol
{
	public FriendRequestsReq() : base(ProtocolID.FriendRequests) {}
}
