/*
 * Training slot messages. TrainingAddUnit sends TrainingUnit entries, each placing a unit serial
 * into a slot number, and returns the resulting training list. TrainingRemoveUnit sends slot
 * numbers to clear and also returns the list. TrainingGetUnits sends nothing and returns result
 * units. TrainingUnlock names one slot and gets back that slot with paid and free currency values.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class TrainingAddUnitReq : Protocol
{
	public TrainingAddUnitReq()
		: base(ProtocolID.TrainingAddUnit)
	{
	}

	[ProtoMember(1)]
	public List<TrainingUnit> TrainingUnits { get; set; }
}

[ProtoContract]
public class TrainingAddUnitRes : Protocol
{
	public TrainingAddUnitRes()
		: base(ProtocolID.TrainingAddUnit)
	{
	}

	[ProtoMember(1)]
	public List<TrainingUnitData> TrainingList { get; set; }
}

[ProtoContract]
public class TrainingUnit
{
	[ProtoMember(1)]
	public long UnitSn { get; set; }

	/// <summary>
	/// A byte, so slot numbers range from 0 to 255.
	/// </summary>
	[ProtoMember(2)]
	public byte SlotNumber { get; set; }
}

[ProtoContract]
public class TrainingGetUnitsReq : Protocol
{
	public TrainingGetUnitsReq()
		: base(ProtocolID.TrainingGetUnits)
	{
	}
}

[ProtoContract]
public class TrainingGetUnitsRes : Protocol
{
	public TrainingGetUnitsRes()
		: base(ProtocolID.TrainingGetUnits)
	{
	}

	/// <summary>
	/// The only field uses tag 7, so the peer must write results under tag 7 or this list reads
	/// back null.
	/// </summary>
	[ProtoMember(7)]
	public List<TrainingResultUnit> ResultUnits { get; set; }
}

[ProtoContract]
public class TrainingRemoveUnitReq : Protocol
{
	public TrainingRemoveUnitReq()
		: base(ProtocolID.TrainingRemoveUnit)
	{
	}

	/// <summary>
	/// Written as repeated varints, one per slot, so a single request can clear several slots.
	/// </summary>
	[ProtoMember(1)]
	public List<byte> SlotNumber { get; set; }
}

[ProtoContract]
public class TrainingRemoveUnitRes : Protocol
{
	public TrainingRemoveUnitRes()
		: base(ProtocolID.TrainingRemoveUnit)
	{
	}

	[ProtoMember(1)]
	public List<TrainingUnitData> TrainingList { get; set; }
}

[ProtoContract]
public class TrainingUnlockReq : Protocol
{
	public TrainingUnlockReq()
		: base(ProtocolID.TrainingUnlock)
	{
	}

	[ProtoMember(1)]
	public byte SlotNumber { get; set; }
}

[ProtoContract]
public class TrainingUnlockRes : Protocol
{
	public TrainingUnlockRes()
		: base(ProtocolID.TrainingUnlock)
	{
	}

	[ProtoMember(1)]
	public int CurrentPaidTamahagane { get; set; }

	[ProtoMember(2)]
	public int CurrentFreeTamahagane { get; set; }

	[ProtoMember(3)]
	public byte SlotNumber { get; set; }
}
