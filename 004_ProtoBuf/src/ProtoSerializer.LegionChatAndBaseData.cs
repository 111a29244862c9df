using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// The target object is created lazily, on the first field or at the end, so a caller passing
	/// an existing instance gets it filled in place and a null caller always gets a non-null result
	/// even from an empty message.
	/// </summary>
	private static LegionIntroReq Read(LegionIntroReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					LegionIntroReq legionIntroReq = a = new LegionIntroReq();
					// NoteObject registers the new instance with the reader before any field is
					// read, as protobuf-net requires for reference tracking.
					ProtoReader.NoteObject(legionIntroReq, b);
				}
				// Unknown field numbers are skipped so newer senders with extra fields can still
				// be read.
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					LegionIntroReq legionIntroReq = a = new LegionIntroReq();
					ProtoReader.NoteObject(legionIntroReq, b);
				}
				string text = b.ReadString();
				// A null string leaves the existing Intro untouched rather than clearing it.
				if (text != null)
				{
					a.Intro = text;
				}
			}
		}
		if (a == null)
		{
			LegionIntroReq legionIntroReq = a = new LegionIntroReq();
			ProtoReader.NoteObject(legionIntroReq, b);
		}
		return a;
	}

	/// <summary>
	/// LegionIntroRes carries no fields; only the exact type is accepted, and nothing is written.
	/// </summary>
	private static void Write(LegionIntroRes a, ProtoWriter b)
	{
		// Subclasses are rejected because this writer knows only the fields of the exact type and
		// would silently drop any others.
		if (a.GetType() != typeof(LegionIntroRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionIntroRes), a.GetType());
		}
	}

	/// <summary>
	/// Every field of LegionIntroRes is unknown here and skipped, so any payload reads back as an
	/// empty instance.
	/// </summary>
	private static LegionIntroRes Read(LegionIntroRes a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				LegionIntroRes legionIntroRes = a = new LegionIntroRes();
				ProtoReader.NoteObject(legionIntroRes, b);
			}
			b.SkipField();
		}
		if (a == null)
		{
			LegionIntroRes legionIntroRes = a = new LegionIntroRes();
			ProtoReader.NoteObject(legionIntroRes, b);
		}
		return a;
	}

	private static void Write(LegionMaterialReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionMaterialReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionMaterialReq), a.GetType());
		}
		int showMax = a.Material;
		// Zero is the default and is omitted; a reader that sees no field 1 leaves Material at
		// zero, so the round trip is the same.
		if (showMax != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(showMax, b);
		}
	}

	private static LegionMaterialReq Read(LegionMaterialReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					LegionMaterialReq legionMaterialReq = a = new LegionMaterialReq();
					ProtoReader.NoteObject(legionMaterialReq, b);
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					LegionMaterialReq legionMaterialReq = a = new LegionMaterialReq();
					ProtoReader.NoteObject(legionMaterialReq, b);
				}
				// Field 1 is taken as a varint Int32; a repeated field 1 in the input overwrites,
				// so the last value wins.
				int num2 = b.ReadInt32();
				a.Material = num2;
			}
		}
		if (a == null)
		{
			LegionMaterialReq legionMaterialReq = a = new LegionMaterialReq();
			ProtoReader.NoteObject(legionMaterialReq, b);
		}
		return a;
	}

	private static void Write(LegionMaterialRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionMaterialRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionMaterialRes), a.GetType());
		}
		int showMax = a.MyLMaterial;
		// Both counters are omitted at zero, so a response with both at zero encodes to zero
		// bytes.
		if (showMax != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(showMax, b);
		}
		int showMax2 = a.TotalLMaterial;
		if (showMax2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(showMax2, b);
		}
	}

	private static LegionMaterialRes Read(LegionMaterialRes a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			int num2;
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						LegionMaterialRes legionMaterialRes = a = new LegionMaterialRes();
						ProtoReader.NoteObject(legionMaterialRes, b);
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						LegionMaterialRes legionMaterialRes = a = new LegionMaterialRes();
						ProtoReader.NoteObject(legionMaterialRes, b);
					}
					num2 = b.ReadInt32();
					a.TotalLMaterial = num2;
				}
			}
			else
			{
				if (a == null)
				{
					LegionMaterialRes legionMaterialRes = a = new LegionMaterialRes();
					ProtoReader.NoteObject(legionMaterialRes, b);
				}
				num2 = b.ReadInt32();
				a.MyLMaterial = num2;
			}
		}
		if (a == null)
		{
			LegionMaterialRes legionMaterialRes = a = new LegionMaterialRes();
			ProtoReader.NoteObject(legionMaterialRes, b);
		}
		return a;
	}

	/// <summary>
	/// No fields are defined for LegionRankingReq; it serializes to an empty message after the
	/// exact-type check.
	/// </summary>
	private static void Write(LegionRankingReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionRankingReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRankingReq), a.GetType());
		}
	}

	private static LegionRankingReq Read(LegionRankingReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				LegionRankingReq legionRankingReq = a = new LegionRankingReq();
				ProtoReader.NoteObject(legionRankingReq, b);
			}
			b.SkipField();
		}
		if (a == null)
		{
			LegionRankingReq legionRankingReq = a = new LegionRankingReq();
			ProtoReader.NoteObject(legionRankingReq, b);
		}
		return a;
	}

	private static void Write(LegionRankingRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionRankingRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRankingRes), a.GetType());
		}
	}

	/// <summary>
	/// Rankings are not decoded here: every field is skipped and an empty LegionRankingRes is
	/// returned.
	/// </summary>
	private static LegionRankingRes Read(LegionRankingRes a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				LegionRankingRes legionRankingRes = a = new LegionRankingRes();
				ProtoReader.NoteObject(legionRankingRes, b);
			}
			b.SkipField();
		}
		if (a == null)
		{
			LegionRankingRes legionRankingRes = a = new LegionRankingRes();
			ProtoReader.NoteObject(legionRankingRes, b);
		}
		return a;
	}

	private static void Write(LegionChatReq a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionChatReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionChatReq), a.GetType());
		}
		string text = a.Chat;
		// A null Chat is omitted, while an empty string is still written as field 1 with zero
		// length.
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
	}

	private static LegionChatReq Read(LegionChatReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					LegionChatReq legionChatReq = a = new LegionChatReq();
					ProtoReader.NoteObject(legionChatReq, b);
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					LegionChatReq legionChatReq = a = new LegionChatReq();
					ProtoReader.NoteObject(legionChatReq, b);
				}
				string text = b.ReadString();
				// An incoming empty string is assigned, so only an absent field keeps the previous
				// Chat value.
				if (text != null)
				{
					a.Chat = text;
				}
			}
		}
		if (a == null)
		{
			LegionChatReq legionChatReq = a = new LegionChatReq();
			ProtoReader.NoteObject(legionChatReq, b);
		}
		return a;
	}

	private static void Write(LegionChatRes a, ProtoWriter b)
	{
		if (a.GetType() != typeof(LegionChatRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionChatRes), a.GetType());
		}
		List<LegionChatData> chatList = a.ChatList;
		// A null list writes no bytes at all, indistinguishable on the wire from an empty one.
		if (chatList == null)
		{
			return;
		}
		List<LegionChatData>.Enumerator enumerator = chatList.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				LegionChatData ss = enumerator.Current;
				// One header per element: the list is written as repeated field 1, so an empty
				// list writes nothing and reads back as a null ChatList.
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				// Each chat entry is a length-prefixed sub-message; StartSubItem and EndSubItem
				// must pair so the prefix is patched with the entry's written length.
				SubItemToken token = ProtoWriter.StartSubItem(ss, b);
				ProtoSerializer.Write(ss, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		finally
		{
			((IDisposable)enumerator).Dispose();
		}
	}

	private static LegionChatRes Read(LegionChatRes a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					LegionChatRes legionChatRes = a = new LegionChatRes();
					ProtoReader.NoteObject(legionChatRes, b);
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					LegionChatRes legionChatRes = a = new LegionChatRes();
					ProtoReader.NoteObject(legionChatRes, b);
				}
				List<LegionChatData> list2;
				List<LegionChatData> list = a.ChatList;
				List<LegionChatData> list3 = list;
				if (list == null)
				{
					list = new List<LegionChatData>();
				}
				// Remember the current field number before the loop, because TryReadFieldHeader
				// only advances when the next header matches it.
				int fieldNumber = b.FieldNumber;
				// Packed-style runs of field 1 are consumed together: each repeated header with
				// the same field number is read in this loop, so consecutive chat entries append
				// to one list.
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					// A null target makes the element reader allocate a fresh LegionChatData for
					// each entry.
					LegionChatData item = ProtoSerializer.Read((LegionChatData)null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// Only assign when a new list was created here; if ChatList already existed, items
				// were appended to it in place and reassigning is unnecessary.
				list2 = ((list3 == list) ? null : list);
				if (list2 != null)
				{
					a.ChatList = list2;
				}
			}
		}
		if (a == null)
		{
			LegionChatRes legionChatRes = a = new LegionChatRes();
			ProtoReader.NoteObject(legionChatRes, b);
		}
		return a;
	}

	/// <summary>
	/// Fields 1 to 6 are written in ascending number order; reading accepts any order, since each
	/// case is matched by number.
	/// </summary>
	private static void Write(AdjutantNoticeData a, ProtoWriter b)
	{
		if (a.GetType() != typeof(AdjutantNoticeData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AdjutantNoticeData), a.GetType());
		}
		int messagetId = a.MessagetId;
		if (messagetId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(messagetId, b);
		}
		string text = a.Text;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		int importance = a.Importance;
		if (importance != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(importance, b);
		}
		// UpdateDate is always written, even at its default value, unlike the other fields which
		// are skipped at zero or null; readers must accept field 4 on every record.
		ProtoWriter.WriteFieldHeader(4, WireType.String, b);
		// BclHelpers writes the DateTime as a nested length-delimited message, which is why the
		// header uses WireType.String rather than Variant.
		BclHelpers.WriteDateTime(a.UpdateDate, b);
		int k = a.param2;
		if (k != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt32(k, b);
		}
		int param = a.param3;
		if (param != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(param, b);
		}
	}

	private static AdjutantNoticeData Read(AdjutantNoticeData a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			int num2;
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					AdjutantNoticeData adjutantNoticeData = a = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, b);
				}
				num2 = b.ReadInt32();
				a.MessagetId = num2;
				break;
			}
			case 2:
			{
				if (a == null)
				{
					AdjutantNoticeData adjutantNoticeData = a = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, b);
				}
				string text = b.ReadString();
				if (text != null)
				{
					a.Text = text;
				}
				break;
			}
			case 3:
			{
				if (a == null)
				{
					AdjutantNoticeData adjutantNoticeData = a = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, b);
				}
				num2 = b.ReadInt32();
				a.Importance = num2;
				break;
			}
			case 4:
			{
				if (a == null)
				{
					AdjutantNoticeData adjutantNoticeData = a = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, b);
				}
				DateTime dateTime = BclHelpers.ReadDateTime(b);
				a.UpdateDate = dateTime;
				break;
			}
			case 5:
			{
				if (a == null)
				{
					AdjutantNoticeData adjutantNoticeData = a = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, b);
				}
				num2 = b.ReadInt32();
				a.param2 = num2;
				break;
			}
			case 6:
			{
				if (a == null)
				{
					AdjutantNoticeData adjutantNoticeData = a = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, b);
				}
				num2 = b.ReadInt32();
				a.param3 = num2;
				break;
			}
			default:
				if (a == null)
				{
					AdjutantNoticeData adjutantNoticeData = a = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			AdjutantNoticeData adjutantNoticeData = a = new AdjutantNoticeData();
			ProtoReader.NoteObject(adjutantNoticeData, b);
		}
		return a;
	}

	private static void Write(BannerData a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BannerData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BannerData), a.GetType());
		}
		int bannerId = a.BannerId;
		if (bannerId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(bannerId, b);
		}
		string text = a.BannerUrl;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		string text2 = a.ImageUrl;
		if (text2 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(text2, b);
		}
		// Only true is written; false is the default and costs no bytes.
		bool newState = a.NewState;
		if (newState)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteBoolean(newState, b);
		}
	}

	private static BannerData Read(BannerData a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					BannerData bannerData = a = new BannerData();
					ProtoReader.NoteObject(bannerData, b);
				}
				int bannerId = b.ReadInt32();
				a.BannerId = bannerId;
				break;
			}
			case 2:
			{
				if (a == null)
				{
					BannerData bannerData = a = new BannerData();
					ProtoReader.NoteObject(bannerData, b);
				}
				string text = b.ReadString();
				if (text != null)
				{
					a.BannerUrl = text;
				}
				break;
			}
			case 3:
			{
				if (a == null)
				{
					BannerData bannerData = a = new BannerData();
					ProtoReader.NoteObject(bannerData, b);
				}
				string text = b.ReadString();
				if (text != null)
				{
					a.ImageUrl = text;
				}
				break;
			}
			case 4:
			{
				if (a == null)
				{
					BannerData bannerData = a = new BannerData();
					ProtoReader.NoteObject(bannerData, b);
				}
				// A field 4 carrying false still sets NewState, so it overrides a true already on
				// a reused instance.
				bool newState = b.ReadBoolean();
				a.NewState = newState;
				break;
			}
			default:
				if (a == null)
				{
					BannerData bannerData = a = new BannerData();
					ProtoReader.NoteObject(bannerData, b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			BannerData bannerData = a = new BannerData();
			ProtoReader.NoteObject(bannerData, b);
		}
		return a;
	}

	private static void Write(BaseData a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BaseData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BaseData), a.GetType());
		}
		// Field 2 is not used by BaseData: Level is field 3, and any field 2 in the input falls to
		// the skip branch.
		int baseId = a.BaseId;
		if (baseId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(baseId, b);
		}
		int level = a.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(level, b);
		}
	}

	private static BaseData Read(BaseData a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			// Only fields 1 and 3 are recognised; anything else, including 2, is skipped.
			if (num != 1)
			{
				if (num != 3)
				{
					if (a == null)
					{
						BaseData baseData = a = new BaseData();
						ProtoReader.NoteObject(baseData, b);
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						BaseData baseData = a = new BaseData();
						ProtoReader.NoteObject(baseData, b);
					}
					int level = b.ReadInt32();
					a.Level = level;
				}
			}
			else
			{
				if (a == null)
				{
					BaseData baseData = a = new BaseData();
					ProtoReader.NoteObject(baseData, b);
				}
				int baseId = b.ReadInt32();
				a.BaseId = baseId;
			}
		}
		if (a == null)
		{
			BaseData baseData = a = new BaseData();
			ProtoReader.NoteObject(baseData, b);
		}
		return a;
	}

	private static void Write(BaseFacilityData a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BaseFacilityData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BaseFacilityData), a.GetType());
		}
		int facilityId = a.FacilityId;
		if (facilityId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(facilityId, b);
		}
		int exp = a.Exp;
		if (exp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(exp, b);
		}
		int level = a.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(level, b);
		}
	}

	private static BaseFacilityData Read(BaseFacilityData a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			int num2;
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					BaseFacilityData baseFacilityData = a = new BaseFacilityData();
					ProtoReader.NoteObject(baseFacilityData, b);
				}
				num2 = b.ReadInt32();
				a.FacilityId = num2;
				break;
			}
			case 2:
			{
				if (a == null)
				{
					BaseFacilityData baseFacilityData = a = new BaseFacilityData();
					ProtoReader.NoteObject(baseFacilityData, b);
				}
				num2 = b.ReadInt32();
				a.Exp = num2;
				break;
			}
			case 3:
			{
				if (a == null)
				{
					BaseFacilityData baseFacilityData = a = new BaseFacilityData();
					ProtoReader.NoteObject(baseFacilityData, b);
				}
				num2 = b.ReadInt32();
				a.Level = num2;
				break;
			}
			default:
				if (a == null)
				{
					BaseFacilityData baseFacilityData = a = new BaseFacilityData();
					ProtoReader.NoteObject(baseFacilityData, b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			BaseFacilityData baseFacilityData = a = new BaseFacilityData();
			ProtoReader.NoteObject(baseFacilityData, b);
		}
		return a;
	}

	private static void Write(BaseGrowthData a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BaseGrowthData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BaseGrowthData), a.GetType());
		}
		int baseId = a.BaseId;
		if (baseId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(baseId, b);
		}
		int growthState = a.GrowthState;
		if (growthState != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(growthState, b);
		}
		int developmentLevel = a.DevelopmentLevel;
		if (developmentLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(developmentLevel, b);
		}
	}

	private static BaseGrowthData Read(BaseGrowthData a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			int num2;
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					BaseGrowthData baseGrowthData = a = new BaseGrowthData();
					ProtoReader.NoteObject(baseGrowthData, b);
				}
				num2 = b.ReadInt32();
				a.BaseId = num2;
				break;
			}
			case 2:
			{
				if (a == null)
				{
					BaseGrowthData baseGrowthData = a = new BaseGrowthData();
					ProtoReader.NoteObject(baseGrowthData, b);
				}
				num2 = b.ReadInt32();
				a.GrowthState = num2;
				break;
			}
			case 3:
			{
				if (a == null)
				{
					BaseGrowthData baseGrowthData = a = new BaseGrowthData();
					ProtoReader.NoteObject(baseGrowthData, b);
				}
				num2 = b.ReadInt32();
				a.DevelopmentLevel = num2;
				break;
			}
			default:
				if (a == null)
				{
					BaseGrowthData baseGrowthData = a = new BaseGrowthData();
					ProtoReader.NoteObject(baseGrowthData, b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			BaseGrowthData baseGrowthData = a = new BaseGrowthData();
			ProtoReader.NoteObject(baseGrowthData, b);
		}
		return a;
	}

	/// <summary>
	/// Field numbers jump from 14 to 24; numbers 15 to 23 are not written here.
	/// </summary>
	private static void Write(BattleFriendDetailData a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleFriendDetailData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleFriendDetailData), a.GetType());
		}
		// Suid is a 64-bit varint; zero is omitted like the other defaults.
		long suid = a.Suid;
		if (suid != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(suid, b);
		}
		string name = a.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(name, b);
		}
		int level = a.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(level, b);
		}
		int topPartsId = a.TopPartsId;
		if (topPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(topPartsId, b);
		}
		// The texture bytes go out as varints via WriteByte, so values above 127 take two bytes on
		// the wire.
		byte topTexture = a.TopTexture;
		if (topTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteByte(topTexture, b);
		}
		int weaponPartsId = a.WeaponPartsId;
		if (weaponPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(weaponPartsId, b);
		}
		byte weaponTexture = a.WeaponTexture;
		if (weaponTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteByte(weaponTexture, b);
		}
		int legPartsId = a.LegPartsId;
		if (legPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt32(legPartsId, b);
		}
		byte legTexture = a.LegTexture;
		if (legTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteByte(legTexture, b);
		}
		int setPartsId = a.SetPartsId;
		if (setPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
			ProtoWriter.WriteInt32(setPartsId, b);
		}
		byte setTexture = a.SetTexture;
		if (setTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
			ProtoWriter.WriteByte(setTexture, b);
		}
		// Commander, Attacker and Driver are each nested FriendUnitData messages in fields 12, 13
		// and 14; a null unit is omitted entirely.
		FriendUnitData commander = a.Commander;
		if (commander != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, b);
			// The token ties this sub-message to its length prefix; writing another field before
			// EndSubItem would corrupt the nesting.
			SubItemToken token = ProtoWriter.StartSubItem(commander, b);
			ProtoSerializer.Write(commander, b);
			ProtoWriter.EndSubItem(token, b);
		}
		FriendUnitData attacker = a.Attacker;
		if (attacker != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(attacker, b);
			ProtoSerializer.Write(attacker, b);
			ProtoWriter.EndSubItem(token, b);
		}
		FriendUnitData driver = a.Driver;
		if (driver != null)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(driver, b);
			ProtoSerializer.Write(driver, b);
			ProtoWriter.EndSubItem(token, b);
		}
		// FriendFlag is written only when true, as field 24.
		bool friendFlag = a.FriendFlag;
		if (friendFlag)
		{
			ProtoWriter.WriteFieldHeader(24, WireType.Variant, b);
			ProtoWriter.WriteBoolean(friendFlag, b);
		}
		int titleId = a.TitleId;
		if (titleId != 0)
		{
			ProtoWriter.WriteFieldHeader(25, WireType.Variant, b);
			ProtoWriter.WriteInt32(titleId, b);
		}
		int skillId = a.SkillId1;
		if (skillId != 0)
		{
			ProtoWriter.WriteFieldHeader(26, WireType.Variant, b);
			ProtoWriter.WriteInt32(skillId, b);
		}
		int skillId2 = a.SkillId2;
		if (skillId2 != 0)
		{
			ProtoWriter.WriteFieldHeader(27, WireType.Variant, b);
			ProtoWriter.WriteInt32(skillId2, b);
		}
		int skillUnitId = a.SkillUnitId1;
		if (skillUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(28, WireType.Variant, b);
			ProtoWriter.WriteInt32(skillUnitId, b);
		}
		int skillUnitId2 = a.SkillUnitId2;
		if (skillUnitId2 != 0)
		{
			ProtoWriter.WriteFieldHeader(29, WireType.Variant, b);
			ProtoWriter.WriteInt32(skillUnitId2, b);
		}
		// PartyName, field 30, is the last field written; a null name is omitted.
		string partyName = a.PartyName;
		if (partyName != null)
		{
			ProtoWriter.WriteFieldHeader(30, WireType.String, b);
			ProtoWriter.WriteString(partyName, b);
		}
	}
}
