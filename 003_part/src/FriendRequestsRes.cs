/*
 * Response that returns a FriendData list; an empty list deserializes as null.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class FriendRequestsRes : Protocol
{
	public FriendRequestsRes() : base(ProtocolID.FriendRequests) {}
    [ProtoMember(1)]
   	public List<FriendData> Friends { get; set; }

}
