/*
 * Serializes six message types to and from the protobuf wire format: DailyMissionData,
 * DropItemData, DropObjectData, DroppedItemData, EventAnnounceData and EventBuffData. Each type
 * has a Write overload that emits its fields in ascending tag order and a Read overload that loops
 * over field headers until the current message or sub-item ends. Scalar fields equal to zero or
 * false are left out on write, so on read those properties keep the value a fresh instance holds.
 * Both DateTime fields are written every time through BclHelpers. DailyMissionData nests
 * GMBuffDiffList messages, which are written and read through the GMBuffDiffList overloads of
 * Write and Read inside sub-item tokens.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel {
    /// <summary>
    /// Writes tags 1 to 11 in order. Each repeated field is written unpacked, with one field header
    /// per element. For example, Rank [3, 5] becomes header 4, value 3, header 4, value 5.
    /// </summary>
    private static void Write(DailyMissionData obj, ProtoWriter writer) {
        // Requires the exact type, because only this field layout is written and a subclass's
        // extra state would be lost. A derived instance throws here, before any bytes are written.
        if(obj.GetType() != typeof(DailyMissionData)) TypeModel.ThrowUnexpectedSubtype(typeof(DailyMissionData), obj.GetType());
        // A zero byte is the protobuf default, so it is skipped. The matching Read leaves Genre at
        // whatever a new DailyMissionData holds.
        byte genre = obj.Genre;
        if(genre != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteByte(genre, writer);
        }
        byte dailyId = obj.DailyId;
        if(dailyId != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteByte(dailyId, writer);
        }
        int episodeId = obj.EpisodeId;
        if(episodeId != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(episodeId, writer);
        }
        // A null list and an empty list both produce no bytes, so the reader cannot tell them
        // apart.
        List<byte> rank = obj.Rank;
        if(rank != null) {
            for(int x=0; x < rank.Count; ++x) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteByte(rank[x], writer);
            }
        }
        List<bool> clearState = obj.ClearState;
        if(clearState != null) {
            for(int x=0; x < clearState.Count; ++x) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(clearState[x], writer);
            }
        }
        byte state = obj.State;
        if(state != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteByte(state, writer);
        }
        // EndDate has no default check, so it is written on every call. BclHelpers encodes the
        // DateTime as a length-delimited nested message, which is why the header uses
        // WireType.String.
        DateTime endDate = obj.EndDate;
        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
        BclHelpers.WriteDateTime(endDate, writer);
        List<short> needFuel = obj.NeedFuel;
        if(needFuel != null) {
            for(int x=0; x < needFuel.Count; ++x) {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt16(needFuel[x], writer);
            }
        }
        // Only true is written. A false flag is omitted and reads back as the new instance's
        // value.
        bool allClearRewardFlag = obj.AllClearRewardFlag;
        if(allClearRewardFlag) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(allClearRewardFlag, writer);
        }
        bool allSRankClearRewardFlag = obj.AllSRankClearRewardFlag;
        if(allSRankClearRewardFlag) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(allSRankClearRewardFlag, writer);
        }
        // Each GMBuffDiffList is a nested message. StartSubItem opens a length-prefixed block that
        // EndSubItem closes, so the two calls must stay paired around the inner Write.
        List<GMBuffDiffList> buffDiffs = obj.GMBuffDiffList;
        if(buffDiffs != null) {
            for(int x=0; x < buffDiffs.Count; ++x) {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(buffDiffs[x], writer);
                Write(buffDiffs[x], writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Takes an optional existing instance to merge into. With null, no object is created until the
    /// first field header arrives. The new object is then registered with the reader through
    /// NoteObject before any of its fields are set.
    /// </summary>
    private static DailyMissionData Read(DailyMissionData obj, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Inside a nested GMBuffDiffList, this keeps the inner Read from consuming the outer
        // fields.
        while((field = reader.ReadFieldHeader()) > 0) {
            if(obj == null) {
                obj = new DailyMissionData();
                ProtoReader.NoteObject(obj, reader);
            }
            switch(field) {
                case 1: {
                    // A later occurrence of the same scalar tag overwrites the earlier value, so
                    // the last one wins.
                    obj.Genre = reader.ReadByte();
                    break;
                }
                case 2: {
                    obj.DailyId = reader.ReadByte();
                    break;
                }
                case 3: {
                    obj.EpisodeId = reader.ReadInt32();
                    break;
                }
                case 4: {
                    // Appends to any list already on obj rather than replacing it. Merging into an
                    // existing instance therefore accumulates Rank entries.
                    List<byte> existing = obj.Rank;
                    List<byte> list = existing ?? new List<byte>();
                    // Accepts both encodings of a repeated scalar: unpacked, with one Variant
                    // header per element, and packed, with a single String-typed block holding all
                    // the values.
                    if(reader.WireType != WireType.String) {
                        // TryReadFieldHeader consumes the next header only if it carries this same
                        // field number, so a run of consecutive elements is read in one pass. Any
                        // other header is left for the outer while loop. Non-adjacent occurrences
                        // of tag 4 come back through this case later and still append.
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadByte());
                        } while(reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        // In a packed block, HasSubValue stays true until the block's length is
                        // used up, then EndSubItem returns the reader to the enclosing message.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadByte());
                        ProtoReader.EndSubItem(token, reader);
                    }
                    // The setter is called only when a new list was created. When obj already had
                    // a list, it was filled in place.
                    if((object)existing != (object)list) obj.Rank = list;
                    break;
                }
                case 5: {
                    List<bool> existing = obj.ClearState;
                    // Same pattern as Rank: unpacked or packed bools appended to the existing or a
                    // new list.
                    List<bool> list = existing ?? new List<bool>();
                    if(reader.WireType != WireType.String) {
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadBoolean());
                        } while(reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadBoolean());
                        ProtoReader.EndSubItem(token, reader);
                    }
                    if((object)existing != (object)list) obj.ClearState = list;
                    break;
                }
                case 6: {
                    obj.State = reader.ReadByte();
                    break;
                }
                case 7: {
                    // Reads the nested DateTime message that BclHelpers.WriteDateTime produced on
                    // the write side.
                    obj.EndDate = BclHelpers.ReadDateTime(reader);
                    break;
                }
                case 8: {
                    List<short> existing = obj.NeedFuel;
                    // Same pattern as Rank, with Int16 values.
                    List<short> list = existing ?? new List<short>();
                    if(reader.WireType != WireType.String) {
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadInt16());
                        } while(reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt16());
                        ProtoReader.EndSubItem(token, reader);
                    }
                    if((object)existing != (object)list) obj.NeedFuel = list;
                    break;
                }
                case 9: {
                    // A flag absent from the stream keeps its prior value rather than being reset
                    // to false.
                    obj.AllClearRewardFlag = reader.ReadBoolean();
                    break;
                }
                case 10: {
                    obj.AllSRankClearRewardFlag = reader.ReadBoolean();
                    break;
                }
                // Message elements cannot be packed, so there is no wire-type branch. Each element
                // is its own length-delimited sub-item.
                case 11: {
                    List<GMBuffDiffList> existing = obj.GMBuffDiffList;
                    List<GMBuffDiffList> list = existing ?? new List<GMBuffDiffList>();
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Passing null makes the inner Read create a fresh GMBuffDiffList for each
                        // element instead of merging into one.
                        GMBuffDiffList item = Read((GMBuffDiffList)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // The item is added after EndSubItem, so an element is appended only once
                        // its whole block has been read.
                        list.Add(item);
                    } while(reader.TryReadFieldHeader(fieldNumber));
                    if((object)existing != (object)list) obj.GMBuffDiffList = list;
                    break;
                }
                default: {
                    // Unknown tag numbers are skipped, so a stream carrying extra fields still
                    // deserializes into the known ones.
                    reader.SkipField();
                    break;
                }
            }
        }
        // A message with no fields at all still yields a new registered instance, so the caller
        // never receives null.
        if(obj == null) {
            obj = new DailyMissionData();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes two int32 fields, tags 1 and 2, each omitted when zero.
    /// </summary>
    private static void Write(DropItemData obj, ProtoWriter writer) {
        if(obj.GetType() != typeof(DropItemData)) TypeModel.ThrowUnexpectedSubtype(typeof(DropItemData), obj.GetType());
        int dropItemId = obj.DropItemId;
        if(dropItemId != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(dropItemId, writer);
        }
        int dropItemNum = obj.DropItemNum;
        if(dropItemNum != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(dropItemNum, writer);
        }
    }

    /// <summary>
    /// The same lazy-create, read, and skip-unknown loop as the other Read overloads.
    /// </summary>
    private static DropItemData Read(DropItemData obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) {
            if(obj == null) {
                obj = new DropItemData();
                ProtoReader.NoteObject(obj, reader);
            }
            switch(field) {
                case 1: {
                    obj.DropItemId = reader.ReadInt32();
                    break;
                }
                case 2: {
                    obj.DropItemNum = reader.ReadInt32();
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        if(obj == null) {
            obj = new DropItemData();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Uses tags 1 to 9, then 13 and 15 to 20. Tags 10 to 12 and 14 are not written here, and the
    /// reader's default case skips them if they appear.
    /// </summary>
    private static void Write(DropObjectData obj, ProtoWriter writer) {
        if(obj.GetType() != typeof(DropObjectData)) TypeModel.ThrowUnexpectedSubtype(typeof(DropObjectData), obj.GetType());
        // DropSn is a 64-bit value, so it is written with WriteInt64 and read back with ReadInt64.
        // Using a 32-bit pair on either side would lose the high bits.
        long dropSn = obj.DropSn;
        if(dropSn != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(dropSn, writer);
        }
        int targetSn = obj.TargetSn;
        if(targetSn != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(targetSn, writer);
        }
        short targetType = obj.TargetType;
        if(targetType != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt16(targetType, writer);
        }
        int targetId = obj.TargetId;
        if(targetId != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(targetId, writer);
        }
        // The sbyte is written as a plain signed varint, not zigzag. Reading it back needs
        // ReadSByte on the same tag.
        sbyte objectKind = obj.ObjectKind;
        if(objectKind != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteSByte(objectKind, writer);
        }
        int objectId = obj.ObjectId;
        if(objectId != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(objectId, writer);
        }
        int objectCount = obj.ObjectCount;
        if(objectCount != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(objectCount, writer);
        }
        int objectRarity = obj.ObjectRarity;
        if(objectRarity != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(objectRarity, writer);
        }
        int objectParam = obj.ObjectParam;
        if(objectParam != 0) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(objectParam, writer);
        }
        // After tag 13 the numbering jumps to 15, and that gap must match the case labels in Read.
        int bonusEnemySn = obj.BonusEnemySn;
        if(bonusEnemySn != 0) {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bonusEnemySn, writer);
        }
        int bonusEnemyId = obj.BonusEnemyId;
        if(bonusEnemyId != 0) {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bonusEnemyId, writer);
        }
        sbyte bonusObjectKind = obj.BonusObjectKind;
        if(bonusObjectKind != 0) {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteSByte(bonusObjectKind, writer);
        }
        int bonusObjectId = obj.BonusObjectId;
        if(bonusObjectId != 0) {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bonusObjectId, writer);
        }
        int bonusObjectCount = obj.BonusObjectCount;
        if(bonusObjectCount != 0) {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bonusObjectCount, writer);
        }
        int bonusObjectRarity = obj.BonusObjectRarity;
        if(bonusObjectRarity != 0) {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bonusObjectRarity, writer);
        }
        int bonusObjectParam = obj.BonusObjectParam;
        if(bonusObjectParam != 0) {
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteInt32(bonusObjectParam, writer);
        }
    }

    /// <summary>
    /// Each tag maps straight onto one property. Repeated tags overwrite, and unlisted tags are
    /// skipped.
    /// </summary>
    private static DropObjectData Read(DropObjectData obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) {
            if(obj == null) {
                obj = new DropObjectData();
                ProtoReader.NoteObject(obj, reader);
            }
            switch(field) {
                case 1: {
                    obj.DropSn = reader.ReadInt64();
                    break;
                }
                case 2: {
                    obj.TargetSn = reader.ReadInt32();
                    break;
                }
                case 3: {
                    obj.TargetType = reader.ReadInt16();
                    break;
                }
                case 4: {
                    obj.TargetId = reader.ReadInt32();
                    break;
                }
                case 5: {
                    obj.ObjectKind = reader.ReadSByte();
                    break;
                }
                case 6: {
                    obj.ObjectId = reader.ReadInt32();
                    break;
                }
                case 7: {
                    obj.ObjectCount = reader.ReadInt32();
                    break;
                }
                case 8: {
                    obj.ObjectRarity = reader.ReadInt32();
                    break;
                }
                case 9: {
                    obj.ObjectParam = reader.ReadInt32();
                    break;
                }
                // Tag 14 has no case, so it falls to the default skip like any other unknown
                // field.
                case 13: {
                    obj.BonusEnemySn = reader.ReadInt32();
                    break;
                }
                case 15: {
                    obj.BonusEnemyId = reader.ReadInt32();
                    break;
                }
                case 16: {
                    obj.BonusObjectKind = reader.ReadSByte();
                    break;
                }
                case 17: {
                    obj.BonusObjectId = reader.ReadInt32();
                    break;
                }
                case 18: {
                    obj.BonusObjectCount = reader.ReadInt32();
                    break;
                }
                case 19: {
                    obj.BonusObjectRarity = reader.ReadInt32();
                    break;
                }
                case 20: {
                    obj.BonusObjectParam = reader.ReadInt32();
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        if(obj == null) {
            obj = new DropObjectData();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes ItemId as int32 on tag 1 and ItemSid as int64 on tag 2, each omitted when zero.
    /// </summary>
    private static void Write(DroppedItemData obj, ProtoWriter writer) {
        if(obj.GetType() != typeof(DroppedItemData)) TypeModel.ThrowUnexpectedSubtype(typeof(DroppedItemData), obj.GetType());
        int itemId = obj.ItemId;
        if(itemId != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(itemId, writer);
        }
        long itemSid = obj.ItemSid;
        if(itemSid != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(itemSid, writer);
        }
    }

    /// <summary>
    /// Reads the same two tags back, creating the object only once a header is seen.
    /// </summary>
    private static DroppedItemData Read(DroppedItemData obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) {
            if(obj == null) {
                obj = new DroppedItemData();
                ProtoReader.NoteObject(obj, reader);
            }
            switch(field) {
                case 1: {
                    obj.ItemId = reader.ReadInt32();
                    break;
                }
                case 2: {
                    obj.ItemSid = reader.ReadInt64();
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        if(obj == null) {
            obj = new DroppedItemData();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The two byte-and-number fields use Variant encoding. The two strings are length-delimited
    /// and written whenever they are non-null, so an empty string is still emitted with a zero
    /// length.
    /// </summary>
    private static void Write(EventAnnounceData obj, ProtoWriter writer) {
        if(obj.GetType() != typeof(EventAnnounceData)) TypeModel.ThrowUnexpectedSubtype(typeof(EventAnnounceData), obj.GetType());
        long announceSn = obj.AnnounceSn;
        if(announceSn != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(announceSn, writer);
        }
        byte announceType = obj.AnnounceType;
        if(announceType != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteByte(announceType, writer);
        }
        string announceInfo = obj.AnnounceInfo;
        // A null string is omitted, so the reader leaves AnnounceInfo at the new instance's value.
        if(announceInfo != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(announceInfo, writer);
        }
        string redirectInfo = obj.RedirectInfo;
        if(redirectInfo != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(redirectInfo, writer);
        }
    }

    private static EventAnnounceData Read(EventAnnounceData obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) {
            if(obj == null) {
                obj = new EventAnnounceData();
                ProtoReader.NoteObject(obj, reader);
            }
            switch(field) {
                case 1: {
                    obj.AnnounceSn = reader.ReadInt64();
                    break;
                }
                case 2: {
                    obj.AnnounceType = reader.ReadByte();
                    break;
                }
                case 3: {
                    // The assignment is guarded, so a null result from ReadString leaves any
                    // existing AnnounceInfo in place.
                    string text = reader.ReadString();
                    if(text != null) obj.AnnounceInfo = text;
                    break;
                }
                case 4: {
                    // The same null guard applies to RedirectInfo.
                    string text = reader.ReadString();
                    if(text != null) obj.RedirectInfo = text;
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        if(obj == null) {
            obj = new EventAnnounceData();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The three int32 fields are omitted when zero. EndDate on tag 4 is written on every call, so
    /// even an otherwise empty EventBuffData produces at least that one field.
    /// </summary>
    private static void Write(EventBuffData obj, ProtoWriter writer) {
        if(obj.GetType() != typeof(EventBuffData)) TypeModel.ThrowUnexpectedSubtype(typeof(EventBuffData), obj.GetType());
        int eventBuffId = obj.EventBuffId;
        if(eventBuffId != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(eventBuffId, writer);
        }
        int skillGroupId = obj.SkillGroupId;
        if(skillGroupId != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(skillGroupId, writer);
        }
        int eventId = obj.EventId;
        if(eventId != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(eventId, writer);
        }
        DateTime endDate = obj.EndDate;
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        BclHelpers.WriteDateTime(endDate, writer);
    }

    /// <summary>
    /// Fields 1 to 3 are read as int32. Field 4 is read as the nested DateTime message.
    /// </summary>
    private static EventBuffData Read(EventBuffData obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) {
            if(obj == null) {
                obj = new EventBuffData();
                ProtoReader.NoteObject(obj, reader);
            }
            switch(field) {
                case 1: {
                    obj.EventBuffId = reader.ReadInt32();
                    break;
                }
                case 2: {
                    obj.SkillGroupId = reader.ReadInt32();
                    break;
                }
                case 3: {
                    obj.EventId = reader.ReadInt32();
                    break;
                }
                case 4: {
                    obj.EndDate = BclHelpers.ReadDateTime(reader);
                    break;
                }
                default: {
                    reader.SkipField();
                    break;
                }
            }
        }
        // A stream with no fields still returns a new EventBuffData rather than null.
        if(obj == null) {
            obj = new EventBuffData();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
}
