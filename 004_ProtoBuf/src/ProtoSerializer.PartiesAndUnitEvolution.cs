/*
 * Converts team-skill, team, party and unit evolution/level-raise messages to and from the
 * protobuf wire format, using protobuf-net's ProtoReader and ProtoWriter with one static Write or
 * Read overload per message type. Each Write first rejects subclasses, then emits every field that
 * is set (not zero, false or null) with its field number and wire type, and nests submessages
 * between StartSubItem and EndSubItem by calling the Write overload for the nested type. Each Read
 * loops over field headers and dispatches on the field number. It creates the instance only when
 * needed and registers it with NoteObject, skips unknown fields, and returns a fresh instance even
 * for an empty message. Repeated fields are appended to whatever collection the passed-in instance
 * already holds, so reading into an existing object merges rather than replaces. The field numbers
 * in each Write must match the cases in the Read for the same type.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Field 1 is the team serial as an int64 and field 2 is a repeated TeamSkill submessage; when
	/// a non-null instance is passed in, its serial is overwritten and new skills are appended
	/// after the ones it already has.
	/// </summary>
	static UpdateTeamSkillReq Read(UpdateTeamSkillReq instance, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the message, or at the end of the enclosing
		// sub-item when this runs nested, and that ends the loop.
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				// The object is built only when the first field arrives, and NoteObject registers
				// it with the reader before any nested element is read.
				if (instance == null) {
					UpdateTeamSkillReq created = new UpdateTeamSkillReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// If field 1 appears more than once, each later value overwrites the earlier one,
				// so the last one wins.
				long teamSn = reader.ReadInt64();
				instance.TeamSn = teamSn;
				break;
			case 2:
				if (instance == null) {
					UpdateTeamSkillReq created = new UpdateTeamSkillReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// The current array is captured so that this batch is appended after it instead of
				// replacing it.
				TeamSkill[] existing = instance.TeamSkills;
				List<TeamSkill> list = new List<TeamSkill>();
				// The first element's header has already been consumed. TryReadFieldHeader
				// consumes the next header only if it carries the same field number, so a run of
				// consecutive field-2 entries is read as one batch. A field-2 entry that comes
				// after some other field starts a new pass through this case.
				int fieldNumber = reader.FieldNumber;
				do {
					// StartSubItem limits the nested read to this element's length-prefixed bytes,
					// so the inner Read loop stops at the element's end; EndSubItem must get the
					// same token back.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The cast selects the TeamSkill overload of Read, and passing null makes it
					// build a new TeamSkill for each element.
					TeamSkill item = Read((TeamSkill)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
				int offset;
				if (existing == null) {
					offset = 0;
				} else {
					offset = existing.Length;
				}
				// For example, if 2 skills already exist and this batch read 3, then offset is 2
				// and the new array holds 5: the old skills go to slots 0–1 and the batch to slots
				// 2–4. With no existing array the offset is 0 and the first copy is skipped.
				TeamSkill[] array = new TeamSkill[offset + list.Count];
				if (offset != 0) {
					existing.CopyTo(array, 0);
				}
				list.CopyTo(array, offset);
				if (array != null) {
					instance.TeamSkills = array;
				}
				break;
			default:
				if (instance == null) {
					UpdateTeamSkillReq created = new UpdateTeamSkillReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// Unknown field numbers are skipped over, so a message that carries extra fields
				// still parses.
				reader.SkipField();
				break;
			}
		}
		// Reached when the message had no fields at all; the caller still gets a non-null,
		// registered object.
		if (instance == null) {
			UpdateTeamSkillReq created = new UpdateTeamSkillReq();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes each non-null skill as a length-delimited field 1, which is the only field this
	/// response has.
	/// </summary>
	static void Write(UpdateTeamSkillRes instance, ProtoWriter writer)
	{
		// Only the exact type is accepted. A derived instance throws instead of being written
		// without its extra members.
		if (instance.GetType() != typeof(UpdateTeamSkillRes)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTeamSkillRes), instance.GetType());
		}
		TeamSkill[] teamSkills = instance.TeamSkills;
		// A null array writes nothing. Read then leaves TeamSkills at whatever the new instance
		// holds, because it assigns the property only when field 1 appears.
		if (teamSkills == null) {
			return;
		}
		for (int i = 0; i < teamSkills.Length; i++) {
			TeamSkill teamSkill = teamSkills[i];
			// Null elements are dropped, so an array of 3 with one null reads back as 2 skills.
			if (teamSkill != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// The token from StartSubItem must be passed to EndSubItem after the nested Write,
				// so the writer can close the element's length prefix.
				SubItemToken token = ProtoWriter.StartSubItem(teamSkill, writer);
				Write(teamSkill, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Uses the same append-on-read logic as the request's skill field, but at field number 1.
	/// </summary>
	static UpdateTeamSkillRes Read(UpdateTeamSkillRes instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					UpdateTeamSkillRes created = new UpdateTeamSkillRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				TeamSkill[] existing = instance.TeamSkills;
				List<TeamSkill> list = new List<TeamSkill>();
				int fieldNumber = reader.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem(reader);
					TeamSkill item = Read((TeamSkill)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
				int offset;
				if (existing == null) {
					offset = 0;
				} else {
					offset = existing.Length;
				}
				// Same sizing as in the request: existing length plus batch count, with the old
				// skills kept first.
				TeamSkill[] array = new TeamSkill[offset + list.Count];
				if (offset != 0) {
					existing.CopyTo(array, 0);
				}
				list.CopyTo(array, offset);
				if (array != null) {
					instance.TeamSkills = array;
				}
				break;
			default:
				if (instance == null) {
					UpdateTeamSkillRes created = new UpdateTeamSkillRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			UpdateTeamSkillRes created = new UpdateTeamSkillRes();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Each serial is written with its own field-1 header as a separate varint, not as one packed
	/// block.
	/// </summary>
	static void Write(GetTeamReq instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(GetTeamReq)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(GetTeamReq), instance.GetType());
		}
		List<long> teamSnList = instance.TeamSnList;
		if (teamSnList == null) {
			return;
		}
		int count = teamSnList.Count;
		int index = 0;
		while (index < count) {
			long teamSn = teamSnList[index];
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(teamSn, writer);
			index++;
		}
	}

	/// <summary>
	/// Field 1 is accepted in either repeated int64 encoding, so data from a packed or an unpacked
	/// writer both parse.
	/// </summary>
	static GetTeamReq Read(GetTeamReq instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					GetTeamReq created = new GetTeamReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// The instance's own list is kept as the target so new serials are appended to it;
				// a list is created only when the property is null.
				List<long> list = instance.TeamSnList;
				List<long> existing = list;
				if (list == null) {
					list = new List<long>();
				}
				// A non-String wire type means individual varint entries, one header each. A
				// String wire type means a packed block whose varints follow one after another
				// inside a single length prefix.
				if (reader.WireType != WireType.String) {
					int fieldNumber = reader.FieldNumber;
					do {
						list.Add(reader.ReadInt64());
					} while (reader.TryReadFieldHeader(fieldNumber));
				} else {
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// HasSubValue stays true while bytes remain in the packed block; for example,
					// a block holding three varints adds three serials.
					while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
						list.Add(reader.ReadInt64());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				// The property is assigned only when a new list had to be created. An existing
				// list was already filled in place.
				if (existing != list) {
					instance.TeamSnList = list;
				}
				break;
			default:
				if (instance == null) {
					GetTeamReq created = new GetTeamReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			GetTeamReq created = new GetTeamReq();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes three repeated submessage fields (teams as 1, units as 2, parts as 3) in that order.
	/// Each null list is skipped on its own, with no early return, because later fields still
	/// follow.
	/// </summary>
	static void Write(GetTeamRes instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(GetTeamRes)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(GetTeamRes), instance.GetType());
		}
		List<TeamData> teamList = instance.TeamList;
		// One token variable is reused across the loops; each StartSubItem is closed by its
		// EndSubItem before the next element begins.
		SubItemToken token;
		if (teamList != null) {
			int count = teamList.Count;
			int index = 0;
			while (index < count) {
				TeamData teamData = teamList[index];
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				token = ProtoWriter.StartSubItem(teamData, writer);
				Write(teamData, writer);
				ProtoWriter.EndSubItem(token, writer);
				index++;
			}
		}
		List<UnitData> units = instance.Units;
		if (units != null) {
			int count2 = units.Count;
			int index = 0;
			while (index < count2) {
				UnitData unitData = units[index];
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				token = ProtoWriter.StartSubItem(unitData, writer);
				Write(unitData, writer);
				ProtoWriter.EndSubItem(token, writer);
				index++;
			}
		}
		List<PartsData> partsList = instance.PartsList;
		if (partsList != null) {
			int count3 = partsList.Count;
			int index = 0;
			while (index < count3) {
				PartsData partsData = partsList[index];
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				token = ProtoWriter.StartSubItem(partsData, writer);
				Write(partsData, writer);
				ProtoWriter.EndSubItem(token, writer);
				index++;
			}
		}
	}

	/// <summary>
	/// Each of the three repeated fields appends to the instance's list, creating the list when it
	/// is null, with the same batching as the other repeated reads here.
	/// </summary>
	static GetTeamRes Read(GetTeamRes instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					GetTeamRes created = new GetTeamRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				List<TeamData> teamList = instance.TeamList;
				List<TeamData> existingTeamList = teamList;
				if (teamList == null) {
					teamList = new List<TeamData>();
				}
				// fieldNumber is declared in this case but shares the switch's scope, so cases 2
				// and 3 reassign it from reader.FieldNumber before using it.
				int fieldNumber = reader.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem(reader);
					TeamData item = Read((TeamData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					teamList.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
				if (existingTeamList != teamList) {
					instance.TeamList = teamList;
				}
				break;
			case 2:
				if (instance == null) {
					GetTeamRes created = new GetTeamRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				List<UnitData> units = instance.Units;
				List<UnitData> existingUnits = units;
				if (units == null) {
					units = new List<UnitData>();
				}
				// The batch loop stops as soon as the next header carries a different field
				// number, so interleaved units and parts still land in their own lists.
				fieldNumber = reader.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem(reader);
					UnitData item2 = Read((UnitData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					units.Add(item2);
				} while (reader.TryReadFieldHeader(fieldNumber));
				if (existingUnits != units) {
					instance.Units = units;
				}
				break;
			case 3:
				if (instance == null) {
					GetTeamRes created = new GetTeamRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				List<PartsData> partsList = instance.PartsList;
				List<PartsData> existingPartsList = partsList;
				if (partsList == null) {
					partsList = new List<PartsData>();
				}
				fieldNumber = reader.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem(reader);
					PartsData item3 = Read((PartsData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					partsList.Add(item3);
				} while (reader.TryReadFieldHeader(fieldNumber));
				if (existingPartsList != partsList) {
					instance.PartsList = partsList;
				}
				break;
			default:
				if (instance == null) {
					GetTeamRes created = new GetTeamRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			GetTeamRes created = new GetTeamRes();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes four scalar fields; any that equal zero are left out, and Read then keeps whatever
	/// value a new instance has for that member.
	/// </summary>
	static void Write(UpdatePartyTypeReq instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UpdatePartyTypeReq)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdatePartyTypeReq), instance.GetType());
		}
		byte partyType = instance.PartyType;
		// For example, PartyType 0 with PartySn 5 and the others 0 writes only field 3.
		if (partyType != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			// The byte is written as a varint under the Variant wire type set by the header.
			ProtoWriter.WriteByte(partyType, writer);
		}
		long beforePartySn = instance.beforePartySn;
		if (beforePartySn != 0L) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(beforePartySn, writer);
		}
		long partySn = instance.PartySn;
		if (partySn != 0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(partySn, writer);
		}
		long friendTeamSn = instance.friendTeamSn;
		if (friendTeamSn != 0L) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt64(friendTeamSn, writer);
		}
	}

	/// <summary>
	/// Reads the four scalar fields by number. Fields that are absent keep the value already in the
	/// instance, or a new instance's default.
	/// </summary>
	static UpdatePartyTypeReq Read(UpdatePartyTypeReq instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					UpdatePartyTypeReq created = new UpdatePartyTypeReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// ReadByte reads the varint written by WriteByte in the matching Write.
				byte partyType = reader.ReadByte();
				instance.PartyType = partyType;
				break;
			case 2:
				if (instance == null) {
					UpdatePartyTypeReq created = new UpdatePartyTypeReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				long beforePartySn = reader.ReadInt64();
				instance.beforePartySn = beforePartySn;
				break;
			case 3:
				if (instance == null) {
					UpdatePartyTypeReq created = new UpdatePartyTypeReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				long partySn = reader.ReadInt64();
				instance.PartySn = partySn;
				break;
			case 4:
				if (instance == null) {
					UpdatePartyTypeReq created = new UpdatePartyTypeReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				long friendTeamSn = reader.ReadInt64();
				instance.friendTeamSn = friendTeamSn;
				break;
			default:
				if (instance == null) {
					UpdatePartyTypeReq created = new UpdatePartyTypeReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			UpdatePartyTypeReq created = new UpdatePartyTypeReq();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// This response has no members to write; the check on the exact type is all it does, so an
	/// empty message goes on the wire.
	/// </summary>
	static void Write(UpdatePartyTypeRes instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UpdatePartyTypeRes)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdatePartyTypeRes), instance.GetType());
		}
	}

	/// <summary>
	/// Every field is skipped because this type maps none, but an instance is still created and
	/// returned for empty input as well.
	/// </summary>
	static UpdatePartyTypeRes Read(UpdatePartyTypeRes instance, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0) {
			if (instance == null) {
				UpdatePartyTypeRes created = new UpdatePartyTypeRes();
				ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			reader.SkipField();
		}
		if (instance == null) {
			UpdatePartyTypeRes created = new UpdatePartyTypeRes();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// The single int32 is written only when it is not zero.
	/// </summary>
	static void Write(UpdateFriendWeaponTypeReq instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UpdateFriendWeaponTypeReq)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdateFriendWeaponTypeReq), instance.GetType());
		}
		int friendWeaponType = instance.FriendWeaponType;
		if (friendWeaponType != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(friendWeaponType, writer);
		}
	}

	/// <summary>
	/// Reads field 1 into FriendWeaponType and skips any other field.
	/// </summary>
	static UpdateFriendWeaponTypeReq Read(UpdateFriendWeaponTypeReq instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					UpdateFriendWeaponTypeReq created = new UpdateFriendWeaponTypeReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int friendWeaponType = reader.ReadInt32();
				instance.FriendWeaponType = friendWeaponType;
				break;
			default:
				if (instance == null) {
					UpdateFriendWeaponTypeReq created = new UpdateFriendWeaponTypeReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			UpdateFriendWeaponTypeReq created = new UpdateFriendWeaponTypeReq();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// This response has no fields; apart from rejecting subclasses, nothing is written.
	/// </summary>
	static void Write(UpdateFriendWeaponTypeRes instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UpdateFriendWeaponTypeRes)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdateFriendWeaponTypeRes), instance.GetType());
		}
	}

	/// <summary>
	/// Reads past every field and returns a registered instance, creating one if none was passed.
	/// </summary>
	static UpdateFriendWeaponTypeRes Read(UpdateFriendWeaponTypeRes instance, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0) {
			if (instance == null) {
				UpdateFriendWeaponTypeRes created = new UpdateFriendWeaponTypeRes();
				ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			reader.SkipField();
		}
		if (instance == null) {
			UpdateFriendWeaponTypeRes created = new UpdateFriendWeaponTypeRes();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// The serial is written when it is not zero and the name whenever it is not null, as a
	/// length-delimited string.
	/// </summary>
	static void Write(UpdatePartyNameReq instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UpdatePartyNameReq)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdatePartyNameReq), instance.GetType());
		}
		long partySn = instance.PartySn;
		if (partySn != 0L) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(partySn, writer);
		}
		string partyName = instance.PartyName;
		if (partyName != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(partyName, writer);
		}
	}

	/// <summary>
	/// Field 1 sets the serial and field 2 the name; a null from ReadString leaves the current name
	/// in place.
	/// </summary>
	static UpdatePartyNameReq Read(UpdatePartyNameReq instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					UpdatePartyNameReq created = new UpdatePartyNameReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				long partySn = reader.ReadInt64();
				instance.PartySn = partySn;
				break;
			case 2:
				if (instance == null) {
					UpdatePartyNameReq created = new UpdatePartyNameReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				string partyName = reader.ReadString();
				if (partyName != null) {
					instance.PartyName = partyName;
				}
				break;
			default:
				if (instance == null) {
					UpdatePartyNameReq created = new UpdatePartyNameReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			UpdatePartyNameReq created = new UpdatePartyNameReq();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// This response is empty on the wire; only the check on the exact type runs.
	/// </summary>
	static void Write(UpdatePartyNameRes instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UpdatePartyNameRes)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdatePartyNameRes), instance.GetType());
		}
	}

	/// <summary>
	/// Skips all fields; the result is always a non-null instance.
	/// </summary>
	static UpdatePartyNameRes Read(UpdatePartyNameRes instance, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0) {
			if (instance == null) {
				UpdatePartyNameRes created = new UpdatePartyNameRes();
				ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			reader.SkipField();
		}
		if (instance == null) {
			UpdatePartyNameRes created = new UpdatePartyNameRes();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// The base serial is field 1; the material serials are repeated field 2, one varint each. The
	/// early return on a null list skips nothing, because field 2 is written last.
	/// </summary>
	static void Write(UnitEvolutionReq instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UnitEvolutionReq)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitEvolutionReq), instance.GetType());
		}
		long baseUnitSn = instance.BaseUnitSn;
		if (baseUnitSn != 0L) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(baseUnitSn, writer);
		}
		List<long> materialUnitSn = instance.MaterialUnitSn;
		if (materialUnitSn == null) {
			return;
		}
		int count = materialUnitSn.Count;
		int index = 0;
		while (index < count) {
			long unitSn = materialUnitSn[index];
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(unitSn, writer);
			index++;
		}
	}

	/// <summary>
	/// Field 2 accepts both the unpacked form this Write produces and a packed block.
	/// </summary>
	static UnitEvolutionReq Read(UnitEvolutionReq instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					UnitEvolutionReq created = new UnitEvolutionReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				long baseUnitSn = reader.ReadInt64();
				instance.BaseUnitSn = baseUnitSn;
				break;
			case 2:
				if (instance == null) {
					UnitEvolutionReq created = new UnitEvolutionReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				List<long> list = instance.MaterialUnitSn;
				List<long> existing = list;
				if (list == null) {
					list = new List<long>();
				}
				// The wire type decides the decoding path: a String wire type means a packed
				// block.
				if (reader.WireType != WireType.String) {
					int fieldNumber = reader.FieldNumber;
					do {
						list.Add(reader.ReadInt64());
					} while (reader.TryReadFieldHeader(fieldNumber));
				} else {
					SubItemToken token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
						list.Add(reader.ReadInt64());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				// A list the instance already held was appended to in place, so the property is
				// set only when a new list was created.
				if (existing != list) {
					instance.MaterialUnitSn = list;
				}
				break;
			default:
				if (instance == null) {
					UnitEvolutionReq created = new UnitEvolutionReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			UnitEvolutionReq created = new UnitEvolutionReq();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// EvolutionExecution is written only when true; false is left out and reads back as the new
	/// instance's default.
	/// </summary>
	static void Write(UnitEvolutionRes instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UnitEvolutionRes)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitEvolutionRes), instance.GetType());
		}
		bool evolutionExecution = instance.EvolutionExecution;
		if (evolutionExecution) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(evolutionExecution, writer);
		}
		UnitData evolutionUnit = instance.EvolutionUnit;
		if (evolutionUnit == null) {
			return;
		}
		// The unit is written as a length-delimited field 2 through the UnitData overload of
		// Write.
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
		SubItemToken token = ProtoWriter.StartSubItem(evolutionUnit, writer);
		Write(evolutionUnit, writer);
		ProtoWriter.EndSubItem(token, writer);
	}

	/// <summary>
	/// Field 1 is a boolean; field 2 is a nested UnitData that is merged into any unit the instance
	/// already holds.
	/// </summary>
	static UnitEvolutionRes Read(UnitEvolutionRes instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					UnitEvolutionRes created = new UnitEvolutionRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				bool evolutionExecution = reader.ReadBoolean();
				instance.EvolutionExecution = evolutionExecution;
				break;
			case 2:
				if (instance == null) {
					UnitEvolutionRes created = new UnitEvolutionRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// Passing the current unit into Read makes a repeated field 2 merge into the same
				// UnitData instead of replacing it.
				UnitData evolutionUnit = instance.EvolutionUnit;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				UnitData value = Read(evolutionUnit, reader);
				ProtoReader.EndSubItem(token, reader);
				evolutionUnit = value;
				// The property is assigned only when the nested Read returned an object.
				if (evolutionUnit != null) {
					instance.EvolutionUnit = evolutionUnit;
				}
				break;
			default:
				if (instance == null) {
					UnitEvolutionRes created = new UnitEvolutionRes();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			UnitEvolutionRes created = new UnitEvolutionRes();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// The unit serial is written as an int64 and the material category as a byte; each is left out
	/// when zero.
	/// </summary>
	static void Write(UnitLevelRaiseReq instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UnitLevelRaiseReq)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitLevelRaiseReq), instance.GetType());
		}
		long unitSn = instance.UnitSn;
		if (unitSn != 0L) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(unitSn, writer);
		}
		byte materialCategory = instance.MaterialCategory;
		if (materialCategory != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(materialCategory, writer);
		}
	}

	/// <summary>
	/// Reads field 1 as an int64 serial and field 2 as a byte category; later duplicates overwrite
	/// earlier ones.
	/// </summary>
	static UnitLevelRaiseReq Read(UnitLevelRaiseReq instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				if (instance == null) {
					UnitLevelRaiseReq created = new UnitLevelRaiseReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				long unitSn = reader.ReadInt64();
				instance.UnitSn = unitSn;
				break;
			case 2:
				if (instance == null) {
					UnitLevelRaiseReq created = new UnitLevelRaiseReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				byte materialCategory = reader.ReadByte();
				instance.MaterialCategory = materialCategory;
				break;
			default:
				if (instance == null) {
					UnitLevelRaiseReq created = new UnitLevelRaiseReq();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.SkipField();
				break;
			}
		}
		if (instance == null) {
			UnitLevelRaiseReq created = new UnitLevelRaiseReq();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// FP and fame are int32 fields 1 and 2, left out when zero. The nested unit is field 3, and
	/// the early return on null skips nothing because that field is last.
	/// </summary>
	static void Write(UnitLevelRaiseRes instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(UnitLevelRaiseRes)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UnitLevelRaiseRes), instance.GetType());
		}
		int remainFP = instance.RemainFP;
		if (remainFP != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(remainFP, writer);
		}
		int remainFame = instance.RemainFame;
		if (remainFame != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(remainFame, writer);
		}
		UnitData levelRaiseUnit = instance.LevelRaiseUnit;
		if (levelRaiseUnit == null) {
			return;
		}
		ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
		// The unit is written inside its own length prefix, and EndSubItem closes it using the
		// token from StartSubItem.
		SubItemToken token = ProtoWriter.StartSubItem(levelRaiseUnit, writer);
		Write(levelRaiseUnit, writer);
		ProtoWriter.EndSubItem(token, writer);
	}
}
