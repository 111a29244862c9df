/*
 * Protobuf-net serializers for the parts-related request and response messages: each message type
 * has a Write that emits its non-default fields as tagged wire values and a Read that builds or
 * merges an instance field by field. Every Read loops over field headers until the reader returns
 * 0. It creates the target on the first header, or after the loop if the payload was empty, and
 * registers it with NoteObject. It skips field numbers it does not know. Messages that nest
 * PartsData or InventoryData hand off to those types' Write and Read overloads inside
 * StartSubItem/EndSubItem blocks. Repeated long fields accept both packed and unpacked encodings
 * on read.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// UnitKeepOutRes carries no fields, so every field in the payload is consumed and discarded;
	/// the caller still gets back the passed-in object or a fresh one, never null.
	/// </summary>
	private static UnitKeepOutRes Read(UnitKeepOutRes obj, ProtoReader reader)
	{
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// is what ends this loop.
		while (reader.ReadFieldHeader() > 0)
		{
			// The instance is built only once a field actually arrives and is registered with the
			// reader by NoteObject right after construction; the block is repeated in every branch
			// because any field can be the first one on the wire.
			if (obj == null)
			{
				UnitKeepOutRes unitKeepOutRes3 = new UnitKeepOutRes();
				ProtoReader.NoteObject(unitKeepOutRes3, reader);
				obj = unitKeepOutRes3;
			}
			reader.SkipField();
		}
		// Reached when no field arrived and no object was passed in, so an empty payload still
		// deserializes to a default instance.
		if (obj == null)
		{
			UnitKeepOutRes unitKeepOutRes = new UnitKeepOutRes();
			ProtoReader.NoteObject(unitKeepOutRes, reader);
			obj = unitKeepOutRes;
		}
		return obj;
	}

	/// <summary>
	/// Only exact PartsLockReq instances are accepted; a derived type is rejected through
	/// ThrowUnexpectedSubtype because this writer emits only PartsLockReq's own fields.
	/// </summary>
	private static void Write(PartsLockReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsLockReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsLockReq), obj.GetType());
		}
		// Default values are omitted. PartsSn 42 becomes header (1, Variant) then varint 42, while
		// PartsSn 0 produces no bytes, so on read the property keeps the value a new instance
		// starts with.
		long num = obj.PartsSn;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		// Lock goes out only when true, so a message with PartsSn 0 and Lock false serializes to
		// zero bytes.
		bool num2 = obj.Lock;
		if (num2)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(num2, writer);
		}
	}

	/// <summary>
	/// When obj is passed in, fields present on the wire overwrite the matching property and absent
	/// fields keep their current values. If field 1 or 2 appears twice, the later value overwrites
	/// the earlier one.
	/// </summary>
	private static PartsLockReq Read(PartsLockReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsLockReq partsLockReq3 = new PartsLockReq();
					ProtoReader.NoteObject(partsLockReq3, reader);
					obj = partsLockReq3;
				}
				long num2 = reader.ReadInt64();
				obj.PartsSn = num2;
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					PartsLockReq partsLockReq2 = new PartsLockReq();
					ProtoReader.NoteObject(partsLockReq2, reader);
					obj = partsLockReq2;
				}
				bool lockTemp = reader.ReadBoolean();
				obj.Lock = lockTemp;
				continue;
			}
			// Any field number other than 1 or 2 is skipped according to its wire type, which
			// keeps the reader aligned on the next header.
			if (obj == null)
			{
				PartsLockReq partsLockReq = new PartsLockReq();
				ProtoReader.NoteObject(partsLockReq, reader);
				obj = partsLockReq;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsLockReq partsLockReq4 = new PartsLockReq();
			ProtoReader.NoteObject(partsLockReq4, reader);
			obj = partsLockReq4;
		}
		return obj;
	}

	/// <summary>
	/// Mirrors the request layout: PartsSn as a field-1 varint, Lock as field 2, each left out at
	/// its default.
	/// </summary>
	private static void Write(PartsLockRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsLockRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsLockRes), obj.GetType());
		}
		long num = obj.PartsSn;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		bool num2 = obj.Lock;
		if (num2)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(num2, writer);
		}
	}

	/// <summary>
	/// Merges into obj the same way as the request reader; unknown fields are skipped and the last
	/// occurrence of a known field wins.
	/// </summary>
	private static PartsLockRes Read(PartsLockRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsLockRes partsLockRes3 = new PartsLockRes();
					ProtoReader.NoteObject(partsLockRes3, reader);
					obj = partsLockRes3;
				}
				long num2 = reader.ReadInt64();
				obj.PartsSn = num2;
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					PartsLockRes partsLockRes2 = new PartsLockRes();
					ProtoReader.NoteObject(partsLockRes2, reader);
					obj = partsLockRes2;
				}
				bool lockTemp = reader.ReadBoolean();
				obj.Lock = lockTemp;
				continue;
			}
			if (obj == null)
			{
				PartsLockRes partsLockRes = new PartsLockRes();
				ProtoReader.NoteObject(partsLockRes, reader);
				obj = partsLockRes;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsLockRes partsLockRes4 = new PartsLockRes();
			ProtoReader.NoteObject(partsLockRes4, reader);
			obj = partsLockRes4;
		}
		return obj;
	}

	/// <summary>
	/// Writes PartsSns in the unpacked repeated form, one field-1 header plus one varint per
	/// element. A null list and an empty list both write nothing, so after a round trip the two
	/// cannot be told apart.
	/// </summary>
	private static void Write(PartsDestructionReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsDestructionReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsDestructionReq), obj.GetType());
		}
		List<long> partsSns = obj.PartsSns;
		if (partsSns != null)
		{
			using (List<long>.Enumerator enumerator = partsSns.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					long current = enumerator.Current;
					// Zero elements are written too, unlike the singular long fields, because here
					// each entry is a list member rather than an optional value.
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt64(current, writer);
				}
			}
		}
	}

	/// <summary>
	/// Field 1 may arrive packed or unpacked and may appear more than once; all values end up
	/// appended to one list in wire order.
	/// </summary>
	private static PartsDestructionReq Read(PartsDestructionReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsDestructionReq partsDestructionReq3 = new PartsDestructionReq();
					ProtoReader.NoteObject(partsDestructionReq3, reader);
					obj = partsDestructionReq3;
				}
				// The list the object already holds is remembered in list5 so that, after reading,
				// the code can tell whether it appended in place or built a new list.
				List<long> list3 = obj.PartsSns;
				List<long> list5 = list3;
				if (list3 == null)
				{
					list3 = new List<long>();
				}
				// A non-length-delimited wire type means the unpacked form. This value and every
				// directly following field-1 header are read in one pass, because
				// TryReadFieldHeader consumes the next header only when it matches fieldNumber.
				// For example, three headers carrying 5, 6 and 7 in a row all land here in one
				// branch visit.
				if (reader.WireType != WireType.String)
				{
					int fieldNumber = reader.FieldNumber;
					do
					{
						list3.Add(reader.ReadInt64());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// WireType.String marks the packed form: one length-prefixed block of
					// back-to-back varints, read until HasSubValue finds the block exhausted.
					// EndSubItem then closes the block so the outer loop resumes after it.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						list3.Add(reader.ReadInt64());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				// Only a newly created list is assigned back. If the object already had a list,
				// the values were appended to it in place. Either way, repeated occurrences of
				// field 1 accumulate instead of replacing earlier values.
				List<long> list4 = (list5 == list3) ? null : list3;
				if (list4 != null)
				{
					obj.PartsSns = list4;
				}
				continue;
			}
			if (obj == null)
			{
				PartsDestructionReq partsDestructionReq = new PartsDestructionReq();
				ProtoReader.NoteObject(partsDestructionReq, reader);
				obj = partsDestructionReq;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsDestructionReq partsDestructionReq4 = new PartsDestructionReq();
			ProtoReader.NoteObject(partsDestructionReq4, reader);
			obj = partsDestructionReq4;
		}
		return obj;
	}

	/// <summary>
	/// Material and BreakCount are int32 varints on fields 1 and 2, each omitted when 0. Under
	/// standard protobuf int32 encoding, a negative value takes the full ten-byte varint.
	/// </summary>
	private static void Write(PartsDestructionRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsDestructionRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsDestructionRes), obj.GetType());
		}
		int num = obj.Material;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int num2 = obj.BreakCount;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
	}

	/// <summary>
	/// Both fields are read as int32; a missing field leaves its property untouched, which for a
	/// fresh instance means its initial value.
	/// </summary>
	private static PartsDestructionRes Read(PartsDestructionRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsDestructionRes partsDestructionRes3 = new PartsDestructionRes();
					ProtoReader.NoteObject(partsDestructionRes3, reader);
					obj = partsDestructionRes3;
				}
				int num2 = reader.ReadInt32();
				obj.Material = num2;
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					PartsDestructionRes partsDestructionRes2 = new PartsDestructionRes();
					ProtoReader.NoteObject(partsDestructionRes2, reader);
					obj = partsDestructionRes2;
				}
				int num3 = reader.ReadInt32();
				obj.BreakCount = num3;
				continue;
			}
			if (obj == null)
			{
				PartsDestructionRes partsDestructionRes = new PartsDestructionRes();
				ProtoReader.NoteObject(partsDestructionRes, reader);
				obj = partsDestructionRes;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsDestructionRes partsDestructionRes4 = new PartsDestructionRes();
			ProtoReader.NoteObject(partsDestructionRes4, reader);
			obj = partsDestructionRes4;
		}
		return obj;
	}

	/// <summary>
	/// Four fields of different widths (int, short, byte, byte) all travel as varints; the width
	/// matters only in memory. For example, Count 3 writes header (4, Variant) followed by the
	/// single varint byte 0x03.
	/// </summary>
	private static void Write(PartsDevelopReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsDevelopReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsDevelopReq), obj.GetType());
		}
		int num = obj.BaseId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		// Material is a short here, unlike the int Material of PartsDestructionRes, so the two
		// types are not interchangeable on the wire beyond small values.
		short num2 = obj.Material;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt16(num2, writer);
		}
		byte b = obj.DevelopType;
		if (b != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteByte(b, writer);
		}
		byte b2 = obj.Count;
		if (b2 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteByte(b2, writer);
		}
	}

	/// <summary>
	/// Each of fields 1 to 4 is read back with the reader method matching its property width, with
	/// the same lazy creation and last-value-wins behaviour as the other readers.
	/// </summary>
	private static PartsDevelopReq Read(PartsDevelopReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsDevelopReq partsDevelopReq3 = new PartsDevelopReq();
					ProtoReader.NoteObject(partsDevelopReq3, reader);
					obj = partsDevelopReq3;
				}
				int num2 = reader.ReadInt32();
				obj.BaseId = num2;
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					PartsDevelopReq partsDevelopReq2 = new PartsDevelopReq();
					ProtoReader.NoteObject(partsDevelopReq2, reader);
					obj = partsDevelopReq2;
				}
				short num3 = reader.ReadInt16();
				obj.Material = num3;
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					PartsDevelopReq partsDevelopReq4 = new PartsDevelopReq();
					ProtoReader.NoteObject(partsDevelopReq4, reader);
					obj = partsDevelopReq4;
				}
				byte num4 = reader.ReadByte();
				obj.DevelopType = num4;
				continue;
			}
			if (num == 4)
			{
				if (obj == null)
				{
					PartsDevelopReq partsDevelopReq5 = new PartsDevelopReq();
					ProtoReader.NoteObject(partsDevelopReq5, reader);
					obj = partsDevelopReq5;
				}
				byte num5 = reader.ReadByte();
				obj.Count = num5;
				continue;
			}
			if (obj == null)
			{
				PartsDevelopReq partsDevelopReq = new PartsDevelopReq();
				ProtoReader.NoteObject(partsDevelopReq, reader);
				obj = partsDevelopReq;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsDevelopReq partsDevelopReq6 = new PartsDevelopReq();
			ProtoReader.NoteObject(partsDevelopReq6, reader);
			obj = partsDevelopReq6;
		}
		return obj;
	}

	/// <summary>
	/// Each PartsData in GetParts becomes its own field-1 length-delimited entry. StartSubItem
	/// opens the length prefix, the PartsData Write overload fills the body, and EndSubItem
	/// completes the prefix.
	/// </summary>
	private static void Write(PartsDevelopRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsDevelopRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsDevelopRes), obj.GetType());
		}
		List<PartsData> getParts = obj.GetParts;
		if (getParts != null)
		{
			using (List<PartsData>.Enumerator enumerator = getParts.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PartsData current = enumerator.Current;
					// Message elements cannot be packed, so the header is repeated for every list
					// entry.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads the repeated PartsData entries. Since message elements are never packed, only the
	/// repeated-header form is handled, with no WireType.String branch.
	/// </summary>
	private static PartsDevelopRes Read(PartsDevelopRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsDevelopRes partsDevelopRes3 = new PartsDevelopRes();
					ProtoReader.NoteObject(partsDevelopRes3, reader);
					obj = partsDevelopRes3;
				}
				List<PartsData> list3 = obj.GetParts;
				List<PartsData> list5 = list3;
				if (list3 == null)
				{
					list3 = new List<PartsData>();
				}
				// All consecutive field-1 entries are consumed in this do/while. A later,
				// non-adjacent field-1 group re-enters the branch and appends to the same list.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<PartsData> list2 = list3;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					// Passing default(PartsData), which is null, makes the nested Read create a
					// fresh element for every entry instead of merging entries together.
					PartsData item = Read(default(PartsData), reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list2.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// As with the long lists, the property is assigned only when a new list was
				// created; otherwise the entries were added to the existing list in place.
				List<PartsData> list4 = (list5 == list3) ? null : list3;
				if (list4 != null)
				{
					obj.GetParts = list4;
				}
				continue;
			}
			if (obj == null)
			{
				PartsDevelopRes partsDevelopRes = new PartsDevelopRes();
				ProtoReader.NoteObject(partsDevelopRes, reader);
				obj = partsDevelopRes;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsDevelopRes partsDevelopRes4 = new PartsDevelopRes();
			ProtoReader.NoteObject(partsDevelopRes4, reader);
			obj = partsDevelopRes4;
		}
		return obj;
	}

	/// <summary>
	/// BasePartsSn and InventorySn are written as varint longs on fields 1 and 2, each skipped when
	/// 0.
	/// </summary>
	private static void Write(PartsUpgradeReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsUpgradeReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsUpgradeReq), obj.GetType());
		}
		long num = obj.BasePartsSn;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		long num2 = obj.InventorySn;
		if (num2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num2, writer);
		}
	}

	/// <summary>
	/// Reads the two long fields into the target, overwriting on repeats and skipping any other
	/// field number.
	/// </summary>
	private static PartsUpgradeReq Read(PartsUpgradeReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsUpgradeReq partsUpgradeReq3 = new PartsUpgradeReq();
					ProtoReader.NoteObject(partsUpgradeReq3, reader);
					obj = partsUpgradeReq3;
				}
				long num2 = reader.ReadInt64();
				obj.BasePartsSn = num2;
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					PartsUpgradeReq partsUpgradeReq2 = new PartsUpgradeReq();
					ProtoReader.NoteObject(partsUpgradeReq2, reader);
					obj = partsUpgradeReq2;
				}
				long num3 = reader.ReadInt64();
				obj.InventorySn = num3;
				continue;
			}
			if (obj == null)
			{
				PartsUpgradeReq partsUpgradeReq = new PartsUpgradeReq();
				ProtoReader.NoteObject(partsUpgradeReq, reader);
				obj = partsUpgradeReq;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsUpgradeReq partsUpgradeReq4 = new PartsUpgradeReq();
			ProtoReader.NoteObject(partsUpgradeReq4, reader);
			obj = partsUpgradeReq4;
		}
		return obj;
	}

	/// <summary>
	/// Parts and Inventory are optional nested messages on fields 1 and 2, written only when
	/// non-null, each inside its own length-prefixed sub-item.
	/// </summary>
	private static void Write(PartsUpgradeRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsUpgradeRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsUpgradeRes), obj.GetType());
		}
		PartsData parts = obj.Parts;
		SubItemToken token;
		if (parts != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			token = ProtoWriter.StartSubItem(parts, writer);
			Write(parts, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		InventoryData inventory = obj.Inventory;
		if (inventory != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			token = ProtoWriter.StartSubItem(inventory, writer);
			Write(inventory, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// For each nested field, the current property value is handed to the nested Read. A second
	/// occurrence of field 1 or 2 is therefore merged into the existing PartsData or InventoryData
	/// rather than replacing it, which matches protobuf's rule for repeated singular messages.
	/// </summary>
	private static PartsUpgradeRes Read(PartsUpgradeRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsUpgradeRes partsUpgradeRes3 = new PartsUpgradeRes();
					ProtoReader.NoteObject(partsUpgradeRes3, reader);
					obj = partsUpgradeRes3;
				}
				PartsData partsTemp = obj.Parts;
				SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
				PartsData obj2 = Read(partsTemp, reader);
				ProtoReader.EndSubItem(subItemToken, reader);
				PartsData parts = obj2;
				// The property is reassigned only when the nested Read returned an object, so a
				// null result leaves the existing value in place.
				if (parts != null)
				{
					obj.Parts = parts;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					PartsUpgradeRes partsUpgradeRes2 = new PartsUpgradeRes();
					ProtoReader.NoteObject(partsUpgradeRes2, reader);
					obj = partsUpgradeRes2;
				}
				InventoryData inventoryTemp = obj.Inventory;
				SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
				InventoryData obj3 = Read(inventoryTemp, reader);
				ProtoReader.EndSubItem(subItemToken, reader);
				InventoryData inventory = obj3;
				if (inventory != null)
				{
					obj.Inventory = inventory;
				}
				continue;
			}
			if (obj == null)
			{
				PartsUpgradeRes partsUpgradeRes = new PartsUpgradeRes();
				ProtoReader.NoteObject(partsUpgradeRes, reader);
				obj = partsUpgradeRes;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsUpgradeRes partsUpgradeRes4 = new PartsUpgradeRes();
			ProtoReader.NoteObject(partsUpgradeRes4, reader);
			obj = partsUpgradeRes4;
		}
		return obj;
	}

	/// <summary>
	/// Same wire layout as PartsUpgradeReq: two varint longs on fields 1 and 2, omitted at 0.
	/// </summary>
	private static void Write(PartsColorReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsColorReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsColorReq), obj.GetType());
		}
		long num = obj.BasePartsSn;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		long num2 = obj.InventorySn;
		if (num2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num2, writer);
		}
	}

	/// <summary>
	/// Reads BasePartsSn and InventorySn with the usual lazy creation; unknown fields are skipped.
	/// </summary>
	private static PartsColorReq Read(PartsColorReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsColorReq partsColorReq3 = new PartsColorReq();
					ProtoReader.NoteObject(partsColorReq3, reader);
					obj = partsColorReq3;
				}
				long num2 = reader.ReadInt64();
				obj.BasePartsSn = num2;
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					PartsColorReq partsColorReq2 = new PartsColorReq();
					ProtoReader.NoteObject(partsColorReq2, reader);
					obj = partsColorReq2;
				}
				long num3 = reader.ReadInt64();
				obj.InventorySn = num3;
				continue;
			}
			if (obj == null)
			{
				PartsColorReq partsColorReq = new PartsColorReq();
				ProtoReader.NoteObject(partsColorReq, reader);
				obj = partsColorReq;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsColorReq partsColorReq4 = new PartsColorReq();
			ProtoReader.NoteObject(partsColorReq4, reader);
			obj = partsColorReq4;
		}
		return obj;
	}

	/// <summary>
	/// Same layout as PartsUpgradeRes: optional nested PartsData and InventoryData on fields 1 and
	/// 2, null values omitted.
	/// </summary>
	private static void Write(PartsColorRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsColorRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsColorRes), obj.GetType());
		}
		PartsData parts = obj.Parts;
		SubItemToken token;
		if (parts != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			token = ProtoWriter.StartSubItem(parts, writer);
			Write(parts, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		InventoryData inventory = obj.Inventory;
		if (inventory != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			token = ProtoWriter.StartSubItem(inventory, writer);
			Write(inventory, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Nested messages are merged into the current Parts and Inventory values, exactly as in the
	/// PartsUpgradeRes reader.
	/// </summary>
	private static PartsColorRes Read(PartsColorRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsColorRes partsColorRes3 = new PartsColorRes();
					ProtoReader.NoteObject(partsColorRes3, reader);
					obj = partsColorRes3;
				}
				PartsData partsTemp = obj.Parts;
				SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
				PartsData obj2 = Read(partsTemp, reader);
				ProtoReader.EndSubItem(subItemToken, reader);
				PartsData parts = obj2;
				if (parts != null)
				{
					obj.Parts = parts;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					PartsColorRes partsColorRes2 = new PartsColorRes();
					ProtoReader.NoteObject(partsColorRes2, reader);
					obj = partsColorRes2;
				}
				InventoryData inventoryTemp = obj.Inventory;
				SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
				InventoryData obj3 = Read(inventoryTemp, reader);
				ProtoReader.EndSubItem(subItemToken, reader);
				InventoryData inventory = obj3;
				if (inventory != null)
				{
					obj.Inventory = inventory;
				}
				continue;
			}
			if (obj == null)
			{
				PartsColorRes partsColorRes = new PartsColorRes();
				ProtoReader.NoteObject(partsColorRes, reader);
				obj = partsColorRes;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsColorRes partsColorRes4 = new PartsColorRes();
			ProtoReader.NoteObject(partsColorRes4, reader);
			obj = partsColorRes4;
		}
		return obj;
	}

	/// <summary>
	/// PartsSnList is written unpacked, one field-1 varint per element; a null or empty list emits
	/// nothing.
	/// </summary>
	private static void Write(PartsKeepInReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsKeepInReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsKeepInReq), obj.GetType());
		}
		List<long> partsSnList = obj.PartsSnList;
		if (partsSnList != null)
		{
			using (List<long>.Enumerator enumerator = partsSnList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					long current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt64(current, writer);
				}
			}
		}
	}

	/// <summary>
	/// Accepts packed or unpacked field-1 data and appends into the existing PartsSnList when there
	/// is one, assigning only a newly created list.
	/// </summary>
	private static PartsKeepInReq Read(PartsKeepInReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsKeepInReq partsKeepInReq3 = new PartsKeepInReq();
					ProtoReader.NoteObject(partsKeepInReq3, reader);
					obj = partsKeepInReq3;
				}
				List<long> list3 = obj.PartsSnList;
				List<long> list5 = list3;
				if (list3 == null)
				{
					list3 = new List<long>();
				}
				if (reader.WireType != WireType.String)
				{
					int fieldNumber = reader.FieldNumber;
					do
					{
						list3.Add(reader.ReadInt64());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						list3.Add(reader.ReadInt64());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				List<long> list4 = (list5 == list3) ? null : list3;
				if (list4 != null)
				{
					obj.PartsSnList = list4;
				}
				continue;
			}
			if (obj == null)
			{
				PartsKeepInReq partsKeepInReq = new PartsKeepInReq();
				ProtoReader.NoteObject(partsKeepInReq, reader);
				obj = partsKeepInReq;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsKeepInReq partsKeepInReq4 = new PartsKeepInReq();
			ProtoReader.NoteObject(partsKeepInReq4, reader);
			obj = partsKeepInReq4;
		}
		return obj;
	}

	/// <summary>
	/// PartsKeepInRes has no fields to write, so its serialized form is empty and only the
	/// exact-type check runs.
	/// </summary>
	private static void Write(PartsKeepInRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsKeepInRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsKeepInRes), obj.GetType());
		}
	}

	/// <summary>
	/// Consumes and discards every incoming field and returns a non-null instance even for an empty
	/// payload.
	/// </summary>
	private static PartsKeepInRes Read(PartsKeepInRes obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (obj == null)
			{
				PartsKeepInRes partsKeepInRes3 = new PartsKeepInRes();
				ProtoReader.NoteObject(partsKeepInRes3, reader);
				obj = partsKeepInRes3;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsKeepInRes partsKeepInRes = new PartsKeepInRes();
			ProtoReader.NoteObject(partsKeepInRes, reader);
			obj = partsKeepInRes;
		}
		return obj;
	}

	/// <summary>
	/// Same unpacked list encoding as PartsKeepInReq, with field 1 holding one varint per
	/// PartsSnList entry.
	/// </summary>
	private static void Write(PartsKeepOutReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsKeepOutReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsKeepOutReq), obj.GetType());
		}
		List<long> partsSnList = obj.PartsSnList;
		if (partsSnList != null)
		{
			using (List<long>.Enumerator enumerator = partsSnList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					long current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt64(current, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads field 1 through either the packed block or the run of repeated headers, appending
	/// values in wire order.
	/// </summary>
	private static PartsKeepOutReq Read(PartsKeepOutReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					PartsKeepOutReq partsKeepOutReq3 = new PartsKeepOutReq();
					ProtoReader.NoteObject(partsKeepOutReq3, reader);
					obj = partsKeepOutReq3;
				}
				List<long> list3 = obj.PartsSnList;
				List<long> list5 = list3;
				if (list3 == null)
				{
					list3 = new List<long>();
				}
				if (reader.WireType != WireType.String)
				{
					int fieldNumber = reader.FieldNumber;
					do
					{
						list3.Add(reader.ReadInt64());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						list3.Add(reader.ReadInt64());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				List<long> list4 = (list5 == list3) ? null : list3;
				if (list4 != null)
				{
					obj.PartsSnList = list4;
				}
				continue;
			}
			if (obj == null)
			{
				PartsKeepOutReq partsKeepOutReq = new PartsKeepOutReq();
				ProtoReader.NoteObject(partsKeepOutReq, reader);
				obj = partsKeepOutReq;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsKeepOutReq partsKeepOutReq4 = new PartsKeepOutReq();
			ProtoReader.NoteObject(partsKeepOutReq4, reader);
			obj = partsKeepOutReq4;
		}
		return obj;
	}

	/// <summary>
	/// No fields are written; the serialized form is empty.
	/// </summary>
	private static void Write(PartsKeepOutRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartsKeepOutRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PartsKeepOutRes), obj.GetType());
		}
	}

	/// <summary>
	/// Skips every field in the payload and always hands back an instance, creating one if none was
	/// passed in.
	/// </summary>
	private static PartsKeepOutRes Read(PartsKeepOutRes obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (obj == null)
			{
				PartsKeepOutRes partsKeepOutRes3 = new PartsKeepOutRes();
				ProtoReader.NoteObject(partsKeepOutRes3, reader);
				obj = partsKeepOutRes3;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			PartsKeepOutRes partsKeepOutRes = new PartsKeepOutRes();
			ProtoReader.NoteObject(partsKeepOutRes, reader);
			obj = partsKeepOutRes;
		}
		return obj;
	}

	/// <summary>
	/// BaseId is the only field, a field-1 int32 varint that is left out when 0, so a request with
	/// BaseId 0 serializes to no bytes.
	/// </summary>
	private static void Write(GetGrowthObjectReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GetGrowthObjectReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetGrowthObjectReq), obj.GetType());
		}
		int num = obj.BaseId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
	}
}
