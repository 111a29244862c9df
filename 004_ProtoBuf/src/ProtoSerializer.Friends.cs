/*
 * Converts friend-list and shop-purchase request and response messages to and from the protobuf
 * wire format, using protobuf-net's ProtoWriter and ProtoReader, with one static Write and one
 * Read overload per message type. Each Write first rejects subclasses, then emits only the fields
 * that hold a non-default value. Nested FriendData or FriendDetailData values are passed to their
 * own overloads inside a length-prefixed sub-item. Each Read loops over field headers until none
 * remain, creates its instance lazily and registers it with NoteObject, fills the field numbers it
 * knows and skips the rest. A round trip restores the same values only while the field numbers and
 * wire types on both sides agree.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : TypeModel
{
    // ReSharper disable InconsistentNaming
    // ReSharper disable RedundantNameQualifier
    // ReSharper disable SuggestVarOrType_SimpleTypes
    // ReSharper disable ImplicitlyCapturedClosure
    private static global::FriendRequestReq Read(global::FriendRequestReq instance, global::ProtoBuf.ProtoReader source)
	{
		// Decodes a FriendRequestReq into the given instance, or into a new one created on the
		// first header when null is passed. Field 1 carries ToSuid as a varint int64.
		int num;
		// ReadFieldHeader returns 0 at the end of the input, or at the end of the current sub-item
		// when called inside StartSubItem, and that ends the loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The instance is created and handed to NoteObject before any field is set, so the
				// reader has it on record from the moment it exists. The same guard repeats in
				// every branch because any branch may be the first one reached.
				if (instance == null) { instance = new global::FriendRequestReq(); ProtoReader.NoteObject(instance, source); }
				instance.ToSuid = source.ReadInt64();
				continue;
			}
			if (instance == null) { instance = new global::FriendRequestReq(); ProtoReader.NoteObject(instance, source); }
			// SkipField consumes an unknown field's whole payload, so the next ReadFieldHeader
			// starts on a header rather than inside data. This lets messages with extra field
			// numbers still decode.
			source.SkipField();
		}
		// The instance is still null here only when the input held no fields at all. An empty
		// message therefore yields a new object with default values, never null.
		if (instance == null) { instance = new global::FriendRequestReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// Writes Friend as field 1 with wire type String, which marks a length-prefixed nested
    /// message. A null Friend writes nothing, so reading it back leaves Friend as the target
    /// instance already had it.
    /// </summary>
    private static void Write(global::FriendRequestRes instance, global::ProtoBuf.ProtoWriter source)
	{
		// Only the exact type passes this check. A subclass instance makes ThrowUnexpectedSubtype
		// raise an error instead of quietly writing just the base fields.
		if (instance.GetType() != typeof(global::FriendRequestRes)) ThrowUnexpectedSubtype(typeof(global::FriendRequestRes), instance.GetType());
		global::FriendData value = instance.Friend;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, source);
			// StartSubItem and EndSubItem bracket the nested message so the writer can put its
			// byte length in front of it. Each token must be given back to the matching
			// EndSubItem, innermost first.
			SubItemToken token = ProtoWriter.StartSubItem(value, source);
			// Overload resolution picks the FriendData Write, which writes that message's own
			// fields inside the bracket.
			Write(value, source);
			ProtoWriter.EndSubItem(token, source);
		}
	}
    private static global::FriendRequestRes Read(global::FriendRequestRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendRequestRes(); ProtoReader.NoteObject(instance, source); }
				// StartSubItem reads the length prefix and confines the nested Read to that many
				// bytes. EndSubItem then returns the reader to the outer message's bounds before
				// the loop resumes.
				SubItemToken token = ProtoReader.StartSubItem(source);
				// The current Friend is passed as the target, so the nested Read can fill an
				// existing object rather than always starting from an empty one.
				global::FriendData value = Read(instance.Friend, source);
				ProtoReader.EndSubItem(token, source);
				// A null result keeps whatever Friend was already set.
				if (value != null) instance.Friend = value;
				continue;
			}
			if (instance == null) { instance = new global::FriendRequestRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRequestRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendRequestsReq has no fields. After the subtype check nothing is written, so its encoding
    /// is zero bytes.
    /// </summary>
    private static void Write(global::FriendRequestsReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendRequestsReq)) ThrowUnexpectedSubtype(typeof(global::FriendRequestsReq), instance.GetType());
	}
    private static global::FriendRequestsReq Read(global::FriendRequestsReq instance, global::ProtoBuf.ProtoReader source)
	{
		// Every field is unknown to this type and is skipped. The result is the given instance, or
		// a new one, and never null.
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null) { instance = new global::FriendRequestsReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRequestsReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// Each Friends element is written as its own field-1 entry: a header followed by a
    /// length-prefixed FriendData. Three friends give three consecutive header-plus-message runs. A
    /// null list writes nothing.
    /// </summary>
    private static void Write(global::FriendRequestsRes instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendRequestsRes)) ThrowUnexpectedSubtype(typeof(global::FriendRequestsRes), instance.GetType());
		IList<global::FriendData> list = instance.Friends;
		if (list != null)
		{
			// count is read once before the loop, so the list must not change size while it is
			// being written.
			for (int i = 0, count = list.Count; i < count; i++)
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, source);
				SubItemToken token = ProtoWriter.StartSubItem(list[i], source);
				Write(list[i], source);
				ProtoWriter.EndSubItem(token, source);
			}
		}
	}
    private static global::FriendRequestsRes Read(global::FriendRequestsRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendRequestsRes(); ProtoReader.NoteObject(instance, source); }
				// Decoded items are appended to any list already on the instance. Reading three
				// entries into an instance that holds two friends leaves five.
				global::System.Collections.Generic.List<global::FriendData> existing = instance.Friends;
				// A new list is made only when Friends was null. It is assigned back only in that
				// case, because an existing list is changed in place.
				global::System.Collections.Generic.List<global::FriendData> list = existing ?? new global::System.Collections.Generic.List<global::FriendData>();
				// Keeps the number of the header just read, 1 here, so TryReadFieldHeader can look
				// for more entries of the same field.
				int field = source.FieldNumber;
				// This is a do-while because the outer ReadFieldHeader already consumed the first
				// element's header.
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					// default(FriendData) is null, so no earlier element is reused as the target
					// for the next one.
					global::FriendData item = Read(default(global::FriendData), source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				} while (source.TryReadFieldHeader(field));
				if (existing != list) instance.Friends = list;
				continue;
			}
			if (instance == null) { instance = new global::FriendRequestsRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRequestsRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendSn is written as field 1, a varint, only when it is non-zero. For FriendSn = 5 the
    /// bytes are 0x08, meaning field 1 with wire type 0, then 0x05. For 0 nothing is written, and
    /// the reader leaves the default 0.
    /// </summary>
    private static void Write(global::FriendAllowReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendAllowReq)) ThrowUnexpectedSubtype(typeof(global::FriendAllowReq), instance.GetType());
		long num = instance.FriendSn;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteInt64(num, source);
		}
	}
    private static global::FriendAllowReq Read(global::FriendAllowReq instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendAllowReq(); ProtoReader.NoteObject(instance, source); }
				// Each occurrence of field 1 overwrites FriendSn, so when the field repeats, the
				// last value wins.
				instance.FriendSn = source.ReadInt64();
				continue;
			}
			if (instance == null) { instance = new global::FriendAllowReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendAllowReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendAllowRes carries no fields and encodes to zero bytes after the subtype check.
    /// </summary>
    private static void Write(global::FriendAllowRes instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendAllowRes)) ThrowUnexpectedSubtype(typeof(global::FriendAllowRes), instance.GetType());
	}
    private static global::FriendAllowRes Read(global::FriendAllowRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// With no known fields, everything in the payload is skipped.
			if (instance == null) { instance = new global::FriendAllowRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendAllowRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// Two independent optional fields: FriendSn as field 1 (int64) and RejectType as field 2
    /// (sbyte), each left out when zero. A RejectType of 0 therefore looks the same on the wire as
    /// an absent one.
    /// </summary>
    private static void Write(global::FriendRejectReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendRejectReq)) ThrowUnexpectedSubtype(typeof(global::FriendRejectReq), instance.GetType());
		long num = instance.FriendSn;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteInt64(num, source);
		}
		sbyte num2 = instance.RejectType;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteSByte(num2, source);
		}
	}
    private static global::FriendRejectReq Read(global::FriendRejectReq instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Fields may arrive in any order. Each branch sets one property and continues with the
			// next header.
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendRejectReq(); ProtoReader.NoteObject(instance, source); }
				instance.FriendSn = source.ReadInt64();
				continue;
			}
			if (num == 2)
			{
				if (instance == null) { instance = new global::FriendRejectReq(); ProtoReader.NoteObject(instance, source); }
				instance.RejectType = source.ReadSByte();
				continue;
			}
			if (instance == null) { instance = new global::FriendRejectReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRejectReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendRejectRes has no fields to write.
    /// </summary>
    private static void Write(global::FriendRejectRes instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendRejectRes)) ThrowUnexpectedSubtype(typeof(global::FriendRejectRes), instance.GetType());
	}
    private static global::FriendRejectRes Read(global::FriendRejectRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null) { instance = new global::FriendRejectRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRejectRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// RejectType is field 1 here, whereas FriendRejectReq puts it at field 2. The two messages
    /// share the property name but not the field number, so their payloads are not interchangeable.
    /// </summary>
    private static void Write(global::FriendRejectAllReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendRejectAllReq)) ThrowUnexpectedSubtype(typeof(global::FriendRejectAllReq), instance.GetType());
		sbyte num = instance.RejectType;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteSByte(num, source);
		}
	}
    private static global::FriendRejectAllReq Read(global::FriendRejectAllReq instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendRejectAllReq(); ProtoReader.NoteObject(instance, source); }
				// A repeated field 1 overwrites RejectType, so the last value wins.
				instance.RejectType = source.ReadSByte();
				continue;
			}
			if (instance == null) { instance = new global::FriendRejectAllReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRejectAllReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendRejectAllRes has no fields to write.
    /// </summary>
    private static void Write(global::FriendRejectAllRes instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendRejectAllRes)) ThrowUnexpectedSubtype(typeof(global::FriendRejectAllRes), instance.GetType());
	}
    private static global::FriendRejectAllRes Read(global::FriendRejectAllRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null) { instance = new global::FriendRejectAllRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRejectAllRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// Same layout as FriendAllowReq: FriendSn as a varint at field 1, left out when zero.
    /// </summary>
    private static void Write(global::FriendDeleteReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendDeleteReq)) ThrowUnexpectedSubtype(typeof(global::FriendDeleteReq), instance.GetType());
		long num = instance.FriendSn;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteInt64(num, source);
		}
	}
    private static global::FriendDeleteReq Read(global::FriendDeleteReq instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendDeleteReq(); ProtoReader.NoteObject(instance, source); }
				// The last occurrence of field 1 sets FriendSn.
				instance.FriendSn = source.ReadInt64();
				continue;
			}
			if (instance == null) { instance = new global::FriendDeleteReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendDeleteReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendDeleteRes has no fields to write.
    /// </summary>
    private static void Write(global::FriendDeleteRes instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendDeleteRes)) ThrowUnexpectedSubtype(typeof(global::FriendDeleteRes), instance.GetType());
	}
    private static global::FriendDeleteRes Read(global::FriendDeleteRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null) { instance = new global::FriendDeleteRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendDeleteRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// Name is field 1, a length-prefixed UTF-8 string, left out only when null. SearchType is
    /// field 2, a byte written as a varint, left out when zero.
    /// </summary>
    private static void Write(global::FriendSearchReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendSearchReq)) ThrowUnexpectedSubtype(typeof(global::FriendSearchReq), instance.GetType());
		string value = instance.Name;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, source);
			ProtoWriter.WriteString(value, source);
		}
		byte num = instance.SearchType;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteByte(num, source);
		}
	}
    private static global::FriendSearchReq Read(global::FriendSearchReq instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendSearchReq(); ProtoReader.NoteObject(instance, source); }
				string value = source.ReadString();
				// The null check keeps any Name already on the target when the reader yields null.
				if (value != null) instance.Name = value;
				continue;
			}
			if (num == 2)
			{
				if (instance == null) { instance = new global::FriendSearchReq(); ProtoReader.NoteObject(instance, source); }
				// Field 2 is read back into SearchType as a byte, matching WriteByte on the write
				// side.
				instance.SearchType = source.ReadByte();
				continue;
			}
			if (instance == null) { instance = new global::FriendSearchReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendSearchReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// Friends is written the same way as in FriendRequestsRes: one field-1 header and
    /// length-prefixed FriendData per element.
    /// </summary>
    private static void Write(global::FriendSearchRes instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendSearchRes)) ThrowUnexpectedSubtype(typeof(global::FriendSearchRes), instance.GetType());
		IList<global::FriendData> list = instance.Friends;
		if (list != null)
		{
			for (int i = 0, count = list.Count; i < count; i++)
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, source);
				SubItemToken token = ProtoWriter.StartSubItem(list[i], source);
				Write(list[i], source);
				ProtoWriter.EndSubItem(token, source);
			}
		}
	}
    private static global::FriendSearchRes Read(global::FriendSearchRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendSearchRes(); ProtoReader.NoteObject(instance, source); }
				// Same run-of-field-1 reading as in FriendRequestsRes, appending to any existing
				// Friends list and assigning only a newly made one.
				global::System.Collections.Generic.List<global::FriendData> existing = instance.Friends;
				global::System.Collections.Generic.List<global::FriendData> list = existing ?? new global::System.Collections.Generic.List<global::FriendData>();
				int field = source.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::FriendData item = Read(default(global::FriendData), source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				} while (source.TryReadFieldHeader(field));
				if (existing != list) instance.Friends = list;
				continue;
			}
			if (instance == null) { instance = new global::FriendSearchRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendSearchRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendRandomReq has no fields to write.
    /// </summary>
    private static void Write(global::FriendRandomReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendRandomReq)) ThrowUnexpectedSubtype(typeof(global::FriendRandomReq), instance.GetType());
	}
    private static global::FriendRandomReq Read(global::FriendRandomReq instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null) { instance = new global::FriendRandomReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRandomReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// Friends is written as repeated field-1 sub-messages, one per element, in list order.
    /// </summary>
    private static void Write(global::FriendRandomRes instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendRandomRes)) ThrowUnexpectedSubtype(typeof(global::FriendRandomRes), instance.GetType());
		IList<global::FriendData> list = instance.Friends;
		if (list != null)
		{
			for (int i = 0, count = list.Count; i < count; i++)
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, source);
				SubItemToken token = ProtoWriter.StartSubItem(list[i], source);
				Write(list[i], source);
				ProtoWriter.EndSubItem(token, source);
			}
		}
	}
    private static global::FriendRandomRes Read(global::FriendRandomRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendRandomRes(); ProtoReader.NoteObject(instance, source); }
				// Items are appended to an existing Friends list in wire order, or collected into
				// a new list that is assigned at the end.
				global::System.Collections.Generic.List<global::FriendData> existing = instance.Friends;
				global::System.Collections.Generic.List<global::FriendData> list = existing ?? new global::System.Collections.Generic.List<global::FriendData>();
				int field = source.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::FriendData item = Read(default(global::FriendData), source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				} while (source.TryReadFieldHeader(field));
				if (existing != list) instance.Friends = list;
				continue;
			}
			if (instance == null) { instance = new global::FriendRandomRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendRandomRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendSuid is field 1 and PartyType is field 2, each left out when zero. A PartyType of 200
    /// becomes header 0x10 followed by varint bytes 0xC8 0x01, because byte values above 127 need
    /// two varint bytes.
    /// </summary>
    private static void Write(global::FriendDetailDataReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendDetailDataReq)) ThrowUnexpectedSubtype(typeof(global::FriendDetailDataReq), instance.GetType());
		long num = instance.FriendSuid;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteInt64(num, source);
		}
		byte num2 = instance.PartyType;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteByte(num2, source);
		}
	}
    private static global::FriendDetailDataReq Read(global::FriendDetailDataReq instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendDetailDataReq(); ProtoReader.NoteObject(instance, source); }
				instance.FriendSuid = source.ReadInt64();
				continue;
			}
			if (num == 2)
			{
				if (instance == null) { instance = new global::FriendDetailDataReq(); ProtoReader.NoteObject(instance, source); }
				// PartyType is read back as a byte, the same width it is written with.
				instance.PartyType = source.ReadByte();
				continue;
			}
			if (instance == null) { instance = new global::FriendDetailDataReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendDetailDataReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// FriendData, of type FriendDetailData, is written as a nested message at field 1 through the
    /// FriendDetailData overload. It is left out when null.
    /// </summary>
    private static void Write(global::FriendDetailDataRes instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::FriendDetailDataRes)) ThrowUnexpectedSubtype(typeof(global::FriendDetailDataRes), instance.GetType());
		global::FriendDetailData value = instance.FriendData;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, source);
			SubItemToken token = ProtoWriter.StartSubItem(value, source);
			Write(value, source);
			ProtoWriter.EndSubItem(token, source);
		}
	}
    private static global::FriendDetailDataRes Read(global::FriendDetailDataRes instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::FriendDetailDataRes(); ProtoReader.NoteObject(instance, source); }
				SubItemToken token = ProtoReader.StartSubItem(source);
				// The existing FriendData is passed as the target, and a null result keeps it
				// unchanged.
				global::FriendDetailData value = Read(instance.FriendData, source);
				ProtoReader.EndSubItem(token, source);
				if (value != null) instance.FriendData = value;
				continue;
			}
			if (instance == null) { instance = new global::FriendDetailDataRes(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::FriendDetailDataRes(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}
    /// <summary>
    /// Four fields numbered 1 to 4: ShopId as a string, then Count, BonusGatyaId and DevelopLevel
    /// as int32 varints. Each is left out when null or zero. With only Count = 2 set, the whole
    /// message is the two bytes 0x10 0x02.
    /// </summary>
    private static void Write(global::ShopItemBuyReq instance, global::ProtoBuf.ProtoWriter source)
	{
		if (instance.GetType() != typeof(global::ShopItemBuyReq)) ThrowUnexpectedSubtype(typeof(global::ShopItemBuyReq), instance.GetType());
		string value = instance.ShopId;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, source);
			ProtoWriter.WriteString(value, source);
		}
		int num = instance.Count;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, source);
			// A negative Count is sign-extended to 64 bits by the varint encoding and takes ten
			// bytes. ReadInt32 on the reading side still recovers the original value.
			ProtoWriter.WriteInt32(num, source);
		}
		int num2 = instance.BonusGatyaId;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteInt32(num2, source);
		}
		int num3 = instance.DevelopLevel;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, source);
			ProtoWriter.WriteInt32(num3, source);
		}
	}
    private static global::ShopItemBuyReq Read(global::ShopItemBuyReq instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null) { instance = new global::ShopItemBuyReq(); ProtoReader.NoteObject(instance, source); }
				string value = source.ReadString();
				// A null string from the reader leaves any ShopId already on the target in place.
				if (value != null) instance.ShopId = value;
				continue;
			}
			if (num == 2)
			{
				if (instance == null) { instance = new global::ShopItemBuyReq(); ProtoReader.NoteObject(instance, source); }
				// Fields 2 to 4 map one to one onto Count, BonusGatyaId and DevelopLevel. Any
				// field number above 4 falls through to SkipField.
				instance.Count = source.ReadInt32();
				continue;
			}
			if (num == 3)
			{
				if (instance == null) { instance = new global::ShopItemBuyReq(); ProtoReader.NoteObject(instance, source); }
				instance.BonusGatyaId = source.ReadInt32();
				continue;
			}
			if (num == 4)
			{
				if (instance == null) { instance = new global::ShopItemBuyReq(); ProtoReader.NoteObject(instance, source); }
				instance.DevelopLevel = source.ReadInt32();
				continue;
			}
			if (instance == null) { instance = new global::ShopItemBuyReq(); ProtoReader.NoteObject(instance, source); }
			source.SkipField();
		}
		if (instance == null) { instance = new global::ShopItemBuyReq(); ProtoReader.NoteObject(instance, source); }
		return instance;
	}

    // ReSharper restore RedundantNameQualifier
    // ReSharper restore InconsistentNaming
    // ReSharper restore SuggestVarOrType_SimpleTypes
    // ReSharper restore ImplicitlyCapturedClosure
}
