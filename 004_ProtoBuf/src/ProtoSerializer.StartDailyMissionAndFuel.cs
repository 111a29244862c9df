/*
 * Converts a group of request and response messages to and from the protobuf wire format with
 * hand-written code: one static Write and one static Read overload per message type, all in this
 * partial ProtoSerializer. Each Write first rejects subclasses. It then emits fields in ascending
 * field-number order and leaves out most zero numbers and null references. Nested messages go to
 * the matching Write overload, wrapped in a StartSubItem/EndSubItem pair. Each Read loops over
 * field headers until the reader reports none left, creates its target lazily and registers it
 * with NoteObject, assigns scalars, appends to lists, and merges nested messages through the
 * matching Read overload. Unknown fields are skipped, so both directions must agree on field
 * numbers and wire types.
 */
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes a raid-start response as fields 1 to 14. Repeated fields are emitted unpacked, one
	/// header per element. Nested messages (2, 8, 12, 14) are length-prefixed and delegated to
	/// their own Write overloads. The DateTime in field 4 is written even when it holds its default
	/// value.
	/// </summary>
	private static void Write(global::StartRaidMissionRes value, global::ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted, because the fields below are the complete field set for
		// this type; a derived instance would lose its extra data, so it throws instead.
		if (!object.ReferenceEquals(value.GetType(), typeof(global::StartRaidMissionRes)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::StartRaidMissionRes), value.GetType());
		}
		// A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
		// For example, [5, 7] becomes 08 05 08 07: key 0x08 is field 1 with wire type varint,
		// followed by each value.
		List<int> eventBuffIds = value.EventBuffIds;
		if (eventBuffIds != null)
		{
			int i = 0;
			int count = eventBuffIds.Count;
			while (i < count)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(eventBuffIds[i], writer);
				i++;
			}
		}
		// Key 0x12 (field 2, length-delimited) is followed by a length that StartSubItem reserves
		// and EndSubItem fills in once the nested Write has finished. The token must be passed
		// back unchanged.
		global::ItemSlotData item = value.Item;
		if (item != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
			ProtoSerializer.Write(item, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		short restFuel = value.RestFuel;
		// A zero value is never sent, so on read the property simply keeps whatever value the
		// target object already had.
		if (restFuel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(restFuel, writer);
		}
		global::System.DateTime nextCharge = value.NextCharge;
		// Unlike the numeric fields, there is no default check here, so every message carries
		// field 4 as a length-delimited BCL DateTime block.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
		global::ProtoBuf.BclHelpers.WriteDateTime(nextCharge, writer);
		// Same unpacked layout as field 1, using 64-bit varints.
		List<long> raidGhost = value.RaidGhost;
		if (raidGhost != null)
		{
			int i = 0;
			int count = raidGhost.Count;
			while (i < count)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt64(raidGhost[i], writer);
				i++;
			}
		}
		long raidMissionJoinSn = value.raidMissionJoinSn;
		if (raidMissionJoinSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(raidMissionJoinSn, writer);
		}
		long raidNoticeSn = value.raidNoticeSn;
		if (raidNoticeSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(raidNoticeSn, writer);
		}
		// Each enemy entry is a separate field 8 with its own length prefix. A null element in the
		// list would be handed to Write and would fail its GetType call.
		List<global::RaidMissionEnemyData> targetEnemyList = value.TargetEnemyList;
		if (targetEnemyList != null)
		{
			int i = 0;
			int count = targetEnemyList.Count;
			while (i < count)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(targetEnemyList[i], writer);
				ProtoSerializer.Write(targetEnemyList[i], writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				i++;
			}
		}
		int hpCur = value.HpCur;
		if (hpCur != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(hpCur, writer);
		}
		// The byte is written as a varint. Values of 128 and above take two bytes, for example 200
		// becomes C8 01.
		byte hpSyncFlag = value.HpSyncFlag;
		if (hpSyncFlag != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(hpSyncFlag, writer);
		}
		long episodeSn = value.EpisodeSn;
		if (episodeSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(episodeSn, writer);
		}
		global::RaidMissionChat discovererChat = value.DiscovererChat;
		if (discovererChat != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(discovererChat, writer);
			ProtoSerializer.Write(discovererChat, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		// Only null is skipped. An empty string is still written, as key 0x6A and length 0.
		string discovererName = value.DiscovererName;
		if (discovererName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(discovererName, writer);
		}
		// GM buff entries go to field 14 with the same per-element sub-item framing as field 8.
		List<global::GMEventBuffData> gmbuffList = value.GMBuffList;
		if (gmbuffList != null)
		{
			int i = 0;
			int count = gmbuffList.Count;
			while (i < count)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(gmbuffList[i], writer);
				ProtoSerializer.Write(gmbuffList[i], writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				i++;
			}
		}
	}

	/// <summary>
	/// Reads a raid-start response into value, or into a new instance if value is null. Scalars
	/// overwrite, lists are appended to, and field 2 and field 12 merge into any existing nested
	/// object, so passing a populated instance merges rather than replaces it.
	/// </summary>
	private static global::StartRaidMissionRes Read(global::StartRaidMissionRes value, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			// A result of zero or less means the end of the input, or the end of the enclosing
			// sub-message when this call is nested.
			int tag = reader.ReadFieldHeader();
			// Declared outside the switch so that the repeated-field cases can remember which
			// field they are draining.
			int fieldNumber;
			if (tag <= 0)
			{
				break;
			}
			switch (tag)
			{
			case 1:
			{
				// The instance is created on the first field seen, and again after the loop if no
				// fields arrived, so the method never returns null.
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<int> eventBuffIds = value.EventBuffIds;
				// Kept so that the property setter is only called when a new list had to be
				// created. An existing list is filled in place.
				List<int> original = eventBuffIds;
				if (eventBuffIds == null)
				{
					eventBuffIds = new List<int>();
				}
				// Both encodings are accepted. Unpacked input (08 05 08 07) is read one value per
				// header. Packed input (0A 02 05 07, field 1 length-delimited with length 2) takes
				// the else branch, which reads varints until the two bytes are used up.
				if (reader.WireType != global::ProtoBuf.WireType.String)
				{
					fieldNumber = reader.FieldNumber;
					// TryReadFieldHeader consumes the next header only if it is field 1 again.
					// This lets a run of consecutive entries be read in one loop, while any other
					// header is left for ReadFieldHeader above.
					do
					{
						eventBuffIds.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
					{
						eventBuffIds.Add(reader.ReadInt32());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
				if (eventBuffIds != original)
				{
					value.EventBuffIds = eventBuffIds;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// The current Item is passed in so that Read can merge into it. If Item is null,
				// Read creates a new one.
				global::ItemSlotData item = value.Item;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				global::ItemSlotData itemSlotData = ProtoSerializer.Read(item, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// A null result leaves the existing Item in place.
				if (itemSlotData != null)
				{
					value.Item = itemSlotData;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// The short is stored directly. A zero arriving on the wire is assigned like any
				// other value.
				short restFuel = reader.ReadInt16();
				value.RestFuel = restFuel;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Must match the BCL DateTime block that Write produces for field 4.
				global::System.DateTime nextCharge = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
				value.NextCharge = nextCharge;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<long> raidGhost = value.RaidGhost;
				List<long> original = raidGhost;
				if (raidGhost == null)
				{
					raidGhost = new List<long>();
				}
				// Same packed or unpacked handling as field 1, using 64-bit reads.
				if (reader.WireType != global::ProtoBuf.WireType.String)
				{
					fieldNumber = reader.FieldNumber;
					do
					{
						raidGhost.Add(reader.ReadInt64());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
					{
						raidGhost.Add(reader.ReadInt64());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
				if (raidGhost != original)
				{
					value.RaidGhost = raidGhost;
				}
				break;
			}
			case 6:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// This and field 7 set members whose names are in lower case; they are assigned
				// the same way as the other scalars.
				long raidMissionJoinSn = reader.ReadInt64();
				value.raidMissionJoinSn = raidMissionJoinSn;
				break;
			}
			case 7:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				long raidNoticeSn = reader.ReadInt64();
				value.raidNoticeSn = raidNoticeSn;
				break;
			}
			case 8:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<global::RaidMissionEnemyData> targetEnemyList = value.TargetEnemyList;
				List<global::RaidMissionEnemyData> original = targetEnemyList;
				if (targetEnemyList == null)
				{
					targetEnemyList = new List<global::RaidMissionEnemyData>();
				}
				// Only the length-delimited form is handled here, one enemy per header. Each entry
				// is read with null, so it becomes a new object and is appended; existing list
				// elements are never merged into.
				fieldNumber = reader.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::RaidMissionEnemyData enemy = ProtoSerializer.Read((global::RaidMissionEnemyData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					targetEnemyList.Add(enemy);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The list is assigned back only if it was created here because the property was
				// null.
				if (targetEnemyList != original)
				{
					value.TargetEnemyList = targetEnemyList;
				}
				break;
			}
			case 9:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int hpCur = reader.ReadInt32();
				value.HpCur = hpCur;
				break;
			}
			case 10:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				byte hpSyncFlag = reader.ReadByte();
				value.HpSyncFlag = hpSyncFlag;
				break;
			}
			case 11:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				long episodeSn = reader.ReadInt64();
				value.EpisodeSn = episodeSn;
				break;
			}
			case 12:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Works like field 2: merge into the existing chat object, and keep the old one if
				// Read returns null.
				global::RaidMissionChat discovererChat = value.DiscovererChat;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				global::RaidMissionChat raidMissionChat = ProtoSerializer.Read(discovererChat, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (raidMissionChat != null)
				{
					value.DiscovererChat = raidMissionChat;
				}
				break;
			}
			case 13:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// The null check means a missing result never clears a name that is already set.
				string discovererName = reader.ReadString();
				if (discovererName != null)
				{
					value.DiscovererName = discovererName;
				}
				break;
			}
			case 14:
			{
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<global::GMEventBuffData> gmbuffList = value.GMBuffList;
				List<global::GMEventBuffData> original = gmbuffList;
				if (gmbuffList == null)
				{
					gmbuffList = new List<global::GMEventBuffData>();
				}
				// Mirrors field 8: consecutive field 14 headers each produce a new GMEventBuffData
				// that is appended.
				fieldNumber = reader.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::GMEventBuffData buff = ProtoSerializer.Read((global::GMEventBuffData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					gmbuffList.Add(buff);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (gmbuffList != original)
				{
					value.GMBuffList = gmbuffList;
				}
				break;
			}
			// Any other field number is consumed by SkipField, so the next ReadFieldHeader starts
			// on a real header instead of on leftover payload bytes.
			default:
				if (value == null)
				{
					global::StartRaidMissionRes created = new global::StartRaidMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		// Reached when the input held no fields at all, for example a zero-length sub-message, so
		// the caller still receives an instance.
		if (value == null)
		{
			global::StartRaidMissionRes created = new global::StartRaidMissionRes();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes a daily-start request as five scalar varint fields. Each one is left out when its
	/// value is zero.
	/// </summary>
	private static void Write(global::StartDailyMissionReq value, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(value.GetType(), typeof(global::StartDailyMissionReq)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::StartDailyMissionReq), value.GetType());
		}
		// Field 1 as a byte varint. For example, DailyId 3 is written as 08 03.
		byte dailyId = value.DailyId;
		if (dailyId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(dailyId, writer);
		}
		int episodeId = value.EpisodeId;
		if (episodeId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(episodeId, writer);
		}
		// A short written as a varint. Negative values are sign-extended, so they take the full
		// 10-byte varint.
		short difficulty = value.Difficulty;
		if (difficulty != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(difficulty, writer);
		}
		// 64-bit value in field 4, omitted when it is zero.
		long friendSuid = value.FriendSuid;
		if (friendSuid != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(friendSuid, writer);
		}
		byte partyNo = value.PartyNo;
		if (partyNo != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(partyNo, writer);
		}
	}

	/// <summary>
	/// Reads the five scalar fields, overwriting any values already set on value. Fields that are
	/// absent keep their current values.
	/// </summary>
	private static global::StartDailyMissionReq Read(global::StartDailyMissionReq value, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int tag = reader.ReadFieldHeader();
			if (tag <= 0)
			{
				break;
			}
			switch (tag)
			{
			case 1:
			{
				if (value == null)
				{
					global::StartDailyMissionReq created = new global::StartDailyMissionReq();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// ReadByte reads a varint and narrows it to a byte.
				byte dailyId = reader.ReadByte();
				value.DailyId = dailyId;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					global::StartDailyMissionReq created = new global::StartDailyMissionReq();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				int episodeId = reader.ReadInt32();
				value.EpisodeId = episodeId;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					global::StartDailyMissionReq created = new global::StartDailyMissionReq();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				short difficulty = reader.ReadInt16();
				value.Difficulty = difficulty;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					global::StartDailyMissionReq created = new global::StartDailyMissionReq();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				long friendSuid = reader.ReadInt64();
				value.FriendSuid = friendSuid;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					global::StartDailyMissionReq created = new global::StartDailyMissionReq();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				byte partyNo = reader.ReadByte();
				value.PartyNo = partyNo;
				break;
			}
			// Unknown fields are skipped after the instance exists, so input made entirely of
			// unknown fields still returns a new object.
			default:
				if (value == null)
				{
					global::StartDailyMissionReq created = new global::StartDailyMissionReq();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		// If the input is empty, value is created here and returned unchanged.
		if (value == null)
		{
			global::StartDailyMissionReq created = new global::StartDailyMissionReq();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes a daily-start response. It shares the first four fields with the raid response, but
	/// EpisodeSn is field 5 here (11 there) and GMBuffList is field 6 (14 there). Code copied
	/// between the two must keep each type's own numbers.
	/// </summary>
	private static void Write(global::StartDailyMissionRes value, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(value.GetType(), typeof(global::StartDailyMissionRes)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::StartDailyMissionRes), value.GetType());
		}
		List<int> eventBuffIds = value.EventBuffIds;
		if (eventBuffIds != null)
		{
			int i = 0;
			int count = eventBuffIds.Count;
			while (i < count)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(eventBuffIds[i], writer);
				i++;
			}
		}
		global::ItemSlotData item = value.Item;
		if (item != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
			ProtoSerializer.Write(item, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		short restFuel = value.RestFuel;
		if (restFuel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(restFuel, writer);
		}
		// As in the raid response, the DateTime is always written, with no default check.
		global::System.DateTime nextCharge = value.NextCharge;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
		global::ProtoBuf.BclHelpers.WriteDateTime(nextCharge, writer);
		long episodeSn = value.EpisodeSn;
		if (episodeSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(episodeSn, writer);
		}
		// One field 6 sub-item per buff. A null list writes nothing.
		List<global::GMEventBuffData> gmbuffList = value.GMBuffList;
		if (gmbuffList != null)
		{
			int i = 0;
			int count = gmbuffList.Count;
			while (i < count)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(gmbuffList[i], writer);
				ProtoSerializer.Write(gmbuffList[i], writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				i++;
			}
		}
	}

	/// <summary>
	/// Reads a daily-start response with the same merge rules as the raid response: scalars
	/// overwrite, lists are appended to, and Item merges into the existing object.
	/// </summary>
	private static global::StartDailyMissionRes Read(global::StartDailyMissionRes value, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int tag = reader.ReadFieldHeader();
			int fieldNumber;
			if (tag <= 0)
			{
				break;
			}
			switch (tag)
			{
			case 1:
			{
				if (value == null)
				{
					global::StartDailyMissionRes created = new global::StartDailyMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<int> eventBuffIds = value.EventBuffIds;
				List<int> original = eventBuffIds;
				if (eventBuffIds == null)
				{
					eventBuffIds = new List<int>();
				}
				// Packed (key 0x0A) and unpacked (key 0x08) encodings of field 1 both end up in
				// the same list.
				if (reader.WireType != global::ProtoBuf.WireType.String)
				{
					fieldNumber = reader.FieldNumber;
					do
					{
						eventBuffIds.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
					{
						eventBuffIds.Add(reader.ReadInt32());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
				if (eventBuffIds != original)
				{
					value.EventBuffIds = eventBuffIds;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					global::StartDailyMissionRes created = new global::StartDailyMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Passing the existing Item lets its fields be updated rather than replaced. A
				// null result keeps the old object.
				global::ItemSlotData item = value.Item;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				global::ItemSlotData itemSlotData = ProtoSerializer.Read(item, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (itemSlotData != null)
				{
					value.Item = itemSlotData;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					global::StartDailyMissionRes created = new global::StartDailyMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				short restFuel = reader.ReadInt16();
				value.RestFuel = restFuel;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					global::StartDailyMissionRes created = new global::StartDailyMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				global::System.DateTime nextCharge = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
				value.NextCharge = nextCharge;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					global::StartDailyMissionRes created = new global::StartDailyMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Field 5 is read here as a 64-bit value, matching Write. The raid response puts a
				// list in field 5 instead.
				long episodeSn = reader.ReadInt64();
				value.EpisodeSn = episodeSn;
				break;
			}
			case 6:
			{
				if (value == null)
				{
					global::StartDailyMissionRes created = new global::StartDailyMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<global::GMEventBuffData> gmbuffList = value.GMBuffList;
				List<global::GMEventBuffData> original = gmbuffList;
				if (gmbuffList == null)
				{
					gmbuffList = new List<global::GMEventBuffData>();
				}
				// Consecutive field 6 entries are drained in one loop. Each entry is a new object.
				fieldNumber = reader.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::GMEventBuffData buff = ProtoSerializer.Read((global::GMEventBuffData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					gmbuffList.Add(buff);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (gmbuffList != original)
				{
					value.GMBuffList = gmbuffList;
				}
				break;
			}
			// Every field number other than 1 to 6 is skipped.
			default:
				if (value == null)
				{
					global::StartDailyMissionRes created = new global::StartDailyMissionRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		// Makes sure an empty input still produces an instance.
		if (value == null)
		{
			global::StartDailyMissionRes created = new global::StartDailyMissionRes();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Performs the exact-type check and writes no fields, so a valid instance always serializes to
	/// zero bytes.
	/// </summary>
	private static void Write(global::GetFuelReq value, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(value.GetType(), typeof(global::GetFuelReq)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetFuelReq), value.GetType());
		}
	}

	/// <summary>
	/// No fields are recognized, so every header in the input is skipped. The result is always a
	/// fresh or unchanged instance.
	/// </summary>
	private static global::GetFuelReq Read(global::GetFuelReq value, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int tag = reader.ReadFieldHeader();
			if (tag <= 0)
			{
				break;
			}
			// The instance is still created as soon as any field appears, which keeps NoteObject
			// ordering the same as in the other Read overloads.
			if (value == null)
			{
				global::GetFuelReq created = new global::GetFuelReq();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		// With empty input the loop ends at once, and the instance is created here.
		if (value == null)
		{
			global::GetFuelReq created = new global::GetFuelReq();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes fuel status as five fields. Zero numbers are left out, but the DateTime in field 3 is
	/// always written.
	/// </summary>
	private static void Write(global::GetFuelRes value, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(value.GetType(), typeof(global::GetFuelRes)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetFuelRes), value.GetType());
		}
		// RestFuel and MaxFuel are both shorts written as varints. For example, 30 becomes 08 1E
		// for field 1.
		short restFuel = value.RestFuel;
		if (restFuel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(restFuel, writer);
		}
		short maxFuel = value.MaxFuel;
		if (maxFuel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(maxFuel, writer);
		}
		// A length-delimited BCL DateTime block in field 3, written even at its default value.
		global::System.DateTime nextCharge = value.NextCharge;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
		global::ProtoBuf.BclHelpers.WriteDateTime(nextCharge, writer);
		int fuelTankCount = value.FuelTankCount;
		if (fuelTankCount != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(fuelTankCount, writer);
		}
		// Byte varint in field 5. Values of 128 and above take two bytes.
		byte fuelChargeMinute = value.FuelChargeMinute;
		if (fuelChargeMinute != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteByte(fuelChargeMinute, writer);
		}
	}

	/// <summary>
	/// Reads fuel status, overwriting each field that is present and leaving absent ones as they
	/// were on value.
	/// </summary>
	private static global::GetFuelRes Read(global::GetFuelRes value, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int tag = reader.ReadFieldHeader();
			if (tag <= 0)
			{
				break;
			}
			switch (tag)
			{
			case 1:
			{
				if (value == null)
				{
					global::GetFuelRes created = new global::GetFuelRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				short restFuel = reader.ReadInt16();
				value.RestFuel = restFuel;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					global::GetFuelRes created = new global::GetFuelRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				short maxFuel = reader.ReadInt16();
				value.MaxFuel = maxFuel;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					global::GetFuelRes created = new global::GetFuelRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Reads the block that Write produces for field 3. A field 3 written in any other
				// form would not decode here.
				global::System.DateTime nextCharge = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
				value.NextCharge = nextCharge;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					global::GetFuelRes created = new global::GetFuelRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// FuelTankCount is read as a 32-bit varint, matching WriteInt32.
				int fuelTankCount = reader.ReadInt32();
				value.FuelTankCount = fuelTankCount;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					global::GetFuelRes created = new global::GetFuelRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				byte fuelChargeMinute = reader.ReadByte();
				value.FuelChargeMinute = fuelChargeMinute;
				break;
			}
			// Unrecognized fields are consumed so that the loop stays aligned on headers.
			default:
				if (value == null)
				{
					global::GetFuelRes created = new global::GetFuelRes();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (value == null)
		{
			global::GetFuelRes created = new global::GetFuelRes();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Like GetFuelReq, this only checks the exact type and writes nothing.
	/// </summary>
	private static void Write(global::GetRepeatBaseInfoReq value, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(value.GetType(), typeof(global::GetRepeatBaseInfoReq)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetRepeatBaseInfoReq), value.GetType());
		}
	}

	/// <summary>
	/// Skips every field it finds and always returns an instance, creating one if value was null.
	/// </summary>
	private static global::GetRepeatBaseInfoReq Read(global::GetRepeatBaseInfoReq value, global::ProtoBuf.ProtoReader reader)
	{
		for (;;)
		{
			int tag = reader.ReadFieldHeader();
			if (tag <= 0)
			{
				break;
			}
			if (value == null)
			{
				global::GetRepeatBaseInfoReq created = new global::GetRepeatBaseInfoReq();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		// Covers the empty-input case, which is the normal one here because Write emits no bytes.
		if (value == null)
		{
			global::GetRepeatBaseInfoReq created = new global::GetRepeatBaseInfoReq();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}
}
