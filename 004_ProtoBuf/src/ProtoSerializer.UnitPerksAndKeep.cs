using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;
using ProtoBuf.Serializers;
public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Writes only the fields whose values differ from the default. A message with UnitSn 0 and
	/// flag false serializes to zero bytes.
	/// </summary>
	private static void Write(UpdatePartnerReq a, ProtoWriter b)
	{
		// The field layout is fixed for this exact type, so a derived instance is rejected here
		// instead of being written with its extra state dropped.
		if (((object)a).GetType() != typeof(UpdatePartnerReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdatePartnerReq), ((object)a).GetType());
		}
		long unitSn = a.UnitSn;
		// A zero UnitSn is left out. The reader keeps its default of 0 when the field is absent,
		// so this round-trips.
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(unitSn, b);
		}
		bool flag = a.flag;
		// False is omitted for the same reason. Only true is ever put on the wire.
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteBoolean(flag, b);
		}
	}

	/// <summary>
	/// Merges into an existing instance when one is passed in; otherwise the instance is created
	/// lazily on the first field header. Fields absent from the input keep whatever value the
	/// target already held.
	/// </summary>
	private static UpdatePartnerReq Read(UpdatePartnerReq a, ProtoReader b)
	{
		int fieldNumber;
		// A header of 0 marks the end of the stream or of the enclosing length-prefixed sub-item.
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					// The instance is created even for fields that get skipped, so unknown data
					// still yields an object.
					if (a == null)
					{
						UpdatePartnerReq obj = new UpdatePartnerReq();
						// The new object is registered with the reader before any of its fields
						// are filled, for the reader's object tracking.
						ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					// Unknown field numbers are skipped rather than rejected, so a peer that adds
					// fields can still be read.
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					UpdatePartnerReq obj2 = new UpdatePartnerReq();
					ProtoReader.NoteObject(obj2, b);
					a = obj2;
				}
				bool flag = b.ReadBoolean();
				a.flag = flag;
				continue;
			}
			if (a == null)
			{
				UpdatePartnerReq obj3 = new UpdatePartnerReq();
				ProtoReader.NoteObject(obj3, b);
				a = obj3;
			}
			long unitSn = b.ReadInt64();
			a.UnitSn = unitSn;
		}
		// Empty input still produces a fresh default instance, so this never returns null.
		if (a == null)
		{
			UpdatePartnerReq obj4 = new UpdatePartnerReq();
			ProtoReader.NoteObject(obj4, b);
			a = obj4;
		}
		return a;
	}

	/// <summary>
	/// This message carries no fields; only the exact-type check runs.
	/// </summary>
	private static void Write(UpdatePartnerRes a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UpdatePartnerRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdatePartnerRes), ((object)a).GetType());
		}
	}

	/// <summary>
	/// Every incoming field is skipped. The result is always a default instance or the one passed
	/// in.
	/// </summary>
	private static UpdatePartnerRes Read(UpdatePartnerRes a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				UpdatePartnerRes obj = new UpdatePartnerRes();
				ProtoReader.NoteObject(obj, b);
				a = obj;
			}
			b.SkipField();
		}
		if (a == null)
		{
			UpdatePartnerRes obj2 = new UpdatePartnerRes();
			ProtoReader.NoteObject(obj2, b);
			a = obj2;
		}
		return a;
	}

	private static void Write(UnitRecruitPaidUnlockReq a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitRecruitPaidUnlockReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitRecruitPaidUnlockReq), ((object)a).GetType());
		}
		int gatyaId = a.GatyaId;
		// GatyaId is written as a plain varint without zigzag. A negative id such as -1 therefore
		// takes ten bytes.
		if (gatyaId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(gatyaId, b);
		}
	}

	private static UnitRecruitPaidUnlockReq Read(UnitRecruitPaidUnlockReq a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					UnitRecruitPaidUnlockReq obj = new UnitRecruitPaidUnlockReq();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				UnitRecruitPaidUnlockReq obj2 = new UnitRecruitPaidUnlockReq();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			int gatyaId = b.ReadInt32();
			a.GatyaId = gatyaId;
		}
		if (a == null)
		{
			UnitRecruitPaidUnlockReq obj3 = new UnitRecruitPaidUnlockReq();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	private static void Write(UnitRecruitPaidUnlockRes a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitRecruitPaidUnlockRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitRecruitPaidUnlockRes), ((object)a).GetType());
		}
		// A null UnlockFlag is omitted. Otherwise it is nested as a length-prefixed sub-item under
		// field 1.
		GatyaUnlockFlag unlockFlag = a.UnlockFlag;
		if (unlockFlag != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(unlockFlag, b);
			Write(unlockFlag, b);
			ProtoWriter.EndSubItem(token, b);
		}
		byte remainedCount = a.RemainedCount;
		// Zero is omitted. Other byte values go out as a varint: 100 takes one byte, 200 takes
		// two.
		if (remainedCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteByte(remainedCount, b);
		}
	}

	private static UnitRecruitPaidUnlockRes Read(UnitRecruitPaidUnlockRes a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (a == null)
					{
						UnitRecruitPaidUnlockRes obj = new UnitRecruitPaidUnlockRes();
						ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					UnitRecruitPaidUnlockRes obj2 = new UnitRecruitPaidUnlockRes();
					ProtoReader.NoteObject(obj2, b);
					a = obj2;
				}
				byte remainedCount = b.ReadByte();
				a.RemainedCount = remainedCount;
				continue;
			}
			if (a == null)
			{
				UnitRecruitPaidUnlockRes obj3 = new UnitRecruitPaidUnlockRes();
				ProtoReader.NoteObject(obj3, b);
				a = obj3;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The sub-message is merged into the current UnlockFlag, so a repeated field 1
			// accumulates rather than replaces.
			GatyaUnlockFlag gatyaUnlockFlag = Read(a.UnlockFlag, b);
			ProtoReader.EndSubItem(token, b);
			GatyaUnlockFlag unlockFlag = gatyaUnlockFlag;
			// The property is only assigned when the nested read returned an object, so an
			// existing value is never cleared here.
			if (unlockFlag != null)
			{
				a.UnlockFlag = unlockFlag;
			}
		}
		if (a == null)
		{
			UnitRecruitPaidUnlockRes obj4 = new UnitRecruitPaidUnlockRes();
			ProtoReader.NoteObject(obj4, b);
			a = obj4;
		}
		return a;
	}

	private static void Write(GetUnitReq a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(GetUnitReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetUnitReq), ((object)a).GetType());
		}
		long unitSn = a.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(unitSn, b);
		}
	}

	private static GetUnitReq Read(GetUnitReq a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					GetUnitReq obj = new GetUnitReq();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				GetUnitReq obj2 = new GetUnitReq();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			long unitSn = b.ReadInt64();
			a.UnitSn = unitSn;
		}
		if (a == null)
		{
			GetUnitReq obj3 = new GetUnitReq();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	private static void Write(GetUnitRes a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(GetUnitRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetUnitRes), ((object)a).GetType());
		}
		UnitData unit = a.Unit;
		if (unit != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(unit, b);
			Write(unit, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	private static GetUnitRes Read(GetUnitRes a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					GetUnitRes obj = new GetUnitRes();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				GetUnitRes obj2 = new GetUnitRes();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			UnitData unitData = Read(a.Unit, b);
			ProtoReader.EndSubItem(token, b);
			UnitData unit = unitData;
			if (unit != null)
			{
				a.Unit = unit;
			}
		}
		if (a == null)
		{
			GetUnitRes obj3 = new GetUnitRes();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	private static void Write(UnitPerkUpdateReq a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitPerkUpdateReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkUpdateReq), ((object)a).GetType());
		}
		long unitSn = a.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(unitSn, b);
		}
		// Each element gets its own field-2 header, in the unpacked form. An empty list and a null
		// list both write nothing, so the reader cannot tell them apart.
		List<int> perkIdList = a.PerkIdList;
		if (perkIdList != null)
		{
			List<int> list = perkIdList;
			foreach (int item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				ProtoWriter.WriteInt32(item, b);
			}
		}
	}

	private static UnitPerkUpdateReq Read(UnitPerkUpdateReq a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (a == null)
					{
						UnitPerkUpdateReq obj = new UnitPerkUpdateReq();
						ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					UnitPerkUpdateReq obj2 = new UnitPerkUpdateReq();
					ProtoReader.NoteObject(obj2, b);
					a = obj2;
				}
				List<int> list = a.PerkIdList;
				List<int> list2;
				// This reuses the existing list, or creates one only when it is null.
				for (list2 = list; list2 == null; list2 = new List<int>())
				{
				}
				// Both encodings of a repeated int are accepted. One is one header per value; the
				// other is a single length-prefixed block read until it is exhausted.
				if (b.WireType != WireType.String)
				{
					int fieldNumber2 = b.FieldNumber;
					// Consecutive entries with the same field number are drained in one pass. A
					// later, non-adjacent run comes back through the outer loop and is appended to
					// the same list.
					do
					{
						list2.Add(b.ReadInt32());
					}
					while (b.TryReadFieldHeader(fieldNumber2));
				}
				else
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					while (ProtoReader.HasSubValue(WireType.Variant, b))
					{
						list2.Add(b.ReadInt32());
					}
					ProtoReader.EndSubItem(token, b);
				}
				// The property is set only when a new list was created. A list that already
				// existed was appended to in place, so earlier contents are kept.
				List<int> perkIdList = ((list != list2) ? list2 : null);
				if (perkIdList != null)
				{
					a.PerkIdList = perkIdList;
				}
				continue;
			}
			if (a == null)
			{
				UnitPerkUpdateReq obj3 = new UnitPerkUpdateReq();
				ProtoReader.NoteObject(obj3, b);
				a = obj3;
			}
			long unitSn = b.ReadInt64();
			a.UnitSn = unitSn;
		}
		if (a == null)
		{
			UnitPerkUpdateReq obj4 = new UnitPerkUpdateReq();
			ProtoReader.NoteObject(obj4, b);
			a = obj4;
		}
		return a;
	}

	private static void Write(UnitPerkUpdateRes a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitPerkUpdateRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkUpdateRes), ((object)a).GetType());
		}
		UnitData baseUnit = a.BaseUnit;
		if (baseUnit != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(baseUnit, b);
			Write(baseUnit, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	private static UnitPerkUpdateRes Read(UnitPerkUpdateRes a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					UnitPerkUpdateRes obj = new UnitPerkUpdateRes();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				UnitPerkUpdateRes obj2 = new UnitPerkUpdateRes();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			UnitData unitData = Read(a.BaseUnit, b);
			ProtoReader.EndSubItem(token, b);
			UnitData baseUnit = unitData;
			if (baseUnit != null)
			{
				a.BaseUnit = baseUnit;
			}
		}
		if (a == null)
		{
			UnitPerkUpdateRes obj3 = new UnitPerkUpdateRes();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	private static void Write(UnitPerkListReq a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitPerkListReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkListReq), ((object)a).GetType());
		}
		long unitSn = a.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(unitSn, b);
		}
	}

	private static UnitPerkListReq Read(UnitPerkListReq a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					UnitPerkListReq obj = new UnitPerkListReq();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				UnitPerkListReq obj2 = new UnitPerkListReq();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			long unitSn = b.ReadInt64();
			a.UnitSn = unitSn;
		}
		if (a == null)
		{
			UnitPerkListReq obj3 = new UnitPerkListReq();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	private static void Write(UnitPerkListRes a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitPerkListRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkListRes), ((object)a).GetType());
		}
		// This response writes its perk list under field 2. Field 1 is never written here.
		List<UnitPerkData> perkIdList = a.PerkIdList;
		if (perkIdList != null)
		{
			List<UnitPerkData> list = perkIdList;
			foreach (UnitPerkData item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	private static UnitPerkListRes Read(UnitPerkListRes a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			// Only field 2 is read, and field 1 is skipped. The number must match what the peer
			// writes, or the list comes back empty.
			if (fieldNumber != 2)
			{
				if (a == null)
				{
					UnitPerkListRes obj = new UnitPerkListRes();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				UnitPerkListRes obj2 = new UnitPerkListRes();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			List<UnitPerkData> list = a.PerkIdList;
			List<UnitPerkData> list2;
			// As with the int list, items are appended to any list already on the target.
			for (list2 = list; list2 == null; list2 = new List<UnitPerkData>())
			{
			}
			// Repeated sub-messages are only accepted in unpacked form. Each entry is its own
			// length-prefixed item under the same field number.
			int fieldNumber2 = b.FieldNumber;
			do
			{
				SubItemToken token = ProtoReader.StartSubItem(b);
				// Passing null makes each entry a new UnitPerkData rather than a merge into a
				// previous element.
				UnitPerkData item = Read((UnitPerkData)null, b);
				ProtoReader.EndSubItem(token, b);
				list2.Add(item);
			}
			while (b.TryReadFieldHeader(fieldNumber2));
			List<UnitPerkData> perkIdList = ((list != list2) ? list2 : null);
			if (perkIdList != null)
			{
				a.PerkIdList = perkIdList;
			}
		}
		if (a == null)
		{
			UnitPerkListRes obj3 = new UnitPerkListRes();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	/// <summary>
	/// UnitSn goes under field 1 and the perk entries under field 2, each entry length-prefixed.
	/// </summary>
	private static void Write(UnitPerkPosUpdateReq a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitPerkPosUpdateReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkPosUpdateReq), ((object)a).GetType());
		}
		long unitSn = a.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(unitSn, b);
		}
		List<UnitPerkData> perkIdList = a.PerkIdList;
		if (perkIdList != null)
		{
			List<UnitPerkData> list = perkIdList;
			foreach (UnitPerkData item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	private static UnitPerkPosUpdateReq Read(UnitPerkPosUpdateReq a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (a == null)
					{
						UnitPerkPosUpdateReq obj = new UnitPerkPosUpdateReq();
						ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					UnitPerkPosUpdateReq obj2 = new UnitPerkPosUpdateReq();
					ProtoReader.NoteObject(obj2, b);
					a = obj2;
				}
				List<UnitPerkData> list = a.PerkIdList;
				List<UnitPerkData> list2;
				for (list2 = list; list2 == null; list2 = new List<UnitPerkData>())
				{
				}
				int fieldNumber2 = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					UnitPerkData item = Read((UnitPerkData)null, b);
					ProtoReader.EndSubItem(token, b);
					list2.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
				List<UnitPerkData> perkIdList = ((list != list2) ? list2 : null);
				if (perkIdList != null)
				{
					a.PerkIdList = perkIdList;
				}
				continue;
			}
			if (a == null)
			{
				UnitPerkPosUpdateReq obj3 = new UnitPerkPosUpdateReq();
				ProtoReader.NoteObject(obj3, b);
				a = obj3;
			}
			long unitSn = b.ReadInt64();
			a.UnitSn = unitSn;
		}
		if (a == null)
		{
			UnitPerkPosUpdateReq obj4 = new UnitPerkPosUpdateReq();
			ProtoReader.NoteObject(obj4, b);
			a = obj4;
		}
		return a;
	}

	private static void Write(UnitPerkPosUpdateRes a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitPerkPosUpdateRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkPosUpdateRes), ((object)a).GetType());
		}
		// Unlike UnitPerkListRes, this response carries its perk list under field 1.
		List<UnitPerkData> perkIdList = a.PerkIdList;
		if (perkIdList != null)
		{
			List<UnitPerkData> list = perkIdList;
			foreach (UnitPerkData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	private static UnitPerkPosUpdateRes Read(UnitPerkPosUpdateRes a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			// Only field 1 holds the list here. Anything under field 2 is skipped.
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					UnitPerkPosUpdateRes obj = new UnitPerkPosUpdateRes();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				UnitPerkPosUpdateRes obj2 = new UnitPerkPosUpdateRes();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			List<UnitPerkData> list = a.PerkIdList;
			List<UnitPerkData> list2;
			for (list2 = list; list2 == null; list2 = new List<UnitPerkData>())
			{
			}
			int fieldNumber2 = b.FieldNumber;
			do
			{
				SubItemToken token = ProtoReader.StartSubItem(b);
				UnitPerkData item = Read((UnitPerkData)null, b);
				ProtoReader.EndSubItem(token, b);
				list2.Add(item);
			}
			while (b.TryReadFieldHeader(fieldNumber2));
			List<UnitPerkData> perkIdList = ((list != list2) ? list2 : null);
			if (perkIdList != null)
			{
				a.PerkIdList = perkIdList;
			}
		}
		if (a == null)
		{
			UnitPerkPosUpdateRes obj3 = new UnitPerkPosUpdateRes();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	private static void Write(UnitKeepInReq a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitKeepInReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitKeepInReq), ((object)a).GetType());
		}
		// Unit serials are written unpacked, one field-1 header per value. Duplicates and their
		// order are kept exactly as in the list.
		List<long> unitSnList = a.UnitSnList;
		if (unitSnList != null)
		{
			List<long> list = unitSnList;
			foreach (long item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt64(item, b);
			}
		}
	}

	private static UnitKeepInReq Read(UnitKeepInReq a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					UnitKeepInReq obj = new UnitKeepInReq();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				UnitKeepInReq obj2 = new UnitKeepInReq();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			List<long> list = a.UnitSnList;
			List<long> list2;
			for (list2 = list; list2 == null; list2 = new List<long>())
			{
			}
			// Packed and unpacked input are both accepted, as for the perk id list.
			if (b.WireType != WireType.String)
			{
				int fieldNumber2 = b.FieldNumber;
				do
				{
					list2.Add(b.ReadInt64());
				}
				while (b.TryReadFieldHeader(fieldNumber2));
			}
			else
			{
				SubItemToken token = ProtoReader.StartSubItem(b);
				while (ProtoReader.HasSubValue(WireType.Variant, b))
				{
					list2.Add(b.ReadInt64());
				}
				ProtoReader.EndSubItem(token, b);
			}
			// The list is assigned only when newly created. With a pre-existing list the new
			// serials are appended to it.
			List<long> unitSnList = ((list != list2) ? list2 : null);
			if (unitSnList != null)
			{
				a.UnitSnList = unitSnList;
			}
		}
		if (a == null)
		{
			UnitKeepInReq obj3 = new UnitKeepInReq();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	/// <summary>
	/// This response has no fields, so the exact-type check is the only work done.
	/// </summary>
	private static void Write(UnitKeepInRes a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitKeepInRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitKeepInRes), ((object)a).GetType());
		}
	}

	private static UnitKeepInRes Read(UnitKeepInRes a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				UnitKeepInRes obj = new UnitKeepInRes();
				ProtoReader.NoteObject(obj, b);
				a = obj;
			}
			b.SkipField();
		}
		if (a == null)
		{
			UnitKeepInRes obj2 = new UnitKeepInRes();
			ProtoReader.NoteObject(obj2, b);
			a = obj2;
		}
		return a;
	}

	/// <summary>
	/// This has the same layout as UnitKeepInReq: repeated 64-bit unit serials under field 1,
	/// written unpacked.
	/// </summary>
	private static void Write(UnitKeepOutReq a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitKeepOutReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitKeepOutReq), ((object)a).GetType());
		}
		List<long> unitSnList = a.UnitSnList;
		if (unitSnList != null)
		{
			List<long> list = unitSnList;
			foreach (long item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt64(item, b);
			}
		}
	}

	private static UnitKeepOutReq Read(UnitKeepOutReq a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					UnitKeepOutReq obj = new UnitKeepOutReq();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				UnitKeepOutReq obj2 = new UnitKeepOutReq();
				ProtoReader.NoteObject(obj2, b);
				a = obj2;
			}
			List<long> list = a.UnitSnList;
			List<long> list2;
			for (list2 = list; list2 == null; list2 = new List<long>())
			{
			}
			// The reader takes either encoding, so a peer that packs the serials is still
			// understood.
			if (b.WireType != WireType.String)
			{
				int fieldNumber2 = b.FieldNumber;
				do
				{
					list2.Add(b.ReadInt64());
				}
				while (b.TryReadFieldHeader(fieldNumber2));
			}
			else
			{
				SubItemToken token = ProtoReader.StartSubItem(b);
				while (ProtoReader.HasSubValue(WireType.Variant, b))
				{
					list2.Add(b.ReadInt64());
				}
				ProtoReader.EndSubItem(token, b);
			}
			List<long> unitSnList = ((list != list2) ? list2 : null);
			if (unitSnList != null)
			{
				a.UnitSnList = unitSnList;
			}
		}
		if (a == null)
		{
			UnitKeepOutReq obj3 = new UnitKeepOutReq();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	/// <summary>
	/// This message carries no fields and writes nothing after the type check.
	/// </summary>
	private static void Write(UnitKeepOutRes a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(UnitKeepOutRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitKeepOutRes), ((object)a).GetType());
		}
	}
}
