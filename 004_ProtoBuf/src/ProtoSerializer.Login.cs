using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a HandShakeReq as protobuf fields 1 and 2. Fields holding a default (null reference,
    /// zero, false) are left out of the stream, so a reader sees an absent field and a default
    /// field as the same thing.
    /// </summary>
    private static void Write(HandShakeReq a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact type is serialized. A subclass would carry members this writer knows
        // nothing about, so it throws rather than silently dropping them.
        if ((object)a.GetType() != (object)typeof(HandShakeReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(HandShakeReq), a.GetType());
        }
        {
            // Version is a repeated field written unpacked: one header plus one varint per
            // element. A null array and an empty array both produce no bytes, and both read back
            // as an absent field.
            ushort[] Version = a.Version;
            if (Version == null)
            {
            }
            else
            {
                // Element order is kept on the wire. For example {1, 2, 3} becomes three field-1
                // entries in that order.
                for (int i5 = 0; i5 < Version.Length; i5++)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                    ProtoBuf.ProtoWriter.WriteUInt16(Version[i5], b);
                }
            }
        }
        {
            string AppVersion = a.AppVersion;
            if (AppVersion == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(AppVersion, b);
            }
        }
    }

    /// <summary>
    /// Reads a HandShakeReq into the given instance, or into a new one when a is null. Fields
    /// missing from the stream keep whatever value the instance already had. This is a merge, not a
    /// reset.
    /// </summary>
    private static HandShakeReq Read(HandShakeReq a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        // ReadFieldHeader returns zero or less at the end of the message or sub-message, which
        // ends the loop.
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        // The object is created lazily on the first field and registered with
                        // NoteObject before any member is set. This keeps the reader's object
                        // tracking consistent with construction order.
                        if ((object)a == null) { HandShakeReq r; ProtoBuf.ProtoReader.NoteObject((object)(r = new HandShakeReq()), b); a = r; }
                        ushort[] Version = a.Version;
                        ushort[] val5;
                        {
                            // Repeated values are appended to any existing array instead of
                            // replacing it. This matches protobuf merge rules, so reading into an
                            // instance that already has {1} and then reading {2, 3} gives {1, 2,
                            // 3}.
                            ushort[] tmp = Version;
                            int count2 = tmp == null ? 0 : tmp.Length;
                            System.Collections.Generic.List<ushort> list = new System.Collections.Generic.List<ushort>();
                            int fieldNumber;
                            // Both encodings are accepted. A length-delimited wire type means a
                            // packed run of varints, and anything else means one unpacked element
                            // per header. Writers may use either, so this branch must not be
                            // dropped even though Write only emits the unpacked form.
                            if (b.WireType == ProtoBuf.WireType.String)
                            {
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b))
                                {
                                    list.Add(b.ReadUInt16());
                                }
                                ProtoBuf.ProtoReader.EndSubItem(token, b);
                            }
                            else
                            {
                                // In the unpacked form, consecutive headers with the same field
                                // number are consumed here in one pass. A same-numbered field that
                                // appears later, after other fields, re-enters this case and
                                // appends again.
                                fieldNumber = b.FieldNumber;
                                do
                                {
                                    list.Add(b.ReadUInt16());
                                } while (b.TryReadFieldHeader(fieldNumber));
                            }
                            ushort[] arr = tmp;
                            count2 = arr == null ? 0 : arr.Length;
                            // The new array has room for the old elements followed by the new
                            // ones. For example, 2 existing plus 3 read gives a length of 5, with
                            // the new ones copied in starting at index 2.
                            val5 = new ushort[count2 + list.Count];
                            if (count2 != 0)
                            {
                                System.Array.Copy(Version, 0, val5, 0, count2);
                            }
                            list.CopyTo(val5, count2);
                        }
                        if (val5 != null)
                        {
                            a.Version = val5;
                        }
                        continue;
                    }
                case 2:
                    {
                        if ((object)a == null) { HandShakeReq r; ProtoBuf.ProtoReader.NoteObject((object)(r = new HandShakeReq()), b); a = r; }
                        string val7 = b.ReadString();
                        if (val7 != null)
                        {
                            a.AppVersion = val7;
                        }
                        continue;
                    }
                // Unknown field numbers are skipped rather than rejected. This lets newer senders
                // add fields without breaking this reader.
                default:
                    {
                        if ((object)a == null) { HandShakeReq r; ProtoBuf.ProtoReader.NoteObject((object)(r = new HandShakeReq()), b); a = r; }
                        b.SkipField();
                        continue;
                    }
            }
        // An empty message with no fields still yields a non-null instance, so callers never get
        // null back for a message that was present.
        if ((object)a == null) { HandShakeReq r; ProtoBuf.ProtoReader.NoteObject((object)(r = new HandShakeReq()), b); a = r; }
        return a;
    }

    /// <summary>
    /// Writes a HandShakeRes. VersionOK is written only when true, and each key only when nonzero,
    /// so false and 0 are never on the wire.
    /// </summary>
    private static void Write(HandShakeRes a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(HandShakeRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(HandShakeRes), a.GetType());
        }
        {
            bool VersionOK = a.VersionOK;
            if (VersionOK)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(VersionOK, b);
            }
            else
            {
            }
        }
        {
            uint val13 = a.Key1;
            if (val13 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteUInt32(val13, b);
            }
            else
            {
            }
        }
        {
            uint val15 = a.Key2;
            if (val15 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteUInt32(val15, b);
            }
            else
            {
            }
        }
        {
            uint val19 = a.Key3;
            if (val19 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteUInt32(val19, b);
            }
            else
            {
            }
        }
        {
            uint val21 = a.Key4;
            if (val21 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteUInt32(val21, b);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads a HandShakeRes. Scalar fields overwrite the current value, and if a field number
    /// repeats, the last occurrence wins.
    /// </summary>
    private static HandShakeRes Read(HandShakeRes a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)a == null) { HandShakeRes r1; ProtoBuf.ProtoReader.NoteObject((object)(r1 = new HandShakeRes()), b); a = r1; }
                        bool val23 = b.ReadBoolean();
                        a.VersionOK = val23;
                        continue;
                    }
                case 2:
                    {
                        if ((object)a == null) { HandShakeRes r2; ProtoBuf.ProtoReader.NoteObject((object)(r2 = new HandShakeRes()), b); a = r2; }
                        uint val26 = b.ReadUInt32();
                        a.Key1 = val26;
                        continue;
                    }
                case 3:
                    {
                        if ((object)a == null) { HandShakeRes r3; ProtoBuf.ProtoReader.NoteObject((object)(r3 = new HandShakeRes()), b); a = r3; }
                        uint val29 = b.ReadUInt32();
                        a.Key2 = val29;
                        continue;
                    }
                case 4:
                    {
                        if ((object)a == null) { HandShakeRes r4; ProtoBuf.ProtoReader.NoteObject((object)(r4 = new HandShakeRes()), b); a = r4; }
                        uint val32 = b.ReadUInt32();
                        a.Key3 = val32;
                        continue;
                    }
                case 5:
                    {
                        if ((object)a == null) { HandShakeRes r5; ProtoBuf.ProtoReader.NoteObject((object)(r5 = new HandShakeRes()), b); a = r5; }
                        uint val34 = b.ReadUInt32();
                        a.Key4 = val34;
                        continue;
                    }
                default:
                    {
                        if ((object)a == null) { HandShakeRes r6; ProtoBuf.ProtoReader.NoteObject((object)(r6 = new HandShakeRes()), b); a = r6; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { HandShakeRes r7; ProtoBuf.ProtoReader.NoteObject((object)(r7 = new HandShakeRes()), b); a = r7; }
        return a;
    }

    /// <summary>
    /// Writes a RegisterReq. The enum is sent as its int value and is omitted when it equals the
    /// enum's zero value.
    /// </summary>
    private static void Write(RegisterReq a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(RegisterReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RegisterReq), a.GetType());
        }
        {
            DeviceOS DeviceOS = a.DeviceOS;
            if (DeviceOS != default(DeviceOS))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int)DeviceOS, b);
            }
            else
            {
            }
        }
    }

    private static RegisterReq Read(RegisterReq a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)a == null) { RegisterReq r8; ProtoBuf.ProtoReader.NoteObject((object)(r8 = new RegisterReq()), b); a = r8; }
                        // The int is cast to the enum without a range check, so values this client
                        // does not define are stored as-is rather than rejected.
                        DeviceOS val40 = (DeviceOS)b.ReadInt32();
                        a.DeviceOS = val40;
                        continue;
                    }
                default:
                    {
                        if ((object)a == null) { RegisterReq r9; ProtoBuf.ProtoReader.NoteObject((object)(r9 = new RegisterReq()), b); a = r9; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { RegisterReq r10; ProtoBuf.ProtoReader.NoteObject((object)(r10 = new RegisterReq()), b); a = r10; }
        return a;
    }

    /// <summary>
    /// Writes a RegisterRes. Strings are omitted only when null, so an empty string is still
    /// written as a zero-length field.
    /// </summary>
    private static void Write(RegisterRes a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(RegisterRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RegisterRes), a.GetType());
        }
        {
            string UserId = a.UserId;
            if (UserId == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(UserId, b);
            }
        }
        {
            string UserToken = a.UserToken;
            if (UserToken == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(UserToken, b);
            }
        }
        {
            int UserType = a.UserType;
            if (UserType != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(UserType, b);
            }
            else
            {
            }
        }
        {
            long UserIdentity = a.UserIdentity;
            // The 64-bit identity uses a plain varint, not zigzag encoding, so a negative value
            // takes the full ten bytes.
            if (UserIdentity != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(UserIdentity, b);
            }
            else
            {
            }
        }
        {
            int TotalCash = a.TotalCash;
            if (TotalCash != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(TotalCash, b);
            }
            else
            {
            }
        }
        {
            int RealCash = a.RealCash;
            if (RealCash != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(RealCash, b);
            }
            else
            {
            }
        }
        {
            int BonusCash = a.BonusCash;
            if (BonusCash != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(BonusCash, b);
            }
            else
            {
            }
        }
    }

    private static RegisterRes Read(RegisterRes a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)a == null) { RegisterRes r11; ProtoBuf.ProtoReader.NoteObject((object)(r11 = new RegisterRes()), b); a = r11; }
                        string val42 = b.ReadString();
                        if (val42 != null)
                        {
                            a.UserId = val42;
                        }
                        continue;
                    }
                case 2:
                    {
                        if ((object)a == null) { RegisterRes r12; ProtoBuf.ProtoReader.NoteObject((object)(r12 = new RegisterRes()), b); a = r12; }
                        string val44 = b.ReadString();
                        if (val44 != null)
                        {
                            a.UserToken = val44;
                        }
                        continue;
                    }
                case 3:
                    {
                        if ((object)a == null) { RegisterRes r13; ProtoBuf.ProtoReader.NoteObject((object)(r13 = new RegisterRes()), b); a = r13; }
                        int val46 = b.ReadInt32();
                        a.UserType = val46;
                        continue;
                    }
                case 4:
                    {
                        if ((object)a == null) { RegisterRes r14; ProtoBuf.ProtoReader.NoteObject((object)(r14 = new RegisterRes()), b); a = r14; }
                        long val49 = b.ReadInt64();
                        a.UserIdentity = val49;
                        continue;
                    }
                case 5:
                    {
                        if ((object)a == null) { RegisterRes r15; ProtoBuf.ProtoReader.NoteObject((object)(r15 = new RegisterRes()), b); a = r15; }
                        int val52 = b.ReadInt32();
                        a.TotalCash = val52;
                        continue;
                    }
                case 6:
                    {
                        if ((object)a == null) { RegisterRes r16; ProtoBuf.ProtoReader.NoteObject((object)(r16 = new RegisterRes()), b); a = r16; }
                        int val55 = b.ReadInt32();
                        a.RealCash = val55;
                        continue;
                    }
                case 7:
                    {
                        if ((object)a == null) { RegisterRes r17; ProtoBuf.ProtoReader.NoteObject((object)(r17 = new RegisterRes()), b); a = r17; }
                        int val58 = b.ReadInt32();
                        a.BonusCash = val58;
                        continue;
                    }
                default:
                    {
                        if ((object)a == null) { RegisterRes r18; ProtoBuf.ProtoReader.NoteObject((object)(r18 = new RegisterRes()), b); a = r18; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { RegisterRes r19; ProtoBuf.ProtoReader.NoteObject((object)(r19 = new RegisterRes()), b); a = r19; }
        return a;
    }

    /// <summary>
    /// Writes an AuthReq as fields 1 to 9. The field numbers here must match the Read switch below
    /// and the peer's schema, because renumbering breaks compatibility with already-deployed
    /// clients.
    /// </summary>
    private static void Write(AuthReq a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(AuthReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AuthReq), a.GetType());
        }
        {
            int UserType = a.UserType;
            if (UserType != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(UserType, b);
            }
            else
            {
            }
        }
        {
            string UserId = a.UserId;
            if (UserId == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(UserId, b);
            }
        }
        {
            string UserToken = a.UserToken;
            if (UserToken == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(UserToken, b);
            }
        }
        {
            DeviceOS Os = a.Os;
            if (Os != default(DeviceOS))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int)Os, b);
            }
            else
            {
            }
        }
        {
            Market Market = a.Market;
            if (Market != default(Market))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32((int)Market, b);
            }
            else
            {
            }
        }
        {
            string AppVersion = a.AppVersion;
            if (AppVersion == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(AppVersion, b);
            }
        }
        {
            string PatchVersion = a.PatchVersion;
            if (PatchVersion == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(PatchVersion, b);
            }
        }
        {
            long ChangeSuid = a.ChangeSuid;
            if (ChangeSuid != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(ChangeSuid, b);
            }
            else
            {
            }
        }
        {
            string DeviceInfo = a.DeviceInfo;
            if (DeviceInfo == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(DeviceInfo, b);
            }
        }
    }

    /// <summary>
    /// Reads an AuthReq, merging into a when a is given. A null string from the reader never clears
    /// a value that is already set.
    /// </summary>
    private static AuthReq Read(AuthReq a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)a == null) { AuthReq r20; ProtoBuf.ProtoReader.NoteObject((object)(r20 = new AuthReq()), b); a = r20; }
                        int val60 = b.ReadInt32();
                        a.UserType = val60;
                        continue;
                    }
                case 2:
                    {
                        if ((object)a == null) { AuthReq r21; ProtoBuf.ProtoReader.NoteObject((object)(r21 = new AuthReq()), b); a = r21; }
                        string val62 = b.ReadString();
                        if (val62 != null)
                        {
                            a.UserId = val62;
                        }
                        continue;
                    }
                case 3:
                    {
                        if ((object)a == null) { AuthReq r22; ProtoBuf.ProtoReader.NoteObject((object)(r22 = new AuthReq()), b); a = r22; }
                        string val64 = b.ReadString();
                        if (val64 != null)
                        {
                            a.UserToken = val64;
                        }
                        continue;
                    }
                case 4:
                    {
                        if ((object)a == null) { AuthReq r23; ProtoBuf.ProtoReader.NoteObject((object)(r23 = new AuthReq()), b); a = r23; }
                        // Unknown DeviceOS or Market numbers pass through unchecked as raw enum
                        // values.
                        DeviceOS val66 = (DeviceOS)b.ReadInt32();
                        a.Os = val66;
                        continue;
                    }
                case 5:
                    {
                        if ((object)a == null) { AuthReq r24; ProtoBuf.ProtoReader.NoteObject((object)(r24 = new AuthReq()), b); a = r24; }
                        Market val69 = (Market)b.ReadInt32();
                        a.Market = val69;
                        continue;
                    }
                case 6:
                    {
                        if ((object)a == null) { AuthReq r25; ProtoBuf.ProtoReader.NoteObject((object)(r25 = new AuthReq()), b); a = r25; }
                        string val71 = b.ReadString();
                        if (val71 != null)
                        {
                            a.AppVersion = val71;
                        }
                        continue;
                    }
                case 7:
                    {
                        if ((object)a == null) { AuthReq r26; ProtoBuf.ProtoReader.NoteObject((object)(r26 = new AuthReq()), b); a = r26; }
                        string val73 = b.ReadString();
                        if (val73 != null)
                        {
                            a.PatchVersion = val73;
                        }
                        continue;
                    }
                case 8:
                    {
                        if ((object)a == null) { AuthReq r27; ProtoBuf.ProtoReader.NoteObject((object)(r27 = new AuthReq()), b); a = r27; }
                        long val76 = b.ReadInt64();
                        a.ChangeSuid = val76;
                        continue;
                    }
                case 9:
                    {
                        if ((object)a == null) { AuthReq r28; ProtoBuf.ProtoReader.NoteObject((object)(r28 = new AuthReq()), b); a = r28; }
                        string val78 = b.ReadString();
                        if (val78 != null)
                        {
                            a.DeviceInfo = val78;
                        }
                        continue;
                    }
                default:
                    {
                        if ((object)a == null) { AuthReq r29; ProtoBuf.ProtoReader.NoteObject((object)(r29 = new AuthReq()), b); a = r29; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { AuthReq r30; ProtoBuf.ProtoReader.NoteObject((object)(r30 = new AuthReq()), b); a = r30; }
        return a;
    }

    /// <summary>
    /// Writes an AuthRes. Unlike the other fields, ServerDate has no default check and is always
    /// written, so the message is never empty.
    /// </summary>
    private static void Write(AuthRes a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(AuthRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AuthRes), a.GetType());
        }
        {
            long Suid = a.Suid;
            if (Suid != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(Suid, b);
            }
            else
            {
            }
        }
        {
            uint val63 = a.Hash;
            if (val63 != default(uint))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteUInt32(val63, b);
            }
            else
            {
            }
        }
        {
            string val65 = a.NewUserToken;
            if (val65 == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(val65, b);
            }
        }
        {
            System.DateTime ServerDate = a.ServerDate;
            // The DateTime is written as a length-delimited sub-message by BclHelpers, not as a
            // varint. That is why the header uses WireType.String.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
            ProtoBuf.BclHelpers.WriteDateTime(ServerDate, b);
        }
        {
            bool GetPersonality = a.GetPersonality;
            if (GetPersonality)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(GetPersonality, b);
            }
            else
            {
            }
        }
        {
            // A Birth value of 0 is not sent, so 0 and "not set" cannot be told apart on the
            // receiving side.
            byte Birth = a.Birth;
            if (Birth != default(byte))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteByte(Birth, b);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads an AuthRes. ServerDate is decoded with the matching BclHelpers reader, which consumes
    /// the whole sub-message.
    /// </summary>
    private static AuthRes Read(AuthRes a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)a == null) { AuthRes r31; ProtoBuf.ProtoReader.NoteObject((object)(r31 = new AuthRes()), b); a = r31; }
                        long val81 = b.ReadInt64();
                        a.Suid = val81;
                        continue;
                    }
                case 2:
                    {
                        if ((object)a == null) { AuthRes r32; ProtoBuf.ProtoReader.NoteObject((object)(r32 = new AuthRes()), b); a = r32; }
                        uint val83 = b.ReadUInt32();
                        a.Hash = val83;
                        continue;
                    }
                case 3:
                    {
                        if ((object)a == null) { AuthRes r33; ProtoBuf.ProtoReader.NoteObject((object)(r33 = new AuthRes()), b); a = r33; }
                        string val85 = b.ReadString();
                        if (val85 != null)
                        {
                            a.NewUserToken = val85;
                        }
                        continue;
                    }
                case 4:
                    {
                        if ((object)a == null) { AuthRes r34; ProtoBuf.ProtoReader.NoteObject((object)(r34 = new AuthRes()), b); a = r34; }
                        System.DateTime ServerDate = ProtoBuf.BclHelpers.ReadDateTime(b);
                        a.ServerDate = ServerDate;
                        continue;
                    }
                case 5:
                    {
                        if ((object)a == null) { AuthRes r35; ProtoBuf.ProtoReader.NoteObject((object)(r35 = new AuthRes()), b); a = r35; }
                        bool GetPersonality = b.ReadBoolean();
                        a.GetPersonality = GetPersonality;
                        continue;
                    }
                case 6:
                    {
                        if ((object)a == null) { AuthRes r36; ProtoBuf.ProtoReader.NoteObject((object)(r36 = new AuthRes()), b); a = r36; }
                        byte Birth = b.ReadByte();
                        a.Birth = Birth;
                        continue;
                    }
                default:
                    {
                        if ((object)a == null) { AuthRes r37; ProtoBuf.ProtoReader.NoteObject((object)(r37 = new AuthRes()), b); a = r37; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { AuthRes r38; ProtoBuf.ProtoReader.NoteObject((object)(r38 = new AuthRes()), b); a = r38; }
        return a;
    }

    /// <summary>
    /// AliveReq has no fields, so only the exact-type check runs and nothing is written.
    /// </summary>
    private static void Write(AliveReq a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(AliveReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AliveReq), a.GetType());
        }
    }

    /// <summary>
    /// Reads an AliveReq. Every incoming field is skipped, and an instance is still returned.
    /// </summary>
    private static AliveReq Read(AliveReq a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                default:
                    {
                        if ((object)a == null) { AliveReq r39; ProtoBuf.ProtoReader.NoteObject((object)(r39 = new AliveReq()), b); a = r39; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { AliveReq r40; ProtoBuf.ProtoReader.NoteObject((object)(r40 = new AliveReq()), b); a = r40; }
        return a;
    }

    /// <summary>
    /// Writes an AliveRes. NoticeSn is written only when nonzero.
    /// </summary>
    private static void Write(AliveRes a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(AliveRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AliveRes), a.GetType());
        }
        {
            int NoticeSn = a.NoticeSn;
            if (NoticeSn != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(NoticeSn, b);
            }
            else
            {
            }
        }
    }

    private static AliveRes Read(AliveRes a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)a == null) { AliveRes r41; ProtoBuf.ProtoReader.NoteObject((object)(r41 = new AliveRes()), b); a = r41; }
                        int NoticeSn = b.ReadInt32();
                        a.NoticeSn = NoticeSn;
                        continue;
                    }
                default:
                    {
                        if ((object)a == null) { AliveRes r42; ProtoBuf.ProtoReader.NoteObject((object)(r42 = new AliveRes()), b); a = r42; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { AliveRes r43; ProtoBuf.ProtoReader.NoteObject((object)(r43 = new AliveRes()), b); a = r43; }
        return a;
    }

    /// <summary>
    /// Writes an ErrorStringReq with the code in field 1 and the text in field 2. A code of 0 is
    /// omitted.
    /// </summary>
    private static void Write(ErrorStringReq a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(ErrorStringReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ErrorStringReq), a.GetType());
        }
        {
            int ErrorCode = a.ErrorCode;
            if (ErrorCode != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(ErrorCode, b);
            }
            else
            {
            }
        }
        {
            string ErrorString = a.ErrorString;
            if (ErrorString == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(ErrorString, b);
            }
        }
    }

    private static ErrorStringReq Read(ErrorStringReq a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)a == null) { ErrorStringReq r44; ProtoBuf.ProtoReader.NoteObject((object)(r44 = new ErrorStringReq()), b); a = r44; }
                        int ErrorCode = b.ReadInt32();
                        a.ErrorCode = ErrorCode;
                        continue;
                    }
                case 2:
                    {
                        if ((object)a == null) { ErrorStringReq r45; ProtoBuf.ProtoReader.NoteObject((object)(r45 = new ErrorStringReq()), b); a = r45; }
                        string val87 = b.ReadString();
                        if (val87 != null)
                        {
                            a.ErrorString = val87;
                        }
                        continue;
                    }
                default:
                    {
                        if ((object)a == null) { ErrorStringReq r46; ProtoBuf.ProtoReader.NoteObject((object)(r46 = new ErrorStringReq()), b); a = r46; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { ErrorStringReq r47; ProtoBuf.ProtoReader.NoteObject((object)(r47 = new ErrorStringReq()), b); a = r47; }
        return a;
    }

    /// <summary>
    /// ErrorStringRes carries no fields, so only the exact-type check runs.
    /// </summary>
    private static void Write(ErrorStringRes a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(ErrorStringRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ErrorStringRes), a.GetType());
        }
    }

    /// <summary>
    /// Reads an ErrorStringRes. All fields are skipped, so the result is always an instance with
    /// default values.
    /// </summary>
    private static ErrorStringRes Read(ErrorStringRes a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                default:
                    {
                        if ((object)a == null) { ErrorStringRes r48; ProtoBuf.ProtoReader.NoteObject((object)(r48 = new ErrorStringRes()), b); a = r48; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { ErrorStringRes r49; ProtoBuf.ProtoReader.NoteObject((object)(r49 = new ErrorStringRes()), b); a = r49; }
        return a;
    }

    /// <summary>
    /// Writes a GcmRegisterReq. SleepMode is written only when true, and nationCode only when
    /// nonzero.
    /// </summary>
    private static void Write(GcmRegisterReq a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(GcmRegisterReq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GcmRegisterReq), a.GetType());
        }
        {
            string RegistrationID = a.RegistrationID;
            if (RegistrationID == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(RegistrationID, b);
            }
        }
        {
            bool SleepMode = a.SleepMode;
            if (SleepMode)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(SleepMode, b);
            }
            else
            {
            }
        }
        {
            int nationCode = a.nationCode;
            if (nationCode != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(nationCode, b);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads a GcmRegisterReq, merging into a when it is given.
    /// </summary>
    private static GcmRegisterReq Read(GcmRegisterReq a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                case 1:
                    {
                        if ((object)a == null) { GcmRegisterReq r50; ProtoBuf.ProtoReader.NoteObject((object)(r50 = new GcmRegisterReq()), b); a = r50; }
                        string val89 = b.ReadString();
                        if (val89 != null)
                        {
                            a.RegistrationID = val89;
                        }
                        continue;
                    }
                case 2:
                    {
                        if ((object)a == null) { GcmRegisterReq r51; ProtoBuf.ProtoReader.NoteObject((object)(r51 = new GcmRegisterReq()), b); a = r51; }
                        bool SleepMode = b.ReadBoolean();
                        a.SleepMode = SleepMode;
                        continue;
                    }
                case 3:
                    {
                        if ((object)a == null) { GcmRegisterReq r52; ProtoBuf.ProtoReader.NoteObject((object)(r52 = new GcmRegisterReq()), b); a = r52; }
                        int nationCode = b.ReadInt32();
                        a.nationCode = nationCode;
                        continue;
                    }
                default:
                    {
                        if ((object)a == null) { GcmRegisterReq r53; ProtoBuf.ProtoReader.NoteObject((object)(r53 = new GcmRegisterReq()), b); a = r53; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { GcmRegisterReq r54; ProtoBuf.ProtoReader.NoteObject((object)(r54 = new GcmRegisterReq()), b); a = r54; }
        return a;
    }

    /// <summary>
    /// GcmRegisterRes carries no fields, so only the exact-type check runs.
    /// </summary>
    private static void Write(GcmRegisterRes a, ProtoBuf.ProtoWriter b)
    {
        if ((object)a.GetType() != (object)typeof(GcmRegisterRes))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GcmRegisterRes), a.GetType());
        }
    }

    /// <summary>
    /// Reads a GcmRegisterRes. Every field is skipped, and an instance is still returned.
    /// </summary>
    private static GcmRegisterRes Read(GcmRegisterRes a, ProtoBuf.ProtoReader b)
    {
        int Tag;
        while ((Tag = b.ReadFieldHeader()) > 0)
            switch (Tag)
            {
                default:
                    {
                        if ((object)a == null) { GcmRegisterRes r55; ProtoBuf.ProtoReader.NoteObject((object)(r55 = new GcmRegisterRes()), b); a = r55; }
                        b.SkipField();
                        continue;
                    }
            }
        if ((object)a == null) { GcmRegisterRes r56; ProtoBuf.ProtoReader.NoteObject((object)(r56 = new GcmRegisterRes()), b); a = r56; }
        return a;
    }
}
