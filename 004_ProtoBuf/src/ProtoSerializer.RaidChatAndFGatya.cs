/*
 * Serializes and deserializes the raid chat, raid mission, raid ghost and FGatya request and
 * response messages through explicit per-type Write and Read overloads. Each Write first rejects
 * any object whose runtime type is not exactly the declared type. It then emits only non-null or
 * non-zero members, each behind a field header, and brackets nested messages and list elements
 * with StartSubItem/EndSubItem. Each Read loops over field headers, creates its target lazily,
 * registers it with NoteObject, dispatches on field number and skips unknown fields. Nested
 * members recurse into the matching overloads, so both sides must use the same field numbers.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Writes ChatInfo as field 1, ChatUnitSn as field 2 and ChatUnitId as field 3. A null or zero
	/// member is omitted, and Read then leaves it at its default, so omission round-trips to the
	/// same value.
	/// </summary>
	private static void Write(SetRaidChatReq obj, ProtoWriter writer)
	{
		// The runtime type must match exactly: a subclass of SetRaidChatReq goes to
		// ThrowUnexpectedSubtype instead of being written with only the base members.
		if (obj.GetType() != typeof(SetRaidChatReq))
		{
			ThrowUnexpectedSubtype(typeof(SetRaidChatReq), obj.GetType());
		}
		if (obj.ChatInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// StartSubItem opens a length-delimited nested message. The token must be handed back
			// to EndSubItem after the nested Write, so the writer can close that block.
			SubItemToken token = ProtoWriter.StartSubItem(obj.ChatInfo, writer);
			Write(obj.ChatInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		long chatUnitSn = obj.ChatUnitSn;
		// Zero is the default and costs no bytes. ChatUnitSn 0 writes nothing, while 5 writes a
		// field-2 varint header followed by the single varint byte 5.
		if (chatUnitSn != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(chatUnitSn, writer);
		}
		int chatUnitId = obj.ChatUnitId;
		if (chatUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(chatUnitId, writer);
		}
	}

	/// <summary>
	/// Reads until ReadFieldHeader returns 0, which marks the end of the message or sub-item. obj
	/// may be null, in which case it is created on the first field; otherwise it is an existing
	/// instance whose members get overwritten.
	/// </summary>
	private static SetRaidChatReq Read(SetRaidChatReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			// The nested ifs dispatch by field number: 1 is ChatInfo, 2 is ChatUnitSn, 3 is
			// ChatUnitId. Any other number is skipped, so extra fields don't abort the read.
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (obj == null)
						{
							obj = new SetRaidChatReq();
							// NoteObject registers the new instance with the reader as soon as it
							// exists, before its fields are filled.
							ProtoReader.NoteObject(obj, reader);
						}
						reader.SkipField();
						continue;
					}
					if (obj == null)
					{
						obj = new SetRaidChatReq();
						ProtoReader.NoteObject(obj, reader);
					}
					int chatUnitId = reader.ReadInt32();
					obj.ChatUnitId = chatUnitId;
				}
				else
				{
					if (obj == null)
					{
						obj = new SetRaidChatReq();
						ProtoReader.NoteObject(obj, reader);
					}
					long chatUnitSn = reader.ReadInt64();
					obj.ChatUnitSn = chatUnitSn;
				}
				continue;
			}
			if (obj == null)
			{
				obj = new SetRaidChatReq();
				ProtoReader.NoteObject(obj, reader);
			}
			SubItemToken token = ProtoReader.StartSubItem(reader);
			// Passing the current ChatInfo, which may be null, hands the nested Read an instance
			// to fill rather than always starting from nothing.
			RaidChat raidChat = Read(obj.ChatInfo, reader);
			ProtoReader.EndSubItem(token, reader);
			// Only a non-null result replaces ChatInfo, so an existing value survives if the
			// nested Read returns null.
			if (raidChat != null)
			{
				obj.ChatInfo = raidChat;
			}
		}
		// A message with zero fields still yields a new, registered SetRaidChatReq, so this method
		// never returns null.
		if (obj == null)
		{
			obj = new SetRaidChatReq();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// SetRaidChatRes has no members, so after the type check nothing is written and the encoded
	/// message is empty.
	/// </summary>
	private static void Write(SetRaidChatRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(SetRaidChatRes))
		{
			ThrowUnexpectedSubtype(typeof(SetRaidChatRes), obj.GetType());
		}
	}

	/// <summary>
	/// Every incoming field is skipped. The loop only consumes the bytes and creates the object on
	/// the first field, and the check after it covers the zero-field case.
	/// </summary>
	private static SetRaidChatRes Read(SetRaidChatRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				obj = new SetRaidChatRes();
				ProtoReader.NoteObject(obj, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new SetRaidChatRes();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// GetRaidChatReq has no members either, so only the exact-type rule is enforced.
	/// </summary>
	private static void Write(GetRaidChatReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GetRaidChatReq))
		{
			ThrowUnexpectedSubtype(typeof(GetRaidChatReq), obj.GetType());
		}
	}

	/// <summary>
	/// Any field present is skipped, and the result is the given object or a fresh empty
	/// GetRaidChatReq.
	/// </summary>
	private static GetRaidChatReq Read(GetRaidChatReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				obj = new GetRaidChatReq();
				ProtoReader.NoteObject(obj, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new GetRaidChatReq();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes each ChatList entry as its own field-1 sub-message, a repeated unpacked field.
	/// ChatUnitSn and ChatUnitId follow as fields 2 and 3 when non-zero, the same numbers
	/// SetRaidChatReq uses.
	/// </summary>
	private static void Write(GetRaidChatRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GetRaidChatRes))
		{
			ThrowUnexpectedSubtype(typeof(GetRaidChatRes), obj.GetType());
		}
		// A null list and an empty list both write nothing, so a fresh Read leaves ChatList null
		// in either case.
		if (obj.ChatList != null)
		{
			List<RaidChat> chatList = obj.ChatList;
			foreach (RaidChat item in chatList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		long chatUnitSn = obj.ChatUnitSn;
		if (chatUnitSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(chatUnitSn, writer);
		}
		int chatUnitId = obj.ChatUnitId;
		if (chatUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(chatUnitId, writer);
		}
	}

	/// <summary>
	/// Mirrors Write: field 1 appends to ChatList, field 2 sets ChatUnitSn, field 3 sets
	/// ChatUnitId, and anything else is skipped.
	/// </summary>
	private static GetRaidChatRes Read(GetRaidChatRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (obj == null)
						{
							obj = new GetRaidChatRes();
							ProtoReader.NoteObject(obj, reader);
						}
						reader.SkipField();
						continue;
					}
					if (obj == null)
					{
						obj = new GetRaidChatRes();
						ProtoReader.NoteObject(obj, reader);
					}
					int chatUnitId = reader.ReadInt32();
					obj.ChatUnitId = chatUnitId;
				}
				else
				{
					if (obj == null)
					{
						obj = new GetRaidChatRes();
						ProtoReader.NoteObject(obj, reader);
					}
					long chatUnitSn = reader.ReadInt64();
					obj.ChatUnitSn = chatUnitSn;
				}
				continue;
			}
			if (obj == null)
			{
				obj = new GetRaidChatRes();
				ProtoReader.NoteObject(obj, reader);
			}
			// Keeps the current list as original so that new items are appended to it in place. A
			// new list is created only when ChatList is null.
			List<RaidChat> chatList = obj.ChatList;
			List<RaidChat> original = chatList;
			if (chatList == null)
			{
				chatList = new List<RaidChat>();
			}
			// Remembers the field number so the do-while keeps going while the next header is the
			// same field. Three back-to-back field-1 entries are read in one pass. Entries
			// separated by a field 2 re-enter this branch and append to the same list.
			int fieldNumber = reader.FieldNumber;
			do
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// Each element is read with a null target, so every entry becomes a separate
				// RaidChat instead of merging into an earlier one.
				RaidChat item = Read((RaidChat)null, reader);
				ProtoReader.EndSubItem(token, reader);
				chatList.Add(item);
			}
			while (reader.TryReadFieldHeader(fieldNumber));
			// Reference comparison that is true only when the list was created above, so an
			// existing list is not reassigned.
			if (chatList != original)
			{
				obj.ChatList = chatList;
			}
		}
		if (obj == null)
		{
			obj = new GetRaidChatRes();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// GetRaidMissionsReq has no members, so its Write only enforces the exact-type rule.
	/// </summary>
	private static void Write(GetRaidMissionsReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GetRaidMissionsReq))
		{
			ThrowUnexpectedSubtype(typeof(GetRaidMissionsReq), obj.GetType());
		}
	}

	/// <summary>
	/// Consumes and skips any fields; an empty input yields a fresh GetRaidMissionsReq.
	/// </summary>
	private static GetRaidMissionsReq Read(GetRaidMissionsReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				obj = new GetRaidMissionsReq();
				ProtoReader.NoteObject(obj, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new GetRaidMissionsReq();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// This message uses field numbers 3 and 4 rather than 1 and 2. Read below uses the same
	/// numbers, and it skips a field under any other number.
	/// </summary>
	private static void Write(GetRaidMissionsRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GetRaidMissionsRes))
		{
			ThrowUnexpectedSubtype(typeof(GetRaidMissionsRes), obj.GetType());
		}
		if (obj.RaidMissionList != null)
		{
			List<RaidMissionListData> raidMissionList = obj.RaidMissionList;
			foreach (RaidMissionListData item in raidMissionList)
			{
				// Each RaidMissionListData is a separate field-3 sub-message, written by its own
				// Write overload.
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// CurrentDate is written unconditionally, even while it is still DateTime.MinValue, unlike
		// the zero-skipping scalars elsewhere. BclHelpers encodes it as a nested message, hence
		// WireType.String.
		DateTime currentDate = obj.CurrentDate;
		ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
		BclHelpers.WriteDateTime(currentDate, writer);
	}

	/// <summary>
	/// Field 3 appends RaidMissionListData entries, field 4 replaces CurrentDate, and other fields
	/// are skipped. If field 4 is absent, a newly created object keeps its initial
	/// DateTime.MinValue.
	/// </summary>
	private static GetRaidMissionsRes Read(GetRaidMissionsRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 3)
			{
				if (field != 4)
				{
					if (obj == null)
					{
						obj = new GetRaidMissionsRes();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					continue;
				}
				if (obj == null)
				{
					obj = new GetRaidMissionsRes();
					ProtoReader.NoteObject(obj, reader);
				}
				// A later field 4 overwrites an earlier one, so the last date on the wire wins.
				DateTime currentDate = BclHelpers.ReadDateTime(reader);
				obj.CurrentDate = currentDate;
			}
			else
			{
				if (obj == null)
				{
					obj = new GetRaidMissionsRes();
					ProtoReader.NoteObject(obj, reader);
				}
				// Same append-in-place pattern as ChatList: existing entries stay and new ones are
				// added after them.
				List<RaidMissionListData> raidMissionList = obj.RaidMissionList;
				List<RaidMissionListData> original = raidMissionList;
				if (raidMissionList == null)
				{
					raidMissionList = new List<RaidMissionListData>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					RaidMissionListData item = Read((RaidMissionListData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					raidMissionList.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (raidMissionList != original)
				{
					obj.RaidMissionList = raidMissionList;
				}
			}
		}
		if (obj == null)
		{
			obj = new GetRaidMissionsRes();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Sends only RaidMissionSn, as field 2. A zero serial writes nothing, leaving an empty message
	/// that reads back as 0.
	/// </summary>
	private static void Write(GetRaidGhostsReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GetRaidGhostsReq))
		{
			ThrowUnexpectedSubtype(typeof(GetRaidGhostsReq), obj.GetType());
		}
		long raidMissionSn = obj.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(raidMissionSn, writer);
		}
	}

	/// <summary>
	/// Field 2 sets RaidMissionSn, and a repeated field 2 leaves the last value. Other fields are
	/// skipped.
	/// </summary>
	private static GetRaidGhostsReq Read(GetRaidGhostsReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 2)
			{
				if (obj == null)
				{
					obj = new GetRaidGhostsReq();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
			if (obj == null)
			{
				obj = new GetRaidGhostsReq();
				ProtoReader.NoteObject(obj, reader);
			}
			long raidMissionSn = reader.ReadInt64();
			obj.RaidMissionSn = raidMissionSn;
		}
		if (obj == null)
		{
			obj = new GetRaidGhostsReq();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes each RaidGhostData as a repeated field-1 sub-message; a null or empty list produces
	/// an empty message.
	/// </summary>
	private static void Write(GetRaidGhostsRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GetRaidGhostsRes))
		{
			ThrowUnexpectedSubtype(typeof(GetRaidGhostsRes), obj.GetType());
		}
		if (obj.RaidGhost != null)
		{
			List<RaidGhostData> raidGhost = obj.RaidGhost;
			foreach (RaidGhostData item in raidGhost)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads consecutive field-1 entries into RaidGhost in one do-while pass. It appends to any
	/// existing list and creates one only when RaidGhost is null.
	/// </summary>
	private static GetRaidGhostsRes Read(GetRaidGhostsRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (obj == null)
				{
					obj = new GetRaidGhostsRes();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
			if (obj == null)
			{
				obj = new GetRaidGhostsRes();
				ProtoReader.NoteObject(obj, reader);
			}
			List<RaidGhostData> raidGhost = obj.RaidGhost;
			List<RaidGhostData> original = raidGhost;
			if (raidGhost == null)
			{
				raidGhost = new List<RaidGhostData>();
			}
			int fieldNumber = reader.FieldNumber;
			do
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				RaidGhostData item = Read((RaidGhostData)null, reader);
				ProtoReader.EndSubItem(token, reader);
				raidGhost.Add(item);
			}
			while (reader.TryReadFieldHeader(fieldNumber));
			if (raidGhost != original)
			{
				obj.RaidGhost = raidGhost;
			}
		}
		if (obj == null)
		{
			obj = new GetRaidGhostsRes();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// FGatyaListReq has no members, so only the type check runs.
	/// </summary>
	private static void Write(FGatyaListReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(FGatyaListReq))
		{
			ThrowUnexpectedSubtype(typeof(FGatyaListReq), obj.GetType());
		}
	}

	/// <summary>
	/// Skips all fields and returns the given FGatyaListReq or a new one.
	/// </summary>
	private static FGatyaListReq Read(FGatyaListReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				obj = new FGatyaListReq();
				ProtoReader.NoteObject(obj, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new FGatyaListReq();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes each FGatyaData entry as a repeated field-1 sub-message through the FGatyaData Write
	/// overload.
	/// </summary>
	private static void Write(FGatyaListRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(FGatyaListRes))
		{
			ThrowUnexpectedSubtype(typeof(FGatyaListRes), obj.GetType());
		}
		if (obj.FGatyaList != null)
		{
			List<FGatyaData> fGatyaList = obj.FGatyaList;
			foreach (FGatyaData item in fGatyaList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Collects field-1 entries into FGatyaList, reading each into a new FGatyaData and appending
	/// to an existing list when there is one. Any other field is skipped.
	/// </summary>
	private static FGatyaListRes Read(FGatyaListRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (obj == null)
				{
					obj = new FGatyaListRes();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
			if (obj == null)
			{
				obj = new FGatyaListRes();
				ProtoReader.NoteObject(obj, reader);
			}
			List<FGatyaData> fGatyaList = obj.FGatyaList;
			List<FGatyaData> original = fGatyaList;
			if (fGatyaList == null)
			{
				fGatyaList = new List<FGatyaData>();
			}
			int fieldNumber = reader.FieldNumber;
			do
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				FGatyaData item = Read((FGatyaData)null, reader);
				ProtoReader.EndSubItem(token, reader);
				fGatyaList.Add(item);
			}
			while (reader.TryReadFieldHeader(fieldNumber));
			if (fGatyaList != original)
			{
				obj.FGatyaList = fGatyaList;
			}
		}
		if (obj == null)
		{
			obj = new FGatyaListRes();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes FGatyaId as field 1 and Round as field 2, both varints, each omitted when zero.
	/// </summary>
	private static void Write(FGatyaReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(FGatyaReq))
		{
			ThrowUnexpectedSubtype(typeof(FGatyaReq), obj.GetType());
		}
		int fGatyaId = obj.FGatyaId;
		if (fGatyaId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(fGatyaId, writer);
		}
		short round = obj.Round;
		if (round != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			// Round is a short sent with WriteInt16; a Round of 3 encodes as the single varint
			// byte 3.
			ProtoWriter.WriteInt16(round, writer);
		}
	}

	/// <summary>
	/// Field 1 sets FGatyaId, field 2 sets Round via ReadInt16, and other fields are skipped.
	/// Absent fields keep their default of zero.
	/// </summary>
	private static FGatyaReq Read(FGatyaReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (obj == null)
					{
						obj = new FGatyaReq();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					continue;
				}
				if (obj == null)
				{
					obj = new FGatyaReq();
					ProtoReader.NoteObject(obj, reader);
				}
				short round = reader.ReadInt16();
				obj.Round = round;
			}
			else
			{
				if (obj == null)
				{
					obj = new FGatyaReq();
					ProtoReader.NoteObject(obj, reader);
				}
				int fGatyaId = reader.ReadInt32();
				obj.FGatyaId = fGatyaId;
			}
		}
		if (obj == null)
		{
			obj = new FGatyaReq();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes in field order: PriceObjectData as single field 1, then ResultList as 2 and
	/// RemainBuyCount as 3 when non-zero. Inventory (4), EventBuff (5), Parts (6), Unit (7) and
	/// ObjectData (8) follow as repeated sub-messages, and each list is skipped when null.
	/// </summary>
	private static void Write(FGatyaRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(FGatyaRes))
		{
			ThrowUnexpectedSubtype(typeof(FGatyaRes), obj.GetType());
		}
		// PriceObjectData and the ObjectData entries share the RewardObjectData Write overload but
		// use fields 1 and 8, so only the field number tells them apart on the wire.
		if (obj.PriceObjectData != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(obj.PriceObjectData, writer);
			Write(obj.PriceObjectData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if (obj.ResultList != null)
		{
			List<FGatyaResultData> resultList = obj.ResultList;
			foreach (FGatyaResultData item in resultList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// A RemainBuyCount of 0 writes no field 3, so 0 and absence look the same on the wire.
		int remainBuyCount = obj.RemainBuyCount;
		if (remainBuyCount != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(remainBuyCount, writer);
		}
		if (obj.Inventory != null)
		{
			List<InventoryData> inventory = obj.Inventory;
			foreach (InventoryData item in inventory)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		if (obj.EventBuff != null)
		{
			List<EventBuffData> eventBuff = obj.EventBuff;
			foreach (EventBuffData item in eventBuff)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		if (obj.Parts != null)
		{
			List<PartsData> parts = obj.Parts;
			foreach (PartsData item in parts)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		if (obj.Unit != null)
		{
			List<UnitData> unit = obj.Unit;
			foreach (UnitData item in unit)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// The early return only skips field 8 when ObjectData is null; fields 1 through 7 have
		// already been written by this point.
		if (obj.ObjectData == null)
		{
			return;
		}
		List<RewardObjectData> objectData = obj.ObjectData;
		foreach (RewardObjectData item in objectData)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(item, writer);
			Write(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
}
