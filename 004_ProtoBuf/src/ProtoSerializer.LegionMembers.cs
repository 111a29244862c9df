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
	private static LegionJoinReq Read(LegionJoinReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionJoinReq(), b);
			}
			switch (field)
			{
			case 1:
				{
					a.LegionSn = b.ReadInt64();
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionJoinReq(), b);
		}
		return a;
	}

	private static void Write(LegionJoinRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionJoinRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinRes), a.GetType());
		}
	}

	private static LegionJoinRes Read(LegionJoinRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionJoinRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionJoinRes(), b);
		}
		return a;
	}

	private static void Write(LegionScoutReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionScoutReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionScoutReq), a.GetType());
		}
		long value1 = a.TartgetSuid;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(value1, b);
		}
	}

	private static LegionScoutReq Read(LegionScoutReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionScoutReq(), b);
			}
			switch (field)
			{
			case 1:
				{
					a.TartgetSuid = b.ReadInt64();
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionScoutReq(), b);
		}
		return a;
	}

	private static void Write(LegionScoutRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionScoutRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionScoutRes), a.GetType());
		}
	}

	private static LegionScoutRes Read(LegionScoutRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionScoutRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionScoutRes(), b);
		}
		return a;
	}

	private static void Write(LegionAcceptReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionAcceptReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionAcceptReq), a.GetType());
		}
		long value1 = a.LegionSn;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(value1, b);
		}
		long value2 = a.TargetSuid;
		if (value2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(value2, b);
		}
	}

	private static LegionAcceptReq Read(LegionAcceptReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionAcceptReq(), b);
			}
			switch (field)
			{
			case 1:
				{
					a.LegionSn = b.ReadInt64();
					break;
				}
			case 2:
				{
					a.TargetSuid = b.ReadInt64();
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionAcceptReq(), b);
		}
		return a;
	}

	private static void Write(LegionAcceptRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionAcceptRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionAcceptRes), a.GetType());
		}
	}

	private static LegionAcceptRes Read(LegionAcceptRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionAcceptRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionAcceptRes(), b);
		}
		return a;
	}

	private static void Write(LegionRefuseReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionRefuseReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRefuseReq), a.GetType());
		}
		long value1 = a.LegionSn;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(value1, b);
		}
	}

	private static LegionRefuseReq Read(LegionRefuseReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionRefuseReq(), b);
			}
			switch (field)
			{
			case 1:
				{
					a.LegionSn = b.ReadInt64();
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionRefuseReq(), b);
		}
		return a;
	}

	private static void Write(LegionRefuseRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionRefuseRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRefuseRes), a.GetType());
		}
	}

	private static LegionRefuseRes Read(LegionRefuseRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionRefuseRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionRefuseRes(), b);
		}
		return a;
	}

	private static void Write(LegionRejectReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionRejectReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRejectReq), a.GetType());
		}
		long value1 = a.LegionSn;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(value1, b);
		}
		long value2 = a.TargetSuid;
		if (value2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(value2, b);
		}
	}

	private static LegionRejectReq Read(LegionRejectReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionRejectReq(), b);
			}
			switch (field)
			{
			case 1:
				{
					a.LegionSn = b.ReadInt64();
					break;
				}
			case 2:
				{
					a.TargetSuid = b.ReadInt64();
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionRejectReq(), b);
		}
		return a;
	}

	private static void Write(LegionRejectRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionRejectRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRejectRes), a.GetType());
		}
	}

	private static LegionRejectRes Read(LegionRejectRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionRejectRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionRejectRes(), b);
		}
		return a;
	}

	private static void Write(LegionMemberReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionMemberReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionMemberReq), a.GetType());
		}
	}

	private static LegionMemberReq Read(LegionMemberReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionMemberReq(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionMemberReq(), b);
		}
		return a;
	}

	private static void Write(LegionMemberRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionMemberRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionMemberRes), a.GetType());
		}
		List<LegionMemberData> list1 = a.MemberList;
		if (list1 != null)
		{
			foreach (LegionMemberData item in list1)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	private static LegionMemberRes Read(LegionMemberRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionMemberRes(), b);
			}
			switch (field)
			{
			case 1:
				{
					// Entries are appended to a list already on the instance.
					List<LegionMemberData> list = a.MemberList;
					if (list == null)
					{
						list = new List<LegionMemberData>();
						a.MemberList = list;
					}
					int fieldNumber = b.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						LegionMemberData item = Read((LegionMemberData)null, b);
						ProtoReader.EndSubItem(token, b);
						list.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionMemberRes(), b);
		}
		return a;
	}

	private static void Write(LegionJoinListReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionJoinListReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinListReq), a.GetType());
		}
	}

	private static LegionJoinListReq Read(LegionJoinListReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionJoinListReq(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionJoinListReq(), b);
		}
		return a;
	}

	private static void Write(LegionJoinListRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionJoinListRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinListRes), a.GetType());
		}
		List<FriendData> list1 = a.JoinList;
		if (list1 != null)
		{
			foreach (FriendData item in list1)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		List<FriendData> list2 = a.ScoutList;
		if (list2 != null)
		{
			foreach (FriendData item in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	private static LegionJoinListRes Read(LegionJoinListRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionJoinListRes(), b);
			}
			switch (field)
			{
			case 1:
				{
					// Entries are appended to a list already on the instance.
					List<FriendData> list = a.JoinList;
					if (list == null)
					{
						list = new List<FriendData>();
						a.JoinList = list;
					}
					int fieldNumber = b.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						FriendData item = Read((FriendData)null, b);
						ProtoReader.EndSubItem(token, b);
						list.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					break;
				}
			case 2:
				{
					// Entries are appended to a list already on the instance.
					List<FriendData> list = a.ScoutList;
					if (list == null)
					{
						list = new List<FriendData>();
						a.ScoutList = list;
					}
					int fieldNumber = b.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						FriendData item = Read((FriendData)null, b);
						ProtoReader.EndSubItem(token, b);
						list.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionJoinListRes(), b);
		}
		return a;
	}

	private static void Write(LegionBreakReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionBreakReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionBreakReq), a.GetType());
		}
	}

	private static LegionBreakReq Read(LegionBreakReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionBreakReq(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionBreakReq(), b);
		}
		return a;
	}

	private static void Write(LegionBreakRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionBreakRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionBreakRes), a.GetType());
		}
	}

	private static LegionBreakRes Read(LegionBreakRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionBreakRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionBreakRes(), b);
		}
		return a;
	}

	private static void Write(LegionPositionReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionPositionReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionPositionReq), a.GetType());
		}
		long value1 = a.TargetSuid;
		if (value1 != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(value1, b);
		}
		byte value2 = a.Position;
		if (value2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteByte(value2, b);
		}
	}

	private static LegionPositionReq Read(LegionPositionReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionPositionReq(), b);
			}
			switch (field)
			{
			case 1:
				{
					a.TargetSuid = b.ReadInt64();
					break;
				}
			case 2:
				{
					a.Position = b.ReadByte();
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionPositionReq(), b);
		}
		return a;
	}

	private static void Write(LegionPositionRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionPositionRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionPositionRes), a.GetType());
		}
	}

	private static LegionPositionRes Read(LegionPositionRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionPositionRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionPositionRes(), b);
		}
		return a;
	}

	private static void Write(LegionJoinConditionReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionJoinConditionReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinConditionReq), a.GetType());
		}
		byte value1 = a.PlayTime;
		if (value1 != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteByte(value1, b);
		}
		byte value2 = a.PlayStyle;
		if (value2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteByte(value2, b);
		}
		int value3 = a.LimitLevel;
		if (value3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(value3, b);
		}
	}

	private static LegionJoinConditionReq Read(LegionJoinConditionReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionJoinConditionReq(), b);
			}
			switch (field)
			{
			case 1:
				{
					a.PlayTime = b.ReadByte();
					break;
				}
			case 2:
				{
					a.PlayStyle = b.ReadByte();
					break;
				}
			case 3:
				{
					a.LimitLevel = b.ReadInt32();
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionJoinConditionReq(), b);
		}
		return a;
	}

	private static void Write(LegionJoinConditionRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionJoinConditionRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinConditionRes), a.GetType());
		}
	}

	private static LegionJoinConditionRes Read(LegionJoinConditionRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionJoinConditionRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionJoinConditionRes(), b);
		}
		return a;
	}

	private static void Write(LegionNameReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionNameReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionNameReq), a.GetType());
		}
		string value1 = a.Name;
		if (value1 != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(value1, b);
		}
	}

	private static LegionNameReq Read(LegionNameReq a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionNameReq(), b);
			}
			switch (field)
			{
			case 1:
				{
					string text = b.ReadString();
					if (text != null)
					{
						a.Name = text;
					}
					break;
				}
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionNameReq(), b);
		}
		return a;
	}

	private static void Write(LegionNameRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionNameRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionNameRes), a.GetType());
		}
	}

	private static LegionNameRes Read(LegionNameRes a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				ProtoReader.NoteObject(a = new LegionNameRes(), b);
			}
			switch (field)
			{
			default:
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new LegionNameRes(), b);
		}
		return a;
	}

	private static void Write(LegionIntroReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionIntroReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionIntroReq), a.GetType());
		}
		string value1 = a.Intro;
		if (value1 != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(value1, b);
		}
	}
}
