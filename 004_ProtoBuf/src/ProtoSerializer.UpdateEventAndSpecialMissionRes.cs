/*
 * Serializes mission-update responses to and from the protobuf wire format with protobuf-net's
 * low-level ProtoWriter and ProtoReader. The two Write methods emit tags 8 to 22 in ascending
 * order and use the same tag layout. They skip numeric fields equal to zero and booleans equal to
 * false, but always write NextCharge. Nested messages are framed by StartSubItem and EndSubItem
 * around the matching Write or Read overload. Each Read method loops over field headers, creates
 * its result only when needed, and appends repeated entries to lists. The daily-mission reader
 * uses its own tag numbers, 1 to 17.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006

public sealed partial class ProtoSerializer : TypeModel {

    private static void Write(UpdateEventMission2Res obj, ProtoWriter writer) {
        // Only the exact type passes this check. A derived instance throws instead of being
        // written with this layout, which would drop its extra members.
        if (obj.GetType() != typeof(UpdateEventMission2Res)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UpdateEventMission2Res), obj.GetType());
        }
        List<ResultGainItem> rgis = obj.ResultGainItem;
        if (rgis != null) {
            // Entries are written unpacked, with one field header per element. The key for tag 8
            // with wire type String (2) is (8<<3)|2 = 66, which fits in one varint byte. A null
            // list and an empty list both produce no bytes at all.
            foreach (ResultGainItem rgi in rgis) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                // StartSubItem reserves a length prefix and EndSubItem fills it in once the nested
                // Write has finished. Each token must be handed back to EndSubItem in nesting
                // order. The nested Write overload is chosen by the element's static type.
                SubItemToken token = ProtoWriter.StartSubItem(rgi, writer);
                Write(rgi, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ResultPlayer rp = obj.ResultPlayerData;
        if (rp != null) {
            // The player result is a single embedded message, written only when present. On read,
            // a repeated occurrence is merged into the existing object rather than replacing it.
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(rp, writer);
            Write(rp, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<ResultUnit> rus = obj.ResultUnits;
        if (rus != null) {
            foreach (ResultUnit ru in rus) {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(ru, writer);
                Write(ru, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        int cEU = obj.CharacterExpUp;
        // Zero is omitted because the reader leaves an absent field at whatever the object already
        // holds. For example, CharacterExpUp = 150 writes key (11<<3)|0 = 88, followed by the
        // varint bytes 0x96 0x01.
        if (cEU != 0) {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cEU, writer);
        }
        int pEU = obj.PlayerExpUp;
        if (pEU != 0) {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pEU, writer);
        }
        int mU = obj.MaterialUp;
        if (mU != 0) {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(mU, writer);
        }
        int gM = obj.GainMaterial;
        if (gM != 0) {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(gM, writer);
        }
        // Short fields use the same Variant wire type as the int fields, and their zero values are
        // skipped the same way.
        short rf = obj.RestFuel;
        if (rf != 0) {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt16(rf, writer);
        }
        short mf = obj.MaxFuel;
        if (mf != 0) {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt16(mf, writer);
        }
        DateTime nC = obj.NextCharge;
        // This field has no default check, so even DateTime's default value is emitted. It uses
        // wire type String because BclHelpers encodes the date as a nested message. Its key,
        // (17<<3)|2 = 138, exceeds 127 and so takes two varint bytes.
        ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
        BclHelpers.WriteDateTime(nC, writer);
        short uS = obj.UnitSlot;
        if (uS != 0) {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt16(uS, writer);
        }
        short pS = obj.PartsSlot;
        if (pS != 0) {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt16(pS, writer);
        }
        bool oMF = obj.OccurMaterialFever;
        // False is not written at all. True writes the header followed by the single varint 1.
        if (oMF) {
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(oMF, writer);
        }
        List<RewardObjectData> rOs = obj.RewardObject;
        if (rOs != null) {
            foreach (RewardObjectData rO in rOs) {
                ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(rO, writer);
                Write(rO, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Rank is written with WriteByte, so values 1 to 255 are sent. Its key, (22<<3)|0 = 176,
        // needs two varint bytes.
        byte r = obj.Rank;
        if (r != 0) {
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteByte(r, writer);
        }
    }

    /// <summary>
    /// The loop runs until ReadFieldHeader returns 0, which marks the end of the message or of the
    /// enclosing sub-item. If a non-null obj is passed in, fields are merged into it instead of
    /// into a fresh instance.
    /// </summary>
    private static UpdateEventMission2Res Read(UpdateEventMission2Res obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The instance is created on the first field and registered with the reader through
            // NoteObject before any children are read.
            if (obj == null) {
                obj = new UpdateEventMission2Res();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field) {
                case 8: {
                    // An existing list is kept and appended to. The list is only created when an
                    // entry actually arrives, so an empty list that was written leaves the
                    // property as the constructor set it.
                    if (obj.ResultGainItem == null) {
                        obj.ResultGainItem = new List<ResultGainItem>();
                    }
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ResultGainItem value = Read((ResultGainItem)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj.ResultGainItem.Add(value);
                    }
                    while (reader.TryReadFieldHeader(field));
                    break;
                }
                case 9: {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The current ResultPlayerData is passed in, so a second tag-9 occurrence
                    // merges into the same object. The property is assigned only when the read
                    // result is non-null.
                    ResultPlayer rp = Read(obj.ResultPlayerData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (rp != null) {
                        obj.ResultPlayerData = rp;
                    }
                    break;
                }
                case 10: {
                    if (obj.ResultUnits == null) {
                        obj.ResultUnits = new List<ResultUnit>();
                    }
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ResultUnit value = Read((ResultUnit)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj.ResultUnits.Add(value);
                    }
                    while (reader.TryReadFieldHeader(field));
                    break;
                }
                // For scalar fields, a later occurrence of the same tag overwrites an earlier one,
                // so the last value wins.
                case 11:
                    obj.CharacterExpUp = reader.ReadInt32();
                    break;
                case 12:
                    obj.PlayerExpUp = reader.ReadInt32();
                    break;
                case 13:
                    obj.MaterialUp = reader.ReadInt32();
                    break;
                case 14:
                    obj.GainMaterial = reader.ReadInt32();
                    break;
                case 15:
                    obj.RestFuel = reader.ReadInt16();
                    break;
                case 16:
                    obj.MaxFuel = reader.ReadInt16();
                    break;
                case 17:
                    // ReadDateTime consumes the nested message that WriteDateTime produced under
                    // the String wire type.
                    obj.NextCharge = BclHelpers.ReadDateTime(reader);
                    break;
                case 18:
                    obj.UnitSlot = reader.ReadInt16();
                    break;
                case 19:
                    obj.PartsSlot = reader.ReadInt16();
                    break;
                case 20:
                    obj.OccurMaterialFever = reader.ReadBoolean();
                    break;
                case 21: {
                    if (obj.RewardObject == null) {
                        obj.RewardObject = new List<RewardObjectData>();
                    }
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        RewardObjectData value = Read((RewardObjectData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj.RewardObject.Add(value);
                    }
                    while (reader.TryReadFieldHeader(field));
                    break;
                }
                case 22:
                    obj.Rank = reader.ReadByte();
                    break;
                // Unrecognized tags, which include 1 to 7 for this type, are skipped over. This
                // lets messages that carry extra fields still parse.
                default:
                    reader.SkipField();
                    break;
            }
        }
        // A message with no fields still yields a new, registered instance. This method therefore
        // returns null only if the loop body never ran and obj was null, which this block rules
        // out, so the result is never null.
        if (obj == null) {
            obj = new UpdateEventMission2Res();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// This reader has its own tag map. For example, tag 9 is OccurMaterialFever here but
    /// ResultPlayerData in the event layout, and OccurMaterialFever (9) comes before GainMaterial
    /// (10). Bytes written with the 8-to-22 layout would be assigned to the wrong properties by
    /// this reader.
    /// </summary>
    private static UpdateDailyMissionRes Read(UpdateDailyMissionRes obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (obj == null) {
                obj = new UpdateDailyMissionRes();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field) {
                // The daily mission entries follow the same batched, append-only list pattern as
                // the other repeated fields.
                case 1: {
                    if (obj.DailyMissionList == null) {
                        obj.DailyMissionList = new List<DailyMissionData>();
                    }
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        DailyMissionData value = Read((DailyMissionData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj.DailyMissionList.Add(value);
                    }
                    while (reader.TryReadFieldHeader(field));
                    break;
                }
                case 2:
                    // A false value is normally absent from the wire, so this field is only set
                    // explicitly when a value was sent.
                    obj.DropObjectToCheck = reader.ReadBoolean();
                    break;
                case 3: {
                    if (obj.ResultGainItem == null) {
                        obj.ResultGainItem = new List<ResultGainItem>();
                    }
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ResultGainItem value = Read((ResultGainItem)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj.ResultGainItem.Add(value);
                    }
                    while (reader.TryReadFieldHeader(field));
                    break;
                }
                // As in the event reader, the existing player result is merged into and replaced
                // only by a non-null read.
                case 4: {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    ResultPlayer rp = Read(obj.ResultPlayerData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (rp != null) {
                        obj.ResultPlayerData = rp;
                    }
                    break;
                }
                case 5: {
                    if (obj.ResultUnits == null) {
                        obj.ResultUnits = new List<ResultUnit>();
                    }
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ResultUnit value = Read((ResultUnit)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj.ResultUnits.Add(value);
                    }
                    while (reader.TryReadFieldHeader(field));
                    break;
                }
                case 6:
                    obj.CharacterExpUp = reader.ReadInt32();
                    break;
                case 7:
                    obj.PlayerExpUp = reader.ReadInt32();
                    break;
                case 8:
                    obj.MaterialUp = reader.ReadInt32();
                    break;
                case 9:
                    obj.OccurMaterialFever = reader.ReadBoolean();
                    break;
                case 10:
                    obj.GainMaterial = reader.ReadInt32();
                    break;
                case 11:
                    obj.RestFuel = reader.ReadInt16();
                    break;
                case 12:
                    obj.MaxFuel = reader.ReadInt16();
                    break;
                case 13:
                    // The date is read as a nested BclHelpers message under tag 13 here, rather
                    // than tag 17.
                    obj.NextCharge = BclHelpers.ReadDateTime(reader);
                    break;
                case 14:
                    obj.UnitSlot = reader.ReadInt16();
                    break;
                case 15:
                    obj.PartsSlot = reader.ReadInt16();
                    break;
                case 16: {
                    if (obj.RewardObject == null) {
                        obj.RewardObject = new List<RewardObjectData>();
                    }
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        RewardObjectData value = Read((RewardObjectData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj.RewardObject.Add(value);
                    }
                    while (reader.TryReadFieldHeader(field));
                    break;
                }
                case 17:
                    obj.Rank = reader.ReadByte();
                    break;
                // Any tag above 17 is skipped here, including 18 to 22 from the event layout.
                default:
                    reader.SkipField();
                    break;
            }
        }
        // As in the event reader, an empty payload still produces an instance, so the return value
        // is never null.
        if (obj == null) {
            obj = new UpdateDailyMissionRes();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// This writer uses exactly the same tags and omission rules as the event-mission writer, so
    /// both response types produce identical bytes for identical field values.
    /// </summary>
    private static void Write(UpdateSpecialMissionRes obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(UpdateSpecialMissionRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UpdateSpecialMissionRes), obj.GetType());
        }
        List<ResultGainItem> rgis = obj.ResultGainItem;
        if (rgis != null) {
            foreach (ResultGainItem rgi in rgis) {
                // Each gain item gets its own tag-8 header and length-prefixed body, with no
                // packing.
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(rgi, writer);
                Write(rgi, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ResultPlayer rp = obj.ResultPlayerData;
        if (rp != null) {
            // Tag 9 carries the player result as one embedded message, and it is omitted when
            // null.
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(rp, writer);
            Write(rp, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<ResultUnit> rus = obj.ResultUnits;
        if (rus != null) {
            foreach (ResultUnit ru in rus) {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(ru, writer);
                Write(ru, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        int cEU = obj.CharacterExpUp;
        if (cEU != 0) {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cEU, writer);
        }
        int pEU = obj.PlayerExpUp;
        if (pEU != 0) {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pEU, writer);
        }
        int mU = obj.MaterialUp;
        if (mU != 0) {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(mU, writer);
        }
        int gM = obj.GainMaterial;
        if (gM != 0) {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(gM, writer);
        }
        short rf = obj.RestFuel;
        if (rf != 0) {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt16(rf, writer);
        }
        short mf = obj.MaxFuel;
        if (mf != 0) {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt16(mf, writer);
        }
        DateTime nC = obj.NextCharge;
        // As in the event writer, NextCharge is written unconditionally under tag 17 as a nested
        // date message.
        ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
        BclHelpers.WriteDateTime(nC, writer);
        short uS = obj.UnitSlot;
        if (uS != 0) {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt16(uS, writer);
        }
        short pS = obj.PartsSlot;
        if (pS != 0) {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt16(pS, writer);
        }
        bool oMF = obj.OccurMaterialFever;
        // Only true is sent, as header 20 followed by the varint 1.
        if (oMF) {
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(oMF, writer);
        }
        List<RewardObjectData> rOs = obj.RewardObject;
        if (rOs != null) {
            foreach (RewardObjectData rO in rOs) {
                ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(rO, writer);
                Write(rO, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Rank is omitted when it is 0. Otherwise it goes under tag 22, whose two-byte key is 176.
        byte r = obj.Rank;
        if (r != 0) {
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteByte(r, writer);
        }
    }
}
