/*
 * Request naming the raid mission whose participant list is wanted.
 */
using ProtoBuf;

[ProtoContract]
public class RaidJoinListReq : Protocol
{
	/// <summary>
	/// レイドミッションSN
	/// </summary>
	[ProtoMember(1)]
	public long RaidMissionSn { get; set; }

	public RaidJoinListReq() : base(ProtocolID.RaidJoinList) {}
}
