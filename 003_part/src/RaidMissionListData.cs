/*
 * Raid records with no ProtocolID of their own. RaidMissionListData describes one mission: state,
 * serial, id, episode, end time, level, HP, join counts, owner, enemies and event buffs.
 * RaidMissionEnemyData gives per-enemy HP, and RaidMissionInfoData holds the MVP name and points
 * with a total. RaidGhostData pairs a user id with an opaque byte blob, RaidMissionFirst holds a
 * result code and a first-time byte, and RaidMissionNoticeInfo wraps a player name, notice type
 * and chat info.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class RaidMissionListData
{
	[ProtoMember(1)]
	public byte RaidMissionState { get; set; }

	[ProtoMember(2)]
	public long RaidMissionSn { get; set; }

	[ProtoMember(3)]
	public int RaidMissionId { get; set; }

	[ProtoMember(4)]
	public int EpisodeId { get; set; }

	[ProtoMember(5)]
	public DateTime EndDate { get; set; }

	[ProtoMember(6)]
	public short Level { get; set; }

	[ProtoMember(7)]
	public int HpCur { get; set; }

	[ProtoMember(8)]
	public int HpMax { get; set; }

	[ProtoMember(9)]
	public short JoinCount { get; set; }

	[ProtoMember(10)]
	public long OwnerSuid { get; set; }

	[ProtoMember(11)]
	public string OwnerName { get; set; }

	[ProtoMember(12)]
	public short MyJoinCount { get; set; }

	[ProtoMember(13)]
	public bool MinDamage { get; set; }

	/// <summary>
	/// Both lists are uninitialized, so a mission with no enemies or no buffs reads back with null
	/// here.
	/// </summary>
	[ProtoMember(14)]
	public List<RaidMissionEnemyData> EnemyList { get; set; }

	[ProtoMember(15)]
	public List<GMEventBuffData> GMBuffList { get; set; }
}

[ProtoContract]
public class RaidMissionInfoData
{
	[ProtoMember(1)]
	public string MvpUserName { get; set; }

	[ProtoMember(2)]
	public int MvpPoint { get; set; }

	[ProtoMember(3)]
	public int TotalPoint { get; set; }
}

[ProtoContract]
public class RaidMissionEnemyData
{
	[ProtoMember(1)]
	public int EnemyId { get; set; }

	[ProtoMember(2)]
	public int Hp { get; set; }

	[ProtoMember(3)]
	public int MaxHp { get; set; }
}

[Serializable]
[ProtoContract]
public class RaidGhostData
{
	[ProtoMember(1)]
	public long Suid { get; set; }

	[ProtoMember(2)]
	public byte[] Ghost { get; set; }
}

[ProtoContract]
public class RaidMissionFirst
{
	[ProtoMember(1)]
	public int Result { get; set; }

	[ProtoMember(2)]
	public byte IsFirst { get; set; }
}

[ProtoContract]
public class RaidMissionNoticeInfo
{
	/// <summary>
	/// Tags 2, 3 and 5 are used and 1 and 4 are left free; the numbers must stay equal to the
	/// peer's.
	/// </summary>
	[ProtoMember(2)]
	public string PlayerName { get; set; }

	[ProtoMember(3)]
	public byte NoticeType { get; set; }

	[ProtoMember(5)]
	public RaidMissionChat ChatInfo { get; set; }
}
