/*
 * Drop lookup for an episode: DropObjectReq sends the episode id, difficulty, the player's teams
 * and borrowed friend teams, and DropObjectRes returns DropObjectData entries plus a byte count.
 * Each entry pairs a regular drop (target and object fields, tags 1 to 9) with a bonus-enemy drop
 * (tags 13 and 15 to 20).
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class DropObjectReq : Protocol
{
	public DropObjectReq()
		: base(ProtocolID.DropObject)
	{
	}

	[ProtoMember(1)]
	public int EpisodeId { get; set; }

	[ProtoMember(2)]
	public short Difficulty { get; set; }

	[ProtoMember(3)]
	public List<TeamData> Teams { get; set; }

	[ProtoMember(4)]
	public List<BattleFriendDetailData> FriendTeams { get; set; }
}

[ProtoContract]
public class DropObjectRes : Protocol
{
	public DropObjectRes()
		: base(ProtocolID.DropObject)
	{
	}

	[ProtoMember(1)]
	public List<DropObjectData> DropObjects { get; set; }

	/// <summary>
	/// Sent as its own field and not computed from DropObjects, so it holds whatever the sender
	/// set, within a byte's 0 to 255.
	/// </summary>
	[ProtoMember(2)]
	public byte DropObjectCount { get; set; }
}

[ProtoContract]
public class DropObjectData
{
	[ProtoMember(1)]
	public long DropSn { get; set; }

	[ProtoMember(2)]
	public int TargetSn { get; set; }

	[ProtoMember(3)]
	public short TargetType { get; set; }

	[ProtoMember(4)]
	public int TargetId { get; set; }

	[ProtoMember(5)]
	public sbyte ObjectKind { get; set; }

	[ProtoMember(6)]
	public int ObjectId { get; set; }

	[ProtoMember(7)]
	public int ObjectCount { get; set; }

	[ProtoMember(8)]
	public int ObjectRarity { get; set; }

	[ProtoMember(9)]
	public int ObjectParam { get; set; }

	/// <summary>
	/// PlayerExp, CharacterExp, Material and Icon have no ProtoMember, so protobuf-net neither
	/// writes nor reads them; after deserialization they hold 0 unless set locally, and tags 10 to
	/// 12 stay free.
	/// </summary>
	public int PlayerExp { get; set; }

	public int CharacterExp { get; set; }

	public int Material { get; set; }

	public sbyte Icon { get; set; }

	[ProtoMember(13)]
	public int BonusEnemySn { get; set; }

	/// <summary>
	/// BonusEnemyType and the four Bonus fields from BonusPlayerExp to BonusIcon are likewise off
	/// the wire, leaving tag 14 unused.
	/// </summary>
	public short BonusEnemyType { get; set; }

	[ProtoMember(15)]
	public int BonusEnemyId { get; set; }

	[ProtoMember(16)]
	public sbyte BonusObjectKind { get; set; }

	[ProtoMember(17)]
	public int BonusObjectId { get; set; }

	[ProtoMember(18)]
	public int BonusObjectCount { get; set; }

	[ProtoMember(19)]
	public int BonusObjectRarity { get; set; }

	[ProtoMember(20)]
	public int BonusObjectParam { get; set; }

	public int BonusPlayerExp { get; set; }

	public int BonusCharacterExp { get; set; }

	public int BonusMaterial { get; set; }

	public sbyte BonusIcon { get; set; }
}
