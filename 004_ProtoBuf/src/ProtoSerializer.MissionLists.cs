/*
 * Encodes and decodes mission-related request and response messages in the protobuf wire format,
 * using protobuf-net's ProtoReader and ProtoWriter directly. Each message type has a Write/Read
 * pair. Write rejects any runtime subtype, then emits each field under a fixed field number and
 * wire type, mostly leaving out zero, false or null values. Read loops over field headers, creates
 * the target object on the first field if none was passed in, registers it with NoteObject, and
 * skips fields it does not recognise. Lists and the dictionary go on the wire as one
 * length-prefixed sub-item per element, and each element is handed to the Read or Write overload
 * for its type. UpdateMissionFailedRes also reads field 14112 as an embedded
 * UpdateRaidMissionFailedRes, upgrading the object being built to that derived type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes an UpdateMissionFailedRes. Fields 1 and 2 are read as Int16 and field 3 as a
    /// DateTime. Field 14112 holds the raid subtype's own fields as a nested sub-item. The obj
    /// parameter may be null, so every branch creates the object lazily before assigning to it.
    /// </summary>
    private static global::UpdateMissionFailedRes Read(global::UpdateMissionFailedRes obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 once the current message or sub-item has no more data, which
        // ends the loop; field numbers are positive, so any real header continues it.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created only when a field actually arrives and is registered
                    // with the reader before any property is set; the same three-line pattern
                    // repeats in every case below.
                    if (obj == null)
                    {
                        global::UpdateMissionFailedRes val = new global::UpdateMissionFailedRes();
                        global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                        obj = val;
                    }
                    short restFuel = reader.ReadInt16();
                    obj.RestFuel = restFuel;
                    continue;
                case 2:
                    if (obj == null)
                    {
                        global::UpdateMissionFailedRes val2 = new global::UpdateMissionFailedRes();
                        global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                        obj = val2;
                    }
                    short maxFuel = reader.ReadInt16();
                    obj.MaxFuel = maxFuel;
                    continue;
                case 3:
                    if (obj == null)
                    {
                        global::UpdateMissionFailedRes val3 = new global::UpdateMissionFailedRes();
                        global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
                        obj = val3;
                    }
                    // BclHelpers.ReadDateTime consumes a nested DateTime encoding, matching what
                    // BclHelpers.WriteDateTime produces, rather than a single scalar.
                    System.DateTime nextCharge = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                    obj.NextCharge = nextCharge;
                    continue;
                // When a plain base instance already exists (for example, field 1 came first), a
                // new raid instance is created and Merge copies the base data into it. With fields
                // 1=5 and then 14112, obj ends up as an UpdateRaidMissionFailedRes whose RestFuel
                // is 5. If obj is already the raid type, for example on a second 14112 field, the
                // guard is skipped and the same instance keeps being filled.
                case 14112:
                    if (obj != null && !(obj is global::UpdateRaidMissionFailedRes))
                    {
                        global::UpdateRaidMissionFailedRes raidRes = new global::UpdateRaidMissionFailedRes();
                        global::ProtoBuf.ProtoReader.NoteObject(raidRes, reader);
                        obj = (global::UpdateMissionFailedRes)global::ProtoBuf.ProtoReader.Merge(reader, obj, raidRes);
                    }
                    // This cast only holds if obj is already the raid subtype at this point. When obj
                    // is still null, the guard above does not run and the cast yields null. The
                    // raid Read then builds its own instance, which is why obj is reassigned from
                    // its return value.
                    global::UpdateRaidMissionFailedRes updateRaidMissionFailedRes = (global::UpdateRaidMissionFailedRes)obj;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the raid Read below sees only the embedded fields; EndSubItem then
                    // checks the sub-item was fully consumed and restores the outer limit.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The static type of the argument selects the UpdateRaidMissionFailedRes
                    // overload, and its non-null result is stored back through an implicit upcast.
                    // Base fields that arrive after this point are set on the derived instance.
                    obj = Read(updateRaidMissionFailedRes, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    continue;
            }
            // An unrecognised field number still forces the object to exist, so a message made
            // only of unknown fields decodes to an empty instance rather than null.
            if (obj == null)
            {
                global::UpdateMissionFailedRes val4 = new global::UpdateMissionFailedRes();
                global::ProtoBuf.ProtoReader.NoteObject(val4, reader);
                obj = val4;
            }
            // SkipField discards the payload according to the wire type in the header just read,
            // keeping the reader aligned for the next header.
            reader.SkipField();
        }
        // With empty input and a null obj, a fresh instance is returned, so callers get a non-null
        // result in every path.
        if (obj != null)
        {
            return obj;
        }
        global::UpdateMissionFailedRes val5 = new global::UpdateMissionFailedRes();
        global::ProtoBuf.ProtoReader.NoteObject(val5, reader);
        return val5;
    }
    /// <summary>
    /// Encodes an UpdateRaidMissionFailedRes as four varint fields. A derived runtime type causes
    /// ThrowUnexpectedSubtype to be called instead of being written under this layout. Zero ints
    /// and a false Clear are not written, so on decode those properties keep whatever value a new
    /// instance already has.
    /// </summary>
    private static void Write(global::UpdateRaidMissionFailedRes obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::UpdateRaidMissionFailedRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UpdateRaidMissionFailedRes), obj.GetType());
        }
        int attackHP = obj.AttackHP;
        if (attackHP != 0)
        {
            // Variant wire type holds the value as a varint. A negative Int32 is sign-extended
            // under the protobuf standard and takes ten bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(attackHP, writer);
        }
        int remainHP = obj.RemainHP;
        if (remainHP != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(remainHP, writer);
        }
        int getPoint = obj.GetPoint;
        if (getPoint != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(getPoint, writer);
        }
        bool clear = obj.Clear;
        if (clear)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(clear, writer);
        }
    }
    /// <summary>
    /// Decodes the raid fields 1 to 4 into obj, creating it if null. The UpdateMissionFailedRes
    /// Read calls it for field 14112 with either a raid instance or null, and relies on the
    /// non-null return.
    /// </summary>
    private static global::UpdateRaidMissionFailedRes Read(global::UpdateRaidMissionFailedRes obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        global::UpdateRaidMissionFailedRes val = new global::UpdateRaidMissionFailedRes();
                        global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                        obj = val;
                    }
                    int attackHP = reader.ReadInt32();
                    obj.AttackHP = attackHP;
                    continue;
                case 2:
                    if (obj == null)
                    {
                        global::UpdateRaidMissionFailedRes val2 = new global::UpdateRaidMissionFailedRes();
                        global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                        obj = val2;
                    }
                    int remainHP = reader.ReadInt32();
                    obj.RemainHP = remainHP;
                    continue;
                case 3:
                    if (obj == null)
                    {
                        global::UpdateRaidMissionFailedRes val3 = new global::UpdateRaidMissionFailedRes();
                        global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
                        obj = val3;
                    }
                    int getPoint = reader.ReadInt32();
                    obj.GetPoint = getPoint;
                    continue;
                case 4:
                    if (obj == null)
                    {
                        global::UpdateRaidMissionFailedRes val4 = new global::UpdateRaidMissionFailedRes();
                        global::ProtoBuf.ProtoReader.NoteObject(val4, reader);
                        obj = val4;
                    }
                    bool clear = reader.ReadBoolean();
                    obj.Clear = clear;
                    continue;
            }
            if (obj == null)
            {
                global::UpdateRaidMissionFailedRes val5 = new global::UpdateRaidMissionFailedRes();
                global::ProtoBuf.ProtoReader.NoteObject(val5, reader);
                obj = val5;
            }
            reader.SkipField();
        }
        if (obj != null)
        {
            return obj;
        }
        global::UpdateRaidMissionFailedRes val6 = new global::UpdateRaidMissionFailedRes();
        global::ProtoBuf.ProtoReader.NoteObject(val6, reader);
        return val6;
    }
    /// <summary>
    /// Encodes an UpdateRaidGhostReq. Field numbering starts at 2, and nothing is written under
    /// field 1. RaidMissionSn is omitted when 0. GhostData is omitted only when null, so an empty
    /// array is still written as a zero-length field 3.
    /// </summary>
    private static void Write(global::UpdateRaidGhostReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::UpdateRaidGhostReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UpdateRaidGhostReq), obj.GetType());
        }
        long raidMissionSn = obj.RaidMissionSn;
        if (raidMissionSn != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(raidMissionSn, writer);
        }
        if (obj.GhostData != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteBytes(obj.GhostData, writer);
        }
    }
    /// <summary>
    /// Decodes the field 2 serial number and the field 3 byte payload; any other number, including
    /// 1, is skipped.
    /// </summary>
    private static global::UpdateRaidGhostReq Read(global::UpdateRaidGhostReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 2:
                    if (obj == null)
                    {
                        global::UpdateRaidGhostReq val = new global::UpdateRaidGhostReq();
                        global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                        obj = val;
                    }
                    long raidMissionSn = reader.ReadInt64();
                    obj.RaidMissionSn = raidMissionSn;
                    continue;
                case 3:
                    if (obj == null)
                    {
                        global::UpdateRaidGhostReq val2 = new global::UpdateRaidGhostReq();
                        global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                        obj = val2;
                    }
                    // AppendBytes appends the incoming bytes to the existing GhostData array when
                    // there is one. If field 3 appears twice, for example with 2 bytes and then 3
                    // bytes, the property ends up holding all 5 bytes in arrival order.
                    byte[] array = global::ProtoBuf.ProtoReader.AppendBytes(obj.GhostData, reader);
                    if (array != null)
                    {
                        obj.GhostData = array;
                    }
                    continue;
            }
            if (obj == null)
            {
                global::UpdateRaidGhostReq val3 = new global::UpdateRaidGhostReq();
                global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
                obj = val3;
            }
            reader.SkipField();
        }
        if (obj != null)
        {
            return obj;
        }
        global::UpdateRaidGhostReq val4 = new global::UpdateRaidGhostReq();
        global::ProtoBuf.ProtoReader.NoteObject(val4, reader);
        return val4;
    }
    /// <summary>
    /// UpdateRaidGhostRes has no encoded fields, so Write only performs the exact-type check and
    /// emits an empty message body.
    /// </summary>
    private static void Write(global::UpdateRaidGhostRes obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::UpdateRaidGhostRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UpdateRaidGhostRes), obj.GetType());
        }
    }
    /// <summary>
    /// Every field present is discarded, but the first one still causes an instance to be created;
    /// with no fields at all, the fallback at the end supplies one.
    /// </summary>
    private static global::UpdateRaidGhostRes Read(global::UpdateRaidGhostRes obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                global::UpdateRaidGhostRes val = new global::UpdateRaidGhostRes();
                global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
        }
        if (obj != null)
        {
            return obj;
        }
        global::UpdateRaidGhostRes val2 = new global::UpdateRaidGhostRes();
        global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
        return val2;
    }
    /// <summary>
    /// Like the other empty requests in this file, GetStoryMissionsReq writes nothing beyond the
    /// exact-type check.
    /// </summary>
    private static void Write(global::GetStoryMissionsReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetStoryMissionsReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetStoryMissionsReq), obj.GetType());
        }
    }
    /// <summary>
    /// Decodes an empty message: all incoming fields are skipped and a non-null instance is
    /// returned.
    /// </summary>
    private static global::GetStoryMissionsReq Read(global::GetStoryMissionsReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                global::GetStoryMissionsReq val = new global::GetStoryMissionsReq();
                global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetStoryMissionsReq val2 = new global::GetStoryMissionsReq();
        global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
        return val2;
    }
    /// <summary>
    /// Encodes GetStoryMissionsRes. Each dictionary entry becomes a separate field-1 sub-item
    /// written by the KeyValuePair overload, in the dictionary's enumeration order. VeryHardFlag
    /// follows as field 2, only when true.
    /// </summary>
    private static void Write(global::GetStoryMissionsRes obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetStoryMissionsRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetStoryMissionsRes), obj.GetType());
        }
        Dictionary<sbyte, List<MissionData>> missions = obj.Missions;
        if (missions != null)
        {
            // The explicit enumerator with try/finally behaves like foreach. Changing Missions
            // while it is being written makes MoveNext throw InvalidOperationException.
            Dictionary<sbyte, List<MissionData>>.Enumerator enumerator = missions.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<sbyte, List<MissionData>> current = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // Null is passed as the instance for this sub-item, whereas the list loops
                    // below pass the element itself; the pair is a value type.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(current, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        bool veryHardFlag = obj.VeryHardFlag;
        if (veryHardFlag)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(veryHardFlag, writer);
        }
    }
    /// <summary>
    /// Decodes GetStoryMissionsRes. Field 1 entries are added to the Missions dictionary and field
    /// 2 sets VeryHardFlag; other fields are skipped.
    /// </summary>
    private static global::GetStoryMissionsRes Read(global::GetStoryMissionsRes obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::GetStoryMissionsRes val = new global::GetStoryMissionsRes();
                            global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                            obj = val;
                        }
                        // The existing dictionary is reused when present, so decoded entries are
                        // added to what the object already holds. A new dictionary is created only
                        // when Missions is null.
                        Dictionary<sbyte, List<MissionData>> missions = obj.Missions;
                        Dictionary<sbyte, List<MissionData>> dictionary = missions;
                        if (missions == null)
                        {
                            missions = new Dictionary<sbyte, List<MissionData>>();
                        }
                        // The field number is saved so that TryReadFieldHeader keeps consuming
                        // back-to-back field-1 entries in one pass. A later, non-adjacent field-1
                        // run re-enters this case and adds to the dictionary already attached to
                        // obj.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            Dictionary<sbyte, List<MissionData>> target = missions;
                            // A default pair is passed as the seed; the pair Read builds the key
                            // and list from the sub-item contents.
                            KeyValuePair<sbyte, List<MissionData>> key = default(KeyValuePair<sbyte, List<MissionData>>);
                            KeyValuePair<sbyte, List<MissionData>> collection = key;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            KeyValuePair<sbyte, List<MissionData>> item = Read(collection, reader);
                            // After the sub-item closes, the pair is added through ICollection,
                            // which calls Dictionary.Add. Two entries with the same sbyte key,
                            // such as key 1 twice, therefore throw ArgumentException instead of
                            // overwriting.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((ICollection<KeyValuePair<sbyte, List<MissionData>>>)target).Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The setter runs only when a new dictionary was created. If Missions was
                        // null, the new one is assigned; if Missions already existed, the entries
                        // were added in place and the reference comparison leaves dictionary null,
                        // so the setter is skipped.
                        dictionary = (((object)dictionary == missions) ? null : missions);
                        if (dictionary != null)
                        {
                            obj.Missions = dictionary;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::GetStoryMissionsRes val2 = new global::GetStoryMissionsRes();
                            global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                            obj = val2;
                        }
                        bool veryHardFlag = reader.ReadBoolean();
                        obj.VeryHardFlag = veryHardFlag;
                        continue;
                    }
            }
            if (obj == null)
            {
                global::GetStoryMissionsRes val3 = new global::GetStoryMissionsRes();
                global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
                obj = val3;
            }
            reader.SkipField();
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetStoryMissionsRes val4 = new global::GetStoryMissionsRes();
        global::ProtoBuf.ProtoReader.NoteObject(val4, reader);
        return val4;
    }
    /// <summary>
    /// Encodes GetEventMissionsReq with its EpisodeType byte as field 1, omitted when 0.
    /// </summary>
    private static void Write(global::GetEventMissionsReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetEventMissionsReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetEventMissionsReq), obj.GetType());
        }
        byte episodeType = obj.EpisodeType;
        if (episodeType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteByte(episodeType, writer);
        }
    }
    /// <summary>
    /// The if/else stands in for a switch with a single known field: field 1 is read as a byte, and
    /// everything else is created-then-skipped as in the other Read methods.
    /// </summary>
    private static global::GetEventMissionsReq Read(global::GetEventMissionsReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    global::GetEventMissionsReq val = new global::GetEventMissionsReq();
                    global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                reader.SkipField();
            }
            else
            {
                if (obj == null)
                {
                    global::GetEventMissionsReq val2 = new global::GetEventMissionsReq();
                    global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                    obj = val2;
                }
                byte episodeType = reader.ReadByte();
                obj.EpisodeType = episodeType;
            }
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetEventMissionsReq val3 = new global::GetEventMissionsReq();
        global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
        return val3;
    }
    /// <summary>
    /// Encodes GetEventMissionsRes as one field-1 sub-item per EventMissionData, written in list
    /// order by that type's Write overload.
    /// </summary>
    private static void Write(global::GetEventMissionsRes obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetEventMissionsRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetEventMissionsRes), obj.GetType());
        }
        List<EventMissionData> missions = obj.Missions;
        if (missions != null)
        {
            List<EventMissionData>.Enumerator enumerator = missions.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    EventMissionData current = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }
    /// <summary>
    /// Decodes GetEventMissionsRes by appending each field-1 sub-item to Missions; all other field
    /// numbers are skipped.
    /// </summary>
    private static global::GetEventMissionsRes Read(global::GetEventMissionsRes obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    global::GetEventMissionsRes val = new global::GetEventMissionsRes();
                    global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                reader.SkipField();
            }
            else
            {
                if (obj == null)
                {
                    global::GetEventMissionsRes val2 = new global::GetEventMissionsRes();
                    global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                    obj = val2;
                }
                // An existing list is extended rather than replaced, so decoding into a populated
                // object appends after the current elements.
                List<EventMissionData> missions = obj.Missions;
                List<EventMissionData> list = missions;
                if (missions == null)
                {
                    missions = new List<EventMissionData>();
                }
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<EventMissionData> collection = missions;
                    // A null seed makes the element Read create a fresh EventMissionData for every
                    // sub-item, so no element is shared.
                    EventMissionData value = null;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    EventMissionData item = Read(value, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    collection.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // As with the dictionary above, Missions is assigned only when a new list was
                // created here, because reuse is detected by reference equality.
                list = (((object)list == missions) ? null : missions);
                if (list != null)
                {
                    obj.Missions = list;
                }
            }
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetEventMissionsRes val3 = new global::GetEventMissionsRes();
        global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
        return val3;
    }
    /// <summary>
    /// GetSpecialMissionsReq has no fields; Write only checks that the runtime type is exact.
    /// </summary>
    private static void Write(global::GetSpecialMissionsReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetSpecialMissionsReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetSpecialMissionsReq), obj.GetType());
        }
    }
    /// <summary>
    /// Decodes an empty message: incoming fields are skipped and a non-null instance is returned.
    /// </summary>
    private static global::GetSpecialMissionsReq Read(global::GetSpecialMissionsReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                global::GetSpecialMissionsReq val = new global::GetSpecialMissionsReq();
                global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetSpecialMissionsReq val2 = new global::GetSpecialMissionsReq();
        global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
        return val2;
    }
    /// <summary>
    /// Uses the same layout as GetEventMissionsRes, with EventMissionData elements under field 1.
    /// Bytes written by either type therefore decode as the other.
    /// </summary>
    private static void Write(global::GetSpecialMissionsRes obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetSpecialMissionsRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetSpecialMissionsRes), obj.GetType());
        }
        List<EventMissionData> missions = obj.Missions;
        if (missions != null)
        {
            List<EventMissionData>.Enumerator enumerator = missions.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    EventMissionData current = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }
    /// <summary>
    /// Decodes field-1 EventMissionData sub-items into Missions, reusing an existing list and
    /// assigning it only when newly created; other fields are skipped.
    /// </summary>
    private static global::GetSpecialMissionsRes Read(global::GetSpecialMissionsRes obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    global::GetSpecialMissionsRes val = new global::GetSpecialMissionsRes();
                    global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                reader.SkipField();
            }
            else
            {
                if (obj == null)
                {
                    global::GetSpecialMissionsRes val2 = new global::GetSpecialMissionsRes();
                    global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                    obj = val2;
                }
                List<EventMissionData> missions = obj.Missions;
                List<EventMissionData> list = missions;
                if (missions == null)
                {
                    missions = new List<EventMissionData>();
                }
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<EventMissionData> collection = missions;
                    // Null seed, so each element Read creates its own EventMissionData instance.
                    EventMissionData value = null;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    EventMissionData item = Read(value, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    collection.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                list = (((object)list == missions) ? null : missions);
                if (list != null)
                {
                    obj.Missions = list;
                }
            }
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetSpecialMissionsRes val3 = new global::GetSpecialMissionsRes();
        global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
        return val3;
    }
    /// <summary>
    /// GetDailyMissionsReq carries no fields; only the exact-type check runs.
    /// </summary>
    private static void Write(global::GetDailyMissionsReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetDailyMissionsReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetDailyMissionsReq), obj.GetType());
        }
    }
    /// <summary>
    /// Decodes an empty message by skipping all fields and always returning a non-null instance.
    /// </summary>
    private static global::GetDailyMissionsReq Read(global::GetDailyMissionsReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                global::GetDailyMissionsReq val = new global::GetDailyMissionsReq();
                global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetDailyMissionsReq val2 = new global::GetDailyMissionsReq();
        global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
        return val2;
    }
    /// <summary>
    /// Encodes GetDailyMissionsRes as CurrentDate on field 1, one DailyMissionData sub-item per
    /// element on field 2, and one UnlockSetting sub-item per element on field 3.
    /// </summary>
    private static void Write(global::GetDailyMissionsRes obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetDailyMissionsRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetDailyMissionsRes), obj.GetType());
        }
        System.DateTime currentDate = obj.CurrentDate;
        // Unlike the other scalars in this file, CurrentDate is written unconditionally, even at
        // its default value. It uses the String wire type because BclHelpers writes the DateTime
        // as a length-prefixed nested message.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.BclHelpers.WriteDateTime(currentDate, writer);
        List<DailyMissionData> missions = obj.Missions;
        if (missions != null)
        {
            List<DailyMissionData>.Enumerator enumerator = missions.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DailyMissionData current = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        // Unlocks is handled by a second enumerator loop with the same null check and sub-item
        // framing as Missions, under field 3.
        List<UnlockSetting> unlocks = obj.Unlocks;
        if (unlocks != null)
        {
            List<UnlockSetting>.Enumerator enumerator2 = unlocks.GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    UnlockSetting current2 = enumerator2.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current2, writer);
                    Write(current2, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator2.Dispose();
            }
        }
    }
    /// <summary>
    /// Decodes GetDailyMissionsRes. Field 1 sets CurrentDate, and fields 2 and 3 append to the
    /// Missions and Unlocks lists; other fields are skipped.
    /// </summary>
    private static global::GetDailyMissionsRes Read(global::GetDailyMissionsRes obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::GetDailyMissionsRes val = new global::GetDailyMissionsRes();
                            global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                            obj = val;
                        }
                        System.DateTime currentDate = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                        obj.CurrentDate = currentDate;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::GetDailyMissionsRes val2 = new global::GetDailyMissionsRes();
                            global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                            obj = val2;
                        }
                        // Missions reuses any existing list, creating one only when null, and a
                        // run of consecutive field-2 headers is consumed in one pass.
                        List<DailyMissionData> missions = obj.Missions;
                        List<DailyMissionData> list = missions;
                        if (missions == null)
                        {
                            missions = new List<DailyMissionData>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<DailyMissionData> collection = missions;
                            DailyMissionData value = null;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            DailyMissionData item = Read(value, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            collection.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The setter runs only for a newly created list, because an existing list
                        // was already extended in place.
                        list = (((object)list == missions) ? null : missions);
                        if (list != null)
                        {
                            obj.Missions = list;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            global::GetDailyMissionsRes val3 = new global::GetDailyMissionsRes();
                            global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
                            obj = val3;
                        }
                        // Unlocks follows the same reuse-and-append rule as Missions, keyed on
                        // field 3, with a fresh UnlockSetting built for each sub-item.
                        List<UnlockSetting> unlocks = obj.Unlocks;
                        List<UnlockSetting> list2 = unlocks;
                        if (unlocks == null)
                        {
                            unlocks = new List<UnlockSetting>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<UnlockSetting> collection2 = unlocks;
                            UnlockSetting value2 = null;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            UnlockSetting item2 = Read(value2, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            collection2.Add(item2);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // Assigns Unlocks only when a new list was created above; reference
                        // equality detects the reuse case.
                        list2 = (((object)list2 == unlocks) ? null : unlocks);
                        if (list2 != null)
                        {
                            obj.Unlocks = list2;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                global::GetDailyMissionsRes val4 = new global::GetDailyMissionsRes();
                global::ProtoBuf.ProtoReader.NoteObject(val4, reader);
                obj = val4;
            }
            reader.SkipField();
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetDailyMissionsRes val5 = new global::GetDailyMissionsRes();
        global::ProtoBuf.ProtoReader.NoteObject(val5, reader);
        return val5;
    }
    /// <summary>
    /// Encodes GetMissionTeamsReq with EpisodeId as a varint on field 1, omitted when 0.
    /// </summary>
    private static void Write(global::GetMissionTeamsReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetMissionTeamsReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetMissionTeamsReq), obj.GetType());
        }
        int episodeId = obj.EpisodeId;
        if (episodeId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(episodeId, writer);
        }
    }
    /// <summary>
    /// Decodes EpisodeId from field 1 as an Int32; other field numbers are skipped after the object
    /// is ensured.
    /// </summary>
    private static global::GetMissionTeamsReq Read(global::GetMissionTeamsReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    global::GetMissionTeamsReq val = new global::GetMissionTeamsReq();
                    global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                reader.SkipField();
            }
            else
            {
                if (obj == null)
                {
                    global::GetMissionTeamsReq val2 = new global::GetMissionTeamsReq();
                    global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                    obj = val2;
                }
                int episodeId = reader.ReadInt32();
                obj.EpisodeId = episodeId;
            }
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetMissionTeamsReq val3 = new global::GetMissionTeamsReq();
        global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
        return val3;
    }
    /// <summary>
    /// Encodes GetMissionTeamsRes as one field-1 sub-item per ForcedTeamData in MissionTeam, in
    /// list order; a null list writes nothing.
    /// </summary>
    private static void Write(global::GetMissionTeamsRes obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::GetMissionTeamsRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GetMissionTeamsRes), obj.GetType());
        }
        List<ForcedTeamData> missionTeam = obj.MissionTeam;
        if (missionTeam != null)
        {
            List<ForcedTeamData>.Enumerator enumerator = missionTeam.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ForcedTeamData current = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }
    /// <summary>
    /// Decodes GetMissionTeamsRes by appending each field-1 ForcedTeamData sub-item to MissionTeam,
    /// reusing an existing list.
    /// </summary>
    private static global::GetMissionTeamsRes Read(global::GetMissionTeamsRes obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    global::GetMissionTeamsRes val = new global::GetMissionTeamsRes();
                    global::ProtoBuf.ProtoReader.NoteObject(val, reader);
                    obj = val;
                }
                reader.SkipField();
            }
            else
            {
                if (obj == null)
                {
                    global::GetMissionTeamsRes val2 = new global::GetMissionTeamsRes();
                    global::ProtoBuf.ProtoReader.NoteObject(val2, reader);
                    obj = val2;
                }
                List<ForcedTeamData> missionTeam = obj.MissionTeam;
                List<ForcedTeamData> list = missionTeam;
                if (missionTeam == null)
                {
                    missionTeam = new List<ForcedTeamData>();
                }
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<ForcedTeamData> collection = missionTeam;
                    // Null seed, so each sub-item produces a new ForcedTeamData through its own
                    // Read overload.
                    ForcedTeamData value = null;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    ForcedTeamData item = Read(value, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    collection.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // MissionTeam is assigned only when the list was created here; an existing list
                // was already extended in place.
                list = (((object)list == missionTeam) ? null : missionTeam);
                if (list != null)
                {
                    obj.MissionTeam = list;
                }
            }
        }
        if (obj != null)
        {
            return obj;
        }
        global::GetMissionTeamsRes val3 = new global::GetMissionTeamsRes();
        global::ProtoBuf.ProtoReader.NoteObject(val3, reader);
        return val3;
    }
}
