/*
 * Requests the battle friend list for one PartyType, which is sent as a byte.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class GetBattleFriendListReq : Protocol
{
	public GetBattleFriendListReq() : base(ProtocolID.GetBattleFriendList) {}

    [ProtoMember(1)]
   	public Byte PartyType { get; set; }

}
