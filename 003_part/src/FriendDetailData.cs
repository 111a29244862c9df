/*
 * Friend detail lookup: the request names a friend by Suid plus a party type byte, and the
 * response returns one FriendDetailData. That record holds name and level, four part-id/texture
 * pairs, three FriendUnitData slots (Commander, Attacker, Driver) and two skill ids. A nested unit
 * left null is not written and reads back as null.
 */
using ProtoBuf;

[ProtoContract]
public class FriendDetailDataReq : Protocol
{
	/// <summary>
	/// A public field rather than a property; protobuf-net serializes fields marked with
	/// ProtoMember the same way, here under tag 1.
	/// </summary>
	[ProtoMember(1)]
	public long FriendSuid;

	public FriendDetailDataReq()
		: base(ProtocolID.FriendDetailData)
	{
	}

	[ProtoMember(2)]
	public byte PartyType { get; set; }
}

[ProtoContract]
public class FriendDetailDataRes : Protocol
{
	public FriendDetailDataRes()
		: base(ProtocolID.FriendDetailData)
	{
	}

	[ProtoMember(1)]
	public FriendDetailData FriendData { get; set; }
}

/// <summary>
/// Per-unit snapshot nested three times inside FriendDetailData, each copy a separate embedded
/// message.
/// </summary>
[ProtoContract]
public class FriendUnitData
{
	[ProtoMember(1)]
	public int UnitId { get; set; }

	[ProtoMember(2)]
	public int Level { get; set; }

	[ProtoMember(3)]
	public sbyte LevelRaise { get; set; }

	[ProtoMember(4)]
	public short ImageId { get; set; }

	[ProtoMember(5)]
	public int PerkId1 { get; set; }

	[ProtoMember(6)]
	public int PerkId2 { get; set; }

	[ProtoMember(7)]
	public int PerkId3 { get; set; }

	[ProtoMember(8)]
	public short FriendShipPoint { get; set; }
}

[ProtoContract]
public class FriendDetailData
{
	[ProtoMember(1)]
	public long Suid { get; set; }

	[ProtoMember(2)]
	public string Name { get; set; }

	[ProtoMember(3)]
	public int Level { get; set; }

	[ProtoMember(4)]
	public int TopPartsId { get; set; }

	[ProtoMember(5)]
	public byte TopTexture { get; set; }

	[ProtoMember(6)]
	public int WeaponPartsId { get; set; }

	[ProtoMember(7)]
	public byte WeaponTexture { get; set; }

	[ProtoMember(8)]
	public int LegPartsId { get; set; }

	[ProtoMember(9)]
	public byte LegTexture { get; set; }

	[ProtoMember(10)]
	public int SetPartsId { get; set; }

	[ProtoMember(11)]
	public byte SetTexture { get; set; }

	[ProtoMember(12)]
	public FriendUnitData Commander { get; set; }

	[ProtoMember(13)]
	public FriendUnitData Attacker { get; set; }

	[ProtoMember(14)]
	public FriendUnitData Driver { get; set; }

	/// <summary>
	/// Tags jump from 14 to 34; the numbers, not declaration order, identify fields on the wire, so
	/// they must stay equal to the peer's.
	/// </summary>
	[ProtoMember(34)]
	public int SkillId1 { get; set; }

	[ProtoMember(35)]
	public int SkillId2 { get; set; }
}
