/*
 * Mission list response; CurrentDate starts as DateTime.MinValue and is always serialized.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[Serializable]
public class GetRaidMissionsRes : ProtoBufModel
{
	public List<RaidMissionListData> RaidMissionList;

	public DateTime CurrentDate = DateTime.MinValue;
}
