/*
 * Request selecting a raid mission by serial, serialized as field 2.
 */
using ProtoBuf;
using System;

[Serializable]
public class GetRaidGhostsReq : ProtoBufModel
{
	public long RaidMissionSn;
}
