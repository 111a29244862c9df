/*
 * Encodes and decodes several message types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader: party, patch file, patch list request and response,
 * payment, a payment amount enum, player, and the write side of a premium record. Each class Write
 * first rejects subclasses. It then emits members in field-number order as a header plus a value,
 * dropping numbers equal to zero, false values and null references. Each class Read loops over
 * field headers, creates the target when it first needs one, assigns values by field number and
 * skips unknown numbers. A Write and Read pair must keep the same field numbers and wire types to
 * round-trip.
 */
using System;
using ProtoBuf;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes fields 1 to 11 in ascending order. Because zero and null members are left out, a
    /// PartyData with only PartySn set to 5 encodes as two bytes: header 8 (field 1 shifted left
    /// three bits, wire type 0) followed by the varint 5.
    /// </summary>
    private static void Write(PartyData obj, global::ProtoBuf.ProtoWriter writer) {
        // Only the exact PartyData type is accepted; an instance of a derived type throws instead
        // of losing the members that only the subtype has. obj must not be null, since calling
        // GetType on a null reference throws NullReferenceException.
        if(obj.GetType() != typeof(PartyData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PartyData), obj.GetType());
        {
            long val = obj.PartySn;
            // A zero value writes nothing. On reading, an absent field leaves the member as it
            // was, so zero survives a round trip only when the target object starts with zero in
            // that member.
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            // PartyType is a byte but still goes out as a varint: values up to 127 take one byte
            // and values from 128 to 255 take two.
            byte val = obj.PartyType;
            if (val != default(byte))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteByte(val, writer);
            }
        }
        {
            long val = obj.FriendTeamSn;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            // PartyNo uses WriteInt32, so a negative number is not zigzag encoded; the Read side
            // uses ReadInt32 to match.
            int val = obj.PartyNo;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // The three team slots use field numbers 5, 6 and 7 for TeamSn1 to TeamSn3, and 8, 9
            // and 10 for TeamState1 to TeamState3. Each is written only when non-zero, so an empty
            // slot adds no bytes.
            long val = obj.TeamSn1;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            long val = obj.TeamSn2;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            long val = obj.TeamSn3;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            int val = obj.TeamState1;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.TeamState2;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.TeamState3;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // Strings are checked against null, not against emptiness: an empty PartyName is still
            // written as field 11 with length 0, while a null one is omitted.
            string val = obj.PartyName;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
    }
    /// <summary>
    /// Decodes fields into obj, or into a new PartyData when obj is null. When an existing object
    /// is passed, fields present in the stream overwrite its members and absent ones keep their old
    /// values, so this merges rather than replaces.
    /// </summary>
    private static PartyData Read(PartyData obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        // ReadFieldHeader returns a positive field number for each field and zero or less at the
        // end of the message, which stops the loop. Fields may arrive in any order, and a repeated
        // number overwrites the earlier value.
        while((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                // Unknown field numbers are skipped with SkipField, so data carrying extra fields
                // still decodes. The object is created here too, so a message made only of unknown
                // fields still yields an instance.
                default:
                    // The instance is created on the first field and passed to NoteObject so the
                    // reader is told which object is now being filled. Every case repeats this
                    // check because any field can come first.
                    if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
                case 1:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        long val = reader.ReadInt64();
                        obj.PartySn = val;
                    }
                    break;
                case 2:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        byte val = reader.ReadByte();
                        obj.PartyType = val;
                    }
                    break;
                case 3:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        long val = reader.ReadInt64();
                        obj.FriendTeamSn = val;
                    }
                    break;
                case 4:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.PartyNo = val;
                    }
                    break;
                case 5:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        long val = reader.ReadInt64();
                        obj.TeamSn1 = val;
                    }
                    break;
                case 6:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        long val = reader.ReadInt64();
                        obj.TeamSn2 = val;
                    }
                    break;
                case 7:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        long val = reader.ReadInt64();
                        obj.TeamSn3 = val;
                    }
                    break;
                case 8:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.TeamState1 = val;
                    }
                    break;
                case 9:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.TeamState2 = val;
                    }
                    break;
                case 10:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.TeamState3 = val;
                    }
                    break;
                case 11:
                    {
                        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string val = reader.ReadString();
                        // A null string from the reader leaves the existing PartyName untouched
                        // rather than clearing it.
                        if(val != null) obj.PartyName = val;
                    }
                    break;
            }
        // Only an empty message read with a null obj gets here without an instance, so that case
        // returns a fresh PartyData with its initial values rather than null.
        if(obj == null) { obj = new PartyData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Same pattern for PatchFileInfo with three fields: opt as varint field 1, url as
    /// length-delimited field 2 and Rev as varint field 3. For opt 2, url null and Rev 10, the
    /// output is header 8, value 2, header 24, value 10.
    /// </summary>
    private static void Write(PatchFileInfo obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(PatchFileInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PatchFileInfo), obj.GetType());
        {
            byte val = obj.opt;
            if (val != default(byte))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteByte(val, writer);
            }
        }
        {
            string val = obj.url;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            // Rev is signed, so a negative revision is written as a varint and reads back through
            // ReadInt32 unchanged.
            int val = obj.Rev;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
    }
    /// <summary>
    /// Fills PatchFileInfo from fields 1 to 3. A null url from the reader keeps the existing url,
    /// and any other field number is skipped.
    /// </summary>
    private static PatchFileInfo Read(PatchFileInfo obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if(obj == null) { obj = new PatchFileInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
                case 1:
                    {
                        if(obj == null) { obj = new PatchFileInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        byte val = reader.ReadByte();
                        obj.opt = val;
                    }
                    break;
                case 2:
                    {
                        if(obj == null) { obj = new PatchFileInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string val = reader.ReadString();
                        if(val != null) obj.url = val;
                    }
                    break;
                case 3:
                    {
                        if(obj == null) { obj = new PatchFileInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.Rev = val;
                    }
                    break;
            }
        if(obj == null) { obj = new PatchFileInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// The request carries only PatchVersion as field 1. A version of 0 produces an empty message,
    /// which the reader turns back into a PatchListReq with PatchVersion left at its initial value.
    /// </summary>
    private static void Write(PatchListReq obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(PatchListReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PatchListReq), obj.GetType());
        {
            int val = obj.PatchVersion;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
    }
    private static PatchListReq Read(PatchListReq obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        // With a single known field, every other number is skipped, and PatchVersion ends up
        // holding the last field 1 seen.
        while((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if(obj == null) { obj = new PatchListReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
                case 1:
                    {
                        if(obj == null) { obj = new PatchListReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.PatchVersion = val;
                    }
                    break;
            }
        if(obj == null) { obj = new PatchListReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Hash is an unsigned 32-bit value written with WriteUInt32, so large values stay positive on
    /// the wire: 4294967295 takes five varint bytes and reads back unchanged through ReadUInt32.
    /// </summary>
    private static void Write(PatchListRes obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(PatchListRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PatchListRes), obj.GetType());
        {
            long val = obj.Suid;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            uint val = obj.Hash;
            if (val != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, writer);
            }
        }
    }
    private static PatchListRes Read(PatchListRes obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if(obj == null) { obj = new PatchListRes(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
                case 1:
                    {
                        if(obj == null) { obj = new PatchListRes(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        long val = reader.ReadInt64();
                        obj.Suid = val;
                    }
                    break;
                case 2:
                    {
                        if(obj == null) { obj = new PatchListRes(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.Hash = val;
                    }
                    break;
            }
        if(obj == null) { obj = new PatchListRes(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// All three PaymentData members are strings sent as length-delimited fields 1 to 3; each is
    /// omitted only when null.
    /// </summary>
    private static void Write(PaymentData obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(PaymentData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PaymentData), obj.GetType());
        {
            string val = obj.OrderNum;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = obj.AcptNo;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = obj.ActEncrypt;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
    }
    private static PaymentData Read(PaymentData obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if(obj == null) { obj = new PaymentData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
                case 1:
                    {
                        if(obj == null) { obj = new PaymentData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string val = reader.ReadString();
                        // Each string case keeps the previous value when the reader yields null,
                        // in line with the other string fields.
                        if(val != null) obj.OrderNum = val;
                    }
                    break;
                case 2:
                    {
                        if(obj == null) { obj = new PaymentData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string val = reader.ReadString();
                        if(val != null) obj.AcptNo = val;
                    }
                    break;
                case 3:
                    {
                        if(obj == null) { obj = new PaymentData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string val = reader.ReadString();
                        if(val != null) obj.ActEncrypt = val;
                    }
                    break;
            }
        if(obj == null) { obj = new PaymentData(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a PaymentType as field 1 with its integer value. There is no default-value check, so
    /// the field is written for every accepted value. Only the eight listed members are accepted;
    /// any other value, such as an int cast to PaymentType that matches none of them, goes to
    /// ThrowEnumException.
    /// </summary>
    private static void Write(PaymentType val, global::ProtoBuf.ProtoWriter writer) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch (val)
        {
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, val); break;
            case PaymentType.AM_1000: global::ProtoBuf.ProtoWriter.WriteInt32((int)PaymentType.AM_1000, writer); break;
            case PaymentType.AM_3300: global::ProtoBuf.ProtoWriter.WriteInt32((int)PaymentType.AM_3300, writer); break;
            case PaymentType.AM_5000: global::ProtoBuf.ProtoWriter.WriteInt32((int)PaymentType.AM_5000, writer); break;
            case PaymentType.AM_6600: global::ProtoBuf.ProtoWriter.WriteInt32((int)PaymentType.AM_6600, writer); break;
            case PaymentType.AM_10000: global::ProtoBuf.ProtoWriter.WriteInt32((int)PaymentType.AM_10000, writer); break;
            case PaymentType.AM_33000: global::ProtoBuf.ProtoWriter.WriteInt32((int)PaymentType.AM_33000, writer); break;
            case PaymentType.AM_50000: global::ProtoBuf.ProtoWriter.WriteInt32((int)PaymentType.AM_50000, writer); break;
            case PaymentType.AM_100000: global::ProtoBuf.ProtoWriter.WriteInt32((int)PaymentType.AM_100000, writer); break;
        }
    }
    /// <summary>
    /// Reads one varint and maps it back onto the same eight members; the incoming val is replaced
    /// when a match is found. No field header is read here, so the reader must already be
    /// positioned on the value. An unlisted number raises ThrowEnumException instead of producing
    /// an undefined enum value.
    /// </summary>
    private static PaymentType Read(PaymentType val, global::ProtoBuf.ProtoReader reader) {
        int raw = reader.ReadInt32();
        switch (raw)
        {
            case (int)PaymentType.AM_1000: val = PaymentType.AM_1000; break;
            case (int)PaymentType.AM_3300: val = PaymentType.AM_3300; break;
            case (int)PaymentType.AM_5000: val = PaymentType.AM_5000; break;
            case (int)PaymentType.AM_6600: val = PaymentType.AM_6600; break;
            case (int)PaymentType.AM_10000: val = PaymentType.AM_10000; break;
            case (int)PaymentType.AM_33000: val = PaymentType.AM_33000; break;
            case (int)PaymentType.AM_50000: val = PaymentType.AM_50000; break;
            case (int)PaymentType.AM_100000: val = PaymentType.AM_100000; break;
            default:
                reader.ThrowEnumException(typeof(PaymentType), raw); break;
        }
        return val;
    }
    /// <summary>
    /// Writes Player fields 1 to 17, then 19 and 20. Number 18 is not written, and on reading it
    /// falls into the skip branch like any other unknown number.
    /// </summary>
    private static void Write(Player obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(Player)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Player), obj.GetType());
        {
            // The Player layout mixes long, int, short, bool and byte array members, each with its
            // own WriteX call that the matching Read case has to mirror with the same ReadX width.
            long val = obj.Suid;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            string val = obj.Name;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            int val = obj.BaseId;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.Level;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.Exp;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // The slot and cost members are shorts carried by fields 6 to 12 and 16 to 17. They
            // are written with WriteInt16 and read with ReadInt16, and each is omitted when zero.
            short val = obj.PartySlot;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            short val = obj.UnitSlot;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            short val = obj.UnitCost;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            short val = obj.PartsSlot;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            short val = obj.ItemSlot;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            short val = obj.TrainingSlot;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            short val = obj.FriendSlot;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            // AdjutantUnitSn is a long at field 13. It shares the varint wire type with the shorts
            // and ints around it, so only ReadInt64 on the Read side fixes its width.
            long val = obj.AdjutantUnitSn;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            // Personality is written only when true, as field 14 with value 1. False is omitted,
            // so on reading it keeps the target's prior value.
            bool val = obj.Personality;
            if (val != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
            }
        }
        {
            int val = obj.TitleId;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            short val = obj.PartsKeepSlot;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            short val = obj.UnitKeepSlot;
            if (val != default(short))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            // The tutorial byte arrays go out as length-delimited fields 19 and 20. A null array
            // omits the field, while an empty array is still written as a header and length 0.
            byte[] val = obj.BattleTutorial;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteBytes(val, writer);
            }
        }
        {
            byte[] val = obj.UITutorial;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteBytes(val, writer);
            }
        }
    }
    /// <summary>
    /// Decodes a Player, creating it on the first field when obj is null. Fields 1 to 17 overwrite
    /// members, while 19 and 20 append to them.
    /// </summary>
    private static Player Read(Player obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
                case 1:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        long val = reader.ReadInt64();
                        obj.Suid = val;
                    }
                    break;
                case 2:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string val = reader.ReadString();
                        if(val != null) obj.Name = val;
                    }
                    break;
                case 3:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.BaseId = val;
                    }
                    break;
                case 4:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.Level = val;
                    }
                    break;
                case 5:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.Exp = val;
                    }
                    break;
                case 6:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.PartySlot = val;
                    }
                    break;
                case 7:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.UnitSlot = val;
                    }
                    break;
                case 8:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.UnitCost = val;
                    }
                    break;
                case 9:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.PartsSlot = val;
                    }
                    break;
                case 10:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.ItemSlot = val;
                    }
                    break;
                case 11:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.TrainingSlot = val;
                    }
                    break;
                case 12:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.FriendSlot = val;
                    }
                    break;
                case 13:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        long val = reader.ReadInt64();
                        obj.AdjutantUnitSn = val;
                    }
                    break;
                case 14:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // ReadBoolean takes the varint written for field 14; a Player read from
                        // data without field 14 keeps Personality as it was.
                        bool val = reader.ReadBoolean();
                        obj.Personality = val;
                    }
                    break;
                case 15:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.TitleId = val;
                    }
                    break;
                case 16:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.PartsKeepSlot = val;
                    }
                    break;
                case 17:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        short val = reader.ReadInt16();
                        obj.UnitKeepSlot = val;
                    }
                    break;
                case 19:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // AppendBytes adds the incoming bytes to the end of the current
                        // BattleTutorial instead of replacing it: reading 2 bytes into an object
                        // whose array already holds 3 gives 5 bytes. This happens both when obj
                        // was passed in with data and when field 19 appears twice in one stream.
                        byte[] val = global::ProtoBuf.ProtoReader.AppendBytes(obj.BattleTutorial, reader);
                        if(val != null) obj.BattleTutorial = val;
                    }
                    break;
                case 20:
                    {
                        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // UITutorial follows the same append rule as field 19.
                        byte[] val = global::ProtoBuf.ProtoReader.AppendBytes(obj.UITutorial, reader);
                        if(val != null) obj.UITutorial = val;
                    }
                    break;
            }
        // An empty Player message still yields a new Player rather than null.
        if(obj == null) { obj = new Player(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// PremiumData writes PremiumId as field 1, the nested ObjectData as field 2 and the two dates
    /// as fields 3 and 4.
    /// </summary>
    private static void Write(PremiumData obj, global::ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(PremiumData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PremiumData), obj.GetType());
        {
            int val = obj.PremiumId;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            ObjectData val = obj.Object;
            // A null Object omits field 2 entirely.
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested message so that its length prefix
                // covers exactly what the ObjectData Write emits. The token must be passed back to
                // EndSubItem after that write finishes.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // Unlike the other members, both dates are written with no default check, so even
            // DateTime.MinValue produces fields 3 and 4. BclHelpers.WriteDateTime encodes the date
            // as its own small nested message, which is why the header uses WireType.String.
            global::System.DateTime val = obj.StartDate;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(val, writer);
        }
        {
            global::System.DateTime val = obj.EndDate;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(val, writer);
        }
    }
}
