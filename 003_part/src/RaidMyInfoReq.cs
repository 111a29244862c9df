/*
 * Empty request tagged RaidMyInfo; its reply type holds event points and the next invite time.
 */
using ProtoBuf;

[ProtoContract]
public class RaidMyInfoReq : Protocol
{
	public RaidMyInfoReq() : base(ProtocolID.RaidMyInfo) {}
}
