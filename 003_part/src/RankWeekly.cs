/*
 * Fetches weekly rankings with an empty request. The response carries an int flag, an int array of
 * episode IDs, a byte array of difficulties, and two RankData lists, one for clear time and one
 * for clear count.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class RankWeeklyReq : Protocol
{
	public RankWeeklyReq() : base(ProtocolID.RankWeekly) { }
}
[ProtoBuf.ProtoContractAttribute]
public class RankWeeklyRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int RankWeeklyFlag
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public int[] EpisodeId
	{
		get;
		set;
	}
	/// <summary>
	/// As a byte[], Difficulty is written as one length-prefixed bytes field rather than as
	/// repeated entries.
	/// </summary>
	[ProtoBuf.ProtoMemberAttribute(3)]
	public byte[] Difficulty
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(4)]
	public List<RankData> ClearTimeRank
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(5)]
	public List<RankData> ClearCountRank
	{
		get;
		set;
	}
	public RankWeeklyRes() : base(ProtocolID.RankWeekly) { }
}
/// <summary>
/// One ranked row of a long Suid, name, level, rank and an int RankInfo, shared by both ranking
/// lists.
/// </summary>
[ProtoBuf.ProtoContractAttribute]
public class RankData
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long Suid
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public string Name
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public int Level
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(4)]
	public int Rank
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(5)]
	public int RankInfo
	{
		get;
		set;
	}
}
