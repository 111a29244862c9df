/*
 * Converts request and response messages, named for unit levelling and legion actions, to and from
 * protocol buffer wire format, with one static Write and one static Read overload per message
 * type. Every Write first rejects subclasses, then emits only non-default fields as a tag plus a
 * value, and calls the matching Write overload for nested messages inside a length-prefixed
 * sub-item. Every Read loops over field headers until the message or sub-item ends. It creates its
 * target lazily, merges into any instance it was handed, and skips unknown field numbers.
 * Overloads are picked by the static type of the first argument, which is why list reads cast null
 * to the element type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes at most one field. The value must be non-null, because GetType is called on it before
    /// anything else. A UnitSn of 300 becomes the tag byte 0x08 (field 1 shifted left three bits,
    /// OR wire type 0) followed by the varint bytes 0xAC 0x02.
    /// </summary>
    private static void Write(UnitLevelRaise2Req value, ProtoBuf.ProtoWriter writer) {
        // An exact type match is required, so an instance of a derived class throws here instead
        // of being written with only the base fields.
        if (value.GetType() != typeof(UnitLevelRaise2Req)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnitLevelRaise2Req), value.GetType());
        }
        {
            Int64 localLongValue = value.UnitSn;
            // Zero is omitted, so a zero UnitSn and an absent one look the same on the wire. The
            // reader then leaves the property at whatever the target object already held. A
            // negative value is written as a ten-byte varint, because Int64 varints use two's
            // complement.
            if (localLongValue != 0L) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(localLongValue, writer);
            }
        }
    }
    /// <summary>
    /// Reads until ReadFieldHeader reports the end of the message or sub-item. The value argument
    /// may be null, in which case a new object is made, or an existing object whose fields are
    /// overwritten in place. The same object is returned, so callers can pass in a prior instance
    /// to merge a second payload into it.
    /// </summary>
    private static UnitLevelRaise2Req Read(UnitLevelRaise2Req value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        // ReadFieldHeader returns zero at the end of the input or at the current sub-item's length
        // limit. That is what stops this loop for a nested message without reading into the
        // parent's following fields.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        // The object is created on first need, and NoteObject registers it with
                        // the reader's object tracking before any of its fields are filled.
                        ProtoBuf.ProtoReader.NoteObject(value = new UnitLevelRaise2Req(), reader);
                    }
                    // Unrecognised field numbers are consumed by wire type and dropped, so input
                    // carrying extra fields still reads, and those fields are lost on a later
                    // Write.
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new UnitLevelRaise2Req(), reader);
                        }
                        Int64 longValue = reader.ReadInt64();
                        // If field 1 appears more than once, each occurrence overwrites the last,
                        // so the final one wins. For example, 5 then 9 leaves UnitSn at 9.
                        value.UnitSn = longValue;
                        break;
                    }
            }
        }
        // Empty input never enters the loop, so this guarantees a non-null result: either the
        // object passed in or a fresh default one.
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new UnitLevelRaise2Req(), reader);
        }
        return value;
    }
    /// <summary>
    /// Writes an optional nested message as field 1 and a repeated nested message as field 2, both
    /// with wire type String, meaning length-delimited.
    /// </summary>
    private static void Write(UnitLevelRaise2Res value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(UnitLevelRaise2Res)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnitLevelRaise2Res), value.GetType());
        }
        // One token variable is shared across both blocks. This works because each StartSubItem is
        // closed by its EndSubItem before the next one opens.
        ProtoBuf.SubItemToken localToken;
        {
            UnitData localItem = value.UnitData;
            if (localItem != null) {
                // The tag byte is 0x0A, that is (1 << 3) | 2, and it is followed by the byte
                // length of the nested UnitData, then its fields.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem and EndSubItem must pair exactly. The nested Write's bytes are
                // measured between them to produce the length prefix, and a missing EndSubItem
                // leaves the writer mid-item.
                localToken = ProtoWriter.StartSubItem(localItem, writer);
                Write(localItem, writer);
                ProtoWriter.EndSubItem(localToken, writer);
            }
        }
        {
            List<InventoryData> localList = value.ItemList;
            if (localList != null) {
                // Each element gets its own header with tag 0x12, so three items produce three
                // tag-length-body groups. An empty list writes nothing, exactly like a null list,
                // so either one reads back as a null ItemList on a fresh object.
                foreach (InventoryData localData in localList) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    localToken = ProtoWriter.StartSubItem(localData, writer);
                    Write(localData, writer);
                    ProtoWriter.EndSubItem(localToken, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads the nested UnitData and the repeated InventoryData items. When the same field number
    /// recurs, a nested message merges into the existing instance and repeated items append.
    /// </summary>
    private static UnitLevelRaise2Res Read(UnitLevelRaise2Res value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        ProtoBuf.ProtoReader.NoteObject(value = new UnitLevelRaise2Res(), reader);
                    }
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new UnitLevelRaise2Res(), reader);
                        }
                        // The current UnitData, possibly null, is handed to the nested Read. A
                        // second occurrence of field 1 therefore updates the existing object field
                        // by field instead of replacing it.
                        UnitData existingUnitData = value.UnitData;
                        // Reading starts inside a length-limited sub-item, so the nested Read's
                        // header loop ends at that item's end. EndSubItem then checks the limit
                        // and restores the parent's position.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        UnitData unitData = Read(existingUnitData, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // The nested Read always returns non-null, so this assignment attaches the
                        // object when there was none. When an object already existed, the same
                        // reference is simply reassigned.
                        if (unitData != null) {
                            value.UnitData = unitData;
                        }
                        break;
                    }
                case 2: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new UnitLevelRaise2Res(), reader);
                        }
                        // A list already on the object is appended to, not cleared. Only when
                        // ItemList is null is a new list created here and assigned afterwards.
                        List<InventoryData> list = value.ItemList;
                        List<InventoryData> newList = list;
                        if (list == null) {
                            list = new List<InventoryData>();
                        }
                        // The field number of the header just read is saved, so the loop below can
                        // take further consecutive entries of the same field without going back
                        // through the switch.
                        Int32 fieldTag = reader.FieldNumber;
                        // TryReadFieldHeader consumes the next header only if it carries fieldTag;
                        // otherwise it leaves the header for the outer loop. For the field order
                        // 2,2,1,2 the first two items are read here, then case 1 runs, then case 2
                        // runs again and appends the third item to the now-assigned list.
                        do {
                            List<InventoryData> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Elements are always read with a null target, so each one is a fresh
                            // InventoryData, and existing entries are never merged with new ones.
                            InventoryData inventoryData = Read((InventoryData)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            target.Add(inventoryData);
                        } while (reader.TryReadFieldHeader(fieldTag));
                        // The list is reassigned only when it was created in this case. If
                        // ItemList already held a list, it was appended to in place, so newList
                        // becomes null and the setter is not called.
                        newList = ((object)newList == (object)list) ? null : list;
                        if (newList != null) {
                            value.ItemList = newList;
                        }
                        break;
                    }
            }
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new UnitLevelRaise2Res(), reader);
        }
        return value;
    }
    /// <summary>
    /// Writes the name as field 1 only when it is non-null. An empty string is still written, as
    /// tag 0x0A and length 0x00, so null and empty stay distinct on the wire.
    /// </summary>
    private static void Write(LegionCreateReq value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionCreateReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionCreateReq), value.GetType());
        }
        {
            String localStringValue = value.Name;
            if (localStringValue != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(localStringValue, writer);
            }
        }
    }
    /// <summary>
    /// Reads field 1 into Name and skips all other fields. The object handed in keeps its Name when
    /// the field is absent.
    /// </summary>
    private static LegionCreateReq Read(LegionCreateReq value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        ProtoBuf.ProtoReader.NoteObject(value = new LegionCreateReq(), reader);
                    }
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionCreateReq(), reader);
                        }
                        String stringValue = reader.ReadString();
                        // A null read result leaves any Name already on the object unchanged
                        // rather than clearing it.
                        if (stringValue != null) {
                            value.Name = stringValue;
                        }
                        break;
                    }
            }
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionCreateReq(), reader);
        }
        return value;
    }
    /// <summary>
    /// This message has no fields to emit. After the subtype check the body writes nothing, so a
    /// serialised instance is zero bytes long.
    /// </summary>
    private static void Write(LegionCreateRes value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionCreateRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionCreateRes), value.GetType());
        }
    }
    /// <summary>
    /// With no known fields there is no switch: every header that appears is skipped. The loop
    /// still creates the object before the first skip, so NoteObject registration happens at the
    /// same point as in the other readers.
    /// </summary>
    private static LegionCreateRes Read(LegionCreateRes value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                ProtoBuf.ProtoReader.NoteObject(value = new LegionCreateRes(), reader);
            }
            reader.SkipField();
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionCreateRes(), reader);
        }
        return value;
    }
    /// <summary>
    /// Like the create response, this writes no bytes beyond the subtype check.
    /// </summary>
    private static void Write(LegionInfoReq value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionInfoReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionInfoReq), value.GetType());
        }
    }
    /// <summary>
    /// Any field present in the input is skipped, so the result is always an object with default
    /// state, or the instance passed in, unchanged.
    /// </summary>
    private static LegionInfoReq Read(LegionInfoReq value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoReq(), reader);
            }
            reader.SkipField();
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoReq(), reader);
        }
        return value;
    }
    /// <summary>
    /// Writes sixteen fields in ascending field-number order: two nested messages, twelve Int32
    /// varints, one byte-sized varint and two strings. Zero numbers and null strings or messages
    /// are left out.
    /// </summary>
    private static void Write(LegionInfoRes value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionInfoRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionInfoRes), value.GetType());
        }
        // The token is shared by the two nested-message blocks. This works because each sub-item
        // is fully closed before the next is opened.
        ProtoBuf.SubItemToken localToken;
        {
            LegionData localItem = value.MyLegionInfo;
            if (localItem != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                localToken = ProtoWriter.StartSubItem(localItem, writer);
                Write(localItem, writer);
                ProtoWriter.EndSubItem(localToken, writer);
            }
        }
        {
            // Field 2 has tag byte 0x12 and a length prefix. Its contents come from the
            // LegionDetailData overload of Write.
            LegionDetailData localItem = value.DetailInfo;
            if (localItem != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                localToken = ProtoWriter.StartSubItem(localItem, writer);
                Write(localItem, writer);
                ProtoWriter.EndSubItem(localToken, writer);
            }
        }
        {
            // Zero counts are omitted, so a reader sees an absent field and keeps its prior value.
            // For a fresh object that prior value is also 0.
            Int32 localStatValue = value.ChatCount;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            Int32 localStatValue = value.JoinCount;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            Int32 localStatValue = value.BuffCount;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            // A negative rank would be written as a sign-extended ten-byte varint, while any value
            // from 1 to 127 takes one byte after the tag byte 0x30.
            Int32 localStatValue = value.RankWeekly;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            Int32 localStatValue = value.RankMonthly;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            // MyLegionPosition is a Byte written as a varint. Values 1 to 127 take one byte, 128
            // to 255 take two, and 0 is left out entirely.
            Byte localEnumValue = value.MyLegionPosition;
            if (localEnumValue != 0) {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteByte(localEnumValue, writer);
            }
        }
        {
            Int32 localStatValue = value.MyLPoint;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            Int32 localStatValue = value.LPoint;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            // A null name is omitted and an empty one is written with length zero. The reader only
            // assigns non-null strings, so an omitted name leaves the target's existing value.
            String localStringValue = value.MVPLPointName;
            if (localStringValue != null) {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                ProtoWriter.WriteString(localStringValue, writer);
            }
        }
        {
            Int32 localStatValue = value.MVPLPoint;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            Int32 localStatValue = value.Lmaterial;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            Int32 localStatValue = value.MyLMaterial;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
        {
            String localStringValue = value.MVPLMaterialName;
            if (localStringValue != null) {
                ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                ProtoWriter.WriteString(localStringValue, writer);
            }
        }
        {
            // Field 16 is the first whose tag no longer fits in one byte. Field 15's string tag is
            // 0x7A ((15 << 3) | 2), while field 16's varint tag is 128, which is written as 0x80
            // 0x01.
            Int32 localStatValue = value.MVPLMaterial;
            if (localStatValue != 0) {
                ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
                ProtoWriter.WriteInt32(localStatValue, writer);
            }
        }
    }
    /// <summary>
    /// Fields may arrive in any order, because each header is dispatched by number, and a repeated
    /// scalar field overwrites the previous value. Both nested messages merge into existing
    /// instances when the target already holds them.
    /// </summary>
    private static LegionInfoRes Read(LegionInfoRes value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                    }
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        // Passing the existing MyLegionInfo means a second field 1 in the same
                        // payload merges into it. Fields set only by the first occurrence survive.
                        LegionData existingLegionData = value.MyLegionInfo;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        LegionData legionData = Read(existingLegionData, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (legionData != null) {
                            value.MyLegionInfo = legionData;
                        }
                        break;
                    }
                case 2: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        // The same merge rule applies to DetailInfo. Its nested reader receives
                        // the current object and returns it, or a new one when it was null.
                        LegionDetailData existingDetailData = value.DetailInfo;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        LegionDetailData legionDetailData = Read(existingDetailData, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (legionDetailData != null) {
                            value.DetailInfo = legionDetailData;
                        }
                        break;
                    }
                case 3: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        // ReadInt32 decodes the varint. A value written as a sign-extended
                        // ten-byte negative number comes back as the original negative Int32.
                        Int32 intValue = reader.ReadInt32();
                        value.ChatCount = intValue;
                        break;
                    }
                case 4: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.JoinCount = intValue;
                        break;
                    }
                case 5: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.BuffCount = intValue;
                        break;
                    }
                case 6: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.RankWeekly = intValue;
                        break;
                    }
                case 7: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.RankMonthly = intValue;
                        break;
                    }
                case 8: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        // ReadByte decodes the varint into a Byte, the same width that WriteByte
                        // produced for field 8.
                        Byte byteValue = reader.ReadByte();
                        value.MyLegionPosition = byteValue;
                        break;
                    }
                case 9: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.MyLPoint = intValue;
                        break;
                    }
                case 10: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.LPoint = intValue;
                        break;
                    }
                case 11: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        // Strings are assigned only when the reader returns non-null, matching the
                        // null-omitting write side.
                        String stringValue = reader.ReadString();
                        if (stringValue != null) {
                            value.MVPLPointName = stringValue;
                        }
                        break;
                    }
                case 12: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.MVPLPoint = intValue;
                        break;
                    }
                case 13: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.Lmaterial = intValue;
                        break;
                    }
                case 14: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.MyLMaterial = intValue;
                        break;
                    }
                case 15: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        String stringValue = reader.ReadString();
                        if (stringValue != null) {
                            value.MVPLMaterialName = stringValue;
                        }
                        break;
                    }
                // Field 16 arrives with its two-byte tag 0x80 0x01. ReadFieldHeader decodes it to
                // 16 like any other field number.
                case 16: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
                        }
                        Int32 intValue = reader.ReadInt32();
                        value.MVPLMaterial = intValue;
                        break;
                    }
            }
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionInfoRes(), reader);
        }
        return value;
    }
    /// <summary>
    /// Writes nothing beyond the subtype check, so the message has no bytes of its own.
    /// </summary>
    private static void Write(LegionListReq value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionListReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionListReq), value.GetType());
        }
    }
    /// <summary>
    /// Skips every field present and returns a default or unchanged instance.
    /// </summary>
    private static LegionListReq Read(LegionListReq value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (value == null) {
                ProtoBuf.ProtoReader.NoteObject(value = new LegionListReq(), reader);
            }
            reader.SkipField();
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionListReq(), reader);
        }
        return value;
    }
    /// <summary>
    /// Each LegionJoinData is written as its own field-1 entry with tag 0x0A and a length prefix. A
    /// null or empty list produces no bytes.
    /// </summary>
    private static void Write(LegionListRes value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionListRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionListRes), value.GetType());
        }
        {
            List<LegionJoinData> localList = value.LegionList;
            if (localList != null) {
                foreach (LegionJoinData localData in localList) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoBuf.SubItemToken localToken = ProtoWriter.StartSubItem(localData, writer);
                    Write(localData, writer);
                    ProtoWriter.EndSubItem(localToken, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads repeated field 1 into LegionList, appending to any list the target already has. Other
    /// field numbers are skipped.
    /// </summary>
    private static LegionListRes Read(LegionListRes value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        ProtoBuf.ProtoReader.NoteObject(value = new LegionListRes(), reader);
                    }
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionListRes(), reader);
                        }
                        // A new list is created only when LegionList is null, and it is assigned
                        // after the run of entries ends. An existing list is filled in place.
                        List<LegionJoinData> list = value.LegionList;
                        List<LegionJoinData> newList = list;
                        if (list == null) {
                            list = new List<LegionJoinData>();
                        }
                        // The saved number lets TryReadFieldHeader keep consuming adjacent field-1
                        // entries. The first header that differs goes back to the outer switch.
                        Int32 fieldTag = reader.FieldNumber;
                        do {
                            List<LegionJoinData> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is read into a new LegionJoinData inside its own
                            // length-limited sub-item, so it never merges with an earlier element.
                            LegionJoinData legionJoinData = Read((LegionJoinData)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            target.Add(legionJoinData);
                        } while (reader.TryReadFieldHeader(fieldTag));
                        // This comparison is true only when the list already existed on the
                        // object. In that case the setter call is skipped because the items were
                        // added in place.
                        newList = ((object)newList == (object)list) ? null : list;
                        if (newList != null) {
                            value.LegionList = newList;
                        }
                        break;
                    }
            }
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionListRes(), reader);
        }
        return value;
    }
    /// <summary>
    /// Writes a name as field 1 and two byte-sized values as fields 2 and 3. Because zero is
    /// omitted, a PlayStyle or PlayTime of 0 cannot be told apart from one that was never set.
    /// </summary>
    private static void Write(LegionSearchReq value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionSearchReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionSearchReq), value.GetType());
        }
        {
            String localStringValue = value.Name;
            if (localStringValue != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(localStringValue, writer);
            }
        }
        {
            Byte localEnumValue = value.PlayStyle;
            if (localEnumValue != 0) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteByte(localEnumValue, writer);
            }
        }
        {
            Byte localEnumValue = value.PlayTime;
            if (localEnumValue != 0) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteByte(localEnumValue, writer);
            }
        }
    }
    /// <summary>
    /// Fields 1 to 3 are read in whatever order they arrive. A string field that is absent or null
    /// leaves the target's Name as it was.
    /// </summary>
    private static LegionSearchReq Read(LegionSearchReq value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        ProtoBuf.ProtoReader.NoteObject(value = new LegionSearchReq(), reader);
                    }
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionSearchReq(), reader);
                        }
                        String stringValue = reader.ReadString();
                        if (stringValue != null) {
                            value.Name = stringValue;
                        }
                        break;
                    }
                case 2: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionSearchReq(), reader);
                        }
                        // The byte value is assigned unconditionally, so an explicit field 2
                        // overwrites whatever PlayStyle the target held.
                        Byte playStyle = reader.ReadByte();
                        value.PlayStyle = playStyle;
                        break;
                    }
                case 3: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionSearchReq(), reader);
                        }
                        Byte playTime = reader.ReadByte();
                        value.PlayTime = playTime;
                        break;
                    }
            }
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionSearchReq(), reader);
        }
        return value;
    }
    /// <summary>
    /// Writes each LegionData as a separate length-delimited field-1 entry. A null list writes
    /// nothing.
    /// </summary>
    private static void Write(LegionSearchRes value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionSearchRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionSearchRes), value.GetType());
        }
        {
            List<LegionData> localList = value.LegionList;
            if (localList != null) {
                foreach (LegionData localData in localList) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoBuf.SubItemToken localToken = ProtoWriter.StartSubItem(localData, writer);
                    Write(localData, writer);
                    ProtoWriter.EndSubItem(localToken, writer);
                }
            }
        }
    }
    /// <summary>
    /// Appends LegionData entries read from repeated field 1 to the target's list, creating the
    /// list when it is null.
    /// </summary>
    private static LegionSearchRes Read(LegionSearchRes value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        ProtoBuf.ProtoReader.NoteObject(value = new LegionSearchRes(), reader);
                    }
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionSearchRes(), reader);
                        }
                        List<LegionData> list = value.LegionList;
                        List<LegionData> newList = list;
                        if (list == null) {
                            list = new List<LegionData>();
                        }
                        // Consecutive field-1 entries are drained in the loop below. Later,
                        // non-adjacent entries re-enter this case and append to the same list.
                        Int32 fieldTag = reader.FieldNumber;
                        do {
                            List<LegionData> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element gets a fresh LegionData, because the nested Read is
                            // passed null.
                            LegionData legionData = Read((LegionData)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            target.Add(legionData);
                        } while (reader.TryReadFieldHeader(fieldTag));
                        // The list is reassigned only when it was newly created in this case. An
                        // existing list was filled in place and needs no setter call.
                        newList = ((object)newList == (object)list) ? null : list;
                        if (newList != null) {
                            value.LegionList = newList;
                        }
                        break;
                    }
            }
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionSearchRes(), reader);
        }
        return value;
    }
    /// <summary>
    /// LegionSn is written as field 1, a varint with tag 0x08, and omitted when zero. A LegionSn of
    /// 1 produces the two bytes 0x08 0x01.
    /// </summary>
    private static void Write(LegionDetailInfoReq value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionDetailInfoReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionDetailInfoReq), value.GetType());
        }
        {
            Int64 localLongValue = value.LegionSn;
            if (localLongValue != 0L) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(localLongValue, writer);
            }
        }
    }
    /// <summary>
    /// Reads field 1 into LegionSn, with the last occurrence winning. A payload without field 1
    /// leaves the target's LegionSn untouched.
    /// </summary>
    private static LegionDetailInfoReq Read(LegionDetailInfoReq value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        ProtoBuf.ProtoReader.NoteObject(value = new LegionDetailInfoReq(), reader);
                    }
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionDetailInfoReq(), reader);
                        }
                        Int64 longValue = reader.ReadInt64();
                        value.LegionSn = longValue;
                        break;
                    }
            }
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionDetailInfoReq(), reader);
        }
        return value;
    }
    /// <summary>
    /// Writes the optional DetailInfo as a length-delimited field 1. A null DetailInfo yields an
    /// empty message.
    /// </summary>
    private static void Write(LegionDetailInfoRes value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionDetailInfoRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionDetailInfoRes), value.GetType());
        }
        {
            LegionDetailData localItem = value.DetailInfo;
            if (localItem != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoBuf.SubItemToken localToken = ProtoWriter.StartSubItem(localItem, writer);
                Write(localItem, writer);
                ProtoWriter.EndSubItem(localToken, writer);
            }
        }
    }
    /// <summary>
    /// Reads field 1 by merging into the target's current DetailInfo, then attaches the result.
    /// Unknown fields are skipped.
    /// </summary>
    private static LegionDetailInfoRes Read(LegionDetailInfoRes value, ProtoBuf.ProtoReader reader) {
        Int32 fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (value == null) {
                        ProtoBuf.ProtoReader.NoteObject(value = new LegionDetailInfoRes(), reader);
                    }
                    reader.SkipField();
                    break;
                case 1: {
                        if (value == null) {
                            ProtoBuf.ProtoReader.NoteObject(value = new LegionDetailInfoRes(), reader);
                        }
                        // The existing DetailInfo is passed down, so repeated field-1 entries
                        // build up one object instead of replacing it.
                        LegionDetailData existingDetailData = value.DetailInfo;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        LegionDetailData legionDetailData = Read(existingDetailData, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (legionDetailData != null) {
                            value.DetailInfo = legionDetailData;
                        }
                        break;
                    }
            }
        }
        if (value == null) {
            ProtoBuf.ProtoReader.NoteObject(value = new LegionDetailInfoRes(), reader);
        }
        return value;
    }
    /// <summary>
    /// Writes exactly what the LegionDetailInfoReq overload writes. For the same LegionSn both
    /// messages produce identical bytes, since the wire carries no type name, so the caller's
    /// context decides which type a payload is read as.
    /// </summary>
    private static void Write(LegionJoinReq value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(LegionJoinReq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(LegionJoinReq), value.GetType());
        }
        {
            Int64 localLongValue = value.LegionSn;
            if (localLongValue != 0L) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(localLongValue, writer);
            }
        }
    }
}
