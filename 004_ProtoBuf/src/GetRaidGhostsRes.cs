/*
 * Response listing RaidGhostData entries, serialized as repeated field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

[Serializable]
public class GetRaidGhostsRes : ProtoBufModel
{
	public List<RaidGhostData> RaidGhost;
}
