/*
 * Response listing RaidGhostData for the requested raid mission, in tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GetRaidGhostsRes : Protocol
{
	[ProtoMember(1)]
	public List<RaidGhostData> RaidGhost { get; set; }


	public GetRaidGhostsRes() : base(ProtocolID.GetRaidGhosts) {}
}
