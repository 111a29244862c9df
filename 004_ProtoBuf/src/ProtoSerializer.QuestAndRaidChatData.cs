public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Reads one PremiumData message from source. It fills __instance when the caller passes an
	/// existing object and creates one otherwise. Fields 1 to 4 map to PremiumId, Object, StartDate
	/// and EndDate, and any other field number is skipped. A scalar field that appears twice
	/// overwrites the earlier value, so the last occurrence wins.
	/// </summary>
	private static global::PremiumData Read(global::PremiumData __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. Each pass consumes one field header and then that field's payload in the matching
		// branch.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The object is created on the first field that arrives, so an instance passed in
				// by the caller is reused rather than replaced. NoteObject registers the new
				// object with the reader before any of its fields are read.
				if (__instance == null)
				{
					global::PremiumData __obj = new global::PremiumData();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				int num2 = source.ReadInt32();
				__instance.PremiumId = num2;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::PremiumData __obj2 = new global::PremiumData();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				// The current Object is handed to the nested ObjectData reader, so an existing
				// value is filled in place rather than replaced by a fresh one.
				ObjectData @object = __instance.Object;
				// StartSubItem limits the reader to the length-prefixed nested message and returns
				// a token. EndSubItem with that same token must follow the nested read, otherwise
				// the outer loop would carry on reading the nested bytes as its own fields.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				ObjectData objectData = ProtoSerializer.Read(@object, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				ObjectData objectData2 = objectData;
				// Only a non-null result is stored, so a nested read that yields null leaves the
				// existing Object untouched.
				if (objectData2 != null)
				{
					__instance.Object = objectData2;
				}
			}
			else if (num == 3)
			{
				if (__instance == null)
				{
					global::PremiumData __obj3 = new global::PremiumData();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				// BclHelpers.ReadDateTime decodes the length-delimited form that
				// BclHelpers.WriteDateTime produces on the write side.
				System.DateTime startDate = ProtoBuf.BclHelpers.ReadDateTime(source);
				__instance.StartDate = startDate;
			}
			else if (num == 4)
			{
				if (__instance == null)
				{
					global::PremiumData __obj4 = new global::PremiumData();
					ProtoBuf.ProtoReader.NoteObject(__obj4, source);
					__instance = __obj4;
				}
				System.DateTime endDate = ProtoBuf.BclHelpers.ReadDateTime(source);
				__instance.EndDate = endDate;
			}
			else
			{
				// Unknown field numbers still create the instance before SkipField discards the
				// payload. A message holding only unknown fields therefore returns an empty
				// PremiumData, not null.
				if (__instance == null)
				{
					global::PremiumData __obj5 = new global::PremiumData();
					ProtoBuf.ProtoReader.NoteObject(__obj5, source);
					__instance = __obj5;
				}
				source.SkipField();
			}
		}
		// An empty message with no fields reaches here with __instance still null when the caller
		// passed none. A default PremiumData is created so that every path returns a non-null
		// object.
		if (__instance == null)
		{
			global::PremiumData __obj6 = new global::PremiumData();
			ProtoBuf.ProtoReader.NoteObject(__obj6, source);
			__instance = __obj6;
		}
		return __instance;
	}

	/// <summary>
	/// Writes PremiumFlag as field 1 (PremiumId) and field 2 (ExpireDate). Any derived type is
	/// rejected through ThrowUnexpectedSubtype, because this writer handles only the exact
	/// PremiumFlag layout.
	/// </summary>
	private static void Write(global::PremiumFlag instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::PremiumFlag))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PremiumFlag), instance.GetType());
		}
		int premiumId = instance.PremiumId;
		// Zero is omitted from the output. For example, PremiumId 7 is written as header 1/Variant
		// followed by 7, while PremiumId 0 writes nothing, and a newly created object reads back
		// as 0.
		if (premiumId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(premiumId, dest);
		}
		// default(DateTime) is DateTime.MinValue, so only a date other than that is written. It is
		// framed as length-delimited (WireType.String), which is the form BclHelpers.ReadDateTime
		// expects on read.
		if (instance.ExpireDate != default(System.DateTime))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.BclHelpers.WriteDateTime(instance.ExpireDate, dest);
		}
	}

	/// <summary>
	/// Reads PremiumFlag the same way the PremiumData reader works: field 1 goes to PremiumId,
	/// field 2 to ExpireDate, and anything else is skipped. It uses the same lazy creation and
	/// always returns a non-null object.
	/// </summary>
	private static global::PremiumFlag Read(global::PremiumFlag __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (__instance == null)
				{
					global::PremiumFlag __obj = new global::PremiumFlag();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				int num2 = source.ReadInt32();
				__instance.PremiumId = num2;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::PremiumFlag __obj2 = new global::PremiumFlag();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				// Field 2 is decoded with the same BclHelpers format that the writer uses for
				// ExpireDate.
				System.DateTime expireDate = ProtoBuf.BclHelpers.ReadDateTime(source);
				__instance.ExpireDate = expireDate;
			}
			else
			{
				if (__instance == null)
				{
					global::PremiumFlag __obj3 = new global::PremiumFlag();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				source.SkipField();
			}
		}
		if (__instance == null)
		{
			global::PremiumFlag __obj4 = new global::PremiumFlag();
			ProtoBuf.ProtoReader.NoteObject(__obj4, source);
			__instance = __obj4;
		}
		return __instance;
	}

	/// <summary>
	/// Writes PropertyData fields 2 to 9, all as Int32 varints, and emits no field 1. The
	/// PropertyData reader likewise has no case for 1, so a field 1 arriving on the wire is
	/// skipped.
	/// </summary>
	private static void Write(global::PropertyData instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::PropertyData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PropertyData), instance.GetType());
		}
		int material = instance.Material;
		// Each counter is written only when it is non-zero. A negative value such as -1 is still
		// written, and under standard protobuf int32 varint encoding it takes the full ten-byte
		// form.
		if (material != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(material, dest);
		}
		int fame = instance.Fame;
		if (fame != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(fame, dest);
		}
		int fp = instance.Fp;
		if (fp != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(fp, dest);
		}
		int paidTamahagane = instance.PaidTamahagane;
		if (paidTamahagane != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(paidTamahagane, dest);
		}
		int freeTamahagane = instance.FreeTamahagane;
		if (freeTamahagane != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(freeTamahagane, dest);
		}
		int gatyaTicket = instance.GatyaTicket;
		if (gatyaTicket != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(gatyaTicket, dest);
		}
		int ssrGatyaTicket = instance.SSRGatyaTicket;
		if (ssrGatyaTicket != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(ssrGatyaTicket, dest);
		}
		int eventPoint = instance.EventPoint;
		if (eventPoint != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(eventPoint, dest);
		}
	}

	/// <summary>
	/// Reads PropertyData by field number, with 2 to 9 matching the writer. Fields may arrive in
	/// any order, because each branch is chosen from the header alone.
	/// </summary>
	private static global::PropertyData Read(global::PropertyData __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 2)
			{
				if (__instance == null)
				{
					global::PropertyData __obj = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				// Each branch reads an Int32 varint and assigns it directly. A repeated field
				// number overwrites the earlier value rather than adding to it.
				int num2 = source.ReadInt32();
				__instance.Material = num2;
			}
			else if (num == 3)
			{
				if (__instance == null)
				{
					global::PropertyData __obj2 = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				int num2 = source.ReadInt32();
				__instance.Fame = num2;
			}
			else if (num == 4)
			{
				if (__instance == null)
				{
					global::PropertyData __obj3 = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				int num2 = source.ReadInt32();
				__instance.Fp = num2;
			}
			else if (num == 5)
			{
				if (__instance == null)
				{
					global::PropertyData __obj4 = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj4, source);
					__instance = __obj4;
				}
				int num2 = source.ReadInt32();
				__instance.PaidTamahagane = num2;
			}
			else if (num == 6)
			{
				if (__instance == null)
				{
					global::PropertyData __obj5 = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj5, source);
					__instance = __obj5;
				}
				int num2 = source.ReadInt32();
				__instance.FreeTamahagane = num2;
			}
			else if (num == 7)
			{
				if (__instance == null)
				{
					global::PropertyData __obj6 = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj6, source);
					__instance = __obj6;
				}
				int num2 = source.ReadInt32();
				__instance.GatyaTicket = num2;
			}
			else if (num == 8)
			{
				if (__instance == null)
				{
					global::PropertyData __obj7 = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj7, source);
					__instance = __obj7;
				}
				int num2 = source.ReadInt32();
				__instance.SSRGatyaTicket = num2;
			}
			else if (num == 9)
			{
				if (__instance == null)
				{
					global::PropertyData __obj8 = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj8, source);
					__instance = __obj8;
				}
				int num2 = source.ReadInt32();
				__instance.EventPoint = num2;
			}
			else
			{
				// Field 1 lands here along with any other unlisted number, and SkipField discards
				// its payload whatever its wire type.
				if (__instance == null)
				{
					global::PropertyData __obj9 = new global::PropertyData();
					ProtoBuf.ProtoReader.NoteObject(__obj9, source);
					__instance = __obj9;
				}
				source.SkipField();
			}
		}
		// A message with no fields still yields a PropertyData with all counters at their
		// defaults.
		if (__instance == null)
		{
			global::PropertyData __obj10 = new global::PropertyData();
			ProtoBuf.ProtoReader.NoteObject(__obj10, source);
			__instance = __obj10;
		}
		return __instance;
	}

	/// <summary>
	/// Writes ProtocolReq with Suid and Ticks as Int64 varints in fields 1 and 2, Retry as a byte
	/// in field 3, and the nested Protocol in field 4.
	/// </summary>
	private static void Write(global::ProtocolReq instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::ProtocolReq))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtocolReq), instance.GetType());
		}
		long suid = instance.Suid;
		if (suid != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(suid, dest);
		}
		long ticks = instance.Ticks;
		if (ticks != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(ticks, dest);
		}
		byte retry = instance.Retry;
		// A Retry of 0 is omitted, so a message without field 3 reads back with Retry at its
		// default of 0.
		if (retry != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteByte(retry, dest);
		}
		Protocol protocol = instance.Protocol;
		// A null Protocol writes nothing for field 4. Otherwise the nested message is placed
		// between StartSubItem and EndSubItem, which give its bytes a length prefix so the reader
		// can bound it.
		if (protocol == null)
		{
		}
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(protocol, dest);
			// Calls the Protocol overload of Write in this class; the overload is chosen by the
			// static type of protocol.
			ProtoSerializer.Write(protocol, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads ProtocolReq fields 1 to 4 in the layout its writer uses, skipping any unknown field,
	/// and returns a non-null instance even for an empty message.
	/// </summary>
	private static global::ProtocolReq Read(global::ProtocolReq __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (__instance == null)
				{
					global::ProtocolReq __obj = new global::ProtocolReq();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				long num2 = source.ReadInt64();
				__instance.Suid = num2;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::ProtocolReq __obj2 = new global::ProtocolReq();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				long num2 = source.ReadInt64();
				__instance.Ticks = num2;
			}
			else if (num == 3)
			{
				if (__instance == null)
				{
					global::ProtocolReq __obj3 = new global::ProtocolReq();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				// ReadByte pairs with the WriteByte call on field 3.
				byte retry = source.ReadByte();
				__instance.Retry = retry;
			}
			else if (num == 4)
			{
				if (__instance == null)
				{
					global::ProtocolReq __obj4 = new global::ProtocolReq();
					ProtoBuf.ProtoReader.NoteObject(__obj4, source);
					__instance = __obj4;
				}
				// The existing Protocol is passed into the nested read so that it is merged rather
				// than replaced. The sub-item token again bounds the nested bytes.
				Protocol protocol = __instance.Protocol;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Protocol protocol2 = ProtoSerializer.Read(protocol, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				Protocol protocol3 = protocol2;
				// A null result from the nested read leaves the current Protocol in place.
				if (protocol3 != null)
				{
					__instance.Protocol = protocol3;
				}
			}
			else
			{
				if (__instance == null)
				{
					global::ProtocolReq __obj5 = new global::ProtocolReq();
					ProtoBuf.ProtoReader.NoteObject(__obj5, source);
					__instance = __obj5;
				}
				source.SkipField();
			}
		}
		if (__instance == null)
		{
			global::ProtocolReq __obj6 = new global::ProtocolReq();
			ProtoBuf.ProtoReader.NoteObject(__obj6, source);
			__instance = __obj6;
		}
		return __instance;
	}

	/// <summary>
	/// Writes ProtocolRes with Result as Int16 in field 1 and the nested Protocol in field 2. The
	/// request type uses field 4 for Protocol instead.
	/// </summary>
	private static void Write(global::ProtocolRes instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::ProtocolRes))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtocolRes), instance.GetType());
		}
		short result = instance.Result;
		// A Result of 0 is not written, so on the wire 0 and an absent field look the same.
		if (result != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt16(result, dest);
		}
		Protocol protocol = instance.Protocol;
		if (protocol == null)
		{
		}
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(protocol, dest);
			ProtoSerializer.Write(protocol, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads ProtocolRes using the same lazy creation, skip rule and non-null return as the other
	/// readers here.
	/// </summary>
	private static global::ProtocolRes Read(global::ProtocolRes __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (__instance == null)
				{
					global::ProtocolRes __obj = new global::ProtocolRes();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				// ReadInt16 pairs with the WriteInt16 call on field 1.
				short result = source.ReadInt16();
				__instance.Result = result;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::ProtocolRes __obj2 = new global::ProtocolRes();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				// The Protocol is merged through a bounded sub-item exactly as in the request
				// reader.
				Protocol protocol = __instance.Protocol;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Protocol protocol2 = ProtoSerializer.Read(protocol, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				Protocol protocol3 = protocol2;
				if (protocol3 != null)
				{
					__instance.Protocol = protocol3;
				}
			}
			else
			{
				if (__instance == null)
				{
					global::ProtocolRes __obj3 = new global::ProtocolRes();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				source.SkipField();
			}
		}
		if (__instance == null)
		{
			global::ProtocolRes __obj4 = new global::ProtocolRes();
			ProtoBuf.ProtoReader.NoteObject(__obj4, source);
			__instance = __obj4;
		}
		return __instance;
	}

	/// <summary>
	/// Writes QuestData with QuestId, RequireCount, QuestState and Date in fields 1 to 4.
	/// QuestListData uses an identical field layout.
	/// </summary>
	private static void Write(global::QuestData instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::QuestData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::QuestData), instance.GetType());
		}
		int questId = instance.QuestId;
		if (questId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(questId, dest);
		}
		int requireCount = instance.RequireCount;
		if (requireCount != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(requireCount, dest);
		}
		QuestState questState = instance.QuestState;
		// The enum is compared with its default, whose underlying value is 0, and cast to int for
		// the wire. A QuestState whose underlying value is 0 is never written.
		if (questState != default(QuestState))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32((int)questState, dest);
		}
		// Date is skipped when it equals DateTime.MinValue and is otherwise written
		// length-delimited through BclHelpers.
		if (instance.Date != default(System.DateTime))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.BclHelpers.WriteDateTime(instance.Date, dest);
		}
	}

	/// <summary>
	/// Reads QuestData fields 1 to 4. Every other field is skipped, and the method never returns
	/// null.
	/// </summary>
	private static global::QuestData Read(global::QuestData __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (__instance == null)
				{
					global::QuestData __obj = new global::QuestData();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				int num2 = source.ReadInt32();
				__instance.QuestId = num2;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::QuestData __obj2 = new global::QuestData();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				int num2 = source.ReadInt32();
				__instance.RequireCount = num2;
			}
			else if (num == 3)
			{
				if (__instance == null)
				{
					global::QuestData __obj3 = new global::QuestData();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				// The checked cast narrows the varint to sbyte before converting it to QuestState.
				// A value from -128 to 127 passes, while a value outside that range, such as 200,
				// throws OverflowException and ends the whole read.
				QuestState questState = (QuestState)checked((sbyte)source.ReadInt32());
				__instance.QuestState = questState;
			}
			else if (num == 4)
			{
				if (__instance == null)
				{
					global::QuestData __obj4 = new global::QuestData();
					ProtoBuf.ProtoReader.NoteObject(__obj4, source);
					__instance = __obj4;
				}
				System.DateTime date = ProtoBuf.BclHelpers.ReadDateTime(source);
				__instance.Date = date;
			}
			else
			{
				if (__instance == null)
				{
					global::QuestData __obj5 = new global::QuestData();
					ProtoBuf.ProtoReader.NoteObject(__obj5, source);
					__instance = __obj5;
				}
				source.SkipField();
			}
		}
		if (__instance == null)
		{
			global::QuestData __obj6 = new global::QuestData();
			ProtoBuf.ProtoReader.NoteObject(__obj6, source);
			__instance = __obj6;
		}
		return __instance;
	}

	/// <summary>
	/// Uses the same four fields, wire types and zero-skipping as the QuestData writer.
	/// </summary>
	private static void Write(global::QuestListData instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::QuestListData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::QuestListData), instance.GetType());
		}
		int questId = instance.QuestId;
		if (questId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(questId, dest);
		}
		int requireCount = instance.RequireCount;
		if (requireCount != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(requireCount, dest);
		}
		QuestState questState = instance.QuestState;
		if (questState != default(QuestState))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32((int)questState, dest);
		}
		if (instance.Date != default(System.DateTime))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.BclHelpers.WriteDateTime(instance.Date, dest);
		}
	}

	/// <summary>
	/// Reads QuestListData the same way the QuestData reader does, field for field.
	/// </summary>
	private static global::QuestListData Read(global::QuestListData __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (__instance == null)
				{
					global::QuestListData __obj = new global::QuestListData();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				int num2 = source.ReadInt32();
				__instance.QuestId = num2;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::QuestListData __obj2 = new global::QuestListData();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				int num2 = source.ReadInt32();
				__instance.RequireCount = num2;
			}
			else if (num == 3)
			{
				if (__instance == null)
				{
					global::QuestListData __obj3 = new global::QuestListData();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				// Applies the same checked sbyte narrowing as QuestData, so out-of-range values
				// throw instead of wrapping.
				QuestState questState = (QuestState)checked((sbyte)source.ReadInt32());
				__instance.QuestState = questState;
			}
			else if (num == 4)
			{
				if (__instance == null)
				{
					global::QuestListData __obj4 = new global::QuestListData();
					ProtoBuf.ProtoReader.NoteObject(__obj4, source);
					__instance = __obj4;
				}
				System.DateTime date = ProtoBuf.BclHelpers.ReadDateTime(source);
				__instance.Date = date;
			}
			else
			{
				if (__instance == null)
				{
					global::QuestListData __obj5 = new global::QuestListData();
					ProtoBuf.ProtoReader.NoteObject(__obj5, source);
					__instance = __obj5;
				}
				source.SkipField();
			}
		}
		if (__instance == null)
		{
			global::QuestListData __obj6 = new global::QuestListData();
			ProtoBuf.ProtoReader.NoteObject(__obj6, source);
			__instance = __obj6;
		}
		return __instance;
	}

	/// <summary>
	/// Writes RaidChat with ChatIndex as a byte in field 1 and Message as a string in field 2.
	/// </summary>
	private static void Write(global::RaidChat instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::RaidChat))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RaidChat), instance.GetType());
		}
		byte chatIndex = instance.ChatIndex;
		if (chatIndex != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteByte(chatIndex, dest);
		}
		string message = instance.Message;
		// A null Message is left out. An empty string is not null, so it is still written as a
		// zero-length field 2.
		if (message == null)
		{
		}
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(message, dest);
		}
	}

	/// <summary>
	/// Reads RaidChat field 1 into ChatIndex and field 2 into Message, skipping any other field.
	/// </summary>
	private static global::RaidChat Read(global::RaidChat __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (__instance == null)
				{
					global::RaidChat __obj = new global::RaidChat();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				byte chatIndex = source.ReadByte();
				__instance.ChatIndex = chatIndex;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::RaidChat __obj2 = new global::RaidChat();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				string text = source.ReadString();
				// Only a non-null result from ReadString overwrites Message.
				if (text != null)
				{
					__instance.Message = text;
				}
			}
			else
			{
				if (__instance == null)
				{
					global::RaidChat __obj3 = new global::RaidChat();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				source.SkipField();
			}
		}
		if (__instance == null)
		{
			global::RaidChat __obj4 = new global::RaidChat();
			ProtoBuf.ProtoReader.NoteObject(__obj4, source);
			__instance = __obj4;
		}
		return __instance;
	}

	/// <summary>
	/// Writes RaidGhostData with Suid as Int64 in field 1 and Ghost as raw bytes in field 2. The
	/// bytes are skipped when the array is null, but an empty array is still written with length 0.
	/// </summary>
	private static void Write(global::RaidGhostData instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::RaidGhostData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RaidGhostData), instance.GetType());
		}
		long suid = instance.Suid;
		if (suid != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(suid, dest);
		}
		byte[] ghost = instance.Ghost;
		if (ghost == null)
		{
		}
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteBytes(ghost, dest);
		}
	}

	/// <summary>
	/// Reads RaidGhostData. Suid is replaced on each field 1, while Ghost is extended by field 2
	/// rather than replaced.
	/// </summary>
	private static global::RaidGhostData Read(global::RaidGhostData __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (__instance == null)
				{
					global::RaidGhostData __obj = new global::RaidGhostData();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				long num2 = source.ReadInt64();
				__instance.Suid = num2;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::RaidGhostData __obj2 = new global::RaidGhostData();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				// AppendBytes adds the incoming bytes to the end of the current Ghost. For
				// example, a Ghost of 3 bytes followed by a 5-byte field 2 ends up as 8 bytes, and
				// two field-2 entries in one message are joined in order.
				byte[] array = ProtoBuf.ProtoReader.AppendBytes(__instance.Ghost, source);
				if (array != null)
				{
					__instance.Ghost = array;
				}
			}
			else
			{
				if (__instance == null)
				{
					global::RaidGhostData __obj3 = new global::RaidGhostData();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				source.SkipField();
			}
		}
		if (__instance == null)
		{
			global::RaidGhostData __obj4 = new global::RaidGhostData();
			ProtoBuf.ProtoReader.NoteObject(__obj4, source);
			__instance = __obj4;
		}
		return __instance;
	}

	/// <summary>
	/// Writes RaidMissionChat using the RaidChat layout for fields 1 and 2, plus UnitId as an Int32
	/// in field 3.
	/// </summary>
	private static void Write(global::RaidMissionChat instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::RaidMissionChat))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RaidMissionChat), instance.GetType());
		}
		byte chatIndex = instance.ChatIndex;
		if (chatIndex != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteByte(chatIndex, dest);
		}
		string message = instance.Message;
		// Message is written whenever it is not null, so an empty string still produces a
		// zero-length field.
		if (message != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(message, dest);
		}
		int unitId = instance.UnitId;
		if (unitId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(unitId, dest);
		}
	}

	/// <summary>
	/// Reads RaidMissionChat fields 1 to 3 with the same skip rule and non-null return as the other
	/// readers here.
	/// </summary>
	private static global::RaidMissionChat Read(global::RaidMissionChat __instance, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (__instance == null)
				{
					global::RaidMissionChat __obj = new global::RaidMissionChat();
					ProtoBuf.ProtoReader.NoteObject(__obj, source);
					__instance = __obj;
				}
				byte chatIndex = source.ReadByte();
				__instance.ChatIndex = chatIndex;
			}
			else if (num == 2)
			{
				if (__instance == null)
				{
					global::RaidMissionChat __obj2 = new global::RaidMissionChat();
					ProtoBuf.ProtoReader.NoteObject(__obj2, source);
					__instance = __obj2;
				}
				// Message is replaced only when ReadString returns a non-null value.
				string text = source.ReadString();
				if (text != null)
				{
					__instance.Message = text;
				}
			}
			else if (num == 3)
			{
				if (__instance == null)
				{
					global::RaidMissionChat __obj3 = new global::RaidMissionChat();
					ProtoBuf.ProtoReader.NoteObject(__obj3, source);
					__instance = __obj3;
				}
				// A UnitId of 0 never appears on the wire, so a freshly created object that
				// receives no field 3 keeps its default of 0.
				int num2 = source.ReadInt32();
				__instance.UnitId = num2;
			}
			else
			{
				if (__instance == null)
				{
					global::RaidMissionChat __obj4 = new global::RaidMissionChat();
					ProtoBuf.ProtoReader.NoteObject(__obj4, source);
					__instance = __obj4;
				}
				source.SkipField();
			}
		}
		if (__instance == null)
		{
			global::RaidMissionChat __obj5 = new global::RaidMissionChat();
			ProtoBuf.ProtoReader.NoteObject(__obj5, source);
			__instance = __obj5;
		}
		return __instance;
	}

	/// <summary>
	/// Writes RaidMissionData as eight fields in number order. RaidSn and LastAttackSuid are Int64,
	/// RaidMissionId, Level, Hp and MaxHp are Int32, and StartDate and EndDate are length-delimited
	/// DateTime values.
	/// </summary>
	private static void Write(global::RaidMissionData instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::RaidMissionData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RaidMissionData), instance.GetType());
		}
		long raidSn = instance.RaidSn;
		if (raidSn != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(raidSn, dest);
		}
		int raidMissionId = instance.RaidMissionId;
		if (raidMissionId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(raidMissionId, dest);
		}
		int level = instance.Level;
		if (level != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(level, dest);
		}
		int hp = instance.Hp;
		// An Hp of 0 is omitted like any other default, so on the wire it cannot be told apart
		// from an absent field 4.
		if (hp != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(hp, dest);
		}
		int maxHp = instance.MaxHp;
		if (maxHp != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(maxHp, dest);
		}
		long lastAttackSuid = instance.LastAttackSuid;
		if (lastAttackSuid != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(lastAttackSuid, dest);
		}
		// Each date is written only when it differs from DateTime.MinValue, using the same
		// BclHelpers framing as the other date fields in this class.
		if (instance.StartDate != default(System.DateTime))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.BclHelpers.WriteDateTime(instance.StartDate, dest);
		}
		if (instance.EndDate != default(System.DateTime))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
			ProtoBuf.BclHelpers.WriteDateTime(instance.EndDate, dest);
		}
	}
}
