/*
 * Hand-written protobuf-net readers and writers for notice, banner, live-notice,
 * event-announcement, adjutant-notice and weekly-rank messages, all static overloads on the
 * serializer model. Each Write first rejects any runtime type other than the exact declared one,
 * then emits every non-default field as a header (field number plus wire type) followed by its
 * value, wrapping nested messages in StartSubItem/EndSubItem. Each Read loops over field headers
 * until ReadFieldHeader returns zero or less, dispatches on the field number, creates the target
 * lazily and registers it with NoteObject before storing a value, and skips unknown fields.
 * Repeated fields are read as runs of headers with the same number, and every Read returns a
 * non-null object even for an empty body.
 */
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using ProtoBuf;
public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Merges into fieldValue when one is passed, otherwise builds a new NoticeListRes. Fields 1
	/// and 2 are repeated NoticeData messages, field 3 is an Int64 hash, and fields 4 to 12 are
	/// Int16 counters.
	/// </summary>
	private static NoticeListRes Read(NoticeListRes fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			// A result of zero or less means the current message or stream has ended, so the loop
			// stops and falls through to the final null check.
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				// The instance is created only when a field actually arrives, and NoteObject
				// registers it with the reader before any nested sub-item is read. The same
				// create-and-register block repeats in every case.
				if (fieldValue == null)
				{
					object obj = fieldValue = new NoticeListRes();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				// The original reference is kept in list so the code can tell afterwards whether a
				// new list had to be created. Items are appended to an existing list rather than
				// replacing it.
				List<NoticeData> noticeList = fieldValue.NoticeList;
				List<NoticeData> list = noticeList;
				if (noticeList == null)
				{
					noticeList = new List<NoticeData>();
				}
				// Remembering the field number lets the do loop keep consuming consecutive entries
				// with that same number. TryReadFieldHeader reads the next header only when it
				// matches, so a different field is left for the outer loop.
				int fieldNumber = source.FieldNumber;
				do
				{
					List<NoticeData> obj2 = noticeList;
					// StartSubItem and EndSubItem bracket the length-delimited NoticeData, so the
					// nested Read stops at the item's end. The token from Start must be handed to
					// the matching End.
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Passing null makes the nested reader create a fresh NoticeData for every
					// element.
					NoticeData item = Read((NoticeData)null, source);
					ProtoReader.EndSubItem(token, source);
					obj2.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// The property is set only when a new list was created. For example, if NoticeList
				// was null, list is null and noticeList is new, they differ, and the new list is
				// assigned. If items were appended to an existing list, the setter is not called.
				list = ((list != noticeList) ? noticeList : null);
				if (list != null)
				{
					fieldValue.NoticeList = list;
				}
				continue;
			}
			case 2:
			{
				if (fieldValue == null)
				{
					object obj3 = fieldValue = new NoticeListRes();
					object instance = obj3;
					ProtoReader.NoteObject(instance, source);
				}
				List<NoticeData> playNoticeList = fieldValue.PlayNoticeList;
				List<NoticeData> list2 = playNoticeList;
				if (playNoticeList == null)
				{
					playNoticeList = new List<NoticeData>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<NoticeData> obj4 = playNoticeList;
					SubItemToken token = ProtoReader.StartSubItem(source);
					NoticeData item = Read((NoticeData)null, source);
					ProtoReader.EndSubItem(token, source);
					obj4.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// Same rule as for field 1: PlayNoticeList is reassigned only if it started out
				// null.
				list2 = ((list2 != playNoticeList) ? playNoticeList : null);
				if (list2 != null)
				{
					fieldValue.PlayNoticeList = list2;
				}
				continue;
			}
			case 3:
			{
				if (fieldValue == null)
				{
					object obj5 = fieldValue = new NoticeListRes();
					object instance = obj5;
					ProtoReader.NoteObject(instance, source);
				}
				// Field 3 is a 64-bit integer and overwrites any earlier Hash. When a field
				// appears twice, the last value wins.
				long hash = source.ReadInt64();
				fieldValue.Hash = hash;
				continue;
			}
			case 4:
			{
				if (fieldValue == null)
				{
					object obj6 = fieldValue = new NoticeListRes();
					object instance = obj6;
					ProtoReader.NoteObject(instance, source);
				}
				// Fields 4 through 12 all follow this shape: a 16-bit read stored straight into
				// the matching counter.
				short mailBoxCount = source.ReadInt16();
				fieldValue.MailBoxCount = mailBoxCount;
				continue;
			}
			case 5:
			{
				if (fieldValue == null)
				{
					object obj7 = fieldValue = new NoticeListRes();
					object instance = obj7;
					ProtoReader.NoteObject(instance, source);
				}
				short newMailBoxCount = source.ReadInt16();
				fieldValue.NewMailBoxCount = newMailBoxCount;
				continue;
			}
			case 6:
			{
				if (fieldValue == null)
				{
					object obj8 = fieldValue = new NoticeListRes();
					object instance = obj8;
					ProtoReader.NoteObject(instance, source);
				}
				short achievementCount = source.ReadInt16();
				fieldValue.AchievementCount = achievementCount;
				continue;
			}
			case 7:
			{
				if (fieldValue == null)
				{
					object obj9 = fieldValue = new NoticeListRes();
					object instance = obj9;
					ProtoReader.NoteObject(instance, source);
				}
				short newAchievementCount = source.ReadInt16();
				fieldValue.NewAchievementCount = newAchievementCount;
				continue;
			}
			case 8:
			{
				if (fieldValue == null)
				{
					object obj10 = fieldValue = new NoticeListRes();
					object instance = obj10;
					ProtoReader.NoteObject(instance, source);
				}
				short questCount = source.ReadInt16();
				fieldValue.QuestCount = questCount;
				continue;
			}
			case 9:
			{
				if (fieldValue == null)
				{
					object obj11 = fieldValue = new NoticeListRes();
					object instance = obj11;
					ProtoReader.NoteObject(instance, source);
				}
				short newQuestCount = source.ReadInt16();
				fieldValue.NewQuestCount = newQuestCount;
				continue;
			}
			case 10:
			{
				if (fieldValue == null)
				{
					object obj12 = fieldValue = new NoticeListRes();
					object instance = obj12;
					ProtoReader.NoteObject(instance, source);
				}
				short friendReqCount = source.ReadInt16();
				fieldValue.FriendReqCount = friendReqCount;
				continue;
			}
			case 11:
			{
				if (fieldValue == null)
				{
					object obj13 = fieldValue = new NoticeListRes();
					object instance = obj13;
					ProtoReader.NoteObject(instance, source);
				}
				short newFriendReqCount = source.ReadInt16();
				fieldValue.NewFriendReqCount = newFriendReqCount;
				continue;
			}
			case 12:
			{
				if (fieldValue == null)
				{
					object obj14 = fieldValue = new NoticeListRes();
					object instance = obj14;
					ProtoReader.NoteObject(instance, source);
				}
				short notRewardRaidCount = source.ReadInt16();
				fieldValue.NotRewardRaidCount = notRewardRaidCount;
				continue;
			}
			}
			// An unrecognised field number still creates the instance. SkipField then consumes the
			// value according to its wire type, which keeps the reader aligned on the next header.
			if (fieldValue == null)
			{
				object obj15 = fieldValue = new NoticeListRes();
				object instance = obj15;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		// An empty body reaches this point with no instance and returns a default NoticeListRes
		// instead of null.
		if (fieldValue == null)
		{
			object obj16 = fieldValue = new NoticeListRes();
			object instance = obj16;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// The exact-type check makes a subclass instance throw, because this writer knows only the
	/// declared fields. A zero Hash is not written at all, and the reader then leaves the default
	/// in place.
	/// </summary>
	private static void Write(BannerListReq obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(BannerListReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BannerListReq), obj.GetType());
		}
		long hash = obj.Hash;
		if (hash != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(hash, dest);
		}
	}

	/// <summary>
	/// Reads field 1 into Hash. Any other field is skipped, and an empty body yields a default
	/// BannerListReq.
	/// </summary>
	private static BannerListReq Read(BannerListReq fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new BannerListReq();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				long hash = source.ReadInt64();
				fieldValue.Hash = hash;
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj2 = fieldValue = new BannerListReq();
				object instance = obj2;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj3 = fieldValue = new BannerListReq();
			object instance = obj3;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// Null entries in BannerList are left out rather than written as empty messages. Each banner
	/// goes out as a length-delimited field 1 whose length the sub-item token takes care of.
	/// </summary>
	private static void Write(BannerListRes obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(BannerListRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BannerListRes), obj.GetType());
		}
		BannerData[] bannerList = obj.BannerList;
		if (bannerList != null)
		{
			for (int i = 0; i < bannerList.Length; i++)
			{
				BannerData bannerData = bannerList[i];
				if (bannerData != null)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(bannerData, dest);
					Write(bannerData, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		long hash = obj.Hash;
		if (hash != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(hash, dest);
		}
		// A null PatchUrl is omitted. An empty string is still written as a zero-length field.
		string patchUrl = obj.PatchUrl;
		if (patchUrl != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(patchUrl, dest);
		}
	}

	/// <summary>
	/// Field 1 is a repeated BannerData array, field 2 an Int64 hash and field 3 a string.
	/// </summary>
	private static BannerListRes Read(BannerListRes fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new BannerListRes();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				// Arrays cannot grow, so the run of items is gathered in a list first and then
				// joined with the existing array.
				BannerData[] bannerList = fieldValue.BannerList;
				List<BannerData> list = new List<BannerData>();
				int fieldNumber = source.FieldNumber;
				do
				{
					List<BannerData> obj2 = list;
					SubItemToken token = ProtoReader.StartSubItem(source);
					BannerData item = Read((BannerData)null, source);
					ProtoReader.EndSubItem(token, source);
					obj2.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// The existing elements go first and the new ones after. For example, 2 existing
				// banners and 3 read give a new array of 5, with old items at 0–1 and new items at
				// 2–4. If field 1 arrives in two separate runs, the second run appends to the
				// first.
				int num3 = ((bannerList == null) ? 0 : bannerList.Length);
				BannerData[] array = new BannerData[num3 + list.Count];
				if (num3 != 0)
				{
					bannerList.CopyTo(array, 0);
				}
				list.CopyTo(array, num3);
				if (array != null)
				{
					fieldValue.BannerList = array;
				}
				continue;
			}
			case 2:
			{
				if (fieldValue == null)
				{
					object obj3 = fieldValue = new BannerListRes();
					object instance = obj3;
					ProtoReader.NoteObject(instance, source);
				}
				long hash = source.ReadInt64();
				fieldValue.Hash = hash;
				continue;
			}
			case 3:
			{
				if (fieldValue == null)
				{
					object obj4 = fieldValue = new BannerListRes();
					object instance = obj4;
					ProtoReader.NoteObject(instance, source);
				}
				// PatchUrl is assigned only for a non-null result, so a null read keeps the
				// previous value.
				string patchUrl = source.ReadString();
				if (patchUrl != null)
				{
					fieldValue.PatchUrl = patchUrl;
				}
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj5 = fieldValue = new BannerListRes();
				object instance = obj5;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj6 = fieldValue = new BannerListRes();
			object instance = obj6;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// Writes NoticeSn as a 32-bit varint on field 1, omitted when zero.
	/// </summary>
	private static void Write(LiveNoticeReq obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(LiveNoticeReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LiveNoticeReq), obj.GetType());
		}
		int noticeSn = obj.NoticeSn;
		if (noticeSn != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(noticeSn, dest);
		}
	}

	/// <summary>
	/// Reads field 1 into NoticeSn and skips all others.
	/// </summary>
	private static LiveNoticeReq Read(LiveNoticeReq fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new LiveNoticeReq();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				int noticeSn = source.ReadInt32();
				fieldValue.NoticeSn = noticeSn;
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj2 = fieldValue = new LiveNoticeReq();
				object instance = obj2;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj3 = fieldValue = new LiveNoticeReq();
			object instance = obj3;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// Field 2 holds the LiveNoticeType enum. It is written only when it differs from the zero
	/// value, as an Int32 varint.
	/// </summary>
	private static void Write(LiveNoticeRes obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(LiveNoticeRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LiveNoticeRes), obj.GetType());
		}
		int noticeSn = obj.NoticeSn;
		if (noticeSn != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(noticeSn, dest);
		}
		LiveNoticeType noticeType = obj.NoticeType;
		if (noticeType != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)noticeType, dest);
		}
		string noticeText = obj.NoticeText;
		if (noticeText != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(noticeText, dest);
		}
	}

	/// <summary>
	/// Mirrors the LiveNoticeRes writer: field 1 Int32, field 2 enum, field 3 string.
	/// </summary>
	private static LiveNoticeRes Read(LiveNoticeRes fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new LiveNoticeRes();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				int noticeSn = source.ReadInt32();
				fieldValue.NoticeSn = noticeSn;
				continue;
			}
			case 2:
			{
				if (fieldValue == null)
				{
					object obj2 = fieldValue = new LiveNoticeRes();
					object instance = obj2;
					ProtoReader.NoteObject(instance, source);
				}
				// The Int32 is narrowed with a checked cast to byte, so a value outside 0–255
				// throws OverflowException. For example, 300 or -1 throws while 255 passes. The
				// byte is then cast to the enum without checking that it names a defined member.
				LiveNoticeType noticeType = (LiveNoticeType)checked((byte)source.ReadInt32());
				fieldValue.NoticeType = noticeType;
				continue;
			}
			case 3:
			{
				if (fieldValue == null)
				{
					object obj3 = fieldValue = new LiveNoticeRes();
					object instance = obj3;
					ProtoReader.NoteObject(instance, source);
				}
				// The string is stored only when non-null, the same as PatchUrl.
				string noticeText = source.ReadString();
				if (noticeText != null)
				{
					fieldValue.NoticeText = noticeText;
				}
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj4 = fieldValue = new LiveNoticeRes();
				object instance = obj4;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj5 = fieldValue = new LiveNoticeRes();
			object instance = obj5;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// This message has no fields, so after the type check nothing is written and the body is
	/// empty.
	/// </summary>
	private static void Write(NewNoticeCountReq obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(NewNoticeCountReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NewNoticeCountReq), obj.GetType());
		}
	}

	/// <summary>
	/// Every incoming field is skipped. The loop only exists to consume the body and create the
	/// instance.
	/// </summary>
	private static NewNoticeCountReq Read(NewNoticeCountReq fieldValue, ProtoReader source)
	{
		while (true)
		{
			if (source.ReadFieldHeader() <= 0)
			{
				break;
			}
			if (fieldValue == null)
			{
				object obj = fieldValue = new NewNoticeCountReq();
				object instance = obj;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj2 = fieldValue = new NewNoticeCountReq();
			object instance = obj2;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// NewNoticeCount goes to field 1 as an Int32 varint, omitted when zero.
	/// </summary>
	private static void Write(NewNoticeCountRes obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(NewNoticeCountRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NewNoticeCountRes), obj.GetType());
		}
		int newNoticeCount = obj.NewNoticeCount;
		if (newNoticeCount != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(newNoticeCount, dest);
		}
	}

	/// <summary>
	/// Reads field 1 into NewNoticeCount. On an empty body the count stays at its default.
	/// </summary>
	private static NewNoticeCountRes Read(NewNoticeCountRes fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new NewNoticeCountRes();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				int newNoticeCount = source.ReadInt32();
				fieldValue.NewNoticeCount = newNoticeCount;
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj2 = fieldValue = new NewNoticeCountRes();
				object instance = obj2;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj3 = fieldValue = new NewNoticeCountRes();
			object instance = obj3;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// The flag is written only when true. A false flag gives an empty message, which reads back as
	/// the default false.
	/// </summary>
	private static void Write(EventAnnounceReq obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(EventAnnounceReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(EventAnnounceReq), obj.GetType());
		}
		bool testFlag = obj.testFlag;
		if (testFlag)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(testFlag, dest);
		}
	}

	/// <summary>
	/// Field 1 is read as a boolean varint into testFlag.
	/// </summary>
	private static EventAnnounceReq Read(EventAnnounceReq fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new EventAnnounceReq();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				bool testFlag = source.ReadBoolean();
				fieldValue.testFlag = testFlag;
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj2 = fieldValue = new EventAnnounceReq();
				object instance = obj2;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj3 = fieldValue = new EventAnnounceReq();
			object instance = obj3;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// Each list element is written as its own field 1 sub-message, in list order. Unlike the
	/// banner writer, no per-element null check is made here.
	/// </summary>
	private static void Write(EventAnnounceRes obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(EventAnnounceRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(EventAnnounceRes), obj.GetType());
		}
		List<EventAnnounceData> announceList = obj.AnnounceList;
		if (announceList != null)
		{
			List<EventAnnounceData> list = announceList;
			foreach (EventAnnounceData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Uses the same append-or-create list handling as NoticeListRes. AnnounceList is replaced only
	/// when it was null on entry.
	/// </summary>
	private static EventAnnounceRes Read(EventAnnounceRes fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new EventAnnounceRes();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				List<EventAnnounceData> announceList = fieldValue.AnnounceList;
				List<EventAnnounceData> list = announceList;
				if (announceList == null)
				{
					announceList = new List<EventAnnounceData>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<EventAnnounceData> obj2 = announceList;
					SubItemToken token = ProtoReader.StartSubItem(source);
					EventAnnounceData item = Read((EventAnnounceData)null, source);
					ProtoReader.EndSubItem(token, source);
					obj2.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// Assigns the list back only if a new one was created.
				list = ((list != announceList) ? announceList : null);
				if (list != null)
				{
					fieldValue.AnnounceList = list;
				}
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj3 = fieldValue = new EventAnnounceRes();
				object instance = obj3;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj4 = fieldValue = new EventAnnounceRes();
			object instance = obj4;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// AnnounceSn is a 64-bit varint on field 1, omitted when zero.
	/// </summary>
	private static void Write(SetLastEventAnnounceReq obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(SetLastEventAnnounceReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SetLastEventAnnounceReq), obj.GetType());
		}
		long announceSn = obj.AnnounceSn;
		if (announceSn != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(announceSn, dest);
		}
	}

	/// <summary>
	/// Reads field 1 into AnnounceSn and skips all other fields.
	/// </summary>
	private static SetLastEventAnnounceReq Read(SetLastEventAnnounceReq fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new SetLastEventAnnounceReq();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				long announceSn = source.ReadInt64();
				fieldValue.AnnounceSn = announceSn;
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj2 = fieldValue = new SetLastEventAnnounceReq();
				object instance = obj2;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj3 = fieldValue = new SetLastEventAnnounceReq();
			object instance = obj3;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// This response has no fields, so only the type check runs.
	/// </summary>
	private static void Write(SetLastEventAnnounceRes obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(SetLastEventAnnounceRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SetLastEventAnnounceRes), obj.GetType());
		}
	}

	/// <summary>
	/// Consumes and skips any fields, then returns a non-null instance.
	/// </summary>
	private static SetLastEventAnnounceRes Read(SetLastEventAnnounceRes fieldValue, ProtoReader source)
	{
		while (true)
		{
			if (source.ReadFieldHeader() <= 0)
			{
				break;
			}
			if (fieldValue == null)
			{
				object obj = fieldValue = new SetLastEventAnnounceRes();
				object instance = obj;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj2 = fieldValue = new SetLastEventAnnounceRes();
			object instance = obj2;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// NoticeTab is a single byte written on field 1, omitted when zero.
	/// </summary>
	private static void Write(AdjutantNoticeReq obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(AdjutantNoticeReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AdjutantNoticeReq), obj.GetType());
		}
		byte noticeTab = obj.NoticeTab;
		if (noticeTab != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteByte(noticeTab, dest);
		}
	}

	/// <summary>
	/// ReadByte reads field 1 into NoticeTab.
	/// </summary>
	private static AdjutantNoticeReq Read(AdjutantNoticeReq fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new AdjutantNoticeReq();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				byte noticeTab = source.ReadByte();
				fieldValue.NoticeTab = noticeTab;
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj2 = fieldValue = new AdjutantNoticeReq();
				object instance = obj2;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj3 = fieldValue = new AdjutantNoticeReq();
			object instance = obj3;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// Writes each NoticeData in NoticeList as a field 1 sub-message, using the same NoticeData
	/// writer as elsewhere.
	/// </summary>
	private static void Write(AdjutantNoticeRes obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(AdjutantNoticeRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AdjutantNoticeRes), obj.GetType());
		}
		List<NoticeData> noticeList = obj.NoticeList;
		if (noticeList != null)
		{
			List<NoticeData> list = noticeList;
			foreach (NoticeData item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Same repeated-NoticeData read as field 1 of NoticeListRes, merging into an existing list
	/// when present.
	/// </summary>
	private static AdjutantNoticeRes Read(AdjutantNoticeRes fieldValue, ProtoReader source)
	{
		while (true)
		{
			int num;
			if ((num = source.ReadFieldHeader()) <= 0)
			{
				break;
			}
			int num2;
			switch (num2 = num)
			{
			case 1:
			{
				if (fieldValue == null)
				{
					object obj = fieldValue = new AdjutantNoticeRes();
					object instance = obj;
					ProtoReader.NoteObject(instance, source);
				}
				List<NoticeData> noticeList = fieldValue.NoticeList;
				List<NoticeData> list = noticeList;
				if (noticeList == null)
				{
					noticeList = new List<NoticeData>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<NoticeData> obj2 = noticeList;
					SubItemToken token = ProtoReader.StartSubItem(source);
					NoticeData item = Read((NoticeData)null, source);
					ProtoReader.EndSubItem(token, source);
					obj2.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// Reassigns NoticeList only when a new list was created.
				list = ((list != noticeList) ? noticeList : null);
				if (list != null)
				{
					fieldValue.NoticeList = list;
				}
				continue;
			}
			}
			if (fieldValue == null)
			{
				object obj3 = fieldValue = new AdjutantNoticeRes();
				object instance = obj3;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj4 = fieldValue = new AdjutantNoticeRes();
			object instance = obj4;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// This request has no fields, so it serialises to an empty body.
	/// </summary>
	private static void Write(RankWeeklyReq obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RankWeeklyReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RankWeeklyReq), obj.GetType());
		}
	}

	/// <summary>
	/// Skips every field and returns a new or passed-in instance.
	/// </summary>
	private static RankWeeklyReq Read(RankWeeklyReq fieldValue, ProtoReader source)
	{
		while (true)
		{
			if (source.ReadFieldHeader() <= 0)
			{
				break;
			}
			if (fieldValue == null)
			{
				object obj = fieldValue = new RankWeeklyReq();
				object instance = obj;
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (fieldValue == null)
		{
			object obj2 = fieldValue = new RankWeeklyReq();
			object instance = obj2;
			ProtoReader.NoteObject(instance, source);
		}
		return fieldValue;
	}

	/// <summary>
	/// Field 1 is a flag integer. Field 2 is repeated Int32 values, each with its own header:
	/// EpisodeId [3, 7] becomes two field 2 entries. Field 3 is a raw byte blob. Fields 4 and 5 are
	/// repeated RankData sub-messages.
	/// </summary>
	private static void Write(RankWeeklyRes obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RankWeeklyRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RankWeeklyRes), obj.GetType());
		}
		int rankWeeklyFlag = obj.RankWeeklyFlag;
		if (rankWeeklyFlag != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(rankWeeklyFlag, dest);
		}
		int[] episodeId = obj.EpisodeId;
		if (episodeId != null)
		{
			for (int i = 0; i < episodeId.Length; i++)
			{
				int num = episodeId[i];
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
		}
		// Difficulty is written as one length-delimited blob rather than per-element. A non-null
		// empty array is still written, with length zero.
		byte[] difficulty = obj.Difficulty;
		if (difficulty != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteBytes(difficulty, dest);
		}
		// The clear-time ranks go out in list order as field 4, each bracketed by its own sub-item
		// token.
		List<RankData> clearTimeRank = obj.ClearTimeRank;
		if (clearTimeRank != null)
		{
			List<RankData> list = clearTimeRank;
			foreach (RankData item in list)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<RankData> clearCountRank = obj.ClearCountRank;
		// Returning early here is safe because field 5 is the last field. A null ClearCountRank
		// just ends the message.
		if (clearCountRank == null)
		{
			return;
		}
		List<RankData> list2 = clearCountRank;
		foreach (RankData item2 in list2)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			SubItemToken token2 = ProtoWriter.StartSubItem(item2, dest);
			Write(item2, dest);
			ProtoWriter.EndSubItem(token2, dest);
		}
	}
}
