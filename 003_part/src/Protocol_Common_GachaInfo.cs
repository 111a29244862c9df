/*
 * Declares protobuf-net records for GatyaSetting2 configuration and for related unlock, detail and
 * result state. GatyaSetting2 carries 37 tagged fields, most of them in repeated groups of a bool
 * flag, a short cost and a byte round for each kind. GatyaSettingServer extends it with properties
 * that have no ProtoMember tags, so protobuf-net does not write them. The smaller records pair an
 * id with counts, dates or flags for exchange over the wire.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class GatyaSetting2
{
	[ProtoMember(1)]
	public int GatyaId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public bool IsReSale
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public bool IsRealMoney
	{
		get;
		set;
	}

	/// <summary>
	/// Tags 4 to 24 repeat the same triple seven times: a bool Is*, a short *Cost that can hold up
	/// to 32767, and a byte *Round from 0 to 255. Tags 25 and 26 keep only the flag and the cost,
	/// with no round.
	/// </summary>
	[ProtoMember(4)]
	public bool IsTamahagane
	{
		get;
		set;
	}

	[ProtoMember(5)]
	public short TamahaganeCost
	{
		get;
		set;
	}

	[ProtoMember(6)]
	public byte TamahaganeRound
	{
		get;
		set;
	}

	[ProtoMember(7)]
	public bool IsTamahaganes
	{
		get;
		set;
	}

	[ProtoMember(8)]
	public short TamahaganesCost
	{
		get;
		set;
	}

	[ProtoMember(9)]
	public byte TamahaganesRound
	{
		get;
		set;
	}

	[ProtoMember(10)]
	public bool IsTicket
	{
		get;
		set;
	}

	[ProtoMember(11)]
	public short TicketCost
	{
		get;
		set;
	}

	[ProtoMember(12)]
	public byte TicketRound
	{
		get;
		set;
	}

	[ProtoMember(13)]
	public bool IsSSRTicket
	{
		get;
		set;
	}

	[ProtoMember(14)]
	public short SSRTicketCost
	{
		get;
		set;
	}

	[ProtoMember(15)]
	public byte SSRTicketRound
	{
		get;
		set;
	}

	[ProtoMember(16)]
	public bool IsFp
	{
		get;
		set;
	}

	[ProtoMember(17)]
	public short FpCost
	{
		get;
		set;
	}

	[ProtoMember(18)]
	public byte FpRound
	{
		get;
		set;
	}

	[ProtoMember(19)]
	public bool IsFame
	{
		get;
		set;
	}

	[ProtoMember(20)]
	public short FameCost
	{
		get;
		set;
	}

	[ProtoMember(21)]
	public byte FameRound
	{
		get;
		set;
	}

	[ProtoMember(22)]
	public bool IsFames
	{
		get;
		set;
	}

	[ProtoMember(23)]
	public short FamesCost
	{
		get;
		set;
	}

	[ProtoMember(24)]
	public byte FamesRound
	{
		get;
		set;
	}

	[ProtoMember(25)]
	public bool IsConsiderationTamahagane
	{
		get;
		set;
	}

	[ProtoMember(26)]
	public short ConsiderationTamahaganeCost
	{
		get;
		set;
	}

	[ProtoMember(27)]
	public DateTime StartDate
	{
		get;
		set;
	}

	[ProtoMember(28)]
	public DateTime EndDate
	{
		get;
		set;
	}

	[ProtoMember(29)]
	public DateTime UnlockStartDate
	{
		get;
		set;
	}

	[ProtoMember(30)]
	public DateTime UnlockEndDate
	{
		get;
		set;
	}

	[ProtoMember(31)]
	public int PickupImageCount
	{
		get;
		set;
	}

	[ProtoMember(32)]
	public int CardImageCount
	{
		get;
		set;
	}

	[ProtoMember(33)]
	public byte GatyaType
	{
		get;
		set;
	}

	/// <summary>
	/// Target is an sbyte that is written as an int32 varint, so a negative value takes ten bytes
	/// on the wire.
	/// </summary>
	[ProtoMember(34)]
	public sbyte Target
	{
		get;
		set;
	}

	[ProtoMember(35)]
	public int LinkGatyaID
	{
		get;
		set;
	}

	[ProtoMember(36)]
	public int DurationTime
	{
		get;
		set;
	}

	[ProtoMember(37)]
	public short BuyCnt
	{
		get;
		set;
	}
}
/// <summary>
/// This class has no ProtoContract, and no ProtoInclude on GatyaSetting2 names it. None of its
/// added properties carries a ProtoMember, so protobuf-net never puts Title, the rank values or the
/// roulettes on the wire.
/// </summary>
public class GatyaSettingServer : GatyaSetting2
{
	public string Title
	{
		get;
		set;
	}

	public int SSRCount
	{
		get;
		set;
	}

	public int Rank1
	{
		get;
		set;
	}

	public int Rank2
	{
		get;
		set;
	}

	public int Rank3
	{
		get;
		set;
	}

	public int Rank4
	{
		get;
		set;
	}

	public int Rank5
	{
		get;
		set;
	}

	public int Rank6
	{
		get;
		set;
	}

	public int ExtRank1
	{
		get;
		set;
	}

	public int ExtRank2
	{
		get;
		set;
	}

	public int ExtRank3
	{
		get;
		set;
	}

	public int ExtRank4
	{
		get;
		set;
	}

	public int ExtRank5
	{
		get;
		set;
	}

	public int ExtRank6
	{
		get;
		set;
	}

	/// <summary>
	/// The three roulette properties are typed as object, so a caller must cast the value back to
	/// whatever type was stored, and a wrong cast throws InvalidCastException at run time.
	/// </summary>
	public object RankRoulette
	{
		get;
		set;
	}

	public object RankRouletteRare
	{
		get;
		set;
	}

	public object RankRouletteCP
	{
		get;
		set;
	}
}
[ProtoContract]
public class GatyaUnlockFlag
{
	[ProtoMember(1)]
	public int GatyaId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public DateTime ExpireDate
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public int SSRCount
	{
		get;
		set;
	}

	[ProtoMember(4)]
	public int BuyCount
	{
		get;
		set;
	}
}
[ProtoContract]
public class UnlockSetting
{
	[ProtoMember(1)]
	public byte Genre
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public byte RemainCount
	{
		get;
		set;
	}

	[ProtoMember(3)]
	public byte MaxCount
	{
		get;
		set;
	}
}
[ProtoContract]
public class GatyaDetailData
{
	[ProtoMember(1)]
	public int gatyaId
	{
		get;
		set;
	}

	/// <summary>
	/// SSRCount here is a byte from 0 to 255, while GatyaSettingServer and GatyaUnlockFlag hold it
	/// as an int. Copying one of those into this field needs an explicit cast, which drops the high
	/// bits in the default unchecked context.
	/// </summary>
	[ProtoMember(2)]
	public byte SSRCount
	{
		get;
		set;
	}
}
[ProtoContract]
public class FGatyaData
{
	[ProtoMember(1)]
	public int FGatyaId
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public short RemainRound
	{
		get;
		set;
	}
}
[ProtoContract]
public class FGatyaResultData
{
	[ProtoMember(1)]
	public int FIndex
	{
		get;
		set;
	}

	[ProtoMember(2)]
	public bool ItemBoxFlag
	{
		get;
		set;
	}
}
