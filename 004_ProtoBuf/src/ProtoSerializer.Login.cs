/*
 * Encodes and decodes twelve message types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read overload per type. Each
 * Write first rejects any instance whose runtime type is not exactly the declared type. It then
 * emits fields in ascending field number and leaves out any field equal to its default (zero,
 * false, null or the enum's zero member); the single exception is a DateTime, which is always
 * written. Each Read loops over field headers until the reader reports none left and dispatches on
 * the field number. It merges into the instance it is given, or creates one and registers it with
 * the reader when it first needs it, so an empty message still yields a non-null object. The field
 * numbers and wire types in each Write/Read pair must stay in step with each other and with any
 * peer that reads or writes the same bytes.
 */
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Version is written as a repeated, unpacked field 1: each element gets its own header and
    /// varint. [1, 2] therefore becomes two field-1 entries, while a null or empty array writes
    /// nothing. AppVersion goes to field 2 only when it is non-null, so an empty string is still
    /// written and read back as empty rather than null.
    /// </summary>
    private static void Write(HandShakeReq obj, ProtoBuf.ProtoWriter writer)
    {
        // The comparison is on the exact runtime type, not on assignability. A derived instance
        // reaches ThrowUnexpectedSubtype instead of being written with only the base fields below.
        // Every Write overload in this class begins with the same check.
        if ((object)obj.GetType() != (object)typeof(HandShakeReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(HandShakeReq), obj.GetType());
        }
        {
            ushort[] Version = obj.Version;
            if (Version == null)
            {
            }
            else
            {
                // Each element goes out as its own header plus varint, so a ushort of 300 takes
                // two payload bytes and 5 takes one. The Read side accepts this form as well as a
                // packed block.
                for (int i5 = 0; i5 < Version.Length; i5++)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt16(Version[i5], writer);
                }
            }
        }
        {
            string AppVersion = obj.AppVersion;
            if (AppVersion == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(AppVersion, writer);
            }
        }
    }

    /// <summary>
    /// Reads a HandShakeReq into the given instance, or into a new one when obj is null. Fields
    /// missing from the stream keep whatever value the instance already had. This is a merge, not a
    /// reset.
    /// </summary>
    private static HandShakeReq Read(HandShakeReq obj, ProtoBuf.ProtoReader reader)
    {
        // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, which ends
        // the loop. Every case ends with continue, which goes back to read the next header.
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        // The instance is created only when a field actually arrives, and it is
                        // handed to NoteObject before any property is set. This guard is repeated
                        // in every case because any field number, including an unknown one, may be
                        // the first one seen.
                        if ((object)obj == null) { HandShakeReq r; ProtoBuf.ProtoReader.NoteObject((object)(r = new HandShakeReq()), reader); obj = r; }
                        ushort[] Version = obj.Version;
                        ushort[] val5;
                        {
                            ushort[] tmp = Version;
                            // This count is recomputed from the same array further down, after the
                            // elements from the stream have been gathered.
                            int count2 = tmp == null ? 0 : tmp.Length;
                            System.Collections.Generic.List<ushort> list = new System.Collections.Generic.List<ushort>();
                            int fieldNumber;
                            // Field 1 is accepted in both encodings. A length-delimited (String
                            // wire type) block holds packed varints. Any other wire type means one
                            // unpacked element, which may be followed immediately by more entries
                            // with the same field number.
                            if (reader.WireType == ProtoBuf.WireType.String)
                            {
                                // StartSubItem and EndSubItem must be called as a pair with the
                                // same token. The token bounds the packed block, so HasSubValue
                                // returns false at its end rather than at the end of the outer
                                // message.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadUInt16());
                                }
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            }
                            else
                            {
                                fieldNumber = reader.FieldNumber;
                                // The header for this element has already been consumed, so the
                                // first value is read unconditionally. TryReadFieldHeader consumes
                                // the next header only when it carries the same field number,
                                // which leaves any other header for the outer loop.
                                do
                                {
                                    list.Add(reader.ReadUInt16());
                                } while (reader.TryReadFieldHeader(fieldNumber));
                            }
                            ushort[] arr = tmp;
                            count2 = arr == null ? 0 : arr.Length;
                            // New elements are appended after the existing ones instead of
                            // replacing them. With Version already [1, 2] and the stream carrying
                            // 3 and 4, count2 is 2 and val5 becomes [1, 2, 3, 4]. A packed block
                            // holding no values turns a null Version into an empty array.
                            val5 = new ushort[count2 + list.Count];
                            if (count2 != 0)
                            {
                                System.Array.Copy(Version, 0, val5, 0, count2);
                            }
                            list.CopyTo(val5, count2);
                        }
                        if (val5 != null)
                        {
                            obj.Version = val5;
                        }
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null) { HandShakeReq r; ProtoBuf.ProtoReader.NoteObject((object)(r = new HandShakeReq()), reader); obj = r; }
                        // If field 2 appears more than once, each occurrence overwrites the
                        // previous one, so the last value in the stream wins.
                        string val7 = reader.ReadString();
                        if (val7 != null)
                        {
                            obj.AppVersion = val7;
                        }
                        continue;
                    }
                default:
                    {
                        if ((object)obj == null) { HandShakeReq r; ProtoBuf.ProtoReader.NoteObject((object)(r = new HandShakeReq()), reader); obj = r; }
                        // SkipField consumes the unknown field's payload according to its wire
                        // type, so that the next ReadFieldHeader starts on a real header boundary.
                        reader.SkipField();
                        continue;
                    }
            }
        // This is reached with obj still null only when no field at all was read and no instance
        // was passed in. It guarantees that the method never returns null.
        if ((object)obj == null) { HandShakeReq r; ProtoBuf.ProtoReader.NoteObject((object)(r = new HandShakeReq()), reader); obj = r; }
        return obj;
    }

    /// <summary>
    /// VersionOK is written to field 1 only when it is true, and Key1 to Key4 go to fields 2 to 5
    /// as varints only when they are non-zero. A response with VersionOK false and all four keys at
    /// zero therefore encodes to zero bytes.
    /// </summary>
    private static void Write(HandShakeRes obj, ProtoBuf.ProtoWriter writer)
    {
        // Exact-type check, as in every Write here: a subclass instance throws rather than being
        // written.
        if ((object)obj.GetType() != (object)typeof(HandShakeRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(HandShakeRes), obj.GetType());
        }
        {
            bool VersionOK = obj.VersionOK;
            if (VersionOK)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(VersionOK, writer);
            }
            else
            {
            }
        }
        {
            uint val13 = obj.Key1;
            if (val13 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(val13, writer);
            }
            else
            {
            }
        }
        {
            uint val15 = obj.Key2;
            if (val15 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(val15, writer);
            }
            else
            {
            }
        }
        {
            uint val19 = obj.Key3;
            if (val19 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(val19, writer);
            }
            else
            {
            }
        }
        {
            uint val21 = obj.Key4;
            if (val21 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(val21, writer);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Scalars are assigned directly, so a repeated field number leaves the last value read. Write
    /// omits false and zero, so when an existing instance is reused, a key that the sender held at
    /// zero is simply absent from the stream and the instance keeps its previous value.
    /// </summary>
    private static HandShakeRes Read(HandShakeRes obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        // The instance is created lazily on the first field and registered with
                        // the reader before it is assigned.
                        if ((object)obj == null) { HandShakeRes r1; ProtoBuf.ProtoReader.NoteObject((object)(r1 = new HandShakeRes()), reader); obj = r1; }
                        bool val23 = reader.ReadBoolean();
                        // ReadBoolean reads the varint that WriteBoolean produced. Because Write
                        // emits field 1 only for true, this assignment normally sets true.
                        obj.VersionOK = val23;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null) { HandShakeRes r2; ProtoBuf.ProtoReader.NoteObject((object)(r2 = new HandShakeRes()), reader); obj = r2; }
                        uint val26 = reader.ReadUInt32();
                        obj.Key1 = val26;
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null) { HandShakeRes r3; ProtoBuf.ProtoReader.NoteObject((object)(r3 = new HandShakeRes()), reader); obj = r3; }
                        uint val29 = reader.ReadUInt32();
                        obj.Key2 = val29;
                        continue;
                    }
                case 4:
                    {
                        if ((object)obj == null) { HandShakeRes r4; ProtoBuf.ProtoReader.NoteObject((object)(r4 = new HandShakeRes()), reader); obj = r4; }
                        uint val32 = reader.ReadUInt32();
                        obj.Key3 = val32;
                        continue;
                    }
                case 5:
                    {
                        if ((object)obj == null) { HandShakeRes r5; ProtoBuf.ProtoReader.NoteObject((object)(r5 = new HandShakeRes()), reader); obj = r5; }
                        uint val34 = reader.ReadUInt32();
                        obj.Key4 = val34;
                        continue;
                    }
                default:
                    {
                        // Unknown field numbers are skipped so the message can still be read. The
                        // instance is created here too, so a stream made only of unknown fields
                        // returns an empty object.
                        if ((object)obj == null) { HandShakeRes r6; ProtoBuf.ProtoReader.NoteObject((object)(r6 = new HandShakeRes()), reader); obj = r6; }
                        reader.SkipField();
                        continue;
                    }
            }
        // This is the fallback for an empty stream with no supplied instance.
        if ((object)obj == null) { HandShakeRes r7; ProtoBuf.ProtoReader.NoteObject((object)(r7 = new HandShakeRes()), reader); obj = r7; }
        return obj;
    }

    /// <summary>
    /// The enum is written to field 1 as its underlying Int32 varint. Its zero member is never
    /// written, so on reading it cannot be told apart from an absent field. A negative enum value
    /// written through WriteInt32 takes ten bytes on the wire under the protobuf varint rules.
    /// </summary>
    private static void Write(RegisterReq obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(RegisterReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RegisterReq), obj.GetType());
        }
        {
            DeviceOS DeviceOS = obj.DeviceOS;
            // default(DeviceOS) is the value 0, whether or not the enum names a member with that
            // value.
            if (DeviceOS != default(DeviceOS))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)DeviceOS, writer);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// There is only one known field; any other field number is skipped by the default case.
    /// </summary>
    private static RegisterReq Read(RegisterReq obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)obj == null) { RegisterReq r8; ProtoBuf.ProtoReader.NoteObject((object)(r8 = new RegisterReq()), reader); obj = r8; }
                        // The int read from the stream is cast without any range check. A number
                        // that no member names is stored as is and will be written back unchanged.
                        DeviceOS val40 = (DeviceOS)reader.ReadInt32();
                        obj.DeviceOS = val40;
                        continue;
                    }
                default:
                    {
                        if ((object)obj == null) { RegisterReq r9; ProtoBuf.ProtoReader.NoteObject((object)(r9 = new RegisterReq()), reader); obj = r9; }
                        reader.SkipField();
                        continue;
                    }
            }
        if ((object)obj == null) { RegisterReq r10; ProtoBuf.ProtoReader.NoteObject((object)(r10 = new RegisterReq()), reader); obj = r10; }
        return obj;
    }

    /// <summary>
    /// The strings go to fields 1 and 2 when non-null. UserType and the three cash amounts go to
    /// fields 3, 5, 6 and 7, and the long UserIdentity goes to field 4, each only when non-zero.
    /// None of the integers use zigzag encoding, so a negative amount costs ten bytes.
    /// </summary>
    private static void Write(RegisterRes obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(RegisterRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RegisterRes), obj.GetType());
        }
        {
            string UserId = obj.UserId;
            if (UserId == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(UserId, writer);
            }
        }
        {
            string UserToken = obj.UserToken;
            if (UserToken == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(UserToken, writer);
            }
        }
        {
            int UserType = obj.UserType;
            // A UserType of 0 is omitted, so on the receiving side it is indistinguishable from a
            // sender that never set it.
            if (UserType != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(UserType, writer);
            }
            else
            {
            }
        }
        {
            long UserIdentity = obj.UserIdentity;
            if (UserIdentity != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(UserIdentity, writer);
            }
            else
            {
            }
        }
        {
            int TotalCash = obj.TotalCash;
            if (TotalCash != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(TotalCash, writer);
            }
            else
            {
            }
        }
        {
            int RealCash = obj.RealCash;
            if (RealCash != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(RealCash, writer);
            }
            else
            {
            }
        }
        {
            int BonusCash = obj.BonusCash;
            if (BonusCash != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(BonusCash, writer);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// String fields are assigned only when ReadString returns non-null. Numeric fields are
    /// assigned unconditionally whenever their field number appears, so a supplied instance keeps
    /// its prior values for every field the stream omits.
    /// </summary>
    private static RegisterRes Read(RegisterRes obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        // The instance is created on the first field and registered with the
                        // reader before assignment.
                        if ((object)obj == null) { RegisterRes r11; ProtoBuf.ProtoReader.NoteObject((object)(r11 = new RegisterRes()), reader); obj = r11; }
                        string val42 = reader.ReadString();
                        if (val42 != null)
                        {
                            obj.UserId = val42;
                        }
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null) { RegisterRes r12; ProtoBuf.ProtoReader.NoteObject((object)(r12 = new RegisterRes()), reader); obj = r12; }
                        string val44 = reader.ReadString();
                        if (val44 != null)
                        {
                            obj.UserToken = val44;
                        }
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null) { RegisterRes r13; ProtoBuf.ProtoReader.NoteObject((object)(r13 = new RegisterRes()), reader); obj = r13; }
                        int val46 = reader.ReadInt32();
                        obj.UserType = val46;
                        continue;
                    }
                case 4:
                    {
                        if ((object)obj == null) { RegisterRes r14; ProtoBuf.ProtoReader.NoteObject((object)(r14 = new RegisterRes()), reader); obj = r14; }
                        // Field 4 is read as a plain Int64 varint, matching the WriteInt64 call in
                        // Write.
                        long val49 = reader.ReadInt64();
                        obj.UserIdentity = val49;
                        continue;
                    }
                case 5:
                    {
                        if ((object)obj == null) { RegisterRes r15; ProtoBuf.ProtoReader.NoteObject((object)(r15 = new RegisterRes()), reader); obj = r15; }
                        int val52 = reader.ReadInt32();
                        // Fields 5 to 7 each fill one cash amount independently. Nothing here
                        // checks that the amounts relate to one another.
                        obj.TotalCash = val52;
                        continue;
                    }
                case 6:
                    {
                        if ((object)obj == null) { RegisterRes r16; ProtoBuf.ProtoReader.NoteObject((object)(r16 = new RegisterRes()), reader); obj = r16; }
                        int val55 = reader.ReadInt32();
                        obj.RealCash = val55;
                        continue;
                    }
                case 7:
                    {
                        if ((object)obj == null) { RegisterRes r17; ProtoBuf.ProtoReader.NoteObject((object)(r17 = new RegisterRes()), reader); obj = r17; }
                        int val58 = reader.ReadInt32();
                        obj.BonusCash = val58;
                        continue;
                    }
                default:
                    {
                        // An unknown field is skipped, and an instance is still created so the
                        // result is non-null.
                        if ((object)obj == null) { RegisterRes r18; ProtoBuf.ProtoReader.NoteObject((object)(r18 = new RegisterRes()), reader); obj = r18; }
                        reader.SkipField();
                        continue;
                    }
            }
        if ((object)obj == null) { RegisterRes r19; ProtoBuf.ProtoReader.NoteObject((object)(r19 = new RegisterRes()), reader); obj = r19; }
        return obj;
    }

    /// <summary>
    /// Nine fields are written in order. UserType goes to field 1, the UserId and UserToken strings
    /// to fields 2 and 3, and the Os and Market enums to fields 4 and 5 as Int32. AppVersion and
    /// PatchVersion go to fields 6 and 7, the long ChangeSuid to field 8 and DeviceInfo to field 9.
    /// Each is skipped when null or zero.
    /// </summary>
    private static void Write(AuthReq obj, ProtoBuf.ProtoWriter writer)
    {
        // Exact-type check, as in every Write here: a subclass instance throws rather than being
        // written.
        if ((object)obj.GetType() != (object)typeof(AuthReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AuthReq), obj.GetType());
        }
        {
            int UserType = obj.UserType;
            if (UserType != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(UserType, writer);
            }
            else
            {
            }
        }
        {
            string UserId = obj.UserId;
            if (UserId == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(UserId, writer);
            }
        }
        {
            string UserToken = obj.UserToken;
            if (UserToken == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(UserToken, writer);
            }
        }
        {
            DeviceOS Os = obj.Os;
            // The zero member of DeviceOS is omitted, as with RegisterReq field 1.
            if (Os != default(DeviceOS))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)Os, writer);
            }
            else
            {
            }
        }
        {
            Market Market = obj.Market;
            // Market follows the same rule: it is cast to int on the wire and omitted when it
            // equals default(Market), which is 0.
            if (Market != default(Market))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)Market, writer);
            }
            else
            {
            }
        }
        {
            string AppVersion = obj.AppVersion;
            if (AppVersion == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(AppVersion, writer);
            }
        }
        {
            string PatchVersion = obj.PatchVersion;
            if (PatchVersion == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(PatchVersion, writer);
            }
        }
        {
            long ChangeSuid = obj.ChangeSuid;
            // A ChangeSuid of 0 is not written, so a reader gets 0 either from the type's default
            // or from a value it already held.
            if (ChangeSuid != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(ChangeSuid, writer);
            }
            else
            {
            }
        }
        {
            string DeviceInfo = obj.DeviceInfo;
            if (DeviceInfo == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(DeviceInfo, writer);
            }
        }
    }

    /// <summary>
    /// Reads an AuthReq, merging into obj when obj is given. A null string from the reader never clears
    /// a value that is already set.
    /// </summary>
    private static AuthReq Read(AuthReq obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        // Each case creates the instance on demand, so fields may arrive in any
                        // order, and only the first one seen triggers creation.
                        if ((object)obj == null) { AuthReq r20; ProtoBuf.ProtoReader.NoteObject((object)(r20 = new AuthReq()), reader); obj = r20; }
                        int val60 = reader.ReadInt32();
                        obj.UserType = val60;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null) { AuthReq r21; ProtoBuf.ProtoReader.NoteObject((object)(r21 = new AuthReq()), reader); obj = r21; }
                        string val62 = reader.ReadString();
                        if (val62 != null)
                        {
                            obj.UserId = val62;
                        }
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null) { AuthReq r22; ProtoBuf.ProtoReader.NoteObject((object)(r22 = new AuthReq()), reader); obj = r22; }
                        string val64 = reader.ReadString();
                        if (val64 != null)
                        {
                            obj.UserToken = val64;
                        }
                        continue;
                    }
                case 4:
                    {
                        if ((object)obj == null) { AuthReq r23; ProtoBuf.ProtoReader.NoteObject((object)(r23 = new AuthReq()), reader); obj = r23; }
                        // Both enum fields are cast straight from Int32 with no check that the
                        // value is a defined member.
                        DeviceOS val66 = (DeviceOS)reader.ReadInt32();
                        obj.Os = val66;
                        continue;
                    }
                case 5:
                    {
                        if ((object)obj == null) { AuthReq r24; ProtoBuf.ProtoReader.NoteObject((object)(r24 = new AuthReq()), reader); obj = r24; }
                        Market val69 = (Market)reader.ReadInt32();
                        obj.Market = val69;
                        continue;
                    }
                case 6:
                    {
                        if ((object)obj == null) { AuthReq r25; ProtoBuf.ProtoReader.NoteObject((object)(r25 = new AuthReq()), reader); obj = r25; }
                        string val71 = reader.ReadString();
                        if (val71 != null)
                        {
                            obj.AppVersion = val71;
                        }
                        continue;
                    }
                case 7:
                    {
                        if ((object)obj == null) { AuthReq r26; ProtoBuf.ProtoReader.NoteObject((object)(r26 = new AuthReq()), reader); obj = r26; }
                        string val73 = reader.ReadString();
                        if (val73 != null)
                        {
                            obj.PatchVersion = val73;
                        }
                        continue;
                    }
                case 8:
                    {
                        if ((object)obj == null) { AuthReq r27; ProtoBuf.ProtoReader.NoteObject((object)(r27 = new AuthReq()), reader); obj = r27; }
                        // Field 8 is read as Int64 to match WriteInt64 on the sending side.
                        long val76 = reader.ReadInt64();
                        obj.ChangeSuid = val76;
                        continue;
                    }
                case 9:
                    {
                        if ((object)obj == null) { AuthReq r28; ProtoBuf.ProtoReader.NoteObject((object)(r28 = new AuthReq()), reader); obj = r28; }
                        string val78 = reader.ReadString();
                        if (val78 != null)
                        {
                            obj.DeviceInfo = val78;
                        }
                        continue;
                    }
                default:
                    {
                        // Unknown fields in an AuthReq are skipped.
                        if ((object)obj == null) { AuthReq r29; ProtoBuf.ProtoReader.NoteObject((object)(r29 = new AuthReq()), reader); obj = r29; }
                        reader.SkipField();
                        continue;
                    }
            }
        // This returns a new empty AuthReq when the stream had no fields and obj was null.
        if ((object)obj == null) { AuthReq r30; ProtoBuf.ProtoReader.NoteObject((object)(r30 = new AuthReq()), reader); obj = r30; }
        return obj;
    }

    /// <summary>
    /// Suid (field 1, Int64), Hash (field 2, UInt32), NewUserToken (field 3), GetPersonality (field
    /// 5) and Birth (field 6, a byte varint) are written only when they are non-default. ServerDate
    /// in field 4 is always written, so an AuthRes never encodes to zero bytes.
    /// </summary>
    private static void Write(AuthRes obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(AuthRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AuthRes), obj.GetType());
        }
        {
            long Suid = obj.Suid;
            if (Suid != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(Suid, writer);
            }
            else
            {
            }
        }
        {
            uint val63 = obj.Hash;
            if (val63 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteUInt32(val63, writer);
            }
            else
            {
            }
        }
        {
            string val65 = obj.NewUserToken;
            if (val65 == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val65, writer);
            }
        }
        {
            // There is no default check here, so even default(DateTime) is written. WriteDateTime
            // is paired with a String (length-delimited) field header, and ReadDateTime on the
            // Read side consumes it.
            System.DateTime ServerDate = obj.ServerDate;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(ServerDate, writer);
        }
        {
            bool GetPersonality = obj.GetPersonality;
            if (GetPersonality)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(GetPersonality, writer);
            }
            else
            {
            }
        }
        {
            byte Birth = obj.Birth;
            // Birth holds 0 to 255 and is written as a varint; values of 128 and up take two
            // bytes.
            if (Birth != default(byte))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(Birth, writer);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Scalars are assigned whenever their field appears, and NewUserToken is kept when ReadString
    /// returns null. Fields absent from the stream leave a supplied instance unchanged.
    /// </summary>
    private static AuthRes Read(AuthRes obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)obj == null) { AuthRes r31; ProtoBuf.ProtoReader.NoteObject((object)(r31 = new AuthRes()), reader); obj = r31; }
                        long val81 = reader.ReadInt64();
                        obj.Suid = val81;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null) { AuthRes r32; ProtoBuf.ProtoReader.NoteObject((object)(r32 = new AuthRes()), reader); obj = r32; }
                        uint val83 = reader.ReadUInt32();
                        obj.Hash = val83;
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null) { AuthRes r33; ProtoBuf.ProtoReader.NoteObject((object)(r33 = new AuthRes()), reader); obj = r33; }
                        string val85 = reader.ReadString();
                        if (val85 != null)
                        {
                            obj.NewUserToken = val85;
                        }
                        continue;
                    }
                case 4:
                    {
                        if ((object)obj == null) { AuthRes r34; ProtoBuf.ProtoReader.NoteObject((object)(r34 = new AuthRes()), reader); obj = r34; }
                        // ReadDateTime reads the length-delimited block that WriteDateTime
                        // produced under field 4. The header's wire type must match, or the read
                        // will not line up.
                        System.DateTime ServerDate = ProtoBuf.BclHelpers.ReadDateTime(reader);
                        obj.ServerDate = ServerDate;
                        continue;
                    }
                case 5:
                    {
                        if ((object)obj == null) { AuthRes r35; ProtoBuf.ProtoReader.NoteObject((object)(r35 = new AuthRes()), reader); obj = r35; }
                        bool GetPersonality = reader.ReadBoolean();
                        obj.GetPersonality = GetPersonality;
                        continue;
                    }
                case 6:
                    {
                        if ((object)obj == null) { AuthRes r36; ProtoBuf.ProtoReader.NoteObject((object)(r36 = new AuthRes()), reader); obj = r36; }
                        // ReadByte reads the varint written by WriteByte into a byte.
                        byte Birth = reader.ReadByte();
                        obj.Birth = Birth;
                        continue;
                    }
                default:
                    {
                        if ((object)obj == null) { AuthRes r37; ProtoBuf.ProtoReader.NoteObject((object)(r37 = new AuthRes()), reader); obj = r37; }
                        // Unknown fields are skipped so the remaining headers stay aligned.
                        reader.SkipField();
                        continue;
                    }
            }
        if ((object)obj == null) { AuthRes r38; ProtoBuf.ProtoReader.NoteObject((object)(r38 = new AuthRes()), reader); obj = r38; }
        return obj;
    }

    /// <summary>
    /// No fields are written, only the exact-type check, so every AliveReq encodes to zero bytes.
    /// </summary>
    private static void Write(AliveReq obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(AliveReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AliveReq), obj.GetType());
        }
    }

    /// <summary>
    /// No field number is known, so every field that arrives is skipped. The result is the supplied
    /// instance unchanged, or a fresh one.
    /// </summary>
    private static AliveReq Read(AliveReq obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                default:
                    {
                        if ((object)obj == null) { AliveReq r39; ProtoBuf.ProtoReader.NoteObject((object)(r39 = new AliveReq()), reader); obj = r39; }
                        reader.SkipField();
                        continue;
                    }
            }
        if ((object)obj == null) { AliveReq r40; ProtoBuf.ProtoReader.NoteObject((object)(r40 = new AliveReq()), reader); obj = r40; }
        return obj;
    }

    /// <summary>
    /// NoticeSn is written to field 1 as an Int32 varint, and only when it is non-zero.
    /// </summary>
    private static void Write(AliveRes obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(AliveRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AliveRes), obj.GetType());
        }
        {
            int NoticeSn = obj.NoticeSn;
            if (NoticeSn != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(NoticeSn, writer);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// A supplied instance keeps its NoticeSn when field 1 is absent, because Write omits zero.
    /// </summary>
    private static AliveRes Read(AliveRes obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)obj == null) { AliveRes r41; ProtoBuf.ProtoReader.NoteObject((object)(r41 = new AliveRes()), reader); obj = r41; }
                        int NoticeSn = reader.ReadInt32();
                        obj.NoticeSn = NoticeSn;
                        continue;
                    }
                default:
                    {
                        if ((object)obj == null) { AliveRes r42; ProtoBuf.ProtoReader.NoteObject((object)(r42 = new AliveRes()), reader); obj = r42; }
                        reader.SkipField();
                        continue;
                    }
            }
        if ((object)obj == null) { AliveRes r43; ProtoBuf.ProtoReader.NoteObject((object)(r43 = new AliveRes()), reader); obj = r43; }
        return obj;
    }

    /// <summary>
    /// ErrorCode goes to field 1 when it is non-zero, and ErrorString goes to field 2 when it is
    /// non-null. An ErrorCode of 0 with a null string produces an empty message.
    /// </summary>
    private static void Write(ErrorStringReq obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(ErrorStringReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ErrorStringReq), obj.GetType());
        }
        {
            int ErrorCode = obj.ErrorCode;
            if (ErrorCode != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(ErrorCode, writer);
            }
            else
            {
            }
        }
        {
            string ErrorString = obj.ErrorString;
            if (ErrorString == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(ErrorString, writer);
            }
        }
    }

    /// <summary>
    /// ErrorCode is assigned whenever field 1 is present. ErrorString is assigned only for a
    /// non-null read, so an existing string survives a null result.
    /// </summary>
    private static ErrorStringReq Read(ErrorStringReq obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)obj == null) { ErrorStringReq r44; ProtoBuf.ProtoReader.NoteObject((object)(r44 = new ErrorStringReq()), reader); obj = r44; }
                        int ErrorCode = reader.ReadInt32();
                        obj.ErrorCode = ErrorCode;
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null) { ErrorStringReq r45; ProtoBuf.ProtoReader.NoteObject((object)(r45 = new ErrorStringReq()), reader); obj = r45; }
                        string val87 = reader.ReadString();
                        if (val87 != null)
                        {
                            obj.ErrorString = val87;
                        }
                        continue;
                    }
                default:
                    {
                        if ((object)obj == null) { ErrorStringReq r46; ProtoBuf.ProtoReader.NoteObject((object)(r46 = new ErrorStringReq()), reader); obj = r46; }
                        // Unknown fields are skipped.
                        reader.SkipField();
                        continue;
                    }
            }
        if ((object)obj == null) { ErrorStringReq r47; ProtoBuf.ProtoReader.NoteObject((object)(r47 = new ErrorStringReq()), reader); obj = r47; }
        return obj;
    }

    /// <summary>
    /// There are no fields to write; only the runtime-type check runs, and the message is empty on
    /// the wire.
    /// </summary>
    private static void Write(ErrorStringRes obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(ErrorStringRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ErrorStringRes), obj.GetType());
        }
    }

    /// <summary>
    /// Every incoming field is skipped, since this type defines none.
    /// </summary>
    private static ErrorStringRes Read(ErrorStringRes obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                default:
                    {
                        if ((object)obj == null) { ErrorStringRes r48; ProtoBuf.ProtoReader.NoteObject((object)(r48 = new ErrorStringRes()), reader); obj = r48; }
                        reader.SkipField();
                        continue;
                    }
            }
        if ((object)obj == null) { ErrorStringRes r49; ProtoBuf.ProtoReader.NoteObject((object)(r49 = new ErrorStringRes()), reader); obj = r49; }
        return obj;
    }

    /// <summary>
    /// RegistrationID goes to field 1 when it is non-null, SleepMode to field 2 only when true, and
    /// nationCode to field 3 as an Int32 varint only when non-zero.
    /// </summary>
    private static void Write(GcmRegisterReq obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(GcmRegisterReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GcmRegisterReq), obj.GetType());
        }
        {
            string RegistrationID = obj.RegistrationID;
            if (RegistrationID == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(RegistrationID, writer);
            }
        }
        {
            bool SleepMode = obj.SleepMode;
            if (SleepMode)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(SleepMode, writer);
            }
            else
            {
            }
        }
        {
            int nationCode = obj.nationCode;
            if (nationCode != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(nationCode, writer);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads a GcmRegisterReq, merging into obj when it is given.
    /// </summary>
    private static GcmRegisterReq Read(GcmRegisterReq obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)obj == null) { GcmRegisterReq r50; ProtoBuf.ProtoReader.NoteObject((object)(r50 = new GcmRegisterReq()), reader); obj = r50; }
                        string val89 = reader.ReadString();
                        if (val89 != null)
                        {
                            obj.RegistrationID = val89;
                        }
                        continue;
                    }
                case 2:
                    {
                        if ((object)obj == null) { GcmRegisterReq r51; ProtoBuf.ProtoReader.NoteObject((object)(r51 = new GcmRegisterReq()), reader); obj = r51; }
                        // Field 2 is assigned directly. Because Write never sends false, a reused
                        // instance whose SleepMode was true stays true when the sender's value was
                        // false.
                        bool SleepMode = reader.ReadBoolean();
                        obj.SleepMode = SleepMode;
                        continue;
                    }
                case 3:
                    {
                        if ((object)obj == null) { GcmRegisterReq r52; ProtoBuf.ProtoReader.NoteObject((object)(r52 = new GcmRegisterReq()), reader); obj = r52; }
                        // Field 3 is read as a plain Int32 varint, matching WriteInt32 in Write.
                        int nationCode = reader.ReadInt32();
                        obj.nationCode = nationCode;
                        continue;
                    }
                default:
                    {
                        if ((object)obj == null) { GcmRegisterReq r53; ProtoBuf.ProtoReader.NoteObject((object)(r53 = new GcmRegisterReq()), reader); obj = r53; }
                        reader.SkipField();
                        continue;
                    }
            }
        // Guarantees a non-null result for an empty stream.
        if ((object)obj == null) { GcmRegisterReq r54; ProtoBuf.ProtoReader.NoteObject((object)(r54 = new GcmRegisterReq()), reader); obj = r54; }
        return obj;
    }

    /// <summary>
    /// There are no fields to write; only the runtime-type check runs.
    /// </summary>
    private static void Write(GcmRegisterRes obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(GcmRegisterRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GcmRegisterRes), obj.GetType());
        }
    }

    /// <summary>
    /// With no known fields, every field is skipped and the result is either the supplied instance
    /// or a new empty one.
    /// </summary>
    private static GcmRegisterRes Read(GcmRegisterRes obj, ProtoBuf.ProtoReader reader)
    {
        int Tag;
        while ((Tag = reader.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                default:
                    {
                        if ((object)obj == null) { GcmRegisterRes r55; ProtoBuf.ProtoReader.NoteObject((object)(r55 = new GcmRegisterRes()), reader); obj = r55; }
                        reader.SkipField();
                        continue;
                    }
            }
        if ((object)obj == null) { GcmRegisterRes r56; ProtoBuf.ProtoReader.NoteObject((object)(r56 = new GcmRegisterRes()), reader); obj = r56; }
        return obj;
    }
}
