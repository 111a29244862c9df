/*
 * Translates a set of request and response message types to and from the protobuf wire format
 * through protobuf-net's ProtoReader and ProtoWriter. Each Read overload loops over field headers,
 * creates its target instance lazily on the first field, registers it with NoteObject, and assigns
 * each field it recognises. Nested messages and list elements are framed by
 * StartSubItem/EndSubItem token pairs and handed to the Read or Write overload for their static
 * type. Repeated fields are read by consuming consecutive headers with the same field number. The
 * Write overloads check the exact runtime type first, then emit only non-null references and
 * non-zero scalars, so omitted fields come back as their defaults.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Parses a StartGameRes. Passing a non-null value merges the stream into that instance instead
    /// of building a new one. Fields may arrive in any order, and a field that appears again
    /// overwrites a scalar, merges into a nested object, or appends to a list or byte array.
    /// </summary>
    private static global::StartGameRes Read(global::StartGameRes value, ProtoReader source)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
        // ends the loop; each case must consume its whole field so the next header lines up.
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                // Creating the instance only when a field arrives lets a caller-supplied value be
                // reused. NoteObject registers the new instance with the reader before any nested
                // data is read.
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // The existing Player, possibly null, is passed down so a repeated field 1 merges
                // into the same object rather than replacing it.
                global::Player obj = value.Player;
                // StartSubItem bounds the reader to the nested message's length. The token must be
                // passed to EndSubItem after the nested Read, in that order, or the outer read
                // loses its position.
                var tok = ProtoReader.StartSubItem(source);
                global::Player tmp = Read(obj, source);
                ProtoReader.EndSubItem(tok, source);
                global::Player newItem = tmp;
                // The assignment guards against null, but the nested Read shown here always
                // returns an instance, so in practice Player is always set.
                if(newItem != null) value.Player = newItem;
                break;
             }
            case 2: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                global::PropertyData obj1 = value.Property;
                var tok1 = ProtoReader.StartSubItem(source);
                global::PropertyData tmp1 = Read(obj1, source);
                ProtoReader.EndSubItem(tok1, source);
                global::PropertyData newItem1 = tmp1;
                if(newItem1 != null) value.Property = newItem1;
                break;
             }
            case 3: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // lobj2 keeps the list reference held before parsing, so that afterwards the code
                // can tell whether a new list was created.
                System.Collections.Generic.List<global::TeamData> lobj1 = value.Teams;
                System.Collections.Generic.List<global::TeamData> lobj2 = lobj1;
                if(lobj1 == null) lobj1 = new System.Collections.Generic.List<global::TeamData>();
                // Saves the current field number (3) so the loop below keeps reading elements only
                // while the following headers are also field 3.
                int readCount1 = source.FieldNumber;
                do {
                    var tok2 = ProtoReader.StartSubItem(source);
                    // Each element starts from null, so every occurrence becomes a new TeamData
                    // appended to the list. Elements are never merged into earlier ones.
                    global::TeamData tmp2 = Read((global::TeamData)null, source);
                    ProtoReader.EndSubItem(tok2, source);
                    global::TeamData newItem2 = tmp2;
                    lobj1.Add(newItem2);
                } while (source.TryReadFieldHeader(readCount1));
                // If the object already had a list, elements were appended in place and no
                // assignment is needed. If Teams was null, lobj2 (null) differs from the new list,
                // so the new list is assigned.
                lobj2 = (lobj2==(object)lobj1) ? (System.Collections.Generic.List<global::TeamData>)null : lobj1;
                if(lobj2 != null) value.Teams = lobj2;
                break;
             }
            case 4: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Same repeated-field pattern as Teams, applied to field 4 and Units: new UnitData
                // elements are appended, and the list is assigned only if it was created here.
                System.Collections.Generic.List<global::UnitData> lobj3 = value.Units;
                System.Collections.Generic.List<global::UnitData> lobj4 = lobj3;
                if(lobj3 == null) lobj3 = new System.Collections.Generic.List<global::UnitData>();
                int readCount2 = source.FieldNumber;
                do {
                    var tok3 = ProtoReader.StartSubItem(source);
                    global::UnitData tmp3 = Read((global::UnitData)null, source);
                    ProtoReader.EndSubItem(tok3, source);
                    global::UnitData newItem3 = tmp3;
                    lobj3.Add(newItem3);
                } while (source.TryReadFieldHeader(readCount2));
                lobj4 = (lobj4==(object)lobj3) ? (System.Collections.Generic.List<global::UnitData>)null : lobj3;
                if(lobj4 != null) value.Units = lobj4;
                break;
             }
            case 5: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Field 5 fills Parties with the same append-and-assign-if-new logic. Each element
                // is read as a fresh PartyData.
                System.Collections.Generic.List<global::PartyData> lobj5 = value.Parties;
                System.Collections.Generic.List<global::PartyData> lobj6 = lobj5;
                if(lobj5 == null) lobj5 = new System.Collections.Generic.List<global::PartyData>();
                int readCount3 = source.FieldNumber;
                do {
                    var tok4 = ProtoReader.StartSubItem(source);
                    global::PartyData tmp4 = Read((global::PartyData)null, source);
                    ProtoReader.EndSubItem(tok4, source);
                    global::PartyData newItem4 = tmp4;
                    lobj5.Add(newItem4);
                } while (source.TryReadFieldHeader(readCount3));
                lobj6 = (lobj6==(object)lobj5) ? (System.Collections.Generic.List<global::PartyData>)null : lobj5;
                if(lobj6 != null) value.Parties = lobj6;
                break;
             }
            case 6: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Field 6 fills PartsList the same way. Consecutive field-6 entries are consumed
                // in one do/while pass.
                System.Collections.Generic.List<global::PartsData> lobj7 = value.PartsList;
                System.Collections.Generic.List<global::PartsData> lobj8 = lobj7;
                if(lobj7 == null) lobj7 = new System.Collections.Generic.List<global::PartsData>();
                int readCount4 = source.FieldNumber;
                do {
                    var tok5 = ProtoReader.StartSubItem(source);
                    global::PartsData tmp5 = Read((global::PartsData)null, source);
                    ProtoReader.EndSubItem(tok5, source);
                    global::PartsData newItem5 = tmp5;
                    lobj7.Add(newItem5);
                } while (source.TryReadFieldHeader(readCount4));
                lobj8 = (lobj8==(object)lobj7) ? (System.Collections.Generic.List<global::PartsData>)null : lobj7;
                if(lobj8 != null) value.PartsList = lobj8;
                break;
             }
            case 7:
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Fields 7 and 8 are single scalars, so a later occurrence simply overwrites an
                // earlier one.
                value.LastStoryId = source.ReadInt16();
                break;
            case 8:
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                value.LastEventId = source.ReadInt16();
                break;
            case 9: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Field 9 merges into the existing FriendFame object, in the same way field 1
                // merges into Player.
                global::FriendFameData obj2 = value.FriendFame;
                var tok6 = ProtoReader.StartSubItem(source);
                global::FriendFameData tmp6 = Read(obj2, source);
                ProtoReader.EndSubItem(tok6, source);
                global::FriendFameData newItem6 = tmp6;
                if(newItem6 != null) value.FriendFame = newItem6;
                break;
             }
            case 10: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Field 10 appends fresh EventBuffData elements to EventBuffs, which is assigned
                // only when the list was created here.
                System.Collections.Generic.List<global::EventBuffData> lobj9 = value.EventBuffs;
                System.Collections.Generic.List<global::EventBuffData> lobj10 = lobj9;
                if(lobj9 == null) lobj9 = new System.Collections.Generic.List<global::EventBuffData>();
                int readCount5 = source.FieldNumber;
                do {
                    var tok7 = ProtoReader.StartSubItem(source);
                    global::EventBuffData tmp7 = Read((global::EventBuffData)null, source);
                    ProtoReader.EndSubItem(tok7, source);
                    global::EventBuffData newItem7 = tmp7;
                    lobj9.Add(newItem7);
                } while (source.TryReadFieldHeader(readCount5));
                lobj10 = (lobj10==(object)lobj9) ? (System.Collections.Generic.List<global::EventBuffData>)null : lobj9;
                if(lobj10 != null) value.EventBuffs = lobj10;
                break;
             }
            case 11: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Field 11 appends fresh UnverifiedGoodsData elements to GoodsList using the same
                // pattern.
                System.Collections.Generic.List<global::UnverifiedGoodsData> lobj11 = value.GoodsList;
                System.Collections.Generic.List<global::UnverifiedGoodsData> lobj12 = lobj11;
                if(lobj11 == null) lobj11 = new System.Collections.Generic.List<global::UnverifiedGoodsData>();
                int readCount6 = source.FieldNumber;
                do {
                    var tok8 = ProtoReader.StartSubItem(source);
                    global::UnverifiedGoodsData tmp8 = Read((global::UnverifiedGoodsData)null, source);
                    ProtoReader.EndSubItem(tok8, source);
                    global::UnverifiedGoodsData newItem8 = tmp8;
                    lobj11.Add(newItem8);
                } while (source.TryReadFieldHeader(readCount6));
                lobj12 = (lobj12==(object)lobj11) ? (System.Collections.Generic.List<global::UnverifiedGoodsData>)null : lobj11;
                if(lobj12 != null) value.GoodsList = lobj12;
                break;
             }
            case 12: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // AppendBytes adds this field's bytes to the current UnitFlag array, so two
                // field-12 entries of 3 and 2 bytes give a 5-byte array rather than the last one
                // alone.
                byte[] newItem9 = ProtoReader.AppendBytes(value.UnitFlag, source);
                if(newItem9 != null) value.UnitFlag = newItem9;
                break;
             }
            case 13: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Fields 13 to 16 follow the same append behaviour for the other flag arrays. Each
                // field number maps to its own array.
                byte[] newItem10 = ProtoReader.AppendBytes(value.WeaponPartsFlag, source);
                if(newItem10 != null) value.WeaponPartsFlag = newItem10;
                break;
             }
            case 14: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                byte[] newItem11 = ProtoReader.AppendBytes(value.TopPartsFlag, source);
                if(newItem11 != null) value.TopPartsFlag = newItem11;
                break;
             }
            case 15: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                byte[] newItem12 = ProtoReader.AppendBytes(value.LegPartsFlag, source);
                if(newItem12 != null) value.LegPartsFlag = newItem12;
                break;
             }
            case 16: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                byte[] newItem13 = ProtoReader.AppendBytes(value.SetPartsFlag, source);
                if(newItem13 != null) value.SetPartsFlag = newItem13;
                break;
             }
            case 17: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Field 17 is read as a signed byte and stored in FreeContinueCount, overwriting
                // any earlier value.
                sbyte newItem14 = (sbyte)source.ReadSByte();
                value.FreeContinueCount = newItem14;
                break;
             }
            case 18: {
                if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
                // Field 18 is a plain 32-bit varint stored in TotalCharged.
                int newItem15 = (int)source.ReadInt32();
                value.TotalCharged = newItem15;
                break;
             }

			case 19: {
				if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
				// Field 19 is read as a 64-bit integer and stored in RaidChatUnitSn.
				long newItem16 = (long)source.ReadInt64();
				value.RaidChatUnitSn = newItem16;
				break;
			 }
			case 20: {
				if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
				// Field 20 appends fresh GatyaDetailData elements to gatyaDetailList with the same
				// repeated-field logic as the other lists.
				System.Collections.Generic.List<global::GatyaDetailData> lobj21 = value.gatyaDetailList;
				System.Collections.Generic.List<global::GatyaDetailData> lobj22 = lobj21;
				if(lobj21 == null) lobj21 = new System.Collections.Generic.List<global::GatyaDetailData>();
				int readCount16 = source.FieldNumber;
				do {
					var tok20 = ProtoReader.StartSubItem(source);
					global::GatyaDetailData tmp20 = Read((global::GatyaDetailData)null, source);
					ProtoReader.EndSubItem(tok20, source);
					global::GatyaDetailData newItem20 = tmp20;
					lobj21.Add(newItem20);
				} while (source.TryReadFieldHeader(readCount16));
				lobj22 = (lobj22==(object)lobj21) ? (System.Collections.Generic.List<global::GatyaDetailData>)null : lobj21;
				if(lobj22 != null) value.gatyaDetailList = lobj22;
				break;
			 }
			// Unknown field numbers are skipped rather than rejected, so a stream carrying fields
			// this code does not list still parses. The instance is still created here.
			default:
				if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
				source.SkipField();
				break;
        }
        // An empty message never enters the loop, so this line is what guarantees a non-null
        // StartGameRes is returned.
        if(value == null) { value = new global::StartGameRes(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Emits the ChangePlayerNameReq field 1 (Name) as a length-delimited string.
    /// </summary>
    private static void Write(global::ChangePlayerNameReq obj, ProtoWriter dest)
    {
        // Only the exact type is accepted; a derived instance goes to ThrowUnexpectedSubtype
        // instead of being written without its extra data.
        if(((object)obj).GetType() != typeof(global::ChangePlayerNameReq)) ThrowUnexpectedSubtype(typeof(global::ChangePlayerNameReq), ((object)obj).GetType());
        {
            string val = ((global::ChangePlayerNameReq)obj).Name;
            // A null Name is omitted entirely. An empty string is still written as a zero-length
            // field 1, and on reading it sets Name to "" rather than leaving it null.
            if(val != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
    }
    /// <summary>
    /// Parses a ChangePlayerNameReq, reading field 1 into Name and skipping everything else.
    /// </summary>
    private static global::ChangePlayerNameReq Read(global::ChangePlayerNameReq value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { value = new global::ChangePlayerNameReq(); ProtoReader.NoteObject(value, source); }
                string newItem = source.ReadString();
                // A repeated field 1 overwrites the earlier name; the last occurrence wins.
                if(newItem != null) value.Name = newItem;
                break;
             }
            default:
                if(value == null) { value = new global::ChangePlayerNameReq(); ProtoReader.NoteObject(value, source); }
                source.SkipField();
                break;
        }
        if(value == null) { value = new global::ChangePlayerNameReq(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// ChangePlayerNameRes has no fields to emit, so after the type check the message body is
    /// empty.
    /// </summary>
    private static void Write(global::ChangePlayerNameRes obj, ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::ChangePlayerNameRes)) ThrowUnexpectedSubtype(typeof(global::ChangePlayerNameRes), ((object)obj).GetType());
    }
    /// <summary>
    /// Every header falls to the default case and is skipped, so this returns an empty
    /// ChangePlayerNameRes whatever the stream holds.
    /// </summary>
    private static global::ChangePlayerNameRes Read(global::ChangePlayerNameRes value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            default:
                if(value == null) { value = new global::ChangePlayerNameRes(); ProtoReader.NoteObject(value, source); }
                source.SkipField();
                break;
        }
        if(value == null) { value = new global::ChangePlayerNameRes(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the Personality enum as an Int32 varint in field 1.
    /// </summary>
    private static void Write(global::PersonalityReq obj, ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::PersonalityReq)) ThrowUnexpectedSubtype(typeof(global::PersonalityReq), ((object)obj).GetType());
        {
            global::Personality val = ((global::PersonalityReq)obj).Personality;
            // A Personality of 0 is not written. The reader then leaves the property at its
            // default, so 0 still round-trips.
            if(val != (global::Personality)0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32((int) val, dest);
            }
        }
    }
    private static global::PersonalityReq Read(global::PersonalityReq value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { value = new global::PersonalityReq(); ProtoReader.NoteObject(value, source); }
                // The checked cast to byte throws OverflowException for values outside 0 to 255.
                // For example, 5 becomes Personality 5, while 300 or a negative value throws
                // instead of wrapping.
                global::Personality newItem = (global::Personality)checked((byte)source.ReadInt32());
                value.Personality = newItem;
                break;
             }
            default:
                if(value == null) { value = new global::PersonalityReq(); ProtoReader.NoteObject(value, source); }
                source.SkipField();
                break;
        }
        if(value == null) { value = new global::PersonalityReq(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes PersonalityRes: field 1 holds the nested UnitData, field 2 holds UnitSn.
    /// </summary>
    private static void Write(global::PersonalityRes obj, ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::PersonalityRes)) ThrowUnexpectedSubtype(typeof(global::PersonalityRes), ((object)obj).GetType());
        {
            global::UnitData val = ((global::PersonalityRes)obj).Unit;
            if(val != null)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem wrap the nested Write so the UnitData is framed as a
                // length-delimited sub-message under field 1.
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }
        {
            long val = ((global::PersonalityRes)obj).UnitSn;
            // A zero UnitSn is omitted, matching the default the reader leaves in place.
            if(val != (long)0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt64((long) val, dest);
            }
        }
    }
    /// <summary>
    /// Parses a PersonalityRes. Field 1 merges into any existing Unit, and field 2 overwrites
    /// UnitSn.
    /// </summary>
    private static global::PersonalityRes Read(global::PersonalityRes value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { value = new global::PersonalityRes(); ProtoReader.NoteObject(value, source); }
                // Passing the current Unit lets a split or repeated field 1 build up one UnitData
                // instead of replacing it.
                global::UnitData obj = value.Unit;
                var tok = ProtoReader.StartSubItem(source);
                global::UnitData tmp = Read(obj, source);
                ProtoReader.EndSubItem(tok, source);
                global::UnitData newItem = tmp;
                if(newItem != null) value.Unit = newItem;
                break;
             }
            case 2: {
                if(value == null) { value = new global::PersonalityRes(); ProtoReader.NoteObject(value, source); }
                long newItem1 = (long)source.ReadInt64();
                value.UnitSn = newItem1;
                break;
             }
            default:
                if(value == null) { value = new global::PersonalityRes(); ProtoReader.NoteObject(value, source); }
                source.SkipField();
                break;
        }
        if(value == null) { value = new global::PersonalityRes(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes the UpdateTeamPreparedReq scalar fields 1 to 3, skipping any that are zero.
    /// </summary>
    private static void Write(global::UpdateTeamPreparedReq obj, ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::UpdateTeamPreparedReq)) ThrowUnexpectedSubtype(typeof(global::UpdateTeamPreparedReq), ((object)obj).GetType());
        {
            long val = ((global::UpdateTeamPreparedReq)obj).PartySn;
            if(val != (long)0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt64((long) val, dest);
            }
        }
        {
            byte val = ((global::UpdateTeamPreparedReq)obj).TeamStateNo;
            if(val != (byte)0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                // TeamStateNo is written as a varint through WriteByte, and the reader takes it
                // back with ReadByte.
                global::ProtoBuf.ProtoWriter.WriteByte((byte) val, dest);
            }
        }
        {
            int val = ((global::UpdateTeamPreparedReq)obj).PreparedId;
            if(val != (int)0)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32((int) val, dest);
            }
        }
    }
    /// <summary>
    /// Parses an UpdateTeamPreparedReq. Each of fields 1 to 3 overwrites its property, and other
    /// fields are skipped.
    /// </summary>
    private static global::UpdateTeamPreparedReq Read(global::UpdateTeamPreparedReq value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { value = new global::UpdateTeamPreparedReq(); ProtoReader.NoteObject(value, source); }
                long newItem = (long)source.ReadInt64();
                value.PartySn = newItem;
                break;
             }
            case 2: {
                if(value == null) { value = new global::UpdateTeamPreparedReq(); ProtoReader.NoteObject(value, source); }
                // Field 2 is read back as a byte into TeamStateNo.
                byte newItem1 = (byte)source.ReadByte();
                value.TeamStateNo = newItem1;
                break;
             }
            case 3: {
                if(value == null) { value = new global::UpdateTeamPreparedReq(); ProtoReader.NoteObject(value, source); }
                int newItem2 = (int)source.ReadInt32();
                value.PreparedId = newItem2;
                break;
             }
            default:
                if(value == null) { value = new global::UpdateTeamPreparedReq(); ProtoReader.NoteObject(value, source); }
                source.SkipField();
                break;
        }
        if(value == null) { value = new global::UpdateTeamPreparedReq(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// UpdateTeamPreparedRes has no fields, so only the exact-type check runs.
    /// </summary>
    private static void Write(global::UpdateTeamPreparedRes obj, ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::UpdateTeamPreparedRes)) ThrowUnexpectedSubtype(typeof(global::UpdateTeamPreparedRes), ((object)obj).GetType());
    }
    /// <summary>
    /// Skips every field and returns an empty UpdateTeamPreparedRes; it is still non-null when the
    /// stream is empty.
    /// </summary>
    private static global::UpdateTeamPreparedRes Read(global::UpdateTeamPreparedRes value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            default:
                if(value == null) { value = new global::UpdateTeamPreparedRes(); ProtoReader.NoteObject(value, source); }
                source.SkipField();
                break;
        }
        if(value == null) { value = new global::UpdateTeamPreparedRes(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes UpdateTeamListReq: each team as its own field-1 entry, followed by PartySn (field 2)
    /// and PartyType (field 3).
    /// </summary>
    private static void Write(global::UpdateTeamListReq obj, ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::UpdateTeamListReq)) ThrowUnexpectedSubtype(typeof(global::UpdateTeamListReq), ((object)obj).GetType());
        {
            System.Collections.Generic.List<global::TeamData> list = (System.Collections.Generic.List<global::TeamData>)((global::UpdateTeamListReq)obj).Teams;
            if(list != null)
            {
                // The list's struct enumerator is disposed in the finally block, even if writing
                // an element throws.
                System.Collections.Generic.List<global::TeamData>.Enumerator en = list.GetEnumerator();
                try
                {
                    while(en.MoveNext())
                    {
                        // A header is written for every element, giving repeated non-packed
                        // entries. The reader's do/while loop consumes these one by one.
                        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                        global::TeamData item = (global::TeamData)en.Current;
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            long val = ((global::UpdateTeamListReq)obj).PartySn;
            if(val != (long)0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt64((long) val, dest);
            }
        }
        {
            byte val = ((global::UpdateTeamListReq)obj).PartyType;
            if(val != (byte)0)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteByte((byte) val, dest);
            }
        }
    }
    /// <summary>
    /// Parses an UpdateTeamListReq. Field-1 entries are appended to Teams, and fields 2 and 3
    /// overwrite their scalars.
    /// </summary>
    private static global::UpdateTeamListReq Read(global::UpdateTeamListReq value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { value = new global::UpdateTeamListReq(); ProtoReader.NoteObject(value, source); }
                // lobj2 remembers the original Teams reference, so a list the object already had
                // is appended to and is not reassigned.
                System.Collections.Generic.List<global::TeamData> lobj1 = value.Teams;
                System.Collections.Generic.List<global::TeamData> lobj2 = lobj1;
                if(lobj1 == null) lobj1 = new System.Collections.Generic.List<global::TeamData>();
                int readCount1 = source.FieldNumber;
                do {
                    var tok2 = ProtoReader.StartSubItem(source);
                    global::TeamData tmp2 = Read((global::TeamData)null, source);
                    ProtoReader.EndSubItem(tok2, source);
                    global::TeamData newItem2 = tmp2;
                    lobj1.Add(newItem2);
                } while (source.TryReadFieldHeader(readCount1));
                lobj2 = (lobj2==(object)lobj1) ? (System.Collections.Generic.List<global::TeamData>)null : lobj1;
                if(lobj2 != null) value.Teams = lobj2;
                break;
             }
            case 2: {
                if(value == null) { value = new global::UpdateTeamListReq(); ProtoReader.NoteObject(value, source); }
                long newItem = (long)source.ReadInt64();
                value.PartySn = newItem;
                break;
             }
            case 3: {
                if(value == null) { value = new global::UpdateTeamListReq(); ProtoReader.NoteObject(value, source); }
                // Field 3 is read back as a byte into PartyType, mirroring the WriteByte call in
                // Write.
                byte newItem1 = (byte)source.ReadByte();
                value.PartyType = newItem1;
                break;
             }
            default:
                if(value == null) { value = new global::UpdateTeamListReq(); ProtoReader.NoteObject(value, source); }
                source.SkipField();
                break;
        }
        if(value == null) { value = new global::UpdateTeamListReq(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes UpdateTeamListRes: each updated team as a field-1 sub-message, then Party as a
    /// field-2 sub-message if it is non-null.
    /// </summary>
    private static void Write(global::UpdateTeamListRes obj, ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::UpdateTeamListRes)) ThrowUnexpectedSubtype(typeof(global::UpdateTeamListRes), ((object)obj).GetType());
        {
            System.Collections.Generic.List<global::TeamData> list = (System.Collections.Generic.List<global::TeamData>)((global::UpdateTeamListRes)obj).UpdatedTeams;
            if(list != null)
            {
                System.Collections.Generic.List<global::TeamData>.Enumerator en = list.GetEnumerator();
                try
                {
                    while(en.MoveNext())
                    {
                        // Each TeamData gets its own header and sub-item frame; an empty list
                        // writes nothing for field 1.
                        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                        global::TeamData item = (global::TeamData)en.Current;
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            global::PartyData val = ((global::UpdateTeamListRes)obj).Party;
            if(val != null)
            {
                // Party is framed as a length-delimited sub-message under field 2, using the same
                // token pairing as the list elements.
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }
    }
    /// <summary>
    /// Parses an UpdateTeamListRes. Field-1 entries are appended to UpdatedTeams, and field 2
    /// merges into Party.
    /// </summary>
    private static global::UpdateTeamListRes Read(global::UpdateTeamListRes value, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
            case 1: {
                if(value == null) { value = new global::UpdateTeamListRes(); ProtoReader.NoteObject(value, source); }
                System.Collections.Generic.List<global::TeamData> lobj2 = value.UpdatedTeams;
                System.Collections.Generic.List<global::TeamData> lobj3 = lobj2;
                if(lobj2 == null) lobj2 = new System.Collections.Generic.List<global::TeamData>();
                // Keeps field number 1 so that only consecutive field-1 headers are read as
                // further UpdatedTeams elements.
                int readCount2 = source.FieldNumber;
                do {
                    var tok2 = ProtoReader.StartSubItem(source);
                    global::TeamData tmp2 = Read((global::TeamData)null, source);
                    ProtoReader.EndSubItem(tok2, source);
                    global::TeamData newItem2 = tmp2;
                    lobj2.Add(newItem2);
                } while (source.TryReadFieldHeader(readCount2));
                // UpdatedTeams is assigned only when it was null before this field and a new list
                // was created.
                lobj3 = (lobj3==(object)lobj2) ? (System.Collections.Generic.List<global::TeamData>)null : lobj2;
                if(lobj3 != null) value.UpdatedTeams = lobj3;
                break;
             }
            case 2: {
                if(value == null) { value = new global::UpdateTeamListRes(); ProtoReader.NoteObject(value, source); }
                // The existing Party is passed in, so a repeated field 2 merges into one
                // PartyData.
                global::PartyData obj1 = value.Party;
                var tok = ProtoReader.StartSubItem(source);
                global::PartyData tmp = Read(obj1, source);
                ProtoReader.EndSubItem(tok, source);
                global::PartyData newItem = tmp;
                if(newItem != null) value.Party = newItem;
                break;
             }
            default:
                if(value == null) { value = new global::UpdateTeamListRes(); ProtoReader.NoteObject(value, source); }
                source.SkipField();
                break;
        }
        if(value == null) { value = new global::UpdateTeamListRes(); ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes UpdateTeamSkillReq: TeamSn in field 1 (omitted when 0), then each non-null TeamSkills
    /// entry as a field-2 sub-message.
    /// </summary>
    private static void Write(global::UpdateTeamSkillReq obj, ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::UpdateTeamSkillReq)) ThrowUnexpectedSubtype(typeof(global::UpdateTeamSkillReq), ((object)obj).GetType());
        {
            long val = ((global::UpdateTeamSkillReq)obj).TeamSn;
            if(val != (long)0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt64((long) val, dest);
            }
        }
        {
            // A null TeamSkills array writes no field-2 entries at all.
            global::TeamSkill[] list = (global::TeamSkill[])((global::UpdateTeamSkillReq)obj).TeamSkills;
            if(list != null)
            {
                // An index loop walks the array; i is advanced inside the loop body as each
                // element is taken.
                int i = 0, len = list.Length;
                while(i < len)
                {
                    global::TeamSkill item = list[i++];
                    // Null entries are skipped, so [a, null, b] writes two field-2 entries and
                    // reads back as two elements.
                    if(item != null)
                    {
                        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                        // Each skill is framed as its own length-delimited sub-item, and
                        // EndSubItem is called with the same token.
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
            }
        }
    }
}
