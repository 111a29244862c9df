/*
 * Converts legion request/response messages and several base, banner, notice and friend-detail
 * records to and from the protobuf wire format, with one static Write and one static Read overload
 * per type. Each Write first rejects subclasses, then emits the fields in ascending field-number
 * order, omitting zero numbers, false booleans and null strings or sub-objects. Each Read loops
 * over field headers until the reader reports the end of the current message. It creates the
 * target object on the first header or at the end, fills the known fields and skips unknown ones.
 * Nested messages and lists are wrapped in sub-item tokens and handed to the overload for the
 * element type, so nesting follows the C# object graph.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Reads fields into obj when the caller passes one, merging into its existing values, or into
	/// a new instance otherwise. Only field 1 (a string) is recognised; any other field number is
	/// skipped. The result is never null: an empty message still yields a new object.
	/// </summary>
	private static LegionIntroReq Read(LegionIntroReq obj, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop; a field number of 0 is never valid on the wire.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				// The object is created before skipping so that it exists and is registered with
				// the reader even when the message holds only unknown fields.
				if (obj == null)
				{
					LegionIntroReq legionIntroReq = obj = new LegionIntroReq();
					ProtoReader.NoteObject(legionIntroReq, reader);
				}
				// Skipping rather than failing lets a newer sender add fields that this reader
				// does not yet know.
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					LegionIntroReq legionIntroReq = obj = new LegionIntroReq();
					ProtoReader.NoteObject(legionIntroReq, reader);
				}
				string text = reader.ReadString();
				// Only a non-null string overwrites Intro, so an existing value on a passed-in
				// object is kept if the reader returns null.
				if (text != null)
				{
					obj.Intro = text;
				}
			}
		}
		// Reached when the message had no fields at all, for example a zero-length body; the
		// caller still gets a usable object.
		if (obj == null)
		{
			LegionIntroReq legionIntroReq = obj = new LegionIntroReq();
			ProtoReader.NoteObject(legionIntroReq, reader);
		}
		return obj;
	}

	/// <summary>
	/// Only the exact type is accepted; a subclass would carry fields this method cannot see, so it
	/// throws instead of writing a partial message. No fields follow, so a valid object serialises
	/// to an empty body.
	/// </summary>
	private static void Write(LegionIntroRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionIntroRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionIntroRes), obj.GetType());
		}
	}

	/// <summary>
	/// Every field is skipped, so any payload is consumed and discarded; the returned object holds
	/// only what it had on entry or from construction.
	/// </summary>
	private static LegionIntroRes Read(LegionIntroRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				LegionIntroRes legionIntroRes = obj = new LegionIntroRes();
				ProtoReader.NoteObject(legionIntroRes, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			LegionIntroRes legionIntroRes = obj = new LegionIntroRes();
			ProtoReader.NoteObject(legionIntroRes, reader);
		}
		return obj;
	}

	/// <summary>
	/// Material is field 1 as a varint. A value of 0 is not written, so on the reading side
	/// Material keeps its prior or default value rather than being explicitly set to 0.
	/// </summary>
	private static void Write(LegionMaterialReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionMaterialReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionMaterialReq), obj.GetType());
		}
		int showMax = obj.Material;
		if (showMax != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(showMax, writer);
		}
	}

	/// <summary>
	/// Mirrors the Write above: field 1 is read as a 32-bit integer and other fields are skipped.
	/// </summary>
	private static LegionMaterialReq Read(LegionMaterialReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					LegionMaterialReq legionMaterialReq = obj = new LegionMaterialReq();
					ProtoReader.NoteObject(legionMaterialReq, reader);
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					LegionMaterialReq legionMaterialReq = obj = new LegionMaterialReq();
					ProtoReader.NoteObject(legionMaterialReq, reader);
				}
				// If field 1 appears more than once, each occurrence overwrites the previous one,
				// so the last value in the stream wins.
				int num2 = reader.ReadInt32();
				obj.Material = num2;
			}
		}
		if (obj == null)
		{
			LegionMaterialReq legionMaterialReq = obj = new LegionMaterialReq();
			ProtoReader.NoteObject(legionMaterialReq, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes MyLMaterial as field 1 and TotalLMaterial as field 2, each only when non-zero; for
	/// example MyLMaterial 0 and TotalLMaterial 5 produce only field 2.
	/// </summary>
	private static void Write(LegionMaterialRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionMaterialRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionMaterialRes), obj.GetType());
		}
		int showMax = obj.MyLMaterial;
		if (showMax != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(showMax, writer);
		}
		int showMax2 = obj.TotalLMaterial;
		if (showMax2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(showMax2, writer);
		}
	}

	/// <summary>
	/// The nested if/else dispatches on field number: 1 sets MyLMaterial, 2 sets TotalLMaterial,
	/// anything else is skipped. Fields may arrive in any order.
	/// </summary>
	private static LegionMaterialRes Read(LegionMaterialRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			int num2;
			if (num != 1)
			{
				if (num != 2)
				{
					if (obj == null)
					{
						LegionMaterialRes legionMaterialRes = obj = new LegionMaterialRes();
						ProtoReader.NoteObject(legionMaterialRes, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						LegionMaterialRes legionMaterialRes = obj = new LegionMaterialRes();
						ProtoReader.NoteObject(legionMaterialRes, reader);
					}
					num2 = reader.ReadInt32();
					obj.TotalLMaterial = num2;
				}
			}
			else
			{
				if (obj == null)
				{
					LegionMaterialRes legionMaterialRes = obj = new LegionMaterialRes();
					ProtoReader.NoteObject(legionMaterialRes, reader);
				}
				num2 = reader.ReadInt32();
				obj.MyLMaterial = num2;
			}
		}
		if (obj == null)
		{
			LegionMaterialRes legionMaterialRes = obj = new LegionMaterialRes();
			ProtoReader.NoteObject(legionMaterialRes, reader);
		}
		return obj;
	}

	/// <summary>
	/// No fields are written; the type check is the only work, so the message body is empty.
	/// </summary>
	private static void Write(LegionRankingReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionRankingReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRankingReq), obj.GetType());
		}
	}

	/// <summary>
	/// Consumes and skips every field, returning an object that is never null.
	/// </summary>
	private static LegionRankingReq Read(LegionRankingReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				LegionRankingReq legionRankingReq = obj = new LegionRankingReq();
				ProtoReader.NoteObject(legionRankingReq, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			LegionRankingReq legionRankingReq = obj = new LegionRankingReq();
			ProtoReader.NoteObject(legionRankingReq, reader);
		}
		return obj;
	}

	/// <summary>
	/// Like the ranking request, this writes nothing beyond the exact-type check.
	/// </summary>
	private static void Write(LegionRankingRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionRankingRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionRankingRes), obj.GetType());
		}
	}

	/// <summary>
	/// All incoming fields are skipped; the result carries no data from the stream.
	/// </summary>
	private static LegionRankingRes Read(LegionRankingRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				LegionRankingRes legionRankingRes = obj = new LegionRankingRes();
				ProtoReader.NoteObject(legionRankingRes, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			LegionRankingRes legionRankingRes = obj = new LegionRankingRes();
			ProtoReader.NoteObject(legionRankingRes, reader);
		}
		return obj;
	}

	/// <summary>
	/// Chat is field 1, length-delimited. Only null is omitted; an empty string is still written as
	/// a header with zero length.
	/// </summary>
	private static void Write(LegionChatReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionChatReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionChatReq), obj.GetType());
		}
		string text = obj.Chat;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
	}

	/// <summary>
	/// Field 1 sets Chat when the read string is non-null; other fields are skipped.
	/// </summary>
	private static LegionChatReq Read(LegionChatReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					LegionChatReq legionChatReq = obj = new LegionChatReq();
					ProtoReader.NoteObject(legionChatReq, reader);
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					LegionChatReq legionChatReq = obj = new LegionChatReq();
					ProtoReader.NoteObject(legionChatReq, reader);
				}
				string text = reader.ReadString();
				if (text != null)
				{
					obj.Chat = text;
				}
			}
		}
		if (obj == null)
		{
			LegionChatReq legionChatReq = obj = new LegionChatReq();
			ProtoReader.NoteObject(legionChatReq, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes each ChatList element as its own field-1 entry, which is how protobuf encodes a
	/// repeated message field.
	/// </summary>
	private static void Write(LegionChatRes obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(LegionChatRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LegionChatRes), obj.GetType());
		}
		List<LegionChatData> chatList = obj.ChatList;
		// A null list writes nothing, and an empty list also writes nothing, so the reader cannot
		// tell the two apart.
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
				// The header is repeated for every element; for three elements the stream holds
				// three separate field-1 entries.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem and EndSubItem bracket the nested message so its length prefix
				// covers exactly what the element overload writes.
				SubItemToken token = ProtoWriter.StartSubItem(ss, writer);
				// Resolves to the LegionChatData overload of Write, which supplies the element's
				// own fields inside the sub-item.
				ProtoSerializer.Write(ss, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		finally
		{
			((IDisposable)enumerator).Dispose();
		}
	}

	/// <summary>
	/// Field 1 entries are gathered into ChatList; other fields are skipped. Elements are appended,
	/// never replacing what the list already holds.
	/// </summary>
	private static LegionChatRes Read(LegionChatRes obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					LegionChatRes legionChatRes = obj = new LegionChatRes();
					ProtoReader.NoteObject(legionChatRes, reader);
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					LegionChatRes legionChatRes = obj = new LegionChatRes();
					ProtoReader.NoteObject(legionChatRes, reader);
				}
				List<LegionChatData> list2;
				// list3 keeps the list as it was before this block, so the code can later tell
				// whether a new list was created.
				List<LegionChatData> list = obj.ChatList;
				List<LegionChatData> list3 = list;
				if (list == null)
				{
					list = new List<LegionChatData>();
				}
				// Remembered so the inner loop keeps reading only while the next header has this
				// same field number.
				int fieldNumber = reader.FieldNumber;
				// Each pass reads one length-delimited element; the token makes the element reader
				// stop at the sub-item's end rather than the outer message's end.
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Null is passed so that each element is a fresh instance instead of being
					// merged into an earlier one.
					LegionChatData item = ProtoSerializer.Read((LegionChatData)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// If ChatList was null, a new list was created, so list3 differs and the new list
				// is assigned. If ChatList already existed, items were added in place and no
				// assignment is needed. Example: ChatList null, two entries read, giving a new
				// list of two that is stored. On a second run, ChatList is that list, a third item
				// is appended in place, and list2 is null.
				list2 = ((list3 == list) ? null : list);
				if (list2 != null)
				{
					obj.ChatList = list2;
				}
			}
		}
		if (obj == null)
		{
			LegionChatRes legionChatRes = obj = new LegionChatRes();
			ProtoReader.NoteObject(legionChatRes, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes six fields: MessagetId 1, Text 2, Importance 3, UpdateDate 4, param2 5, param3 6.
	/// Integers are omitted when zero and Text when null.
	/// </summary>
	private static void Write(AdjutantNoticeData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(AdjutantNoticeData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AdjutantNoticeData), obj.GetType());
		}
		int messagetId = obj.MessagetId;
		if (messagetId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(messagetId, writer);
		}
		string text = obj.Text;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		int importance = obj.Importance;
		if (importance != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(importance, writer);
		}
		// UpdateDate is written on every call, even for a default DateTime, because a DateTime has
		// no null and is not compared to a default here.
		ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
		BclHelpers.WriteDateTime(obj.UpdateDate, writer);
		// param2 goes to field 5 and param3 to field 6, the same varint encoding as the other
		// integers.
		int k = obj.param2;
		if (k != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(k, writer);
		}
		int param = obj.param3;
		if (param != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(param, writer);
		}
	}

	/// <summary>
	/// A switch on the field number fills the matching member; unknown numbers fall to default and
	/// are skipped.
	/// </summary>
	private static AdjutantNoticeData Read(AdjutantNoticeData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			int num2;
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					AdjutantNoticeData adjutantNoticeData = obj = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, reader);
				}
				num2 = reader.ReadInt32();
				obj.MessagetId = num2;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					AdjutantNoticeData adjutantNoticeData = obj = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, reader);
				}
				string text = reader.ReadString();
				if (text != null)
				{
					obj.Text = text;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					AdjutantNoticeData adjutantNoticeData = obj = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, reader);
				}
				num2 = reader.ReadInt32();
				obj.Importance = num2;
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					AdjutantNoticeData adjutantNoticeData = obj = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, reader);
				}
				// BclHelpers reads the DateTime in the same form WriteDateTime wrote it, as a
				// length-delimited nested value.
				DateTime dateTime = BclHelpers.ReadDateTime(reader);
				obj.UpdateDate = dateTime;
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					AdjutantNoticeData adjutantNoticeData = obj = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, reader);
				}
				num2 = reader.ReadInt32();
				obj.param2 = num2;
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					AdjutantNoticeData adjutantNoticeData = obj = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, reader);
				}
				num2 = reader.ReadInt32();
				obj.param3 = num2;
				break;
			}
			default:
				if (obj == null)
				{
					AdjutantNoticeData adjutantNoticeData = obj = new AdjutantNoticeData();
					ProtoReader.NoteObject(adjutantNoticeData, reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			AdjutantNoticeData adjutantNoticeData = obj = new AdjutantNoticeData();
			ProtoReader.NoteObject(adjutantNoticeData, reader);
		}
		return obj;
	}

	/// <summary>
	/// BannerId is field 1, BannerUrl field 2, ImageUrl field 3 and NewState field 4, each written
	/// only when it carries a value.
	/// </summary>
	private static void Write(BannerData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BannerData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BannerData), obj.GetType());
		}
		int bannerId = obj.BannerId;
		if (bannerId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(bannerId, writer);
		}
		string text = obj.BannerUrl;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		string text2 = obj.ImageUrl;
		if (text2 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(text2, writer);
		}
		bool newState = obj.NewState;
		// A false NewState is omitted, so reading a message without field 4 leaves NewState as it
		// was on the target object.
		if (newState)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(newState, writer);
		}
	}

	/// <summary>
	/// Each recognised field is assigned directly; the two string fields are assigned only when the
	/// read value is non-null.
	/// </summary>
	private static BannerData Read(BannerData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					BannerData bannerData = obj = new BannerData();
					ProtoReader.NoteObject(bannerData, reader);
				}
				int bannerId = reader.ReadInt32();
				obj.BannerId = bannerId;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					BannerData bannerData = obj = new BannerData();
					ProtoReader.NoteObject(bannerData, reader);
				}
				string text = reader.ReadString();
				if (text != null)
				{
					obj.BannerUrl = text;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					BannerData bannerData = obj = new BannerData();
					ProtoReader.NoteObject(bannerData, reader);
				}
				string text = reader.ReadString();
				if (text != null)
				{
					obj.ImageUrl = text;
				}
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					BannerData bannerData = obj = new BannerData();
					ProtoReader.NoteObject(bannerData, reader);
				}
				bool newState = reader.ReadBoolean();
				obj.NewState = newState;
				break;
			}
			default:
				if (obj == null)
				{
					BannerData bannerData = obj = new BannerData();
					ProtoReader.NoteObject(bannerData, reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			BannerData bannerData = obj = new BannerData();
			ProtoReader.NoteObject(bannerData, reader);
		}
		return obj;
	}

	/// <summary>
	/// BaseId uses field 1 and Level field 3; no field 2 is written by this method.
	/// </summary>
	private static void Write(BaseData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BaseData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BaseData), obj.GetType());
		}
		int baseId = obj.BaseId;
		if (baseId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(baseId, writer);
		}
		int level = obj.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(level, writer);
		}
	}

	/// <summary>
	/// Recognises fields 1 and 3 only, so a field 2 in the stream falls into the skip branch.
	/// </summary>
	private static BaseData Read(BaseData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 3)
				{
					if (obj == null)
					{
						BaseData baseData = obj = new BaseData();
						ProtoReader.NoteObject(baseData, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						BaseData baseData = obj = new BaseData();
						ProtoReader.NoteObject(baseData, reader);
					}
					int level = reader.ReadInt32();
					obj.Level = level;
				}
			}
			else
			{
				if (obj == null)
				{
					BaseData baseData = obj = new BaseData();
					ProtoReader.NoteObject(baseData, reader);
				}
				int baseId = reader.ReadInt32();
				obj.BaseId = baseId;
			}
		}
		if (obj == null)
		{
			BaseData baseData = obj = new BaseData();
			ProtoReader.NoteObject(baseData, reader);
		}
		return obj;
	}

	/// <summary>
	/// FacilityId, Exp and Level map to fields 1, 2 and 3 in that order, each omitted when zero.
	/// </summary>
	private static void Write(BaseFacilityData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BaseFacilityData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BaseFacilityData), obj.GetType());
		}
		int facilityId = obj.FacilityId;
		if (facilityId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(facilityId, writer);
		}
		int exp = obj.Exp;
		if (exp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(exp, writer);
		}
		int level = obj.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(level, writer);
		}
	}

	/// <summary>
	/// Sets FacilityId, Exp or Level from the matching field number and skips anything else.
	/// </summary>
	private static BaseFacilityData Read(BaseFacilityData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			int num2;
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					BaseFacilityData baseFacilityData = obj = new BaseFacilityData();
					ProtoReader.NoteObject(baseFacilityData, reader);
				}
				num2 = reader.ReadInt32();
				obj.FacilityId = num2;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					BaseFacilityData baseFacilityData = obj = new BaseFacilityData();
					ProtoReader.NoteObject(baseFacilityData, reader);
				}
				num2 = reader.ReadInt32();
				obj.Exp = num2;
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					BaseFacilityData baseFacilityData = obj = new BaseFacilityData();
					ProtoReader.NoteObject(baseFacilityData, reader);
				}
				num2 = reader.ReadInt32();
				obj.Level = num2;
				break;
			}
			default:
				if (obj == null)
				{
					BaseFacilityData baseFacilityData = obj = new BaseFacilityData();
					ProtoReader.NoteObject(baseFacilityData, reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			BaseFacilityData baseFacilityData = obj = new BaseFacilityData();
			ProtoReader.NoteObject(baseFacilityData, reader);
		}
		return obj;
	}

	/// <summary>
	/// BaseId, GrowthState and DevelopmentLevel map to fields 1 to 3, written as varints and
	/// omitted when zero.
	/// </summary>
	private static void Write(BaseGrowthData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BaseGrowthData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BaseGrowthData), obj.GetType());
		}
		int baseId = obj.BaseId;
		if (baseId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(baseId, writer);
		}
		int growthState = obj.GrowthState;
		if (growthState != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(growthState, writer);
		}
		int developmentLevel = obj.DevelopmentLevel;
		if (developmentLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(developmentLevel, writer);
		}
	}

	/// <summary>
	/// Same dispatch pattern as the other record readers: fields 1 to 3 are assigned and unknown
	/// numbers are skipped.
	/// </summary>
	private static BaseGrowthData Read(BaseGrowthData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			int num2;
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					BaseGrowthData baseGrowthData = obj = new BaseGrowthData();
					ProtoReader.NoteObject(baseGrowthData, reader);
				}
				num2 = reader.ReadInt32();
				obj.BaseId = num2;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					BaseGrowthData baseGrowthData = obj = new BaseGrowthData();
					ProtoReader.NoteObject(baseGrowthData, reader);
				}
				num2 = reader.ReadInt32();
				obj.GrowthState = num2;
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					BaseGrowthData baseGrowthData = obj = new BaseGrowthData();
					ProtoReader.NoteObject(baseGrowthData, reader);
				}
				num2 = reader.ReadInt32();
				obj.DevelopmentLevel = num2;
				break;
			}
			default:
				if (obj == null)
				{
					BaseGrowthData baseGrowthData = obj = new BaseGrowthData();
					ProtoReader.NoteObject(baseGrowthData, reader);
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			BaseGrowthData baseGrowthData = obj = new BaseGrowthData();
			ProtoReader.NoteObject(baseGrowthData, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes the friend record in field order. Fields 1 to 11 hold the id, name, level and part
	/// ids with their textures. Fields 12 to 14 hold three nested unit records. Fields 24 to 30
	/// hold the flag, title, skill values and party name.
	/// </summary>
	private static void Write(BattleFriendDetailData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BattleFriendDetailData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleFriendDetailData), obj.GetType());
		}
		// Suid is a 64-bit integer, so it uses WriteInt64; the varint still takes only as many
		// bytes as the value needs.
		long suid = obj.Suid;
		if (suid != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(suid, writer);
		}
		string name = obj.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		int level = obj.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(level, writer);
		}
		int topPartsId = obj.TopPartsId;
		if (topPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(topPartsId, writer);
		}
		// Texture values are bytes, written as varints through WriteByte, so 0 to 255 each fit in
		// one or two bytes on the wire.
		byte topTexture = obj.TopTexture;
		if (topTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteByte(topTexture, writer);
		}
		int weaponPartsId = obj.WeaponPartsId;
		if (weaponPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(weaponPartsId, writer);
		}
		byte weaponTexture = obj.WeaponTexture;
		if (weaponTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteByte(weaponTexture, writer);
		}
		int legPartsId = obj.LegPartsId;
		if (legPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(legPartsId, writer);
		}
		byte legTexture = obj.LegTexture;
		if (legTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteByte(legTexture, writer);
		}
		int setPartsId = obj.SetPartsId;
		if (setPartsId != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(setPartsId, writer);
		}
		byte setTexture = obj.SetTexture;
		if (setTexture != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteByte(setTexture, writer);
		}
		// Each of Commander, Attacker and Driver is a separate length-delimited sub-message on its
		// own field number, written through the FriendUnitData overload; a null one is omitted.
		FriendUnitData commander = obj.Commander;
		if (commander != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(commander, writer);
			ProtoSerializer.Write(commander, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		FriendUnitData attacker = obj.Attacker;
		if (attacker != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(attacker, writer);
			ProtoSerializer.Write(attacker, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		FriendUnitData driver = obj.Driver;
		if (driver != null)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(driver, writer);
			ProtoSerializer.Write(driver, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Field numbers jump from 14 to 24 here. Readers match fields by number, not position, so
		// the missing numbers cost nothing on the wire.
		bool friendFlag = obj.FriendFlag;
		if (friendFlag)
		{
			ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(friendFlag, writer);
		}
		int titleId = obj.TitleId;
		if (titleId != 0)
		{
			ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
			ProtoWriter.WriteInt32(titleId, writer);
		}
		int skillId = obj.SkillId1;
		if (skillId != 0)
		{
			ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
			ProtoWriter.WriteInt32(skillId, writer);
		}
		int skillId2 = obj.SkillId2;
		if (skillId2 != 0)
		{
			ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
			ProtoWriter.WriteInt32(skillId2, writer);
		}
		int skillUnitId = obj.SkillUnitId1;
		if (skillUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
			ProtoWriter.WriteInt32(skillUnitId, writer);
		}
		int skillUnitId2 = obj.SkillUnitId2;
		if (skillUnitId2 != 0)
		{
			ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
			ProtoWriter.WriteInt32(skillUnitId2, writer);
		}
		// PartyName is the last field, 30; like Name, it is omitted only when null.
		string partyName = obj.PartyName;
		if (partyName != null)
		{
			ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
			ProtoWriter.WriteString(partyName, writer);
		}
	}
}
