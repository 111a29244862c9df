/*
 * Encodes and decodes the raid request and response messages to and from the protobuf wire format,
 * with one static Write and one static Read overload per message type. Each Write rejects
 * subclasses. It then emits fields in ascending field-number order, skipping numeric and boolean
 * fields that hold their default value, and passes nested messages to the matching Write overload
 * between StartSubItem and EndSubItem. Each Read loops over field headers until the reader reports
 * the end of the current message, creates and registers the target object on the first header if
 * none was passed in, and reads nested messages through the matching Read overload inside a
 * sub-item. Unknown field numbers are skipped, and an empty message still yields a new object.
 * Each Write and Read pair must agree on field numbers and wire types, so a change to one needs
 * the same change in the other.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes RaidStatus as field 1 and each friend entry as a separate field 2 sub-message. A null
	/// list and an empty list both write nothing for field 2, so a reader cannot tell them apart.
	/// </summary>
	private static void Write(RaidInviteListRes obj, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted. A derived instance makes the library throw instead of
		// being written with just these fields.
		if (obj.GetType() != typeof(RaidInviteListRes))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidInviteListRes), obj.GetType());
		}
		// A status of 0 is not written. Reading a message without field 1 leaves RaidStatus
		// unchanged on the target object.
		byte raidStatus = obj.RaidStatus;
		if (raidStatus != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteByte(raidStatus, dest);
		}
		// The list is repeated but not packed: every element gets its own header. For example, two
		// friends produce header 2, body, header 2, body, in list order.
		List<RaidUnitedFriendData> raidUnitedFriends = obj.RaidUnitedFriends;
		if (raidUnitedFriends != null)
		{
			List<RaidUnitedFriendData>.Enumerator enumerator = raidUnitedFriends.GetEnumerator();
			RaidUnitedFriendData item;
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				// StartSubItem and EndSubItem must bracket the nested Write so the library can
				// frame the element's bytes. The token ties the two calls together, so they must
				// stay paired and in this order.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Fills obj if one is given, otherwise creates one on the first header. Fields may arrive in
	/// any order because the switch dispatches on each header's number. If field 1 appears twice,
	/// the last value read wins.
	/// </summary>
	private static RaidInviteListRes Read(RaidInviteListRes obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the message or enclosing sub-item, which ends
		// the loop.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			default:
				// The object is created lazily and registered with the reader through NoteObject
				// before any field is stored in it. Every branch repeats this, so whichever header
				// arrives first creates the object.
				if (obj == null)
				{
					RaidInviteListRes protoSerializerNoteObject4 = new RaidInviteListRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject4, source);
					obj = protoSerializerNoteObject4;
				}
				// Unknown field numbers are skipped, so a message carrying extra fields still
				// decodes.
				source.SkipField();
				continue;
			case 2:
				if (obj == null)
				{
					RaidInviteListRes protoSerializerNoteObject3 = new RaidInviteListRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
					obj = protoSerializerNoteObject3;
				}
				// The original list reference is kept in list so that, after reading, the code can
				// tell whether a new list was created and must be assigned back.
				List<RaidUnitedFriendData> raidUnitedFriends = obj.RaidUnitedFriends;
				List<RaidUnitedFriendData> list = raidUnitedFriends;
				if (raidUnitedFriends == null)
				{
					raidUnitedFriends = new List<RaidUnitedFriendData>();
				}
				// The loop continues while the next header carries the same field number, so a run
				// of consecutive field 2 entries is consumed in one pass. A header with a
				// different number is left for the outer loop.
				int subField = source.FieldNumber;
				do
				{
					List<RaidUnitedFriendData> list2 = raidUnitedFriends;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// Each element is read into a fresh object (null target) and is never merged
					// into an existing element.
					RaidUnitedFriendData item = Read((RaidUnitedFriendData)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					list2.Add(item);
				}
				while (source.TryReadFieldHeader(subField));
				// Example: obj had no list and two entries arrive, so the new two-item list
				// differs from the saved null and is assigned. If obj already had a one-item list,
				// the two entries are appended to it in place, the references match, list becomes
				// null, and no assignment happens.
				list = ((raidUnitedFriends == list) ? null : raidUnitedFriends);
				if (list != null)
				{
					obj.RaidUnitedFriends = list;
				}
				continue;
			case 1:
				if (obj == null)
				{
					RaidInviteListRes protoSerializerNoteObject = new RaidInviteListRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
					obj = protoSerializerNoteObject;
				}
				// ReadByte decodes the varint that WriteByte produced for field 1.
				byte b = source.ReadByte();
				obj.RaidStatus = b;
				continue;
			}
		}
		// An empty message yields no headers, so the object is created and registered here. As a
		// result, the method never returns null.
		if (obj == null)
		{
			RaidInviteListRes protoSerializerNoteObject2 = new RaidInviteListRes();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
			obj = protoSerializerNoteObject2;
		}
		return obj;
	}

	/// <summary>
	/// The message has no fields, so after the type check nothing is written and the encoded body
	/// is empty.
	/// </summary>
	private static void Write(RaidMyInfoReq obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidMyInfoReq))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidMyInfoReq), obj.GetType());
		}
	}

	/// <summary>
	/// Every header is skipped, so any content in the stream is ignored. The object is still
	/// created and registered, either on the first header or after the loop.
	/// </summary>
	private static RaidMyInfoReq Read(RaidMyInfoReq obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				RaidMyInfoReq protoSerializerNoteObject = new RaidMyInfoReq();
				global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
				obj = protoSerializerNoteObject;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			RaidMyInfoReq protoSerializerNoteObject2 = new RaidMyInfoReq();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
			obj = protoSerializerNoteObject2;
		}
		return obj;
	}

	/// <summary>
	/// Writes EventPoint, NextInviteTime, JoinRaidSN and ShopOpen as fields 1 to 4. Field 2 is
	/// written unconditionally, unlike the others, so even a default NextInviteTime takes bytes on
	/// the wire.
	/// </summary>
	private static void Write(RaidMyInfoRes obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidMyInfoRes))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidMyInfoRes), obj.GetType());
		}
		int eventPoint = obj.EventPoint;
		if (eventPoint != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(eventPoint, dest);
		}
		DateTime nextInviteTime = obj.NextInviteTime;
		// The DateTime goes under a String (length-delimited) header and is encoded by BclHelpers.
		// Read must use BclHelpers.ReadDateTime for the same field.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.BclHelpers.WriteDateTime(nextInviteTime, dest);
		// JoinRaidSN is written unpacked, with one Variant header per value. For example, [5, 9]
		// gives header 3, 5, header 3, 9.
		List<long> joinRaidSN = obj.JoinRaidSN;
		if (joinRaidSN != null)
		{
			List<long>.Enumerator enumerator = joinRaidSN.GetEnumerator();
			long item;
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(item, dest);
			}
		}
		// ShopOpen is written only when true. False takes no bytes, so a missing field 4 leaves
		// the target's value unchanged on read.
		bool shopOpen = obj.ShopOpen;
		if (shopOpen)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(shopOpen, dest);
		}
	}

	/// <summary>
	/// Dispatches fields 1 to 4 to the matching properties. Field 3 accepts both packed and
	/// unpacked forms of the id list.
	/// </summary>
	private static RaidMyInfoRes Read(RaidMyInfoRes obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			default:
				if (obj == null)
				{
					RaidMyInfoRes protoSerializerNoteObject6 = new RaidMyInfoRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject6, source);
					obj = protoSerializerNoteObject6;
				}
				source.SkipField();
				continue;
			case 4:
				if (obj == null)
				{
					RaidMyInfoRes protoSerializerNoteObject5 = new RaidMyInfoRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject5, source);
					obj = protoSerializerNoteObject5;
				}
				bool flag = source.ReadBoolean();
				obj.ShopOpen = flag;
				continue;
			case 3:
				if (obj == null)
				{
					RaidMyInfoRes protoSerializerNoteObject3 = new RaidMyInfoRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
					obj = protoSerializerNoteObject3;
				}
				List<long> joinRaidSN = obj.JoinRaidSN;
				List<long> list = joinRaidSN;
				if (joinRaidSN == null)
				{
					joinRaidSN = new List<long>();
				}
				// A non-String wire type means unpacked values, read one per header across a run
				// of field 3 headers. A String wire type means a packed block, which is also
				// accepted even though Write above emits the unpacked form.
				if (source.WireType != global::ProtoBuf.WireType.String)
				{
					int subField = source.FieldNumber;
					do
					{
						joinRaidSN.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(subField));
				}
				else
				{
					// In the packed case, the block is opened as a sub-item and varints are read
					// until HasSubValue reports it exhausted. For example, a block holding 3, 7
					// and 8 appends three values.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
					{
						joinRaidSN.Add(source.ReadInt64());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				// Only a newly created list is stored back. An existing list was filled in place
				// and already belongs to obj.
				list = ((joinRaidSN == list) ? null : joinRaidSN);
				if (list != null)
				{
					obj.JoinRaidSN = list;
				}
				continue;
			case 2:
				if (obj == null)
				{
					RaidMyInfoRes protoSerializerNoteObject4 = new RaidMyInfoRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject4, source);
					obj = protoSerializerNoteObject4;
				}
				// Decoded through BclHelpers to match the encoding used by Write.
				DateTime dateTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				obj.NextInviteTime = dateTime;
				continue;
			case 1:
				if (obj == null)
				{
					RaidMyInfoRes protoSerializerNoteObject2 = new RaidMyInfoRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
					obj = protoSerializerNoteObject2;
				}
				// Write omits EventPoint when it is 0, so a missing field 1 leaves the target's
				// value unchanged.
				int num = source.ReadInt32();
				obj.EventPoint = num;
				continue;
			}
		}
		if (obj == null)
		{
			RaidMyInfoRes protoSerializerNoteObject = new RaidMyInfoRes();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
			obj = protoSerializerNoteObject;
		}
		return obj;
	}

	/// <summary>
	/// Writes RaidMissionSn as field 1 only when it is non-zero, so a zero id produces an empty
	/// body.
	/// </summary>
	private static void Write(RaidMissionRewardReq obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidMissionRewardReq))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionRewardReq), obj.GetType());
		}
		long raidMissionSn = obj.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(raidMissionSn, dest);
		}
	}

	/// <summary>
	/// Uses an if instead of a switch because field 1 is the only known field. Any other header is
	/// created-then-skipped by the fallthrough below.
	/// </summary>
	private static RaidMissionRewardReq Read(RaidMissionRewardReq obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			// Field 1 is read as a varint long. A repeated field 1 overwrites the earlier value.
			if (fieldNumber == 1)
			{
				if (obj == null)
				{
					RaidMissionRewardReq protoSerializerNoteObject = new RaidMissionRewardReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
					obj = protoSerializerNoteObject;
				}
				long num = source.ReadInt64();
				obj.RaidMissionSn = num;
				continue;
			}
			if (obj == null)
			{
				RaidMissionRewardReq protoSerializerNoteObject2 = new RaidMissionRewardReq();
				global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
				obj = protoSerializerNoteObject2;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			RaidMissionRewardReq protoSerializerNoteObject3 = new RaidMissionRewardReq();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
			obj = protoSerializerNoteObject3;
		}
		return obj;
	}

	/// <summary>
	/// Writes the two point counters only when non-zero, then each reward as its own field 3
	/// sub-message through the RewardObjectData Write overload.
	/// </summary>
	private static void Write(RaidMissionRewardRes obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidMissionRewardRes))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionRewardRes), obj.GetType());
		}
		int getEventPoint = obj.GetEventPoint;
		if (getEventPoint != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(getEventPoint, dest);
		}
		int totalEventPoint = obj.TotalEventPoint;
		if (totalEventPoint != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(totalEventPoint, dest);
		}
		List<RewardObjectData> rewardItems = obj.RewardItems;
		if (rewardItems != null)
		{
			List<RewardObjectData>.Enumerator enumerator = rewardItems.GetEnumerator();
			RewardObjectData item;
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Reads the point counters from fields 1 and 2 and appends rewards from runs of field 3
	/// headers to the target's list.
	/// </summary>
	private static RaidMissionRewardRes Read(RaidMissionRewardRes obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			default:
				if (obj == null)
				{
					RaidMissionRewardRes protoSerializerNoteObject5 = new RaidMissionRewardRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject5, source);
					obj = protoSerializerNoteObject5;
				}
				source.SkipField();
				continue;
			case 3:
				if (obj == null)
				{
					RaidMissionRewardRes protoSerializerNoteObject4 = new RaidMissionRewardRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject4, source);
					obj = protoSerializerNoteObject4;
				}
				List<RewardObjectData> rewardItems = obj.RewardItems;
				List<RewardObjectData> list = rewardItems;
				if (rewardItems == null)
				{
					rewardItems = new List<RewardObjectData>();
				}
				int subField = source.FieldNumber;
				do
				{
					List<RewardObjectData> list2 = rewardItems;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// Each reward is read from its own sub-item. Unlike the long lists, there is
					// no packed branch here because packed encoding applies only to scalar values.
					RewardObjectData item = Read((RewardObjectData)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					list2.Add(item);
				}
				while (source.TryReadFieldHeader(subField));
				// A new list is assigned back, while an existing list is appended to in place. A
				// later, separate run of field 3 therefore extends the list assigned by an earlier
				// run.
				list = ((rewardItems == list) ? null : rewardItems);
				if (list != null)
				{
					obj.RewardItems = list;
				}
				continue;
			case 2:
			{
				if (obj == null)
				{
					RaidMissionRewardRes protoSerializerNoteObject3 = new RaidMissionRewardRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
					obj = protoSerializerNoteObject3;
				}
				int num2 = source.ReadInt32();
				obj.TotalEventPoint = num2;
				continue;
			}
			case 1:
			{
				if (obj == null)
				{
					RaidMissionRewardRes protoSerializerNoteObject2 = new RaidMissionRewardRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
					obj = protoSerializerNoteObject2;
				}
				int num = source.ReadInt32();
				obj.GetEventPoint = num;
				continue;
			}
			}
		}
		if (obj == null)
		{
			RaidMissionRewardRes protoSerializerNoteObject = new RaidMissionRewardRes();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
			obj = protoSerializerNoteObject;
		}
		return obj;
	}

	/// <summary>
	/// Writes RaidMissionSn as field 1 and RaidMissionNoticeSn as field 2, each only when non-zero.
	/// </summary>
	private static void Write(RaidMissionNoticeReq obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidMissionNoticeReq))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionNoticeReq), obj.GetType());
		}
		long raidMissionSn = obj.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(raidMissionSn, dest);
		}
		long raidMissionNoticeSn = obj.RaidMissionNoticeSn;
		if (raidMissionNoticeSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(raidMissionNoticeSn, dest);
		}
	}

	/// <summary>
	/// Reads the two long ids from fields 1 and 2 in whatever order they arrive and skips any other
	/// field.
	/// </summary>
	private static RaidMissionNoticeReq Read(RaidMissionNoticeReq obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			default:
				if (obj == null)
				{
					RaidMissionNoticeReq protoSerializerNoteObject4 = new RaidMissionNoticeReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject4, source);
					obj = protoSerializerNoteObject4;
				}
				source.SkipField();
				continue;
			case 2:
			{
				if (obj == null)
				{
					RaidMissionNoticeReq protoSerializerNoteObject3 = new RaidMissionNoticeReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
					obj = protoSerializerNoteObject3;
				}
				long num2 = source.ReadInt64();
				obj.RaidMissionNoticeSn = num2;
				continue;
			}
			case 1:
			{
				if (obj == null)
				{
					RaidMissionNoticeReq protoSerializerNoteObject2 = new RaidMissionNoticeReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
					obj = protoSerializerNoteObject2;
				}
				long num = source.ReadInt64();
				obj.RaidMissionSn = num;
				continue;
			}
			}
		}
		if (obj == null)
		{
			RaidMissionNoticeReq protoSerializerNoteObject = new RaidMissionNoticeReq();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
			obj = protoSerializerNoteObject;
		}
		return obj;
	}

	/// <summary>
	/// Writes each notice as a field 1 sub-message, then LastNoticeSn as field 2 when non-zero.
	/// This follows field-number order, although Read accepts any order.
	/// </summary>
	private static void Write(RaidMissionNoticeRes obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidMissionNoticeRes))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidMissionNoticeRes), obj.GetType());
		}
		List<RaidMissionNoticeInfo> raidMissionNoticeList = obj.RaidMissionNoticeList;
		if (raidMissionNoticeList != null)
		{
			List<RaidMissionNoticeInfo>.Enumerator enumerator = raidMissionNoticeList.GetEnumerator();
			RaidMissionNoticeInfo item;
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		long lastNoticeSn = obj.LastNoticeSn;
		if (lastNoticeSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(lastNoticeSn, dest);
		}
	}

	/// <summary>
	/// Appends notices from runs of field 1 headers to the target's list and stores LastNoticeSn
	/// from field 2.
	/// </summary>
	private static RaidMissionNoticeRes Read(RaidMissionNoticeRes obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			default:
				if (obj == null)
				{
					RaidMissionNoticeRes protoSerializerNoteObject5 = new RaidMissionNoticeRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject5, source);
					obj = protoSerializerNoteObject5;
				}
				source.SkipField();
				continue;
			case 2:
			{
				if (obj == null)
				{
					RaidMissionNoticeRes protoSerializerNoteObject3 = new RaidMissionNoticeRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
					obj = protoSerializerNoteObject3;
				}
				long num = source.ReadInt64();
				obj.LastNoticeSn = num;
				continue;
			}
			case 1:
				if (obj == null)
				{
					RaidMissionNoticeRes protoSerializerNoteObject2 = new RaidMissionNoticeRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
					obj = protoSerializerNoteObject2;
				}
				List<RaidMissionNoticeInfo> raidMissionNoticeList = obj.RaidMissionNoticeList;
				List<RaidMissionNoticeInfo> list = raidMissionNoticeList;
				if (raidMissionNoticeList == null)
				{
					raidMissionNoticeList = new List<RaidMissionNoticeInfo>();
				}
				// The run stops at the first header that is not field 1, so a list split by a
				// field 2 header is read in two passes that append to the same list.
				int subField = source.FieldNumber;
				do
				{
					List<RaidMissionNoticeInfo> list2 = raidMissionNoticeList;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					RaidMissionNoticeInfo item = Read((RaidMissionNoticeInfo)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					list2.Add(item);
				}
				while (source.TryReadFieldHeader(subField));
				list = ((raidMissionNoticeList == list) ? null : raidMissionNoticeList);
				if (list != null)
				{
					obj.RaidMissionNoticeList = list;
				}
				continue;
			}
		}
		if (obj == null)
		{
			RaidMissionNoticeRes protoSerializerNoteObject = new RaidMissionNoticeRes();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
			obj = protoSerializerNoteObject;
		}
		return obj;
	}

	/// <summary>
	/// Writes RaidMissionSn as field 1 when non-zero, then each entry of RaidInviteList as an
	/// unpacked field 2 varint with its own header.
	/// </summary>
	private static void Write(RaidInviteReq obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidInviteReq))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidInviteReq), obj.GetType());
		}
		long raidMissionSn = obj.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(raidMissionSn, dest);
		}
		List<long> raidInviteList = obj.RaidInviteList;
		if (raidInviteList != null)
		{
			List<long>.Enumerator enumerator = raidInviteList.GetEnumerator();
			long item;
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(item, dest);
			}
		}
	}

	/// <summary>
	/// Reads RaidMissionSn from field 1 and collects the invite ids from field 2 in either packed
	/// or unpacked form.
	/// </summary>
	private static RaidInviteReq Read(RaidInviteReq obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			default:
				if (obj == null)
				{
					RaidInviteReq protoSerializerNoteObject4 = new RaidInviteReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject4, source);
					obj = protoSerializerNoteObject4;
				}
				source.SkipField();
				continue;
			case 2:
				if (obj == null)
				{
					RaidInviteReq protoSerializerNoteObject3 = new RaidInviteReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
					obj = protoSerializerNoteObject3;
				}
				List<long> raidInviteList = obj.RaidInviteList;
				List<long> list = raidInviteList;
				if (raidInviteList == null)
				{
					raidInviteList = new List<long>();
				}
				// Same split as for JoinRaidSN: a String wire type is a packed block read until
				// HasSubValue is false, and any other wire type is a run of single varints.
				if (source.WireType != global::ProtoBuf.WireType.String)
				{
					int subField = source.FieldNumber;
					do
					{
						raidInviteList.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(subField));
				}
				else
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
					{
						raidInviteList.Add(source.ReadInt64());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				list = ((raidInviteList == list) ? null : raidInviteList);
				if (list != null)
				{
					obj.RaidInviteList = list;
				}
				continue;
			case 1:
			{
				if (obj == null)
				{
					RaidInviteReq protoSerializerNoteObject2 = new RaidInviteReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
					obj = protoSerializerNoteObject2;
				}
				long num = source.ReadInt64();
				obj.RaidMissionSn = num;
				continue;
			}
			}
		}
		if (obj == null)
		{
			RaidInviteReq protoSerializerNoteObject = new RaidInviteReq();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
			obj = protoSerializerNoteObject;
		}
		return obj;
	}

	/// <summary>
	/// The only field, NextInviteTime, is always written, so the encoded message is never empty.
	/// </summary>
	private static void Write(RaidInviteRes obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidInviteRes))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidInviteRes), obj.GetType());
		}
		DateTime nextInviteTime = obj.NextInviteTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.BclHelpers.WriteDateTime(nextInviteTime, dest);
	}

	/// <summary>
	/// Reads NextInviteTime from field 1 through BclHelpers and skips anything else.
	/// </summary>
	private static RaidInviteRes Read(RaidInviteRes obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			default:
				if (obj == null)
				{
					RaidInviteRes protoSerializerNoteObject3 = new RaidInviteRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
					obj = protoSerializerNoteObject3;
				}
				source.SkipField();
				continue;
			case 1:
				if (obj == null)
				{
					RaidInviteRes protoSerializerNoteObject2 = new RaidInviteRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
					obj = protoSerializerNoteObject2;
				}
				DateTime dateTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				obj.NextInviteTime = dateTime;
				continue;
			}
		}
		if (obj == null)
		{
			RaidInviteRes protoSerializerNoteObject = new RaidInviteRes();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
			obj = protoSerializerNoteObject;
		}
		return obj;
	}

	/// <summary>
	/// Writes RaidMissionSn as field 1 only when it is non-zero.
	/// </summary>
	private static void Write(GetRaidMissionInfoReq obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(GetRaidMissionInfoReq))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetRaidMissionInfoReq), obj.GetType());
		}
		long raidMissionSn = obj.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(raidMissionSn, dest);
		}
	}

	/// <summary>
	/// Only field 1 is known. Other headers still trigger object creation before being skipped.
	/// </summary>
	private static GetRaidMissionInfoReq Read(GetRaidMissionInfoReq obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (obj == null)
				{
					GetRaidMissionInfoReq protoSerializerNoteObject = new GetRaidMissionInfoReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
					obj = protoSerializerNoteObject;
				}
				long num = source.ReadInt64();
				obj.RaidMissionSn = num;
				continue;
			}
			if (obj == null)
			{
				GetRaidMissionInfoReq protoSerializerNoteObject2 = new GetRaidMissionInfoReq();
				global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
				obj = protoSerializerNoteObject2;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			GetRaidMissionInfoReq protoSerializerNoteObject3 = new GetRaidMissionInfoReq();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
			obj = protoSerializerNoteObject3;
		}
		return obj;
	}

	/// <summary>
	/// Writes the nested RaidMission as a field 1 sub-item only when it is non-null. A null mission
	/// produces an empty body.
	/// </summary>
	private static void Write(GetRaidMissionInfoRes obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(GetRaidMissionInfoRes))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetRaidMissionInfoRes), obj.GetType());
		}
		RaidMissionInfoData raidMission = obj.RaidMission;
		if (raidMission != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(raidMission, dest);
			Write(raidMission, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Unlike the list readers, this passes the current RaidMission into the nested Read. A
	/// repeated field 1 or a pre-filled target is therefore handed to that overload as its target
	/// instead of a null.
	/// </summary>
	private static GetRaidMissionInfoRes Read(GetRaidMissionInfoRes obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (obj == null)
				{
					GetRaidMissionInfoRes protoSerializerNoteObject = new GetRaidMissionInfoRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
					obj = protoSerializerNoteObject;
				}
				source.SkipField();
				continue;
			}
			if (obj == null)
			{
				GetRaidMissionInfoRes protoSerializerNoteObject2 = new GetRaidMissionInfoRes();
				global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
				obj = protoSerializerNoteObject2;
			}
			RaidMissionInfoData raidMissionInfoData = obj.RaidMission;
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
			RaidMissionInfoData raidMissionInfoData2 = Read(raidMissionInfoData, source);
			global::ProtoBuf.ProtoReader.EndSubItem(token, source);
			RaidMissionInfoData raidMissionInfoData3 = raidMissionInfoData2;
			// The result is assigned back only when non-null, which also stores the object created
			// by the nested Read when RaidMission was null.
			if (raidMissionInfoData3 != null)
			{
				obj.RaidMission = raidMissionInfoData3;
			}
		}
		if (obj == null)
		{
			GetRaidMissionInfoRes protoSerializerNoteObject3 = new GetRaidMissionInfoRes();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
			obj = protoSerializerNoteObject3;
		}
		return obj;
	}

	/// <summary>
	/// Writes RaidMissionSn as field 1 only when it is non-zero.
	/// </summary>
	private static void Write(RaidJoinListReq obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidJoinListReq))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidJoinListReq), obj.GetType());
		}
		long raidMissionSn = obj.RaidMissionSn;
		if (raidMissionSn != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(raidMissionSn, dest);
		}
	}

	/// <summary>
	/// Reads RaidMissionSn from field 1 and skips every other field.
	/// </summary>
	private static RaidJoinListReq Read(RaidJoinListReq obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (obj == null)
				{
					RaidJoinListReq protoSerializerNoteObject = new RaidJoinListReq();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
					obj = protoSerializerNoteObject;
				}
				long num = source.ReadInt64();
				obj.RaidMissionSn = num;
				continue;
			}
			if (obj == null)
			{
				RaidJoinListReq protoSerializerNoteObject2 = new RaidJoinListReq();
				global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
				obj = protoSerializerNoteObject2;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			RaidJoinListReq protoSerializerNoteObject3 = new RaidJoinListReq();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
			obj = protoSerializerNoteObject3;
		}
		return obj;
	}

	/// <summary>
	/// Writes each entry of RaidJoinList as its own field 1 sub-message. A null or empty list
	/// writes nothing.
	/// </summary>
	private static void Write(RaidJoinListRes obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RaidJoinListRes))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RaidJoinListRes), obj.GetType());
		}
		List<RaidUnitedFriendListData> raidJoinList = obj.RaidJoinList;
		if (raidJoinList != null)
		{
			List<RaidUnitedFriendListData>.Enumerator enumerator = raidJoinList.GetEnumerator();
			RaidUnitedFriendListData item;
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Any header other than field 1 is skipped after the object is ensured. Field 1 starts a run
	/// of list entries.
	/// </summary>
	private static RaidJoinListRes Read(RaidJoinListRes obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (obj == null)
				{
					RaidJoinListRes protoSerializerNoteObject = new RaidJoinListRes();
					global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject, source);
					obj = protoSerializerNoteObject;
				}
				source.SkipField();
				continue;
			}
			if (obj == null)
			{
				RaidJoinListRes protoSerializerNoteObject2 = new RaidJoinListRes();
				global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject2, source);
				obj = protoSerializerNoteObject2;
			}
			List<RaidUnitedFriendListData> raidJoinList = obj.RaidJoinList;
			List<RaidUnitedFriendListData> list = raidJoinList;
			if (raidJoinList == null)
			{
				raidJoinList = new List<RaidUnitedFriendListData>();
			}
			// Consecutive field 1 headers are consumed here, each element read into a new
			// RaidUnitedFriendListData through its own Read overload.
			int subField = source.FieldNumber;
			do
			{
				List<RaidUnitedFriendListData> list2 = raidJoinList;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				RaidUnitedFriendListData item = Read((RaidUnitedFriendListData)null, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				list2.Add(item);
			}
			while (source.TryReadFieldHeader(subField));
			// Assigns the list back only if it was created in this pass. An existing list has
			// already received the new entries in place.
			list = ((raidJoinList == list) ? null : raidJoinList);
			if (list != null)
			{
				obj.RaidJoinList = list;
			}
		}
		if (obj == null)
		{
			RaidJoinListRes protoSerializerNoteObject3 = new RaidJoinListRes();
			global::ProtoBuf.ProtoReader.NoteObject(protoSerializerNoteObject3, source);
			obj = protoSerializerNoteObject3;
		}
		return obj;
	}
}
