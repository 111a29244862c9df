/*
 * Converts a set of data records to and from the protocol buffers wire format using protobuf-net's
 * ProtoWriter and ProtoReader, through static Write and Read overloads that overload resolution
 * picks by the record's static type. A Write emits a field header and then the value for most
 * members, and it leaves out a member that still holds its default, so zero numbers, null strings
 * and false flags cost no bytes. A Read loops over incoming field headers, creates the record on
 * the first field (or at the end if none arrived), registers it with NoteObject, and skips field
 * numbers it does not know. LegionJoinData nests a LegionData by calling that type's overloads
 * between StartSubItem and EndSubItem, so each start must be matched by an end on the same token.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel {
    /// <summary>
    /// Fills the record passed in, or a new one when result is null, and returns it. Fields missing
    /// from the stream leave the existing values alone, so a non-null result is merged into rather
    /// than reset. For example, a stream carrying only field 4 with "hi" keeps any Name already set
    /// and changes only Chat.
    /// </summary>
    private static LegionChatData Read(LegionChatData result, ProtoReader source) {
        int field;
        // ReadFieldHeader returns 0 at the end of the message, or at the end of the enclosing
        // sub-item, which ends the loop. Field numbers can arrive in any order and can repeat, and
        // for a repeated scalar the last value wins.
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    // Every case repeats this lazy creation, so the first field that arrives
                    // builds the object whatever its number. NoteObject hands the new instance to
                    // the reader right away, before its fields are filled.
                    if (((object) ((object) result)) == null) {
                        LegionChatData val = new LegionChatData();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    // A null string is not assigned, so whatever Name already holds stays in
                    // place. An empty string on the wire is still assigned.
                    string val2 = source.ReadString();
                    if (val2 != null) {
                        result.Name = val2;
                    }
                    break;
                }

                case 2: {
                    if (((object) ((object) result)) == null) {
                        LegionChatData val3 = new LegionChatData();
                        ProtoReader.NoteObject(((object) val3), source);
                        result = val3;
                    }
                    // Field 2 holds a 16-bit value sent as a varint. Field 3 below is a separate
                    // member and also takes a 16-bit value.
                    short val4 = source.ReadInt16();
                    result.ImageId = val4;
                    break;
                }

                case 3: {
                    if (((object) ((object) result)) == null) {
                        LegionChatData val5 = new LegionChatData();
                        ProtoReader.NoteObject(((object) val5), source);
                        result = val5;
                    }
                    short val6 = source.ReadInt16();
                    // The member name is used exactly as the record type declares it, and it
                    // differs from ImageId, which field 2 fills.
                    result.ImaageId = val6;
                    break;
                }

                case 4: {
                    if (((object) ((object) result)) == null) {
                        LegionChatData val7 = new LegionChatData();
                        ProtoReader.NoteObject(((object) val7), source);
                        result = val7;
                    }
                    string val8 = source.ReadString();
                    if (val8 != null) {
                        result.Chat = val8;
                    }
                    break;
                }

                case 5: {
                    if (((object) ((object) result)) == null) {
                        LegionChatData val9 = new LegionChatData();
                        ProtoReader.NoteObject(((object) val9), source);
                        result = val9;
                    }
                    // BclHelpers reads the DateTime in protobuf-net's own encoding for BCL types,
                    // not as a plain integer, so a writer on the other end must use the matching
                    // BclHelpers call.
                    DateTime val10 = BclHelpers.ReadDateTime(source);
                    result.ChatDate = val10;
                    break;
                }

                // An unknown field number still creates the object and is then skipped by its wire
                // type. This lets newer streams with extra fields be read without error, but the
                // data in those fields is lost.
                default: {
                    if (((object) ((object) result)) == null) {
                        LegionChatData val11 = new LegionChatData();
                        ProtoReader.NoteObject(((object) val11), source);
                        result = val11;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        // An empty message, where the first header is already 0, reaches this point with result
        // still null. The caller then gets a fresh default record rather than null, and that
        // record is also registered through NoteObject.
        if (((object) ((object) result)) == null) {
            LegionChatData val12 = new LegionChatData();
            ProtoReader.NoteObject(((object) val12), source);
            result = val12;
        }
        return result;
    }

    /// <summary>
    /// Writes the members of LegionData in field order from 1 to 8. The argument must not be null:
    /// calling GetType on it would throw NullReferenceException before anything is written.
    /// </summary>
    private static void Write(LegionData legionData, ProtoWriter dest) {
        // Only the exact type is accepted. An instance of a derived class makes
        // ThrowUnexpectedSubtype raise an error instead of silently dropping the subtype's extra
        // members.
        if ((((object) legionData).GetType() != typeof(LegionData))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionData), ((object) legionData).GetType());
        }
        long val = legionData.LegionSn;
        // A zero value writes nothing at all, and a reader that starts from a fresh object gets
        // the same 0 back. Tracing LegionSn = 300: the header byte is (1 << 3) | 0 = 8, and the
        // value follows as the two varint bytes 0xAC 0x02.
        if (val != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val, dest);
        }
        string val2 = legionData.Name;
        if (val2 != null) {
            // Field 2 with the length-delimited wire type gives the header byte (2 << 3) | 2 = 18.
            // The string then follows as its UTF-8 byte length and the bytes themselves.
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val2, dest);
        }
        short val3 = legionData.Level;
        if (val3 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            // The short goes out as a varint, so small positive levels such as 3 take a single
            // byte after the header.
            ProtoWriter.WriteInt16(val3, dest);
        }
        byte val4 = legionData.PlayStyle;
        // Each byte member follows the same rule, so a zero PlayStyle or PlayTime is left out of
        // the output.
        if (val4 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteByte(val4, dest);
        }
        byte val5 = legionData.PlayTime;
        if (val5 != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteByte(val5, dest);
        }
        short val6 = legionData.LevelLimit;
        if (val6 != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt16(val6, dest);
        }
        short val7 = legionData.MemberNum;
        if (val7 != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt16(val7, dest);
        }
        short val8 = legionData.MaxMemberNum;
        if (val8 != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt16(val8, dest);
        }
    }

    /// <summary>
    /// Mirrors Write(LegionData) field for field, using the same numbers 1 to 8 and the same
    /// integer widths. The same merge rule applies when a non-null result is passed in.
    /// Write(LegionJoinData) and Read(LegionJoinData) rely on this overload for their nested
    /// member.
    /// </summary>
    private static LegionData Read(LegionData result, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (((object) ((object) result)) == null) {
                        LegionData val = new LegionData();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    // LegionSn is read as a 64-bit varint, matching the WriteInt64 call with field
                    // number 1 in Write(LegionData).
                    long val2 = source.ReadInt64();
                    result.LegionSn = val2;
                    break;
                }

                case 2: {
                    if (((object) ((object) result)) == null) {
                        LegionData val3 = new LegionData();
                        ProtoReader.NoteObject(((object) val3), source);
                        result = val3;
                    }
                    string val4 = source.ReadString();
                    if (val4 != null) {
                        result.Name = val4;
                    }
                    break;
                }

                case 3: {
                    if (((object) ((object) result)) == null) {
                        LegionData val5 = new LegionData();
                        ProtoReader.NoteObject(((object) val5), source);
                        result = val5;
                    }
                    short val6 = source.ReadInt16();
                    result.Level = val6;
                    break;
                }

                case 4: {
                    if (((object) ((object) result)) == null) {
                        LegionData val7 = new LegionData();
                        ProtoReader.NoteObject(((object) val7), source);
                        result = val7;
                    }
                    // Fields 4 and 5 are read back as bytes, matching the WriteByte calls in
                    // Write(LegionData).
                    byte val8 = source.ReadByte();
                    result.PlayStyle = val8;
                    break;
                }

                case 5: {
                    if (((object) ((object) result)) == null) {
                        LegionData val9 = new LegionData();
                        ProtoReader.NoteObject(((object) val9), source);
                        result = val9;
                    }
                    byte val10 = source.ReadByte();
                    result.PlayTime = val10;
                    break;
                }

                case 6: {
                    if (((object) ((object) result)) == null) {
                        LegionData val11 = new LegionData();
                        ProtoReader.NoteObject(((object) val11), source);
                        result = val11;
                    }
                    short val12 = source.ReadInt16();
                    result.LevelLimit = val12;
                    break;
                }

                case 7: {
                    if (((object) ((object) result)) == null) {
                        LegionData val13 = new LegionData();
                        ProtoReader.NoteObject(((object) val13), source);
                        result = val13;
                    }
                    short val14 = source.ReadInt16();
                    result.MemberNum = val14;
                    break;
                }

                case 8: {
                    if (((object) ((object) result)) == null) {
                        LegionData val15 = new LegionData();
                        ProtoReader.NoteObject(((object) val15), source);
                        result = val15;
                    }
                    short val16 = source.ReadInt16();
                    result.MaxMemberNum = val16;
                    break;
                }

                // Any number outside 1 to 8 is skipped, after the object has been created if
                // needed.
                default: {
                    if (((object) ((object) result)) == null) {
                        LegionData val17 = new LegionData();
                        ProtoReader.NoteObject(((object) val17), source);
                        result = val17;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        // With no fields at all, the result is a LegionData with every member at its default. This
        // is also the value a Write of such a record would produce, since Write sends nothing for
        // default members.
        if (((object) ((object) result)) == null) {
            LegionData val18 = new LegionData();
            ProtoReader.NoteObject(((object) val18), source);
            result = val18;
        }
        return result;
    }

    /// <summary>
    /// Sends three fields: the 64-bit LegionSn plus two strings. The exact-type check below runs
    /// first, so nothing is written for a derived type.
    /// </summary>
    private static void Write(LegionDetailData legionDetailData, ProtoWriter dest) {
        if ((((object) legionDetailData).GetType() != typeof(LegionDetailData))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionDetailData), ((object) legionDetailData).GetType());
        }
        long val = legionDetailData.LegionSn;
        if (val != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val, dest);
        }
        // Only null is left out. An empty LeaderName is written as header byte 18 followed by a
        // zero length, and it reads back as an empty string rather than null.
        string val2 = legionDetailData.LeaderName;
        if (val2 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val2, dest);
        }
        string val3 = legionDetailData.Introduction;
        if (val3 != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(val3, dest);
        }
    }

    /// <summary>
    /// Reads the three fields that Write(LegionDetailData) produces. A string field that is absent,
    /// or that reads as null, leaves the current LeaderName or Introduction as it was.
    /// </summary>
    private static LegionDetailData Read(LegionDetailData result, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (((object) ((object) result)) == null) {
                        LegionDetailData val = new LegionDetailData();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    long val2 = source.ReadInt64();
                    result.LegionSn = val2;
                    break;
                }

                case 2: {
                    if (((object) ((object) result)) == null) {
                        LegionDetailData val3 = new LegionDetailData();
                        ProtoReader.NoteObject(((object) val3), source);
                        result = val3;
                    }
                    string val4 = source.ReadString();
                    if (val4 != null) {
                        result.LeaderName = val4;
                    }
                    break;
                }

                case 3: {
                    if (((object) ((object) result)) == null) {
                        LegionDetailData val5 = new LegionDetailData();
                        ProtoReader.NoteObject(((object) val5), source);
                        result = val5;
                    }
                    string val6 = source.ReadString();
                    if (val6 != null) {
                        result.Introduction = val6;
                    }
                    break;
                }

                default: {
                    if (((object) ((object) result)) == null) {
                        LegionDetailData val7 = new LegionDetailData();
                        ProtoReader.NoteObject(((object) val7), source);
                        result = val7;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (((object) ((object) result)) == null) {
            LegionDetailData val8 = new LegionDetailData();
            ProtoReader.NoteObject(((object) val8), source);
            result = val8;
        }
        return result;
    }

    /// <summary>
    /// Writes a LegionData as a nested length-prefixed message under field 1, then a flag under
    /// field 2. A null LegionInfo writes no field 1 at all, so the reader keeps its existing value
    /// or null.
    /// </summary>
    private static void Write(LegionJoinData legionJoinData, ProtoWriter dest) {
        if ((((object) legionJoinData).GetType() != typeof(LegionJoinData))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinData), ((object) legionJoinData).GetType());
        }
        LegionData val = legionJoinData.LegionInfo;
        if (((object) val) != null) {
            // A nested message uses the length-delimited wire type, like a string, so its header
            // byte is (1 << 3) | 2 = 10.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem receives the object and returns a token that EndSubItem must later
            // receive. The nested Write runs in between, and the reader later sees only the bytes
            // framed by this pair.
            SubItemToken token = ProtoWriter.StartSubItem(((object) val), dest);
            Write(val, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        bool val2 = legionJoinData.ScoutFlag;
        // The flag is written only when true, as header byte 16 and then the value 1. A false flag
        // produces no bytes and reads back as false on a fresh object.
        if (val2) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(val2, dest);
        }
    }

    /// <summary>
    /// Reads a LegionJoinData whose field 1 is a nested LegionData framed as a sub-item. Field 2 is
    /// a boolean.
    /// </summary>
    private static LegionJoinData Read(LegionJoinData result, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (((object) ((object) result)) == null) {
                        LegionJoinData val = new LegionJoinData();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    // The current LegionInfo is passed into the nested Read, so a second field 1
                    // in the same stream merges into the same LegionData instead of replacing it.
                    LegionData legionInfo = result.LegionInfo;
                    // Between StartSubItem and EndSubItem the reader is limited to the nested
                    // message's bytes, so the inner loop's ReadFieldHeader returns 0 at its end.
                    // Without the pair, the inner Read would consume the outer fields as well.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    LegionData val2 = Read(legionInfo, source);
                    ProtoReader.EndSubItem(token, source);
                    LegionData val3 = val2;
                    // Read(LegionData) never returns null, because it creates an instance when the
                    // input is null, so in practice this assignment always takes place.
                    if (((object) val3) != null) {
                        result.LegionInfo = val3;
                    }
                    break;
                }

                case 2: {
                    if (((object) ((object) result)) == null) {
                        LegionJoinData val4 = new LegionJoinData();
                        ProtoReader.NoteObject(((object) val4), source);
                        result = val4;
                    }
                    // ReadBoolean turns the varint into true or false, matching the WriteBoolean
                    // call in Write(LegionJoinData).
                    bool val5 = source.ReadBoolean();
                    result.ScoutFlag = val5;
                    break;
                }

                default: {
                    if (((object) ((object) result)) == null) {
                        LegionJoinData val6 = new LegionJoinData();
                        ProtoReader.NoteObject(((object) val6), source);
                        result = val6;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (((object) ((object) result)) == null) {
            LegionJoinData val7 = new LegionJoinData();
            ProtoReader.NoteObject(((object) val7), source);
            result = val7;
        }
        return result;
    }

    /// <summary>
    /// Writes the fields 1 to 4, 6, 7 and 8, with no field 5. Field 8 is handled differently from
    /// the rest: it is written even when it holds the default value.
    /// </summary>
    private static void Write(LegionMemberData legionMemberData, ProtoWriter dest) {
        if ((((object) legionMemberData).GetType() != typeof(LegionMemberData))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionMemberData), ((object) legionMemberData).GetType());
        }
        long val = legionMemberData.Suid;
        if (val != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val, dest);
        }
        string val2 = legionMemberData.Name;
        if (val2 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val2, dest);
        }
        int val3 = legionMemberData.Level;
        if (val3 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val3, dest);
        }
        byte val4 = legionMemberData.LegionPosition;
        if (val4 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteByte(val4, dest);
        }
        // CommanderUnitId uses field number 6, so any renumbering must keep this value in step
        // with case 6 of Read(LegionMemberData).
        int val5 = legionMemberData.CommanderUnitId;
        if (val5 != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val5, dest);
        }
        short val6 = legionMemberData.CommanderImageId;
        if (val6 != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt16(val6, dest);
        }
        // The DateTime has no default check, so every member record carries field 8, even when it
        // holds DateTime's default. BclHelpers writes it as its own framed message, and its header
        // is (8 << 3) | 2 = 66.
        DateTime val7 = legionMemberData.LastLoginDate;
        ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
        BclHelpers.WriteDateTime(val7, dest);
    }

    /// <summary>
    /// Reads the fields written by Write(LegionMemberData). A field 5, should one appear, has no
    /// case and falls to default, where it is skipped.
    /// </summary>
    private static LegionMemberData Read(LegionMemberData result, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (((object) ((object) result)) == null) {
                        LegionMemberData val = new LegionMemberData();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    long val2 = source.ReadInt64();
                    result.Suid = val2;
                    break;
                }

                case 2: {
                    if (((object) ((object) result)) == null) {
                        LegionMemberData val3 = new LegionMemberData();
                        ProtoReader.NoteObject(((object) val3), source);
                        result = val3;
                    }
                    string val4 = source.ReadString();
                    if (val4 != null) {
                        result.Name = val4;
                    }
                    break;
                }

                case 3: {
                    if (((object) ((object) result)) == null) {
                        LegionMemberData val5 = new LegionMemberData();
                        ProtoReader.NoteObject(((object) val5), source);
                        result = val5;
                    }
                    // Level is a 32-bit value here, unlike the 16-bit Level in LegionData.
                    int val6 = source.ReadInt32();
                    result.Level = val6;
                    break;
                }

                case 4: {
                    if (((object) ((object) result)) == null) {
                        LegionMemberData val7 = new LegionMemberData();
                        ProtoReader.NoteObject(((object) val7), source);
                        result = val7;
                    }
                    byte val8 = source.ReadByte();
                    result.LegionPosition = val8;
                    break;
                }

                // The case numbers jump from 4 to 6 to match the writer's numbering.
                case 6: {
                    if (((object) ((object) result)) == null) {
                        LegionMemberData val9 = new LegionMemberData();
                        ProtoReader.NoteObject(((object) val9), source);
                        result = val9;
                    }
                    int val10 = source.ReadInt32();
                    result.CommanderUnitId = val10;
                    break;
                }

                case 7: {
                    if (((object) ((object) result)) == null) {
                        LegionMemberData val11 = new LegionMemberData();
                        ProtoReader.NoteObject(((object) val11), source);
                        result = val11;
                    }
                    short val12 = source.ReadInt16();
                    result.CommanderImageId = val12;
                    break;
                }

                // Because the writer always sends field 8, a record that was serialized normally
                // always passes through this case.
                case 8: {
                    if (((object) ((object) result)) == null) {
                        LegionMemberData val13 = new LegionMemberData();
                        ProtoReader.NoteObject(((object) val13), source);
                        result = val13;
                    }
                    DateTime val14 = BclHelpers.ReadDateTime(source);
                    result.LastLoginDate = val14;
                    break;
                }

                default: {
                    if (((object) ((object) result)) == null) {
                        LegionMemberData val15 = new LegionMemberData();
                        ProtoReader.NoteObject(((object) val15), source);
                        result = val15;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (((object) ((object) result)) == null) {
            LegionMemberData val16 = new LegionMemberData();
            ProtoReader.NoteObject(((object) val16), source);
            result = val16;
        }
        return result;
    }

    /// <summary>
    /// Writes two 32-bit counts under fields 1 and 2, each only when it is non-zero. A LevelRaise
    /// with both counts at zero writes no bytes at all.
    /// </summary>
    private static void Write(LevelRaise levelRaise, ProtoWriter dest) {
        if ((((object) levelRaise).GetType() != typeof(LevelRaise))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LevelRaise), ((object) levelRaise).GetType());
        }
        int val = levelRaise.ConsumeFP;
        if (val != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // A negative int32 is sign-extended when written as a varint, so it takes ten bytes,
            // while a small positive value such as 5 takes one.
            ProtoWriter.WriteInt32(val, dest);
        }
        int val2 = levelRaise.ConsumeFame;
        if (val2 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val2, dest);
        }
    }

    /// <summary>
    /// Reads ConsumeFP from field 1 and ConsumeFame from field 2. Any other field number is
    /// skipped.
    /// </summary>
    private static LevelRaise Read(LevelRaise result, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (((object) ((object) result)) == null) {
                        LevelRaise val = new LevelRaise();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    int val2 = source.ReadInt32();
                    result.ConsumeFP = val2;
                    break;
                }

                case 2: {
                    if (((object) ((object) result)) == null) {
                        LevelRaise val3 = new LevelRaise();
                        ProtoReader.NoteObject(((object) val3), source);
                        result = val3;
                    }
                    int val4 = source.ReadInt32();
                    result.ConsumeFame = val4;
                    break;
                }

                default: {
                    if (((object) ((object) result)) == null) {
                        LevelRaise val5 = new LevelRaise();
                        ProtoReader.NoteObject(((object) val5), source);
                        result = val5;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (((object) ((object) result)) == null) {
            LevelRaise val6 = new LevelRaise();
            ProtoReader.NoteObject(((object) val6), source);
            result = val6;
        }
        return result;
    }

    /// <summary>
    /// Numbering starts at field 2, so the header bytes here are 16 for Category and 24 for
    /// LibraryId.
    /// </summary>
    private static void Write(LibraryData libraryData, ProtoWriter dest) {
        if ((((object) libraryData).GetType() != typeof(LibraryData))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LibraryData), ((object) libraryData).GetType());
        }
        byte val = libraryData.Category;
        if (val != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteByte(val, dest);
        }
        int val2 = libraryData.LibraryId;
        if (val2 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val2, dest);
        }
    }

    /// <summary>
    /// Reads Category from field 2 and LibraryId from field 3. A field 1 would reach default and be
    /// skipped, as would any other number.
    /// </summary>
    private static LibraryData Read(LibraryData result, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 2: {
                    if (((object) ((object) result)) == null) {
                        LibraryData val = new LibraryData();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    byte val2 = source.ReadByte();
                    result.Category = val2;
                    break;
                }

                case 3: {
                    if (((object) ((object) result)) == null) {
                        LibraryData val3 = new LibraryData();
                        ProtoReader.NoteObject(((object) val3), source);
                        result = val3;
                    }
                    int val4 = source.ReadInt32();
                    result.LibraryId = val4;
                    break;
                }

                default: {
                    if (((object) ((object) result)) == null) {
                        LibraryData val5 = new LibraryData();
                        ProtoReader.NoteObject(((object) val5), source);
                        result = val5;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (((object) ((object) result)) == null) {
            LibraryData val6 = new LibraryData();
            ProtoReader.NoteObject(((object) val6), source);
            result = val6;
        }
        return result;
    }

    /// <summary>
    /// Writes the four fields ObjectKind, ObjectId, ObjectCount and ObjectParam under numbers 1 to
    /// 4. Each one is left out when it is zero.
    /// </summary>
    private static void Write(LoginRewardData loginRewardData, ProtoWriter dest) {
        if ((((object) loginRewardData).GetType() != typeof(LoginRewardData))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LoginRewardData), ((object) loginRewardData).GetType());
        }
        // The test is against 0, not against positive values, so a negative sbyte such as -1 is
        // still written. As a varint it widens and takes several bytes.
        sbyte val = loginRewardData.ObjectKind;
        if (val != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteSByte(val, dest);
        }
        int val2 = loginRewardData.ObjectId;
        if (val2 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val2, dest);
        }
        int val3 = loginRewardData.ObjectCount;
        if (val3 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val3, dest);
        }
        int val4 = loginRewardData.ObjectParam;
        if (val4 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val4, dest);
        }
    }

    /// <summary>
    /// Reads fields 1 to 4 of a LoginRewardData. ObjectKind is read back through ReadSByte,
    /// matching the WriteSByte call in the writer.
    /// </summary>
    private static LoginRewardData Read(LoginRewardData result, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (((object) ((object) result)) == null) {
                        LoginRewardData val = new LoginRewardData();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    sbyte val2 = source.ReadSByte();
                    result.ObjectKind = val2;
                    break;
                }

                case 2: {
                    if (((object) ((object) result)) == null) {
                        LoginRewardData val3 = new LoginRewardData();
                        ProtoReader.NoteObject(((object) val3), source);
                        result = val3;
                    }
                    int val4 = source.ReadInt32();
                    result.ObjectId = val4;
                    break;
                }

                case 3: {
                    if (((object) ((object) result)) == null) {
                        LoginRewardData val5 = new LoginRewardData();
                        ProtoReader.NoteObject(((object) val5), source);
                        result = val5;
                    }
                    int val6 = source.ReadInt32();
                    result.ObjectCount = val6;
                    break;
                }

                case 4: {
                    if (((object) ((object) result)) == null) {
                        LoginRewardData val7 = new LoginRewardData();
                        ProtoReader.NoteObject(((object) val7), source);
                        result = val7;
                    }
                    int val8 = source.ReadInt32();
                    result.ObjectParam = val8;
                    break;
                }

                default: {
                    if (((object) ((object) result)) == null) {
                        LoginRewardData val9 = new LoginRewardData();
                        ProtoReader.NoteObject(((object) val9), source);
                        result = val9;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (((object) ((object) result)) == null) {
            LoginRewardData val10 = new LoginRewardData();
            ProtoReader.NoteObject(((object) val10), source);
            result = val10;
        }
        return result;
    }

    /// <summary>
    /// Writes seven fields: a 64-bit MailBoxSn, a reward that is described the same way as in
    /// LoginRewardData, a message string and a status flag.
    /// </summary>
    private static void Write(MailBoxData mailBoxData, ProtoWriter dest) {
        if ((((object) mailBoxData).GetType() != typeof(MailBoxData))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(MailBoxData), ((object) mailBoxData).GetType());
        }
        long val = mailBoxData.MailBoxSn;
        if (val != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val, dest);
        }
        // The same four reward members as in LoginRewardData appear here, shifted to field numbers
        // 2 to 5 because MailBoxSn takes number 1. The two layouts therefore cannot be read with
        // each other's code.
        sbyte val2 = mailBoxData.ObjectKind;
        if (val2 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteSByte(val2, dest);
        }
        int val3 = mailBoxData.ObjectId;
        if (val3 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val3, dest);
        }
        int val4 = mailBoxData.ObjectCount;
        if (val4 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val4, dest);
        }
        int val5 = mailBoxData.ObjectParam;
        if (val5 != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val5, dest);
        }
        string val6 = mailBoxData.Message;
        // A null Message is left out, while an empty one is written with a zero length.
        if (val6 != null) {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(val6, dest);
        }
        bool val7 = mailBoxData.Status;
        // Status is written only when true, so a false Status costs no bytes. On a fresh object, a
        // missing field 7 reads back as false.
        if (val7) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(val7, dest);
        }
    }

    /// <summary>
    /// Reads fields 1 to 7 of a MailBoxData. The string field keeps its current value when the read
    /// gives null, and the other fields overwrite their members whenever they appear.
    /// </summary>
    private static MailBoxData Read(MailBoxData result, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (((object) ((object) result)) == null) {
                        MailBoxData val = new MailBoxData();
                        ProtoReader.NoteObject(((object) val), source);
                        result = val;
                    }
                    long val2 = source.ReadInt64();
                    result.MailBoxSn = val2;
                    break;
                }

                case 2: {
                    if (((object) ((object) result)) == null) {
                        MailBoxData val3 = new MailBoxData();
                        ProtoReader.NoteObject(((object) val3), source);
                        result = val3;
                    }
                    sbyte val4 = source.ReadSByte();
                    result.ObjectKind = val4;
                    break;
                }

                case 3: {
                    if (((object) ((object) result)) == null) {
                        MailBoxData val5 = new MailBoxData();
                        ProtoReader.NoteObject(((object) val5), source);
                        result = val5;
                    }
                    int val6 = source.ReadInt32();
                    result.ObjectId = val6;
                    break;
                }

                case 4: {
                    if (((object) ((object) result)) == null) {
                        MailBoxData val7 = new MailBoxData();
                        ProtoReader.NoteObject(((object) val7), source);
                        result = val7;
                    }
                    int val8 = source.ReadInt32();
                    result.ObjectCount = val8;
                    break;
                }

                case 5: {
                    if (((object) ((object) result)) == null) {
                        MailBoxData val9 = new MailBoxData();
                        ProtoReader.NoteObject(((object) val9), source);
                        result = val9;
                    }
                    int val10 = source.ReadInt32();
                    result.ObjectParam = val10;
                    break;
                }

                case 6: {
                    if (((object) ((object) result)) == null) {
                        MailBoxData val11 = new MailBoxData();
                        ProtoReader.NoteObject(((object) val11), source);
                        result = val11;
                    }
                    string val12 = source.ReadString();
                    if (val12 != null) {
                        result.Message = val12;
                    }
                    break;
                }

                case 7: {
                    if (((object) ((object) result)) == null) {
                        MailBoxData val13 = new MailBoxData();
                        ProtoReader.NoteObject(((object) val13), source);
                        result = val13;
                    }
                    // Field 7 is the final field that Write(MailBoxData) produces. Any higher
                    // number falls to default and is skipped.
                    bool val14 = source.ReadBoolean();
                    result.Status = val14;
                    break;
                }

                default: {
                    if (((object) ((object) result)) == null) {
                        MailBoxData val15 = new MailBoxData();
                        ProtoReader.NoteObject(((object) val15), source);
                        result = val15;
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (((object) ((object) result)) == null) {
            MailBoxData val16 = new MailBoxData();
            ProtoReader.NoteObject(((object) val16), source);
            result = val16;
        }
        return result;
    }

    /// <summary>
    /// Writes ten fields: integer ids and counts as varints, and three floats as fixed four-byte
    /// values. As elsewhere, any member equal to zero is left out.
    /// </summary>
    private static void Write(MissionCardData missionCardData, ProtoWriter dest) {
        if ((((object) missionCardData).GetType() != typeof(MissionCardData))) {
            TypeModel.ThrowUnexpectedSubtype(typeof(MissionCardData), ((object) missionCardData).GetType());
        }
        int val = missionCardData.Id;
        if (val != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
        int val2 = missionCardData.CardId;
        if (val2 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val2, dest);
        }
        // The three id and point pairs A, B and C take the field numbers 3 and 4, 5 and 6, and 7
        // and 8, so each id has an odd number and its point the even number after it.
        int val3 = missionCardData.PropertyId_A;
        if (val3 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val3, dest);
        }
        float val4 = missionCardData.PropertyPoint_A;
        // This check treats -0f as equal to 0f, so negative zero is left out and reads back as
        // positive zero. NaN is never equal to 0f, so a NaN point is always written.
        if (val4 != 0f) {
            // Fixed32 always takes four bytes whatever the value. The header for field 4 is (4 <<
            // 3) | 5 = 37.
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(val4, dest);
        }
        int val5 = missionCardData.PropertyId_B;
        if (val5 != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val5, dest);
        }
        float val6 = missionCardData.PropertyPoint_B;
        if (val6 != 0f) {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(val6, dest);
        }
        int val7 = missionCardData.PropertyId_C;
        if (val7 != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val7, dest);
        }
        float val8 = missionCardData.PropertyPoint_C;
        if (val8 != 0f) {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(val8, dest);
        }
        int val9 = missionCardData.Experience;
        if (val9 != 0) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val9, dest);
        }
        // Field numbers up to 15 fit in a single header byte, so field 10 is sent as (10 << 3) | 0
        // = 80.
        int val10 = missionCardData.Protection;
        if (val10 != 0) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val10, dest);
        }
    }
}
