/*
 * Converts a set of unit, perk, partner, recruit-unlock and keep-in/keep-out request and response
 * messages to and from the protobuf wire format, as static overloads on the ProtoSerializer type
 * model. Each Write emits only the fields that differ from their default, using a fixed field
 * number and wire type, and each Read loops over field headers, creates the instance the first
 * time it is needed and skips any field number it does not know. Nested messages are framed with
 * StartSubItem/EndSubItem tokens and handed to the matching Write/Read overload for
 * GatyaUnlockFlag, UnitData or UnitPerkData. A field number used in a Write must match the one its
 * Read checks, or the value is skipped when read back. The methods keep no state of their own; all
 * position and framing state lives in the ProtoWriter or ProtoReader passed in.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;
using ProtoBuf.Serializers;
public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Emits UnitSn as field 1 and flag as field 2, both as varints; a zero UnitSn or a false flag
	/// is left out of the output entirely.
	/// </summary>
	private static void Write(UpdatePartnerReq obj, ProtoWriter writer)
	{
		// Compares the exact runtime type, so a subclass instance raises an exception here instead
		// of being written as the base message without its extra data.
		if (((object)obj).GetType() != typeof(UpdatePartnerReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdatePartnerReq), ((object)obj).GetType());
		}
		// A zero value writes no header at all, so a message with UnitSn 0 and flag false
		// serializes to zero bytes and reads back as a freshly constructed instance.
		long unitSn = obj.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(unitSn, writer);
		}
		bool flag = obj.flag;
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(flag, writer);
		}
	}

	/// <summary>
	/// Merges fields into the given instance, or into a new one when instance is null; field 1 goes
	/// to UnitSn, field 2 to flag, and any other number is skipped.
	/// </summary>
	private static UpdatePartnerReq Read(UpdatePartnerReq instance, ProtoReader reader)
	{
		int fieldNumber;
		// ReadFieldHeader returns zero or less at the end of the message or the enclosing
		// sub-item, which is what ends the loop.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					// The instance is created lazily, the first time any field arrives, and
					// registered with the reader through NoteObject before any value is stored on
					// it.
					if (instance == null)
					{
						UpdatePartnerReq obj = new UpdatePartnerReq();
						ProtoReader.NoteObject(obj, reader);
						instance = obj;
					}
					// Unknown field numbers are consumed and dropped, so data written with extra
					// fields still reads without error.
					reader.SkipField();
					continue;
				}
				if (instance == null)
				{
					UpdatePartnerReq obj2 = new UpdatePartnerReq();
					ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				bool flag = reader.ReadBoolean();
				instance.flag = flag;
				continue;
			}
			if (instance == null)
			{
				UpdatePartnerReq obj3 = new UpdatePartnerReq();
				ProtoReader.NoteObject(obj3, reader);
				instance = obj3;
			}
			long unitSn = reader.ReadInt64();
			instance.UnitSn = unitSn;
		}
		// When the input holds no fields at all, the loop never runs, so this step guarantees a
		// non-null result even for empty input.
		if (instance == null)
		{
			UpdatePartnerReq obj4 = new UpdatePartnerReq();
			ProtoReader.NoteObject(obj4, reader);
			instance = obj4;
		}
		return instance;
	}

	/// <summary>
	/// The message has no fields, so after the exact-type check nothing is written and its encoded
	/// length is zero.
	/// </summary>
	private static void Write(UpdatePartnerRes obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UpdatePartnerRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdatePartnerRes), ((object)obj).GetType());
		}
	}

	/// <summary>
	/// Every field is skipped, whatever its number; the only effect of reading is a non-null
	/// instance.
	/// </summary>
	private static UpdatePartnerRes Read(UpdatePartnerRes instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			// Creation happens inside the loop as well as after it, so the instance exists before
			// SkipField runs for the first field.
			if (instance == null)
			{
				UpdatePartnerRes obj = new UpdatePartnerRes();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			UpdatePartnerRes obj2 = new UpdatePartnerRes();
			ProtoReader.NoteObject(obj2, reader);
			instance = obj2;
		}
		return instance;
	}

	/// <summary>
	/// Writes GatyaId as varint field 1 when it is non-zero.
	/// </summary>
	private static void Write(UnitRecruitPaidUnlockReq obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitRecruitPaidUnlockReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitRecruitPaidUnlockReq), ((object)obj).GetType());
		}
		// WriteInt32 writes negative values as a ten-byte varint, so only non-negative ids stay
		// short on the wire.
		int gatyaId = obj.GatyaId;
		if (gatyaId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(gatyaId, writer);
		}
	}

	/// <summary>
	/// Field 1 is read into GatyaId; a repeated field 1 overwrites the earlier value, so the last
	/// one in the stream wins.
	/// </summary>
	private static UnitRecruitPaidUnlockReq Read(UnitRecruitPaidUnlockReq instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					UnitRecruitPaidUnlockReq obj = new UnitRecruitPaidUnlockReq();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				UnitRecruitPaidUnlockReq obj2 = new UnitRecruitPaidUnlockReq();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			int gatyaId = reader.ReadInt32();
			instance.GatyaId = gatyaId;
		}
		if (instance == null)
		{
			UnitRecruitPaidUnlockReq obj3 = new UnitRecruitPaidUnlockReq();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Writes UnlockFlag as a length-delimited sub-message in field 1 and RemainedCount as a varint
	/// in field 2, each only when non-default.
	/// </summary>
	private static void Write(UnitRecruitPaidUnlockRes obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitRecruitPaidUnlockRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitRecruitPaidUnlockRes), ((object)obj).GetType());
		}
		// The nested write is placed between StartSubItem and EndSubItem so the writer can supply
		// the length prefix that a String wire type needs.
		GatyaUnlockFlag unlockFlag = obj.UnlockFlag;
		if (unlockFlag != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(unlockFlag, writer);
			Write(unlockFlag, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// A byte is written as a varint, so a count of 200 takes two bytes on the wire while 100
		// takes one.
		byte remainedCount = obj.RemainedCount;
		if (remainedCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(remainedCount, writer);
		}
	}

	/// <summary>
	/// Field 1 is merged into the existing UnlockFlag and field 2 is read into RemainedCount as a
	/// byte; any other field is skipped.
	/// </summary>
	private static UnitRecruitPaidUnlockRes Read(UnitRecruitPaidUnlockRes instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (instance == null)
					{
						UnitRecruitPaidUnlockRes obj = new UnitRecruitPaidUnlockRes();
						ProtoReader.NoteObject(obj, reader);
						instance = obj;
					}
					reader.SkipField();
					continue;
				}
				if (instance == null)
				{
					UnitRecruitPaidUnlockRes obj2 = new UnitRecruitPaidUnlockRes();
					ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				byte remainedCount = reader.ReadByte();
				instance.RemainedCount = remainedCount;
				continue;
			}
			if (instance == null)
			{
				UnitRecruitPaidUnlockRes obj3 = new UnitRecruitPaidUnlockRes();
				ProtoReader.NoteObject(obj3, reader);
				instance = obj3;
			}
			// Passing the current UnlockFlag lets a second occurrence of field 1 merge into the
			// object already read instead of replacing it.
			SubItemToken token = ProtoReader.StartSubItem(reader);
			GatyaUnlockFlag gatyaUnlockFlag = Read(instance.UnlockFlag, reader);
			ProtoReader.EndSubItem(token, reader);
			GatyaUnlockFlag unlockFlag = gatyaUnlockFlag;
			// The property is assigned only when the nested Read returned an object, so a null
			// result leaves the existing value in place.
			if (unlockFlag != null)
			{
				instance.UnlockFlag = unlockFlag;
			}
		}
		if (instance == null)
		{
			UnitRecruitPaidUnlockRes obj4 = new UnitRecruitPaidUnlockRes();
			ProtoReader.NoteObject(obj4, reader);
			instance = obj4;
		}
		return instance;
	}

	/// <summary>
	/// Writes UnitSn as varint field 1 when it is non-zero; the same layout is used for
	/// UnitPerkListReq below.
	/// </summary>
	private static void Write(GetUnitReq obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(GetUnitReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetUnitReq), ((object)obj).GetType());
		}
		long unitSn = obj.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(unitSn, writer);
		}
	}

	/// <summary>
	/// Only field 1 is kept, as UnitSn; every other field number is skipped.
	/// </summary>
	private static GetUnitReq Read(GetUnitReq instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					GetUnitReq obj = new GetUnitReq();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				GetUnitReq obj2 = new GetUnitReq();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			long unitSn = reader.ReadInt64();
			instance.UnitSn = unitSn;
		}
		if (instance == null)
		{
			GetUnitReq obj3 = new GetUnitReq();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Writes Unit as length-delimited field 1 when it is not null, delegating the body to the
	/// UnitData writer.
	/// </summary>
	private static void Write(GetUnitRes obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(GetUnitRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetUnitRes), ((object)obj).GetType());
		}
		// A null Unit writes nothing, so reading the result back leaves Unit as whatever the new
		// instance holds.
		UnitData unit = obj.Unit;
		if (unit != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(unit, writer);
			Write(unit, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Field 1 is merged into the existing Unit through the UnitData reader; any other field is
	/// skipped.
	/// </summary>
	private static GetUnitRes Read(GetUnitRes instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					GetUnitRes obj = new GetUnitRes();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				GetUnitRes obj2 = new GetUnitRes();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			// The token from StartSubItem must be passed to EndSubItem so the reader returns to
			// the parent message at the end of the sub-message's length.
			SubItemToken token = ProtoReader.StartSubItem(reader);
			UnitData unitData = Read(instance.Unit, reader);
			ProtoReader.EndSubItem(token, reader);
			UnitData unit = unitData;
			if (unit != null)
			{
				instance.Unit = unit;
			}
		}
		if (instance == null)
		{
			GetUnitRes obj3 = new GetUnitRes();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Writes UnitSn as varint field 1 and then every PerkIdList entry as its own varint field 2,
	/// so the list goes out unpacked.
	/// </summary>
	private static void Write(UnitPerkUpdateReq obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitPerkUpdateReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkUpdateReq), ((object)obj).GetType());
		}
		long unitSn = obj.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(unitSn, writer);
		}
		// A null list writes nothing, and an empty list also writes nothing; both read back as a
		// list that is never assigned.
		List<int> perkIdList = obj.PerkIdList;
		if (perkIdList != null)
		{
			List<int> list = perkIdList;
			foreach (int item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(item, writer);
			}
		}
	}

	/// <summary>
	/// Field 1 fills UnitSn and field 2 appends to PerkIdList; the reader accepts both the unpacked
	/// form this class writes and the packed form.
	/// </summary>
	private static UnitPerkUpdateReq Read(UnitPerkUpdateReq instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (instance == null)
					{
						UnitPerkUpdateReq obj = new UnitPerkUpdateReq();
						ProtoReader.NoteObject(obj, reader);
						instance = obj;
					}
					reader.SkipField();
					continue;
				}
				if (instance == null)
				{
					UnitPerkUpdateReq obj2 = new UnitPerkUpdateReq();
					ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				// Values are appended to any list the instance already holds rather than replacing
				// it.
				List<int> list = instance.PerkIdList;
				List<int> list2;
				// The loop body is empty: when the existing list is null it runs once to create a
				// new list, otherwise it does not run.
				for (list2 = list; list2 == null; list2 = new List<int>())
				{
				}
				// A String wire type on a repeated int field means a packed block; any other wire
				// type means one value per header.
				if (reader.WireType != WireType.String)
				{
					// For the unpacked form, TryReadFieldHeader only consumes the next header when
					// it carries the same number; with entries 5 and 7 written as two field-2
					// varints, both are added in one pass and the loop stops at the next different
					// field.
					int fieldNumber2 = reader.FieldNumber;
					do
					{
						list2.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(fieldNumber2));
				}
				else
				{
					// For the packed form, HasSubValue keeps returning true until the reader
					// reaches the end of the block's length prefix, and each value is read as a
					// varint.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						list2.Add(reader.ReadInt32());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				// The property is set only when a new list was created; when the existing list was
				// reused, the values are already in it.
				List<int> perkIdList = ((list != list2) ? list2 : null);
				if (perkIdList != null)
				{
					instance.PerkIdList = perkIdList;
				}
				continue;
			}
			if (instance == null)
			{
				UnitPerkUpdateReq obj3 = new UnitPerkUpdateReq();
				ProtoReader.NoteObject(obj3, reader);
				instance = obj3;
			}
			long unitSn = reader.ReadInt64();
			instance.UnitSn = unitSn;
		}
		if (instance == null)
		{
			UnitPerkUpdateReq obj4 = new UnitPerkUpdateReq();
			ProtoReader.NoteObject(obj4, reader);
			instance = obj4;
		}
		return instance;
	}

	/// <summary>
	/// Writes BaseUnit as length-delimited field 1 when it is not null.
	/// </summary>
	private static void Write(UnitPerkUpdateRes obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitPerkUpdateRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkUpdateRes), ((object)obj).GetType());
		}
		UnitData baseUnit = obj.BaseUnit;
		if (baseUnit != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(baseUnit, writer);
			Write(baseUnit, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Field 1 is merged into the existing BaseUnit through the UnitData reader; any other field is
	/// skipped.
	/// </summary>
	private static UnitPerkUpdateRes Read(UnitPerkUpdateRes instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					UnitPerkUpdateRes obj = new UnitPerkUpdateRes();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				UnitPerkUpdateRes obj2 = new UnitPerkUpdateRes();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			SubItemToken token = ProtoReader.StartSubItem(reader);
			UnitData unitData = Read(instance.BaseUnit, reader);
			ProtoReader.EndSubItem(token, reader);
			UnitData baseUnit = unitData;
			if (baseUnit != null)
			{
				instance.BaseUnit = baseUnit;
			}
		}
		if (instance == null)
		{
			UnitPerkUpdateRes obj3 = new UnitPerkUpdateRes();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Same layout as GetUnitReq: UnitSn as varint field 1, left out when zero.
	/// </summary>
	private static void Write(UnitPerkListReq obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitPerkListReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkListReq), ((object)obj).GetType());
		}
		long unitSn = obj.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(unitSn, writer);
		}
	}

	/// <summary>
	/// Only field 1 is read, into UnitSn; everything else is skipped.
	/// </summary>
	private static UnitPerkListReq Read(UnitPerkListReq instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					UnitPerkListReq obj = new UnitPerkListReq();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				UnitPerkListReq obj2 = new UnitPerkListReq();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			long unitSn = reader.ReadInt64();
			instance.UnitSn = unitSn;
		}
		if (instance == null)
		{
			UnitPerkListReq obj3 = new UnitPerkListReq();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Writes each PerkIdList entry as its own length-delimited field 2; field number 1 is not used
	/// by this message.
	/// </summary>
	private static void Write(UnitPerkListRes obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitPerkListRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkListRes), ((object)obj).GetType());
		}
		// A null entry inside the list reaches the nested Write and its exact-type check, which
		// reads the runtime type of the entry.
		List<UnitPerkData> perkIdList = obj.PerkIdList;
		if (perkIdList != null)
		{
			List<UnitPerkData> list = perkIdList;
			foreach (UnitPerkData item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Only field 2 is kept; a field 1 in the input is skipped like any unknown number.
	/// </summary>
	private static UnitPerkListRes Read(UnitPerkListRes instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			// The check is against 2 to match the field number the writer uses for this list.
			if (fieldNumber != 2)
			{
				if (instance == null)
				{
					UnitPerkListRes obj = new UnitPerkListRes();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				UnitPerkListRes obj2 = new UnitPerkListRes();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			// Entries are appended to any list the instance already holds; a new list is made only
			// when the property is null.
			List<UnitPerkData> list = instance.PerkIdList;
			List<UnitPerkData> list2;
			for (list2 = list; list2 == null; list2 = new List<UnitPerkData>())
			{
			}
			// Sub-messages cannot be packed, so there is no String branch here: every entry
			// carries its own header and the loop runs while the next header has the same number.
			int fieldNumber2 = reader.FieldNumber;
			do
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// Each entry is read with a null target, so every element is a new UnitPerkData
				// rather than a merge into an existing one.
				UnitPerkData item = Read((UnitPerkData)null, reader);
				ProtoReader.EndSubItem(token, reader);
				list2.Add(item);
			}
			while (reader.TryReadFieldHeader(fieldNumber2));
			// Assignment happens only when a new list was created, as in the repeated-int readers
			// above.
			List<UnitPerkData> perkIdList = ((list != list2) ? list2 : null);
			if (perkIdList != null)
			{
				instance.PerkIdList = perkIdList;
			}
		}
		if (instance == null)
		{
			UnitPerkListRes obj3 = new UnitPerkListRes();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Writes UnitSn as varint field 1 and each PerkIdList entry as a length-delimited field 2.
	/// </summary>
	private static void Write(UnitPerkPosUpdateReq obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitPerkPosUpdateReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkPosUpdateReq), ((object)obj).GetType());
		}
		long unitSn = obj.UnitSn;
		if (unitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(unitSn, writer);
		}
		// Each element is framed by its own StartSubItem/EndSubItem pair, giving one
		// length-prefixed record per entry.
		List<UnitPerkData> perkIdList = obj.PerkIdList;
		if (perkIdList != null)
		{
			List<UnitPerkData> list = perkIdList;
			foreach (UnitPerkData item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Field 1 fills UnitSn and field 2 appends new UnitPerkData entries to PerkIdList; other
	/// fields are skipped.
	/// </summary>
	private static UnitPerkPosUpdateReq Read(UnitPerkPosUpdateReq instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (instance == null)
					{
						UnitPerkPosUpdateReq obj = new UnitPerkPosUpdateReq();
						ProtoReader.NoteObject(obj, reader);
						instance = obj;
					}
					reader.SkipField();
					continue;
				}
				if (instance == null)
				{
					UnitPerkPosUpdateReq obj2 = new UnitPerkPosUpdateReq();
					ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				// Entries are appended to an existing list when there is one, so reading into a
				// populated instance keeps its earlier elements.
				List<UnitPerkData> list = instance.PerkIdList;
				List<UnitPerkData> list2;
				for (list2 = list; list2 == null; list2 = new List<UnitPerkData>())
				{
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					UnitPerkData item = Read((UnitPerkData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list2.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				List<UnitPerkData> perkIdList = ((list != list2) ? list2 : null);
				if (perkIdList != null)
				{
					instance.PerkIdList = perkIdList;
				}
				continue;
			}
			if (instance == null)
			{
				UnitPerkPosUpdateReq obj3 = new UnitPerkPosUpdateReq();
				ProtoReader.NoteObject(obj3, reader);
				instance = obj3;
			}
			long unitSn = reader.ReadInt64();
			instance.UnitSn = unitSn;
		}
		if (instance == null)
		{
			UnitPerkPosUpdateReq obj4 = new UnitPerkPosUpdateReq();
			ProtoReader.NoteObject(obj4, reader);
			instance = obj4;
		}
		return instance;
	}

	/// <summary>
	/// Writes each PerkIdList entry as length-delimited field 1, unlike UnitPerkListRes, which uses
	/// field 2 for the same kind of list.
	/// </summary>
	private static void Write(UnitPerkPosUpdateRes obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitPerkPosUpdateRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkPosUpdateRes), ((object)obj).GetType());
		}
		// An empty or null list produces no output, and both read back with the list left
		// unassigned.
		List<UnitPerkData> perkIdList = obj.PerkIdList;
		if (perkIdList != null)
		{
			List<UnitPerkData> list = perkIdList;
			foreach (UnitPerkData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Field 1 entries are appended to PerkIdList, each read as a new UnitPerkData; any other field
	/// is skipped.
	/// </summary>
	private static UnitPerkPosUpdateRes Read(UnitPerkPosUpdateRes instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					UnitPerkPosUpdateRes obj = new UnitPerkPosUpdateRes();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				UnitPerkPosUpdateRes obj2 = new UnitPerkPosUpdateRes();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			List<UnitPerkData> list = instance.PerkIdList;
			List<UnitPerkData> list2;
			for (list2 = list; list2 == null; list2 = new List<UnitPerkData>())
			{
			}
			int fieldNumber2 = reader.FieldNumber;
			do
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UnitPerkData item = Read((UnitPerkData)null, reader);
				ProtoReader.EndSubItem(token, reader);
				list2.Add(item);
			}
			while (reader.TryReadFieldHeader(fieldNumber2));
			List<UnitPerkData> perkIdList = ((list != list2) ? list2 : null);
			if (perkIdList != null)
			{
				instance.PerkIdList = perkIdList;
			}
		}
		if (instance == null)
		{
			UnitPerkPosUpdateRes obj3 = new UnitPerkPosUpdateRes();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Writes each UnitSnList entry as its own varint field 1, in list order.
	/// </summary>
	private static void Write(UnitKeepInReq obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitKeepInReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitKeepInReq), ((object)obj).GetType());
		}
		// Duplicate serial numbers in the list are written as they stand, one field each.
		List<long> unitSnList = obj.UnitSnList;
		if (unitSnList != null)
		{
			List<long> list = unitSnList;
			foreach (long item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt64(item, writer);
			}
		}
	}

	/// <summary>
	/// Field 1 values are appended to UnitSnList from either the packed or the unpacked form; other
	/// fields are skipped.
	/// </summary>
	private static UnitKeepInReq Read(UnitKeepInReq instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					UnitKeepInReq obj = new UnitKeepInReq();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				UnitKeepInReq obj2 = new UnitKeepInReq();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			List<long> list = instance.UnitSnList;
			List<long> list2;
			for (list2 = list; list2 == null; list2 = new List<long>())
			{
			}
			// Both branches read each value with ReadInt64, so the order of values in the stream
			// is the order they are appended.
			if (reader.WireType != WireType.String)
			{
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					list2.Add(reader.ReadInt64());
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
			}
			else
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				while (ProtoReader.HasSubValue(WireType.Variant, reader))
				{
					list2.Add(reader.ReadInt64());
				}
				ProtoReader.EndSubItem(token, reader);
			}
			// When values were appended to a list the instance already held, the property is left
			// untouched because it already refers to that list.
			List<long> unitSnList = ((list != list2) ? list2 : null);
			if (unitSnList != null)
			{
				instance.UnitSnList = unitSnList;
			}
		}
		if (instance == null)
		{
			UnitKeepInReq obj3 = new UnitKeepInReq();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// The message carries no fields, so only the exact-type check runs and nothing is written.
	/// </summary>
	private static void Write(UnitKeepInRes obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitKeepInRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitKeepInRes), ((object)obj).GetType());
		}
	}

	/// <summary>
	/// Skips every field it meets and returns a non-null instance, even when the input is empty.
	/// </summary>
	private static UnitKeepInRes Read(UnitKeepInRes instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				UnitKeepInRes obj = new UnitKeepInRes();
				ProtoReader.NoteObject(obj, reader);
				instance = obj;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			UnitKeepInRes obj2 = new UnitKeepInRes();
			ProtoReader.NoteObject(obj2, reader);
			instance = obj2;
		}
		return instance;
	}

	/// <summary>
	/// Same layout as UnitKeepInReq: each UnitSnList entry as a varint field 1, written unpacked.
	/// </summary>
	private static void Write(UnitKeepOutReq obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitKeepOutReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitKeepOutReq), ((object)obj).GetType());
		}
		List<long> unitSnList = obj.UnitSnList;
		if (unitSnList != null)
		{
			List<long> list = unitSnList;
			foreach (long item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt64(item, writer);
			}
		}
	}

	/// <summary>
	/// Field 1 values are appended to UnitSnList; other field numbers are skipped.
	/// </summary>
	private static UnitKeepOutReq Read(UnitKeepOutReq instance, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					UnitKeepOutReq obj = new UnitKeepOutReq();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				reader.SkipField();
				continue;
			}
			if (instance == null)
			{
				UnitKeepOutReq obj2 = new UnitKeepOutReq();
				ProtoReader.NoteObject(obj2, reader);
				instance = obj2;
			}
			List<long> list = instance.UnitSnList;
			List<long> list2;
			for (list2 = list; list2 == null; list2 = new List<long>())
			{
			}
			// A String wire type marks a packed block of varints; otherwise consecutive field-1
			// headers are read one value at a time.
			if (reader.WireType != WireType.String)
			{
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					list2.Add(reader.ReadInt64());
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
			}
			else
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				while (ProtoReader.HasSubValue(WireType.Variant, reader))
				{
					list2.Add(reader.ReadInt64());
				}
				ProtoReader.EndSubItem(token, reader);
			}
			List<long> unitSnList = ((list != list2) ? list2 : null);
			if (unitSnList != null)
			{
				instance.UnitSnList = unitSnList;
			}
		}
		if (instance == null)
		{
			UnitKeepOutReq obj3 = new UnitKeepOutReq();
			ProtoReader.NoteObject(obj3, reader);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Writes nothing beyond the exact-type check, since the message has no fields.
	/// </summary>
	private static void Write(UnitKeepOutRes obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(UnitKeepOutRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitKeepOutRes), ((object)obj).GetType());
		}
	}
}
