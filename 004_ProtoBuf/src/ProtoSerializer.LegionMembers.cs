/*
 * Turns the Legion request and response messages into protobuf fields and back, one Write and one
 * Read for each type. Read(Protocol) reaches each Read after picking the subtype by block number,
 * and passes either null or an instance an earlier block of the same number already began, so
 * every Read fills what it is handed. Ids and levels travel as varints under fields 1 to 3, names
 * as length-prefixed strings, and member or friend lists as one length-prefixed sub-message per
 * entry, built by the Write and Read of the entry type. Responses with no field here carry nothing
 * beyond their type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// The Legion messages, 43011 to 43202 in Write(Protocol). Each Write takes only the exact type
/// and skips default values; each Read builds its instance on the first field, or at the end when
/// none came, and skips fields it does not know.
/// </summary>
public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Field 1 is LegionSn, a 64-bit varint. When Read(Protocol) has already begun a LegionJoinReq
	/// from an earlier 43061 block, it passes that one in and the loop fills it, so a LegionSn sent
	/// twice leaves the later value.
	/// </summary>
	private static LegionJoinReq Read(LegionJoinReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionJoinReq(), reader);
			}
			switch (field)
			{
			case 1:
				{
					obj.LegionSn = reader.ReadInt64();
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionJoinReq(), reader);
		}
		return obj;
	}

	/// <summary>
	/// LegionJoinRes has no field of its own, so after the type check nothing is written and its
	/// block on the wire is empty.
	/// </summary>
	private static void Write(LegionJoinRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionJoinRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinRes), obj.GetType());
		}
	}

	/// <summary>
	/// With no known field, every header inside the block goes to SkipField; the instance is still
	/// made on the first one, so a block holding only unknown fields yields a LegionJoinRes with
	/// those fields dropped.
	/// </summary>
	private static LegionJoinRes Read(LegionJoinRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionJoinRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionJoinRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// TartgetSuid goes as field 1, a varint, and is left out at 0; Read then leaves the property
	/// as the new instance had it.
	/// </summary>
	private static void Write(LegionScoutReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionScoutReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionScoutReq), obj.GetType());
		}
		long value1 = obj.TartgetSuid;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value1, writer);
		}
	}

	/// <summary>
	/// Example: header byte 0x08 (field 1, varint) followed by 0x2A sets TartgetSuid to 42; the
	/// same header with any other field number would go to SkipField.
	/// </summary>
	private static LegionScoutReq Read(LegionScoutReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionScoutReq(), reader);
			}
			switch (field)
			{
			case 1:
				{
					obj.TartgetSuid = reader.ReadInt64();
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionScoutReq(), reader);
		}
		return obj;
	}

	private static void Write(LegionScoutRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionScoutRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionScoutRes), obj.GetType());
		}
	}

	private static LegionScoutRes Read(LegionScoutRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionScoutRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionScoutRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Two independent varints, LegionSn under field 1 and TargetSuid under field 2. Example:
	/// LegionSn 7 with TargetSuid 0 writes only bytes 08 07, and Read leaves TargetSuid as the new
	/// instance had it.
	/// </summary>
	private static void Write(LegionAcceptReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionAcceptReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionAcceptReq), obj.GetType());
		}
		long value1 = obj.LegionSn;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value1, writer);
		}
		long value2 = obj.TargetSuid;
		if (value2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value2, writer);
		}
	}

	/// <summary>
	/// Fields are matched by number, not by position, so field 2 arriving before field 1 gives the
	/// same result.
	/// </summary>
	private static LegionAcceptReq Read(LegionAcceptReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionAcceptReq(), reader);
			}
			switch (field)
			{
			case 1:
				{
					obj.LegionSn = reader.ReadInt64();
					break;
				}
			case 2:
				{
					obj.TargetSuid = reader.ReadInt64();
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionAcceptReq(), reader);
		}
		return obj;
	}

	private static void Write(LegionAcceptRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionAcceptRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionAcceptRes), obj.GetType());
		}
	}

	private static LegionAcceptRes Read(LegionAcceptRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionAcceptRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionAcceptRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Only LegionSn, field 1, goes out; unlike LegionAcceptReq and LegionRejectReq, no TargetSuid
	/// travels with it.
	/// </summary>
	private static void Write(LegionRefuseReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionRefuseReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRefuseReq), obj.GetType());
		}
		long value1 = obj.LegionSn;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value1, writer);
		}
	}

	private static LegionRefuseReq Read(LegionRefuseReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionRefuseReq(), reader);
			}
			switch (field)
			{
			case 1:
				{
					obj.LegionSn = reader.ReadInt64();
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionRefuseReq(), reader);
		}
		return obj;
	}

	private static void Write(LegionRefuseRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionRefuseRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRefuseRes), obj.GetType());
		}
	}

	private static LegionRefuseRes Read(LegionRefuseRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionRefuseRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionRefuseRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Same layout as LegionAcceptReq, LegionSn under field 1 and TargetSuid under field 2; on the
	/// wire, only the block number Read(Protocol) sees, 43101 against 43081, tells the two apart.
	/// </summary>
	private static void Write(LegionRejectReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionRejectReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRejectReq), obj.GetType());
		}
		long value1 = obj.LegionSn;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value1, writer);
		}
		long value2 = obj.TargetSuid;
		if (value2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value2, writer);
		}
	}

	private static LegionRejectReq Read(LegionRejectReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionRejectReq(), reader);
			}
			switch (field)
			{
			case 1:
				{
					obj.LegionSn = reader.ReadInt64();
					break;
				}
			case 2:
				{
					obj.TargetSuid = reader.ReadInt64();
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionRejectReq(), reader);
		}
		return obj;
	}

	private static void Write(LegionRejectRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionRejectRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRejectRes), obj.GetType());
		}
	}

	private static LegionRejectRes Read(LegionRejectRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionRejectRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionRejectRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// The request is its type alone, so its block is empty.
	/// </summary>
	private static void Write(LegionMemberReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionMemberReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionMemberReq), obj.GetType());
		}
	}

	private static LegionMemberReq Read(LegionMemberReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionMemberReq(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionMemberReq(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Each member becomes its own field-1 entry: header 0x0A (field 1, length-delimited), then
	/// StartSubItem and EndSubItem wrap Write(LegionMemberData) with its length. A null list writes
	/// the same bytes as an empty one, so the two cannot be told apart after a read. Example: three
	/// members give three field-1 entries in list order.
	/// </summary>
	private static void Write(LegionMemberRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionMemberRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionMemberRes), obj.GetType());
		}
		List<LegionMemberData> list1 = obj.MemberList;
		if (list1 != null)
		{
			foreach (LegionMemberData item in list1)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	private static LegionMemberRes Read(LegionMemberRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionMemberRes(), reader);
			}
			switch (field)
			{
			case 1:
				{
					// Entries are appended to a list already on the instance.
					List<LegionMemberData> list = obj.MemberList;
					if (list == null)
					{
						list = new List<LegionMemberData>();
						obj.MemberList = list;
					}
					// TryReadFieldHeader takes the next header only when it has the same field
					// number, so a run of field-1 entries is read in this inner loop; entries
					// split off by another field come back through the switch and join the same
					// list.
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Passing null lets Read(LegionMemberData) make a fresh entry each time;
						// EndSubItem closes that entry's length-limited scope before it is added.
						LegionMemberData item = Read((LegionMemberData)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionMemberRes(), reader);
		}
		return obj;
	}

	private static void Write(LegionJoinListReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionJoinListReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinListReq), obj.GetType());
		}
	}

	private static LegionJoinListReq Read(LegionJoinListReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionJoinListReq(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionJoinListReq(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Two lists of FriendData: JoinList as repeated field 1, then ScoutList as repeated field 2,
	/// all of JoinList first. Either list may be null and is then left out.
	/// </summary>
	private static void Write(LegionJoinListRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionJoinListRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinListRes), obj.GetType());
		}
		List<FriendData> list1 = obj.JoinList;
		if (list1 != null)
		{
			foreach (FriendData item in list1)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<FriendData> list2 = obj.ScoutList;
		if (list2 != null)
		{
			foreach (FriendData item in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	private static LegionJoinListRes Read(LegionJoinListRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionJoinListRes(), reader);
			}
			switch (field)
			{
			case 1:
				{
					// Entries are appended to a list already on the instance.
					List<FriendData> list = obj.JoinList;
					if (list == null)
					{
						list = new List<FriendData>();
						obj.JoinList = list;
					}
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						FriendData item = Read((FriendData)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
			// Field-2 entries go to ScoutList by the same scheme; because each case reads its own
			// list, the two stay apart even when their entries are interleaved on the wire.
			case 2:
				{
					// Entries are appended to a list already on the instance.
					List<FriendData> list = obj.ScoutList;
					if (list == null)
					{
						list = new List<FriendData>();
						obj.ScoutList = list;
					}
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						FriendData item = Read((FriendData)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionJoinListRes(), reader);
		}
		return obj;
	}

	private static void Write(LegionBreakReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionBreakReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionBreakReq), obj.GetType());
		}
	}

	private static LegionBreakReq Read(LegionBreakReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionBreakReq(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionBreakReq(), reader);
		}
		return obj;
	}

	private static void Write(LegionBreakRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionBreakRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionBreakRes), obj.GetType());
		}
	}

	private static LegionBreakRes Read(LegionBreakRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionBreakRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionBreakRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// TargetSuid goes as a 64-bit varint under field 1 and Position as a byte under field 2, each
	/// left out at 0. Example: Position 3 with TargetSuid 0 gives only header 0x10 and byte 03.
	/// </summary>
	private static void Write(LegionPositionReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionPositionReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionPositionReq), obj.GetType());
		}
		long value1 = obj.TargetSuid;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(value1, writer);
		}
		byte value2 = obj.Position;
		if (value2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(value2, writer);
		}
	}

	private static LegionPositionReq Read(LegionPositionReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionPositionReq(), reader);
			}
			switch (field)
			{
			case 1:
				{
					obj.TargetSuid = reader.ReadInt64();
					break;
				}
			case 2:
				{
					obj.Position = reader.ReadByte();
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionPositionReq(), reader);
		}
		return obj;
	}

	private static void Write(LegionPositionRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionPositionRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionPositionRes), obj.GetType());
		}
	}

	private static LegionPositionRes Read(LegionPositionRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionPositionRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionPositionRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Three conditions in fields 1 to 3: PlayTime and PlayStyle as bytes and LimitLevel as a
	/// 32-bit int, each left out at 0. Example: PlayTime 2, PlayStyle 0 and LimitLevel 10 give
	/// bytes 08 02 18 0A.
	/// </summary>
	private static void Write(LegionJoinConditionReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionJoinConditionReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinConditionReq), obj.GetType());
		}
		byte value1 = obj.PlayTime;
		if (value1 != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteByte(value1, writer);
		}
		byte value2 = obj.PlayStyle;
		if (value2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteByte(value2, writer);
		}
		// A negative LimitLevel is not 0, so it is written, and WriteInt32 sends it as a ten-byte
		// varint.
		int value3 = obj.LimitLevel;
		if (value3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value3, writer);
		}
	}

	private static LegionJoinConditionReq Read(LegionJoinConditionReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionJoinConditionReq(), reader);
			}
			switch (field)
			{
			case 1:
				{
					obj.PlayTime = reader.ReadByte();
					break;
				}
			case 2:
				{
					obj.PlayStyle = reader.ReadByte();
					break;
				}
			case 3:
				{
					obj.LimitLevel = reader.ReadInt32();
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionJoinConditionReq(), reader);
		}
		return obj;
	}

	private static void Write(LegionJoinConditionRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionJoinConditionRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinConditionRes), obj.GetType());
		}
	}

	private static LegionJoinConditionRes Read(LegionJoinConditionRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionJoinConditionRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionJoinConditionRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Name goes as a length-prefixed UTF-8 string under field 1 whenever it is not null; an empty
	/// string is still written, as header 0x0A and length 0.
	/// </summary>
	private static void Write(LegionNameReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionNameReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionNameReq), obj.GetType());
		}
		string value1 = obj.Name;
		if (value1 != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(value1, writer);
		}
	}

	private static LegionNameReq Read(LegionNameReq obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionNameReq(), reader);
			}
			switch (field)
			{
			case 1:
				{
					string text = reader.ReadString();
					if (text != null)
					{
						obj.Name = text;
					}
					break;
				}
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionNameReq(), reader);
		}
		return obj;
	}

	private static void Write(LegionNameRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionNameRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionNameRes), obj.GetType());
		}
	}

	private static LegionNameRes Read(LegionNameRes obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new LegionNameRes(), reader);
			}
			switch (field)
			{
			default:
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new LegionNameRes(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Intro has the same layout as Name in LegionNameReq, string field 1 left out only when null;
	/// the block numbers in Read(Protocol), 43171 against 43161, keep the two requests apart.
	/// </summary>
	private static void Write(LegionIntroReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionIntroReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionIntroReq), obj.GetType());
		}
		string value1 = obj.Intro;
		if (value1 != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(value1, writer);
		}
	}
}
