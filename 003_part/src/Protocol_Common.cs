/*
 * Declares protobuf-net message shapes that are shared across protocols: plain data records that
 * nest inside requests and responses, plus the UpdateMissionReq and UpdateMissionRes base
 * messages. Each wire field is bound by its ProtoMember tag, not by its name or declaration order,
 * so renaming a property leaves the wire format unchanged, but changing or reusing a tag breaks
 * exchange with any peer that uses the other layout. The two mission bases list their subclasses
 * with ProtoInclude, so protobuf-net writes a subclass's own fields inside a nested field whose
 * number is taken from the include list, and uses that number to rebuild the right subclass when
 * reading. Of the types here, only the two mission bases derive from Protocol and pass a
 * ProtocolID up to the base constructor.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class InventoryData
{
	[ProtoMember(1)]
	public long InventorySn
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int ItemId
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int ItemCount
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public int TotalCount
	{
		get;
		set;
	}
}
[ProtoContract]
public class CardData
{
	[ProtoMember(1)]
	public long Sid
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int CardId
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int Exp
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public int Property
	{
		get;
		set;
	}

	/// <summary>
	/// Protobuf writes a float as a fixed four-byte value, so Point keeps single precision on the
	/// wire, and a value that needs more digits is rounded when it is assigned.
	/// </summary>
	[ProtoMember(5)]
	public float Point
	{
		get;
		set;
	}

	[ProtoMember(6)]
	public int Protection
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public int NewFlag
	{
		get;
		set;
	}
}
/// <summary>
/// The short and byte fields are written as varints just like ints, but their property types cap
/// the values: Level, LevelLimit, MemberNum and MaxMemberNum stop at 32767, and PlayStyle and
/// PlayTime stop at 255.
/// </summary>
[ProtoContract]
public class LegionData
{
	[ProtoMember(1)]
	public long LegionSn
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public string Name
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public short Level
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public byte PlayStyle
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public byte PlayTime
	{
		get;
		set;
	}

	[ProtoMember(6)]
	public short LevelLimit
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public short MemberNum
	{
		get;
		set;
	}

	[ProtoMember(8)]
	public short MaxMemberNum
	{
		get;
		set;
	}
}
[ProtoContract]
public class LegionDetailData
{
	[ProtoMember(1)]
	public long LegionSn
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public string LeaderName
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public string Introduction
	{
		get;
		set;
	}
}
[ProtoContract]
public class LegionJoinData
{
	[ProtoMember(1)]
	public LegionData LegionInfo
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public bool ScoutFlag
	{
		get;
		set;
	}
}
[ProtoContract]
public class LegionMemberData
{
	[ProtoMember(1)]
	public long Suid
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public string Name
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int Level
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public byte LegionPosition
	{
		get;
		set;
	}

	/// <summary>
	/// Tag 5 is not declared in this type, and protobuf-net discards unknown fields when reading,
	/// so a field 5 that arrives on the wire is ignored here.
	/// </summary>
	[ProtoMember(6)]
	public int CommanderUnitId
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public short CommanderImageId
	{
		get;
		set;
	}

	[ProtoMember(8)]
	public DateTime LastLoginDate
	{
		get;
		set;
	}
}
[ProtoContract]
public class LegionChatData
{
	[ProtoMember(1)]
	public string Name
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public short ImageId
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public short ImaageId
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public string Chat
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public DateTime ChatDate
	{
		get;
		set;
	}
}
/// <summary>
/// This type does not derive from Protocol; it is nested as field 1 of UpdateMissionRes, and a null
/// RaidMission there writes nothing at all.
/// </summary>
[ProtoContract]
public class RaidMissionOccurRes
{
	[ProtoMember(1)]
	public bool OccurRaidMission
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public long RaidMissionSn
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public short RaidMissionEventId
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public int RaidMissionEpisodeId
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public byte RaidMissionDifficulty
	{
		get;
		set;
	}
}
/// <summary>
/// Each ProtoInclude number must differ from the base's own tags 1 to 5 and from the other include
/// numbers. protobuf-net reads this number to choose the subclass, so if a number changes, a
/// payload written with the old number is read as the wrong type or as a plain UpdateMissionReq.
/// </summary>
[ProtoContract]
[ProtoInclude(111, typeof(UpdateStoryMissionReq))]
[ProtoInclude(113, typeof(UpdateDailyMissionReq))]
[ProtoInclude(114, typeof(UpdateEventMission2Req))]
[ProtoInclude(115, typeof(UpdateSpecialMissionReq))]
public class UpdateMissionReq : Protocol
{
	[ProtoMember(1)]
	public int EpisodeId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public byte Difficulty
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public long EpisodeSn
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public byte PartyNo
	{
		get;
		set;
	}

	/// <summary>
	/// A null list and an empty list both write no bytes, so a receiver cannot tell them apart.
	/// After reading, an absent list can be null, so check for null before iterating.
	/// </summary>
	[ProtoMember(5)]
	public List<GMEventBuffData> GMBuffList
	{
		get;
		set;
	}

	/// <summary>
	/// protobuf-net calls this parameterless constructor when it materializes a plain
	/// UpdateMissionReq, so such an instance carries ProtocolID.UpdateMission.
	/// </summary>
	public UpdateMissionReq()
		: base(ProtocolID.UpdateMission)
	{
	}

	/// <summary>
	/// Lets a subclass pass its own ProtocolID while it reuses the five fields declared here.
	/// </summary>
	public UpdateMissionReq(ProtocolID protocolID)
		: base(protocolID)
	{
	}
}
/// <summary>
/// This type mirrors UpdateMissionReq with include numbers 121 to 125; those numbers must not
/// collide with tag 1 or with each other.
/// </summary>
[ProtoContract]
[ProtoInclude(121, typeof(UpdateStoryMissionRes))]
[ProtoInclude(123, typeof(UpdateDailyMissionRes))]
[ProtoInclude(124, typeof(UpdateEventMission2Res))]
[ProtoInclude(125, typeof(UpdateSpecialMissionRes))]
public class UpdateMissionRes : Protocol
{
	[ProtoMember(1)]
	public RaidMissionOccurRes RaidMission
	{
		get;
		set;
	}

	public UpdateMissionRes()
		: base(ProtocolID.UpdateMission)
	{
	}

	public UpdateMissionRes(ProtocolID protocolID)
		: base(protocolID)
	{
	}
}
/// <summary>
/// LevelRaise, EvolutionCurrentCount, PartnerFlag and ParameterType are sbyte, so they hold -128 to
/// 127. protobuf-net writes them as int32 varints, so a negative value takes ten bytes on the wire.
/// </summary>
[ProtoContract]
public class UnitData
{
	[ProtoMember(1)]
	public long UnitSn
	{
		get;
		set;
	}

	/// <summary>
	/// Tag 2 is not declared in UnitData, so a field 2 that arrives on the wire is skipped when
	/// reading.
	/// </summary>
	[ProtoMember(3)]
	public int UnitId
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public int Level
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public int Exp
	{
		get;
		set;
	}

	[ProtoMember(6)]
	public int PerkId1
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public int PerkId2
	{
		get;
		set;
	}

	[ProtoMember(8)]
	public int PerkId3
	{
		get;
		set;
	}

	[ProtoMember(9)]
	public sbyte LevelRaise
	{
		get;
		set;
	}

	[ProtoMember(10)]
	public bool EvolutionFlag
	{
		get;
		set;
	}

	[ProtoMember(11)]
	public sbyte EvolutionCurrentCount
	{
		get;
		set;
	}

	[ProtoMember(12)]
	public short FriendShipPoint
	{
		get;
		set;
	}

	[ProtoMember(13)]
	public sbyte PartnerFlag
	{
		get;
		set;
	}

	[ProtoMember(14)]
	public short ImageId
	{
		get;
		set;
	}

	[ProtoMember(15)]
	public bool ImageEvolutionFlag
	{
		get;
		set;
	}

	[ProtoMember(16)]
	public byte Lock
	{
		get;
		set;
	}

	[ProtoMember(17)]
	public short Rairity
	{
		get;
		set;
	}

	[ProtoMember(18)]
	public sbyte ParameterType
	{
		get;
		set;
	}

	[ProtoMember(19)]
	public int NextLevelUpExp
	{
		get;
		set;
	}

	[ProtoMember(20)]
	public int CurrentLevelMinExp
	{
		get;
		set;
	}

	[ProtoMember(21)]
	public int SkillId1
	{
		get;
		set;
	}

	[ProtoMember(22)]
	public int SkillId2
	{
		get;
		set;
	}

	[ProtoMember(23)]
	public bool TrainingUnit
	{
		get;
		set;
	}

	[ProtoMember(24)]
	public bool KeepFlag
	{
		get;
		set;
	}
}
[ProtoContract]
public class UnitPerkData
{
	[ProtoMember(1)]
	public int PerkId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int PosIndex
	{
		get;
		set;
	}
}
[ProtoContract]
public class PartsData
{
	[ProtoMember(1)]
	public long PartsSn
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int PartsId
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public byte Texture
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public bool Lock
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public bool KeepFlag
	{
		get;
		set;
	}
}
[ProtoContract]
public class TeamData
{
	[ProtoMember(1)]
	public long TeamSn
	{
		get;
		set;
	}

	/// <summary>
	/// Tag 2 is not declared in TeamData, so incoming data under that number is skipped.
	/// </summary>
	[ProtoMember(3)]
	public long TopPartsSn
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public long WeaponPartsSn
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public long LegPartsSn
	{
		get;
		set;
	}

	[ProtoMember(6)]
	public long SetPartsSn
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public long CommanderUnitSn
	{
		get;
		set;
	}

	[ProtoMember(8)]
	public long AttackerUnitSn
	{
		get;
		set;
	}

	[ProtoMember(9)]
	public long DriverUnitSn
	{
		get;
		set;
	}

	/// <summary>
	/// An empty array and a null array both serialize to nothing, so after a round trip an empty
	/// TeamSkills can come back as null.
	/// </summary>
	[ProtoMember(10)]
	public TeamSkill[] TeamSkills
	{
		get;
		set;
	}
}
/// <summary>
/// Parts and units are identified here by their int ids, with a byte texture next to each part,
/// whereas TeamData refers to them by long Sn values.
/// </summary>
[ProtoContract]
public class ForcedTeamData
{
	[ProtoMember(1)]
	public byte TeamNumber
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public sbyte TeamState
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int WeaponPartsId
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public byte WeaponTexture
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public int TopPartsId
	{
		get;
		set;
	}

	[ProtoMember(6)]
	public byte TopTexture
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public int LegPartsId
	{
		get;
		set;
	}

	[ProtoMember(8)]
	public byte LegTexture
	{
		get;
		set;
	}

	[ProtoMember(9)]
	public int CommanderUnitId
	{
		get;
		set;
	}

	[ProtoMember(10)]
	public int AttackerUnitId
	{
		get;
		set;
	}

	[ProtoMember(11)]
	public int DriverUnitId
	{
		get;
		set;
	}

	[ProtoMember(12)]
	public int SkillId1
	{
		get;
		set;
	}

	/// <summary>
	/// The initializer runs when protobuf-net constructs the object, so a message that lacks field
	/// 13 leaves UnitType.Commander here rather than the enum's zero value.
	/// </summary>
	[ProtoMember(13)]
	public UnitType SkillUnitType1
	{
		get;
		set;
	} = UnitType.Commander;

	[ProtoMember(14)]
	public int SkillId2
	{
		get;
		set;
	}

	[ProtoMember(15)]
	public UnitType SkillUnitType2
	{
		get;
		set;
	} = UnitType.Commander;

	/// <summary>
	/// The three perk arrays follow the same rule as other repeated fields: empty and null look the
	/// same on the wire, so readers should expect null.
	/// </summary>
	[ProtoMember(16)]
	public int[] CommanderUnitPerk
	{
		get;
		set;
	}

	[ProtoMember(17)]
	public int[] AttackerUnitPerk
	{
		get;
		set;
	}

	[ProtoMember(18)]
	public int[] DriverUnitPerk
	{
		get;
		set;
	}

	[ProtoMember(19)]
	public long TeamSn
	{
		get;
		set;
	}
}
/// <summary>
/// Tag 2 is not declared in TeamResultData; only TeamSn, MaxHP and RemainedHP travel.
/// </summary>
[ProtoContract]
public class TeamResultData
{
	[ProtoMember(1)]
	public long TeamSn
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int MaxHP
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public int RemainedHP
	{
		get;
		set;
	}
}
[ProtoContract]
public class MissionEventData
{
	[ProtoMember(1)]
	public string MissionId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int Progress
	{
		get;
		set;
	}
}
[ProtoContract]
public class EventAnnounceData
{
	[ProtoMember(1)]
	public long AnnounceSn
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public byte AnnounceType
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public string AnnounceInfo
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public string RedirectInfo
	{
		get;
		set;
	}
}
[ProtoContract]
public class HeadlineItemData
{
	[ProtoMember(1)]
	public int ItemId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public DateTime EndTime
	{
		get;
		set;
	}
}
[ProtoContract]
public class HeadlineLinkData
{
	[ProtoMember(1)]
	public string Headline
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public string Link
	{
		get;
		set;
	}
}
[ProtoContract]
public class GoodsData
{
	[ProtoMember(1)]
	public int Id
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int Price
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int Num
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public string Info
	{
		get;
		set;
	}
}
[ProtoContract]
public class GoodsInfo
{
	[ProtoMember(1)]
	public string ProductId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public string ProductName
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int ProductPrice
	{
		get;
		set;
	}

	/// <summary>
	/// This constructor is declared explicitly because adding the three-argument constructor
	/// removes the implicit one, and protobuf-net needs a parameterless constructor to create
	/// instances while reading.
	/// </summary>
	public GoodsInfo()
	{
	}

	/// <summary>
	/// Stores the three values as given without any checks, so a null string stays null and is then
	/// left out when the object is serialized.
	/// </summary>
	public GoodsInfo(string productId, string productName, int productPrice)
	{
		ProductId=productId;
		ProductName=productName;
		ProductPrice=productPrice;
	}
}
[ProtoContract]
public class SaleData
{
	[ProtoMember(1)]
	public int Id
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public string Info
	{
		get;
		set;
	}
}
[ProtoContract]
public class FriendData
{
	[ProtoMember(1)]
	public long FriendSn
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public long Suid
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public string Name
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public int Level
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public int TitleId
	{
		get;
		set;
	}

	[ProtoMember(6)]
	public int CommanderUnitId
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public short CommanderImageId
	{
		get;
		set;
	}

	[ProtoMember(8)]
	public DateTime LastLoginDate
	{
		get;
		set;
	}
}
[ProtoContract]
public class DropItemData
{
	[ProtoMember(1)]
	public int DropItemId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int DropItemNum
	{
		get;
		set;
	}
}
/// <summary>
/// Holds three pairs of an int property id and a float point, lettered A to C under tags 3 to 8;
/// each point is a four-byte float on the wire.
/// </summary>
[ProtoContract]
public class MissionCardData
{
	[ProtoMember(1)]
	public int Id
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int CardId
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int PropertyId_A
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public float PropertyPoint_A
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public int PropertyId_B
	{
		get;
		set;
	}

	[ProtoMember(6)]
	public float PropertyPoint_B
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public int PropertyId_C
	{
		get;
		set;
	}

	[ProtoMember(8)]
	public float PropertyPoint_C
	{
		get;
		set;
	}

	[ProtoMember(9)]
	public int Experience
	{
		get;
		set;
	}

	[ProtoMember(10)]
	public int Protection
	{
		get;
		set;
	}
}
[ProtoContract]
public class MissionDropItemData
{
	[ProtoMember(1)]
	public int DropItemId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public string HitItemId
	{
		get;
		set;
	}
}
[ProtoContract]
public class ExpendItemData
{
	[ProtoMember(1)]
	public int ItemId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int Num
	{
		get;
		set;
	}
}
[ProtoContract]
public class CardExpData
{
	[ProtoMember(1)]
	public long CardSid
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public int Exp
	{
		get;
		set;
	}
}
[ProtoContract]
public class DroppedItemData
{
	[ProtoMember(1)]
	public int ItemId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public long ItemSid
	{
		get;
		set;
	}
}
[ProtoContract]
public class CardKindData
{
	[ProtoMember(1)]
	public long CardSid
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public string KindId
	{
		get;
		set;
	}
}
/// <summary>
/// Has the same shape as HeadlineItemData (an int ItemId and a DateTime EndTime under tags 1 and
/// 2), but it is a separate contract, so either type can change without affecting the other.
/// </summary>
[ProtoContract]
public class ItemEffectData
{
	[ProtoMember(1)]
	public int ItemId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public DateTime EndTime
	{
		get;
		set;
	}
}
