/*
 * Converts tutorial, inventory, login-bonus and weekly-rank message classes to and from the
 * protocol buffer wire format, using the ProtoBuf ProtoReader and ProtoWriter. Each Write overload
 * first rejects any runtime subtype of its declared class. It then writes a header and value for
 * each field, and skips most fields when they hold zero, false or null. Each Read overload loops
 * over field headers until the reader reports the end of the current message. It creates the
 * target object lazily and registers it with the reader, skips unknown field numbers, and merges
 * repeated or length-delimited data into values already present. Nested messages go to the
 * matching Read or Write overload, wrapped in sub-item tokens that frame the child's bytes.
 */
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads a RankWeeklyRes into the passed instance, or into a new one. Field 1 is an int flag,
    /// field 2 an int array, field 3 a byte array, and fields 4 and 5 are lists of RankData
    /// sub-messages; other numbers are skipped. The instance is created only when first needed, so
    /// a null instance with an empty message still returns a new, registered object rather than
    /// null.
    /// </summary>
    private static RankWeeklyRes Read(RankWeeklyRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, or a value of 0 or less once the current
        // message or sub-item is used up, which ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int num2;
            // The nested inequality tests dispatch on the field number. Each branch handles one
            // field and then continues to the next header, so fields may arrive in any order.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (instance == null)
                                {
                                    // Each branch registers a newly built object with the reader
                                    // through NoteObject right after construction, before any
                                    // field value is stored in it.
                                    RankWeeklyRes val = new RankWeeklyRes();
                                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                                    instance = val;
                                }
                                // Unknown field numbers are consumed and dropped, so a message
                                // that carries extra fields still reads without error.
                                source.SkipField();
                                continue;
                            }
                            if (instance == null)
                            {
                                RankWeeklyRes val = new RankWeeklyRes();
                                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                                instance = val;
                            }
                            // Field 5 appends RankData entries to the existing ClearCountRank list
                            // when there is one, so entries already on the instance are kept
                            // rather than replaced.
                            global::System.Collections.Generic.List<RankData> list = instance.ClearCountRank;
                            global::System.Collections.Generic.List<RankData> originalList = list;
                            if (list == null)
                            {
                                list = new global::System.Collections.Generic.List<RankData>();
                            }
                            // Saves the current field number so the do-while below keeps going
                            // only while the next header repeats this same number.
                            num2 = source.FieldNumber;
                            do
                            {
                                // Each entry is length-delimited. StartSubItem limits the reader
                                // to that entry's bytes so the nested Read stops at its end, and
                                // EndSubItem restores the outer limit; the two calls must stay
                                // paired.
                                global::ProtoBuf.SubItemToken val2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null makes the nested Read build a fresh RankData for
                                // every entry instead of merging into a shared one.
                                RankData val3 = global::ProtoSerializer.Read((RankData)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(val2, source);
                                list.Add(val3);
                            }
                            while (source.TryReadFieldHeader(num2));
                            // The property is assigned only when a new list was created here,
                            // because an existing list has already been changed in place. Field 5
                            // entries separated by other fields come back to this branch later and
                            // append to the same list, since by then the property holds it.
                            global::System.Collections.Generic.List<RankData> newList = (originalList == list) ? null : list;
                            if (newList != null)
                            {
                                instance.ClearCountRank = newList;
                                continue;
                            }

                            continue;
                        }
                        else
                        {
                            if (instance == null)
                            {
                                RankWeeklyRes val = new RankWeeklyRes();
                                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                                instance = val;
                            }
                            // Field 4 follows the same steps as field 5, but fills ClearTimeRank.
                            // Existing entries again stay in front of the newly read ones.
                            global::System.Collections.Generic.List<RankData> list = instance.ClearTimeRank;
                            global::System.Collections.Generic.List<RankData> originalList = list;
                            if (list == null)
                            {
                                list = new global::System.Collections.Generic.List<RankData>();
                            }
                            num2 = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken val4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                RankData val5 = global::ProtoSerializer.Read((RankData)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(val4, source);
                                list.Add(val5);
                            }
                            while (source.TryReadFieldHeader(num2));
                            global::System.Collections.Generic.List<RankData> newList = (originalList == list) ? null : list;
                            if (newList != null)
                            {
                                instance.ClearTimeRank = newList;
                                continue;
                            }

                            continue;
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            RankWeeklyRes val = new RankWeeklyRes();
                            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                            instance = val;
                        }

                        // Field 3 passes the current Difficulty array to AppendBytes and stores
                        // what it returns. A null result leaves the property as it was.
                        if (global::ProtoBuf.ProtoReader.AppendBytes(instance.Difficulty, source) is byte[] difficulty && difficulty != null)
                        {
                            instance.Difficulty = difficulty;
                            continue;
                        }

                        continue;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        RankWeeklyRes val = new RankWeeklyRes();
                        global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                        instance = val;
                    }
                    // Field 2 accepts both encodings of a repeated int: packed, as one
                    // length-delimited block of varints, and unpacked, as one header per value.
                    int[] episodeId = instance.EpisodeId;
                    List<int> list;
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    {
                        global::ProtoBuf.SubItemToken val6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        list = new global::System.Collections.Generic.List<int>();
                        // HasSubValue reports whether another varint is left inside the packed
                        // block, so an empty block yields an empty list.
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
                            list.Add(source.ReadInt32());
                        }

                        global::ProtoBuf.ProtoReader.EndSubItem(val6, source);
                    }
                    else
                    {
                        // In the unpacked form the current header already belongs to the first
                        // value. Consecutive headers with the same number are read in this same
                        // pass.
                        num2 = source.FieldNumber;
                        list = new global::System.Collections.Generic.List<int>();
                        do
                        {
                            list.Add(source.ReadInt32());
                        }
                        while (source.TryReadFieldHeader(num2));
                    }

                    // New values are appended after any existing EpisodeId elements. Example: an
                    // existing array [7, 8] and an incoming packed block [9] give a length of 2 +
                    // 1 = 3. The old elements are copied first and the new one lands at offset 2,
                    // so the result is [7, 8, 9].
                    global::System.Collections.Generic.List<int> list2 = list;
                    int num3;
                    if (episodeId != null)
                    {
                        num3 = episodeId.Length;
                    }
                    else
                    {
                        num3 = 0;
                    }

                    num2 = num3;
                    int[] episodeId2 = new int[num3 + list2.Count];
                    // Skipping the copy when the old length is 0 also covers a null EpisodeId,
                    // which CopyTo could not handle.
                    if (num2 != 0)
                    {
                        episodeId.CopyTo(episodeId2, 0);
                    }

                    list2.CopyTo(episodeId2, num2);
                    episodeId = episodeId2;
                    // episodeId was just set to the new array, so this test always passes and the
                    // property is always replaced, even when the list is empty.
                    if (episodeId != null)
                    {
                        instance.EpisodeId = episodeId;
                        continue;
                    }

                    continue;
                }
            }
            else
            {
                if (instance == null)
                {
                    RankWeeklyRes val = new RankWeeklyRes();
                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                    instance = val;
                }

                // Field 1 is a varint read as Int32 that overwrites RankWeeklyFlag. If the field
                // repeats, the last value wins.
                num2 = source.ReadInt32();
                instance.RankWeeklyFlag = num2;
                continue;
            }
        }
        // When no fields were read and no instance was passed in, an empty object is still created
        // and registered, so the caller never gets null.
        if (instance == null)
        {
            RankWeeklyRes val = new RankWeeklyRes();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }

        return instance;
    }

    /// <summary>
    /// GetInventoryListReq has no fields to write, so after the exact-type check the message body
    /// stays empty.
    /// </summary>
    private static void Write(GetInventoryListReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact declared type is accepted. A derived-class instance goes to
        // ThrowUnexpectedSubtype, because this method writes only the fields of this class.
        Type type = ((object)obj).GetType();
        if (type != typeof(GetInventoryListReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetInventoryListReq), type);
        }
    }

    /// <summary>
    /// Reads GetInventoryListReq, which has no fields. Every header is skipped, and the result is
    /// the passed instance or a new registered one.
    /// </summary>
    private static GetInventoryListReq Read(GetInventoryListReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                GetInventoryListReq val = new GetInventoryListReq();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }

            source.SkipField();
        }

        if (instance == null)
        {
            GetInventoryListReq val = new GetInventoryListReq();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }

        return instance;
    }

    /// <summary>
    /// Writes GetInventoryListRes as field 1, repeated once per InventoryData entry, each as a
    /// length-prefixed sub-message. A null list writes nothing, and so does an empty one.
    /// </summary>
    private static void Write(GetInventoryListRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(GetInventoryListRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetInventoryListRes), type);
        }
        global::System.Collections.Generic.List<InventoryData> getInventoryList = obj.GetInventoryList;
        if (getInventoryList != null)
        {
            // Enumerating a List<T> throws if the list is changed while the write is in progress.
            List<InventoryData>.Enumerator enumerator = getInventoryList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                InventoryData current = enumerator.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem reserves room for the length prefix, the nested Write fills the
                // body, and EndSubItem records the final length. These three calls must stay in
                // this order for every entry.
                global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)current, dest);
                Write(current, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(val, dest);
            }
            return;
        }
    }

    /// <summary>
    /// Reads GetInventoryListRes. Field 1 entries are appended to GetInventoryList and every other
    /// field is skipped.
    /// </summary>
    private static GetInventoryListRes Read(GetInventoryListRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    GetInventoryListRes val = new GetInventoryListRes();
                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                    instance = val;
                }
                source.SkipField();
                continue;
            }
            if (instance == null)
            {
                GetInventoryListRes val = new GetInventoryListRes();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            global::System.Collections.Generic.List<InventoryData> list = instance.GetInventoryList;
            global::System.Collections.Generic.List<InventoryData> originalList = list;
            if (list == null)
            {
                list = new global::System.Collections.Generic.List<InventoryData>();
            }
            // Consecutive field 1 headers are used up inside the do-while. If another field comes
            // between them, the outer loop returns here and keeps appending to the same list.
            int fieldNumber = source.FieldNumber;
            do
            {
                global::ProtoBuf.SubItemToken val2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // A null target makes the nested Read create a new InventoryData for each entry.
                InventoryData val3 = global::ProtoSerializer.Read((InventoryData)null, source);
                global::ProtoBuf.ProtoReader.EndSubItem(val2, source);
                list.Add(val3);
            }
            while (source.TryReadFieldHeader(fieldNumber));
            // Only a newly created list has to be assigned; an existing one was filled in place.
            global::System.Collections.Generic.List<InventoryData> newList = (originalList == list) ? null : list;
            if (newList != null)
            {
                instance.GetInventoryList = newList;
                continue;
            }

            continue;
        }

        if (instance == null)
        {
            GetInventoryListRes val = new GetInventoryListRes();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }

        return instance;
    }

    /// <summary>
    /// Writes UpdateTutorialReq with TutorialType as field 1, TutorialIndex as field 2 and Flag as
    /// field 3. All three are varints, and each is left out when it holds its default.
    /// </summary>
    private static void Write(UpdateTutorialReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateTutorialReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTutorialReq), type);
        }
        E_TutorialType tutorialType = obj.TutorialType;
        // An enum value of 0 counts as the default and is not written, so it never reaches the
        // switch below.
        if (tutorialType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // Enum members are mapped one by one to fixed wire numbers: Ui to 1, Battle to 2 and
            // SawDrama to 3. A renumbered enum member would not change what goes on the wire.
            switch (tutorialType)
            {
                case E_TutorialType.Ui:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;

                case E_TutorialType.Battle:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;

                case E_TutorialType.SawDrama:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;

                default:
                    // Any other non-zero value has no wire number. ThrowEnumException then fails
                    // the write after the field 1 header has already been written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tutorialType);
                    break;
            }
        }

        int tutorialIndex = obj.TutorialIndex;
        if (tutorialIndex != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tutorialIndex, dest);
        }

        // Only true is written. false is the default and is left out.
        bool flag = obj.Flag;
        if (flag)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(flag, dest);
        }
    }

    /// <summary>
    /// Reads UpdateTutorialReq. Fields 1 to 3 set TutorialType, TutorialIndex and Flag, and other
    /// numbers are skipped. A field that appears more than once keeps its last value.
    /// </summary>
    private static UpdateTutorialReq Read(UpdateTutorialReq instance, global::ProtoBuf.ProtoReader source)
    {
        // Declared outside the loop so the field 1 branch can assign it before the value is
        // stored.
        E_TutorialType tutorialType = default;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (instance == null)
                        {
                            UpdateTutorialReq val = new UpdateTutorialReq();
                            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                            instance = val;
                        }
                        source.SkipField();
                        continue;
                    }
                    else
                    {
                        if (instance == null)
                        {
                            UpdateTutorialReq val = new UpdateTutorialReq();
                            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                            instance = val;
                        }


                        bool flag = source.ReadBoolean();
                        instance.Flag = flag;
                        continue;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        UpdateTutorialReq val = new UpdateTutorialReq();
                        global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                        instance = val;
                    }


                    num2 = source.ReadInt32();
                    instance.TutorialIndex = num2;
                    continue;
                }
            }
            else
            {
                if (instance == null)
                {
                    UpdateTutorialReq val = new UpdateTutorialReq();
                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                    instance = val;
                }

                num2 = source.ReadInt32();
                // Wire numbers map back to enum members the same way the Write overload encodes
                // them. Wire value 0 is not listed, so it reaches the default throw just like any
                // unknown number.
                switch (num2)
                {
                    case 1:
                        tutorialType = E_TutorialType.Ui;
                        break;

                    case 2:
                        tutorialType = E_TutorialType.Battle;
                        break;

                    case 3:
                        tutorialType = E_TutorialType.SawDrama;
                        break;

                    default:
                        source.ThrowEnumException(typeof(E_TutorialType), num2);
                        break;
                }

                // Reached only after a matching case, because the default case throws.
                instance.TutorialType = tutorialType;
                continue;
            }
        }

        if (instance == null)
        {
            UpdateTutorialReq val = new UpdateTutorialReq();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }

        return instance;
    }

    /// <summary>
    /// UpdateTutorialRes has no fields, so only the type check runs and the body stays empty.
    /// </summary>
    private static void Write(UpdateTutorialRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateTutorialRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTutorialRes), type);
        }
    }

    /// <summary>
    /// Reads a message with no fields. All headers are skipped, and an instance is still returned
    /// for empty input.
    /// </summary>
    private static UpdateTutorialRes Read(UpdateTutorialRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                UpdateTutorialRes val = new UpdateTutorialRes();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }

            source.SkipField();
        }

        if (instance == null)
        {
            UpdateTutorialRes val = new UpdateTutorialRes();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }

        return instance;
    }

    /// <summary>
    /// GetTutorialReq writes no fields beyond the exact-type check.
    /// </summary>
    private static void Write(GetTutorialReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(GetTutorialReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetTutorialReq), type);
        }
    }

    /// <summary>
    /// Skips every header and returns the passed instance, or a new registered one when none was
    /// given.
    /// </summary>
    private static GetTutorialReq Read(GetTutorialReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                GetTutorialReq val = new GetTutorialReq();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }

            source.SkipField();
        }

        if (instance == null)
        {
            GetTutorialReq val = new GetTutorialReq();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }

        return instance;
    }

    /// <summary>
    /// Writes GetTutorialRes: Sequence as a varint in field 1, then Ui, Battle and SawDrama as
    /// length-delimited bytes in fields 2 to 4, then Temp as a varint in field 5.
    /// </summary>
    private static void Write(GetTutorialRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(GetTutorialRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetTutorialRes), type);
        }
        int sequence = obj.Sequence;
        if (sequence != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(sequence, dest);
        }

        // Byte arrays are tested only against null, so an empty array is still written as a
        // zero-length field while null leaves the field out.
        byte[] ui = obj.Ui;
        if (ui != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(ui, dest);
        }

        byte[] battle = obj.Battle;
        if (battle != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(battle, dest);
        }

        byte[] sawDrama = obj.SawDrama;
        if (sawDrama != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(sawDrama, dest);
        }

        // Temp is left out when it is 0.
        byte temp = obj.Temp;
        if (temp != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteByte(temp, dest);
        }
    }

    /// <summary>
    /// Reads GetTutorialRes. The byte fields go through AppendBytes with their current value,
    /// fields 1 and 5 overwrite their properties, and unknown fields are skipped.
    /// </summary>
    private static GetTutorialRes Read(GetTutorialRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (instance == null)
                                {
                                    GetTutorialRes val = new GetTutorialRes();
                                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                                    instance = val;
                                }

                                source.SkipField();
                                continue;
                            }
                            else
                            {
                                if (instance == null)
                                {
                                    GetTutorialRes val = new GetTutorialRes();
                                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                                    instance = val;
                                }

                                // Field 5 is read with ReadByte, which matches the WriteByte used
                                // on the write side.
                                byte temp = source.ReadByte();
                                instance.Temp = temp;
                                continue;
                            }
                        }
                        else
                        {
                            if (instance == null)
                            {
                                GetTutorialRes val = new GetTutorialRes();
                                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                                instance = val;
                            }

                            // Field 4, like fields 3 and 2 below, stores the result of AppendBytes
                            // only when it is not null.
                            if (global::ProtoBuf.ProtoReader.AppendBytes(instance.SawDrama, source) is byte[] sawDrama && sawDrama != null)
                            {
                                instance.SawDrama = sawDrama;
                                continue;
                            }

                            continue;
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            GetTutorialRes val = new GetTutorialRes();
                            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                            instance = val;
                        }

                        if (global::ProtoBuf.ProtoReader.AppendBytes(instance.Battle, source) is byte[] battle && battle != null)
                        {
                            instance.Battle = battle;
                            continue;
                        }

                        continue;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        GetTutorialRes val = new GetTutorialRes();
                        global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                        instance = val;
                    }

                    if (global::ProtoBuf.ProtoReader.AppendBytes(instance.Ui, source) is byte[] ui && ui != null)
                    {
                        instance.Ui = ui;
                        continue;
                    }

                    continue;
                }
            }
            else
            {
                if (instance == null)
                {
                    GetTutorialRes val = new GetTutorialRes();
                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                    instance = val;
                }

                // Field 1 overwrites Sequence, so a repeated field 1 keeps the last value.
                num2 = source.ReadInt32();
                instance.Sequence = num2;
                continue;
            }
        }

        if (instance == null)
        {
            GetTutorialRes val = new GetTutorialRes();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }

        return instance;
    }

    /// <summary>
    /// Writes the single Sequence value as field 1, and leaves it out when it is 0.
    /// </summary>
    private static void Write(UpdateTutorialSequenceReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateTutorialSequenceReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTutorialSequenceReq), type);
        }
        int sequence = obj.Sequence;
        if (sequence != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(sequence, dest);
        }
    }

    /// <summary>
    /// Reads field 1 into Sequence and skips anything else. A Sequence of 0 reads back the same as
    /// a missing field, because the writer leaves 0 out.
    /// </summary>
    private static UpdateTutorialSequenceReq Read(UpdateTutorialSequenceReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    UpdateTutorialSequenceReq val = new UpdateTutorialSequenceReq();
                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                    instance = val;
                }
                source.SkipField();
                continue;
            }
            if (instance == null)
            {
                UpdateTutorialSequenceReq val = new UpdateTutorialSequenceReq();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            int num2 = source.ReadInt32();
            instance.Sequence = num2;
            continue;
        }
        if (instance == null)
        {
            UpdateTutorialSequenceReq val = new UpdateTutorialSequenceReq();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// Response with no fields: nothing is written beyond the subtype check.
    /// </summary>
    private static void Write(UpdateTutorialSequenceRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateTutorialSequenceRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTutorialSequenceRes), type);
        }
    }

    /// <summary>
    /// Skips every field and still returns an instance for empty input.
    /// </summary>
    private static UpdateTutorialSequenceRes Read(UpdateTutorialSequenceRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                UpdateTutorialSequenceRes val = new UpdateTutorialSequenceRes();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            source.SkipField();
        }
        if (instance == null)
        {
            UpdateTutorialSequenceRes val = new UpdateTutorialSequenceRes();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// Writes Ui as length-delimited field 1 when it is not null. An empty array is still written.
    /// </summary>
    private static void Write(UpdateTutorialUiReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateTutorialUiReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTutorialUiReq), type);
        }
        byte[] ui = obj.Ui;
        if (ui != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(ui, dest);
        }
    }

    /// <summary>
    /// Reads field 1 into Ui through AppendBytes, passing in the existing array, and skips all
    /// other fields.
    /// </summary>
    private static UpdateTutorialUiReq Read(UpdateTutorialUiReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    UpdateTutorialUiReq val = new UpdateTutorialUiReq();
                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                    instance = val;
                }
                source.SkipField();
                continue;
            }
            if (instance == null)
            {
                UpdateTutorialUiReq val = new UpdateTutorialUiReq();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            if (global::ProtoBuf.ProtoReader.AppendBytes(instance.Ui, source) is byte[] ui && ui != null)
            {
                instance.Ui = ui;
                continue;
            }

            continue;
        }
        if (instance == null)
        {
            UpdateTutorialUiReq val = new UpdateTutorialUiReq();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// Response with no fields; only the exact-type check runs.
    /// </summary>
    private static void Write(UpdateTutorialUiRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateTutorialUiRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTutorialUiRes), type);
        }
    }

    /// <summary>
    /// Returns the passed or a newly registered UpdateTutorialUiRes after skipping every field.
    /// </summary>
    private static UpdateTutorialUiRes Read(UpdateTutorialUiRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                UpdateTutorialUiRes val = new UpdateTutorialUiRes();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            source.SkipField();
        }
        if (instance == null)
        {
            UpdateTutorialUiRes val = new UpdateTutorialUiRes();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// Writes Battle as length-delimited field 1 when it is not null.
    /// </summary>
    private static void Write(UpdateTutorialBattleReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateTutorialBattleReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTutorialBattleReq), type);
        }
        byte[] battle = obj.Battle;
        if (battle != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(battle, dest);
        }
    }

    /// <summary>
    /// Reads field 1 into Battle through AppendBytes, keeping the old value when the result is
    /// null. Other fields are skipped.
    /// </summary>
    private static UpdateTutorialBattleReq Read(UpdateTutorialBattleReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    UpdateTutorialBattleReq val = new UpdateTutorialBattleReq();
                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                    instance = val;
                }
                source.SkipField();
                continue;
            }
            if (instance == null)
            {
                UpdateTutorialBattleReq val = new UpdateTutorialBattleReq();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            if (global::ProtoBuf.ProtoReader.AppendBytes(instance.Battle, source) is byte[] battle && battle != null)
            {
                instance.Battle = battle;
                continue;
            }

            continue;
        }
        if (instance == null)
        {
            UpdateTutorialBattleReq val = new UpdateTutorialBattleReq();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// Response with no fields; only the exact-type check runs.
    /// </summary>
    private static void Write(UpdateTutorialBattleRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateTutorialBattleRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateTutorialBattleRes), type);
        }
    }

    /// <summary>
    /// Skips every header and returns an instance even when the input is empty.
    /// </summary>
    private static UpdateTutorialBattleRes Read(UpdateTutorialBattleRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                UpdateTutorialBattleRes val = new UpdateTutorialBattleRes();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            source.SkipField();
        }
        if (instance == null)
        {
            UpdateTutorialBattleRes val = new UpdateTutorialBattleRes();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// Writes SawDrama as length-delimited field 1 when it is not null.
    /// </summary>
    private static void Write(UpdateSawDramaReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateSawDramaReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateSawDramaReq), type);
        }
        byte[] sawDrama = obj.SawDrama;
        if (sawDrama != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(sawDrama, dest);
        }
    }

    /// <summary>
    /// Reads field 1 into SawDrama through AppendBytes with the current array, and skips all other
    /// fields.
    /// </summary>
    private static UpdateSawDramaReq Read(UpdateSawDramaReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    UpdateSawDramaReq val = new UpdateSawDramaReq();
                    global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                    instance = val;
                }
                source.SkipField();
                continue;
            }
            if (instance == null)
            {
                UpdateSawDramaReq val = new UpdateSawDramaReq();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            if (global::ProtoBuf.ProtoReader.AppendBytes(instance.SawDrama, source) is byte[] sawDrama && sawDrama != null)
            {
                instance.SawDrama = sawDrama;
                continue;
            }

            continue;
        }
        if (instance == null)
        {
            UpdateSawDramaReq val = new UpdateSawDramaReq();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// Response with no fields; only the exact-type check runs.
    /// </summary>
    private static void Write(UpdateSawDramaRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(UpdateSawDramaRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateSawDramaRes), type);
        }
    }

    /// <summary>
    /// Skips every header and returns the passed or a newly registered instance.
    /// </summary>
    private static UpdateSawDramaRes Read(UpdateSawDramaRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                UpdateSawDramaRes val = new UpdateSawDramaRes();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            source.SkipField();
        }
        if (instance == null)
        {
            UpdateSawDramaRes val = new UpdateSawDramaRes();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// GetLoginBonusReq carries no fields, so nothing follows the type check.
    /// </summary>
    private static void Write(GetLoginBonusReq obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(GetLoginBonusReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetLoginBonusReq), type);
        }
    }

    /// <summary>
    /// Skips every header and returns an instance even for empty input.
    /// </summary>
    private static GetLoginBonusReq Read(GetLoginBonusReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                GetLoginBonusReq val = new GetLoginBonusReq();
                global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
                instance = val;
            }
            source.SkipField();
        }
        if (instance == null)
        {
            GetLoginBonusReq val = new GetLoginBonusReq();
            global::ProtoBuf.ProtoReader.NoteObject((object)val, source);
            return val;
        }
        return instance;
    }

    /// <summary>
    /// Writes GetLoginBonusRes in ascending field order. Fields 1 and 2 are two counters as
    /// varints, fields 3 and 4 are repeated LoginRewardData, field 5 is an optional
    /// LoginRewardData, field 6 is CurrentDate, and field 7 is repeated EventLoginRewardData.
    /// </summary>
    private static void Write(GetLoginBonusRes obj, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = ((object)obj).GetType();
        if (type != typeof(GetLoginBonusRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetLoginBonusRes), type);
        }
        // Both counters are left out when they are 0. WriteSByte and WriteInt16 take the narrow
        // types directly, so no cast is needed.
        sbyte consecutiveLoginCount = obj.ConsecutiveLoginCount;
        if (consecutiveLoginCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteSByte(consecutiveLoginCount, dest);
        }
        short consecutiveLoginTotalCount = obj.ConsecutiveLoginTotalCount;
        if (consecutiveLoginTotalCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt16(consecutiveLoginTotalCount, dest);
        }
        global::System.Collections.Generic.List<LoginRewardData> todayRewards = obj.TodayRewards;
        // One enumerator variable serves both LoginRewardData lists, because each loop finishes
        // before the next one starts.
        List<LoginRewardData>.Enumerator enumerator;
        if (todayRewards != null)
        {
            enumerator = todayRewards.GetEnumerator();
            while (enumerator.MoveNext())
            {
                LoginRewardData current = enumerator.Current;
                // Each entry repeats the field 3 header, so the list is written unpacked with one
                // sub-message per entry, and a reader collects the entries by field number.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)current, dest);
                Write(current, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(val, dest);
            }
        }

        global::System.Collections.Generic.List<LoginRewardData> tomorrowRewards = obj.TomorrowRewards;
        if (tomorrowRewards != null)
        {
            enumerator = tomorrowRewards.GetEnumerator();
            while (enumerator.MoveNext())
            {
                LoginRewardData current2 = enumerator.Current;
                // Same element type as field 3, but under field 4, which keeps the two lists
                // separate on the wire.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken val2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)current2, dest);
                Write(current2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(val2, dest);
            }
        }

        // A single optional sub-message, framed like the list entries. null writes nothing.
        LoginRewardData consecutiveLoginData = obj.ConsecutiveLoginData;
        if (consecutiveLoginData != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken val3 = global::ProtoBuf.ProtoWriter.StartSubItem((object)consecutiveLoginData, dest);
            Write(consecutiveLoginData, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(val3, dest);
        }

        // Unlike the other fields, CurrentDate has no default check, so field 6 is always written,
        // even when it holds the default DateTime.
        DateTime currentDate = obj.CurrentDate;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
        // BclHelpers.WriteDateTime encodes the value as a nested structure, which is why the
        // header uses the length-delimited wire type and not Variant.
        global::ProtoBuf.BclHelpers.WriteDateTime(currentDate, dest);
        // Field 7 writes one length-prefixed EventLoginRewardData sub-message per entry, using its
        // own enumerator type. A null list writes nothing.
        global::System.Collections.Generic.List<EventLoginRewardData> eventRewardList = obj.EventRewardList;
        if (eventRewardList != null)
        {
            List<EventLoginRewardData>.Enumerator eventEnumerator = eventRewardList.GetEnumerator();
            while (eventEnumerator.MoveNext())
            {
                EventLoginRewardData current3 = eventEnumerator.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken val4 = global::ProtoBuf.ProtoWriter.StartSubItem((object)current3, dest);
                Write(current3, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(val4, dest);
            }
        }
    }
}
