/*
 * Converts mission-update responses to and from the protobuf wire format inside a hand-written
 * TypeModel, with one static Read or Write for each message type. Inheritance travels in wrapper
 * fields: a subtype's own fields sit in a nested sub-message under a reserved field number of its
 * base type. Write emits that sub-message first and the base fields after it, and Read switches
 * the object it is filling to the subtype as soon as that number appears. Each Read takes an
 * existing object to merge into, or null, creates instances only when needed and returns the
 * result, so callers must keep the returned reference. Writes omit zero, false and null values,
 * except NextCharge, which is always written.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : TypeModel {
    /// <summary>
    /// Fills or creates an UpdateMissionRes from the current message and may return a different
    /// object than it was given, namely one of the four subtype instances when a subtype field
    /// appears. Field 1 is RaidMission; fields 121, 123, 124 and 125 carry the story, daily, event
    /// and special subtype payloads; any other field is skipped.
    /// </summary>
    private static UpdateMissionRes Read(UpdateMissionRes obj, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; the loop never reads past the enclosing length.
        while ((field = reader.ReadFieldHeader()) > 0) {
            SubItemToken token;
            if (field == 1) {
                // The instance is created only when a field actually arrives, and NoteObject
                // registers it with the reader before its fields are filled.
                if (obj == null) {
                    obj = new UpdateMissionRes();
                    ProtoReader.NoteObject(obj, reader);
                }
                // Handing the existing RaidMission to the nested Read makes a repeated field 1
                // merge into the same object instead of replacing it.
                RaidMissionOccurRes raidMission = obj.RaidMission;
                token = ProtoReader.StartSubItem(reader);
                RaidMissionOccurRes readMission = Read(raidMission, reader);
                ProtoReader.EndSubItem(token, reader);
                RaidMissionOccurRes raidMissionResult = readMission;
                // The nested Read returns null only if it was given null and created nothing, so a
                // null result leaves the property as it was.
                if (raidMissionResult != null) {
                    obj.RaidMission = raidMissionResult;
                }
            } else {
                // Field 121 (0x79) wraps the UpdateStoryMissionRes fields as a length-delimited
                // sub-message.
                if (field == 0x79) {
                    // If obj is still null, the cast below yields null and the nested Read creates
                    // the story instance itself. If obj is a base or other-typed instance, a new
                    // story instance is created and registered instead.
                    if ((obj != null) && !(obj is UpdateStoryMissionRes)) {
                        UpdateStoryMissionRes storySubtype = new UpdateStoryMissionRes();
                        ProtoReader.NoteObject(storySubtype, reader);
                        // Merge moves the fields already read into the old obj over to the new
                        // subtype instance, so base fields that arrived before the marker are
                        // kept.
                        obj = (UpdateMissionRes) ProtoReader.Merge(reader, obj, storySubtype);
                    }
                    UpdateStoryMissionRes storyMissionRes = (UpdateStoryMissionRes) obj;
                    token = ProtoReader.StartSubItem(reader);
                    UpdateStoryMissionRes storyResult = Read(storyMissionRes, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = storyResult;
                    // Without continue, control would fall through to the SkipField below for a
                    // field whose payload has already been consumed.
                    continue;
                }
                // Field 123 (0x7b) follows the same switch-merge-read pattern for
                // UpdateDailyMissionRes.
                if (field == 0x7b) {
                    if ((obj != null) && !(obj is UpdateDailyMissionRes)) {
                        UpdateDailyMissionRes dailySubtype = new UpdateDailyMissionRes();
                        ProtoReader.NoteObject(dailySubtype, reader);
                        obj = (UpdateMissionRes) ProtoReader.Merge(reader, obj, dailySubtype);
                    }
                    UpdateDailyMissionRes dailyMissionRes = (UpdateDailyMissionRes) obj;
                    token = ProtoReader.StartSubItem(reader);
                    UpdateDailyMissionRes dailyResult = Read(dailyMissionRes, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = dailyResult;
                    continue;
                }
                // Field 124 (0x7c) does the same for UpdateEventMission2Res.
                if (field == 0x7c) {
                    if ((obj != null) && !(obj is UpdateEventMission2Res)) {
                        UpdateEventMission2Res eventSubtype = new UpdateEventMission2Res();
                        ProtoReader.NoteObject(eventSubtype, reader);
                        obj = (UpdateMissionRes) ProtoReader.Merge(reader, obj, eventSubtype);
                    }
                    UpdateEventMission2Res eventMission2Res = (UpdateEventMission2Res) obj;
                    token = ProtoReader.StartSubItem(reader);
                    UpdateEventMission2Res eventResult = Read(eventMission2Res, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = eventResult;
                    continue;
                }
                // Field 125 (0x7d) does the same for UpdateSpecialMissionRes.
                if (field == 0x7d) {
                    if ((obj != null) && !(obj is UpdateSpecialMissionRes)) {
                        UpdateSpecialMissionRes specialSubtype = new UpdateSpecialMissionRes();
                        ProtoReader.NoteObject(specialSubtype, reader);
                        obj = (UpdateMissionRes) ProtoReader.Merge(reader, obj, specialSubtype);
                    }
                    UpdateSpecialMissionRes specialMissionRes = (UpdateSpecialMissionRes) obj;
                    token = ProtoReader.StartSubItem(reader);
                    UpdateSpecialMissionRes specialResult = Read(specialMissionRes, reader);
                    ProtoReader.EndSubItem(token, reader);
                    obj = specialResult;
                    continue;
                }
                // An unrecognised field still forces an instance to exist, then its payload is
                // discarded according to its wire type.
                if (obj == null) {
                    obj = new UpdateMissionRes();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        // An empty message, with no fields at all, still produces a fresh base instance, so this
        // Read never returns null.
        if (obj == null) {
            obj = new UpdateMissionRes();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the subtype payload first and then the story fields 1 to 15. Field numbers here must
    /// match the branches in the Read below, or a round trip would land values in the wrong
    /// properties.
    /// </summary>
    private static void Write(UpdateStoryMissionRes obj, ProtoWriter writer) {
        UpdateRaidMissionRes raidMissionRes = obj as UpdateRaidMissionRes;
        // An UpdateRaidMissionRes is written as field 14042 (0x36da), a length-delimited
        // sub-message holding only its four raid fields; the inherited fields follow at this
        // level.
        if (obj is UpdateRaidMissionRes) {
            ProtoWriter.WriteFieldHeader(0x36da, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write(raidMissionRes, writer);
            ProtoWriter.EndSubItem(token, writer);
        } else if (obj.GetType() != typeof(UpdateStoryMissionRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UpdateStoryMissionRes), obj.GetType());
        }
        // Lists are written as repeated, unpacked entries, each with its own field-1 header and
        // length prefix. A null list and an empty list both produce no output.
        List<ResultGainItem> resultGainItem = obj.ResultGainItem;
        if (resultGainItem != null) {
            List<ResultGainItem> gainItems = resultGainItem;
            foreach (ResultGainItem gainItem in gainItems) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token2 = ProtoWriter.StartSubItem(gainItem, writer);
                Write(gainItem, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
        }
        ResultPlayer resultPlayerData = obj.ResultPlayerData;
        if (resultPlayerData != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token4 = ProtoWriter.StartSubItem(resultPlayerData, writer);
            Write(resultPlayerData, writer);
            ProtoWriter.EndSubItem(token4, writer);
        }
        List<ResultUnit> resultUnits = obj.ResultUnits;
        if (resultUnits != null) {
            List<ResultUnit> units = resultUnits;
            foreach (ResultUnit unit in units) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token5 = ProtoWriter.StartSubItem(unit, writer);
                Write(unit, writer);
                ProtoWriter.EndSubItem(token5, writer);
            }
        }
        // Zero is omitted; the reader then leaves the property at its default, so a value of 0
        // still round-trips.
        int characterExpUp = obj.CharacterExpUp;
        if (characterExpUp != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(characterExpUp, writer);
        }
        int playerExpUp = obj.PlayerExpUp;
        if (playerExpUp != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(playerExpUp, writer);
        }
        int materialUp = obj.MaterialUp;
        if (materialUp != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(materialUp, writer);
        }
        // Only true is written; false is represented by the field's absence.
        bool occurMaterialFever = obj.OccurMaterialFever;
        if (occurMaterialFever) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(occurMaterialFever, writer);
        }
        int gainMaterial = obj.GainMaterial;
        if (gainMaterial != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(gainMaterial, writer);
        }
        List<RewardObjectData> rewardObject = obj.RewardObject;
        if (rewardObject != null) {
            List<RewardObjectData> rewards = rewardObject;
            foreach (RewardObjectData data in rewards) {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                SubItemToken token6 = ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoWriter.EndSubItem(token6, writer);
            }
        }
        // Int16 values go out as varints. A negative short is sign-extended and takes ten bytes on
        // the wire.
        short restFuel = obj.RestFuel;
        if (restFuel != 0) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt16(restFuel, writer);
        }
        // NextCharge is written unconditionally, even for default(DateTime), as a BCL date
        // sub-message under field 11.
        DateTime nextCharge = obj.NextCharge;
        ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
        BclHelpers.WriteDateTime(nextCharge, writer);
        int lastMissionId = obj.LastMissionId;
        if (lastMissionId != 0) {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(lastMissionId, writer);
        }
        short unitSlot = obj.UnitSlot;
        if (unitSlot != 0) {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt16(unitSlot, writer);
        }
        short partsSlot = obj.PartsSlot;
        if (partsSlot != 0) {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt16(partsSlot, writer);
        }
        // Rank is a single byte in memory but is still encoded as a varint, so values from 128 to
        // 255 take two bytes.
        byte rank = obj.Rank;
        if (rank != 0) {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteByte(rank, writer);
        }
    }

    /// <summary>
    /// Mirrors the story Write: fields 1 to 15 map to the same properties, and field 14042 switches
    /// the result to UpdateRaidMissionRes. Like the base Read, it may return a different instance
    /// than it received.
    /// </summary>
    private static UpdateStoryMissionRes Read(UpdateStoryMissionRes obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            SubItemToken token;
            bool flag;
            short restFuel;
            short unitSlot;
            short partsSlot;
            byte rank;
            List<ResultGainItem> resultGainItem;
            if (field == 1) {
                if (obj == null) {
                    obj = new UpdateStoryMissionRes();
                    ProtoReader.NoteObject(obj, reader);
                }
                // A repeated field appends to the list already on the object. A missing list is
                // replaced by a new one, which is assigned back only after reading.
                resultGainItem = obj.ResultGainItem;
                List<ResultGainItem> originalGainItems = resultGainItem;
                if (resultGainItem == null) {
                    resultGainItem = new List<ResultGainItem>();
                }
                // The do/while consumes a run of consecutive entries with the same number in one
                // pass. For example, three field-1 entries in a row add three items before the
                // outer loop reads the next header. Entries separated by other fields re-enter
                // this branch and append to the same list.
                int fieldNumber = reader.FieldNumber;
                do {
                    List<ResultGainItem> items = resultGainItem;
                    token = ProtoReader.StartSubItem(reader);
                    // Each element is read with a null target, so every entry becomes a new
                    // ResultGainItem instead of merging into an earlier one.
                    ResultGainItem gainItem = Read((ResultGainItem) null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    items.Add(gainItem);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // If the object's existing list was filled in place, no assignment is needed. A
                // newly created list is assigned to the property exactly once.
                originalGainItems = resultGainItem == originalGainItems ? null : resultGainItem;
                if (originalGainItems != null) {
                    obj.ResultGainItem = originalGainItems;
                }
            } else {
                ResultPlayer playerResult;
                // Field 2 is handled in the final else of this chain; fields 3 and above are
                // tested here.
                if (field != 2) {
                    List<ResultUnit> resultUnits;
                    if (field == 3) {
                        if (obj == null) {
                            obj = new UpdateStoryMissionRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // ResultUnits uses the same append-in-place pattern as ResultGainItem
                        // above.
                        resultUnits = obj.ResultUnits;
                        List<ResultUnit> originalUnits = resultUnits;
                        if (resultUnits == null) {
                            resultUnits = new List<ResultUnit>();
                        }
                        int unitFieldNumber = reader.FieldNumber;
                        do {
                            List<ResultUnit> units = resultUnits;
                            token = ProtoReader.StartSubItem(reader);
                            ResultUnit unit = Read((ResultUnit) null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            units.Add(unit);
                        }
                        while (reader.TryReadFieldHeader(unitFieldNumber));
                        originalUnits = resultUnits == originalUnits ? null : resultUnits;
                        if (originalUnits != null) {
                            obj.ResultUnits = originalUnits;
                        }
                    } else if (field == 4) {
                        if (obj == null) {
                            obj = new UpdateStoryMissionRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Scalar fields overwrite the property, so if a number repeats, the last
                        // value in the stream wins.
                        obj.CharacterExpUp = reader.ReadInt32();
                    } else if (field == 5) {
                        if (obj == null) {
                            obj = new UpdateStoryMissionRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.PlayerExpUp = reader.ReadInt32();
                    } else if (field == 6) {
                        if (obj == null) {
                            obj = new UpdateStoryMissionRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.MaterialUp = reader.ReadInt32();
                    } else if (field == 7) {
                        if (obj == null) {
                            obj = new UpdateStoryMissionRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        flag = reader.ReadBoolean();
                        obj.OccurMaterialFever = flag;
                    } else if (field == 8) {
                        if (obj == null) {
                            obj = new UpdateStoryMissionRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.GainMaterial = reader.ReadInt32();
                    } else {
                        List<RewardObjectData> rewardObject;
                        if (field == 9) {
                            if (obj == null) {
                                obj = new UpdateStoryMissionRes();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // RewardObject also appends in place and assigns back only a newly
                            // created list.
                            rewardObject = obj.RewardObject;
                            List<RewardObjectData> originalRewards = rewardObject;
                            if (rewardObject == null) {
                                rewardObject = new List<RewardObjectData>();
                            }
                            int rewardFieldNumber = reader.FieldNumber;
                            do {
                                List<RewardObjectData> rewards = rewardObject;
                                token = ProtoReader.StartSubItem(reader);
                                RewardObjectData reward = Read((RewardObjectData) null, reader);
                                ProtoReader.EndSubItem(token, reader);
                                rewards.Add(reward);
                            }
                            while (reader.TryReadFieldHeader(rewardFieldNumber));
                            originalRewards = rewardObject == originalRewards ? null : rewardObject;
                            if (originalRewards != null) {
                                obj.RewardObject = originalRewards;
                            }
                        } else if (field == 10) {
                            if (obj == null) {
                                obj = new UpdateStoryMissionRes();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // ReadInt16 fails on a value outside the short range rather than
                            // truncating it.
                            restFuel = reader.ReadInt16();
                            obj.RestFuel = restFuel;
                        } else if (field == 11) {
                            if (obj == null) {
                                obj = new UpdateStoryMissionRes();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // NextCharge is read through BclHelpers, matching the sub-message
                            // format that Write produces for field 11.
                            DateTime time = BclHelpers.ReadDateTime(reader);
                            obj.NextCharge = time;
                        } else if (field == 12) {
                            if (obj == null) {
                                obj = new UpdateStoryMissionRes();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            obj.LastMissionId = reader.ReadInt32();
                        } else if (field == 13) {
                            if (obj == null) {
                                obj = new UpdateStoryMissionRes();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            unitSlot = reader.ReadInt16();
                            obj.UnitSlot = unitSlot;
                        } else if (field == 14) {
                            if (obj == null) {
                                obj = new UpdateStoryMissionRes();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            partsSlot = reader.ReadInt16();
                            obj.PartsSlot = partsSlot;
                        } else if (field == 15) {
                            if (obj == null) {
                                obj = new UpdateStoryMissionRes();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            rank = reader.ReadByte();
                            obj.Rank = rank;
                        } else if (field == 0x36da) {
                            // Same switch as in the base Read: an existing non-raid instance is
                            // replaced by a raid instance, with its story fields carried over by
                            // Merge. A null obj is left for the nested Read to create.
                            if ((obj != null) && !(obj is UpdateRaidMissionRes)) {
                                UpdateRaidMissionRes raidSubtype = new UpdateRaidMissionRes();
                                ProtoReader.NoteObject(raidSubtype, reader);
                                obj = (UpdateStoryMissionRes) ProtoReader.Merge(reader, obj, raidSubtype);
                            }
                            UpdateRaidMissionRes raidMissionRes = (UpdateRaidMissionRes) obj;
                            token = ProtoReader.StartSubItem(reader);
                            UpdateRaidMissionRes raidResult = Read(raidMissionRes, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // No continue is needed because this is the last branch in the chain,
                            // and control goes straight back to the loop header.
                            obj = raidResult;
                        } else {
                            // Unknown numbers are skipped after an instance is ensured, so data
                            // from newer senders does not break reading.
                            if (obj == null) {
                                obj = new UpdateStoryMissionRes();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            reader.SkipField();
                        }
                    }
                } else {
                    if (obj == null) {
                        obj = new UpdateStoryMissionRes();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // The existing ResultPlayerData is passed in so that repeated field-2 entries
                    // merge into one object. A null return leaves the property unchanged.
                    ResultPlayer currentPlayerData = obj.ResultPlayerData;
                    token = ProtoReader.StartSubItem(reader);
                    playerResult = Read(currentPlayerData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    ResultPlayer resultPlayerData = playerResult;
                    if (resultPlayerData != null) {
                        obj.ResultPlayerData = resultPlayerData;
                    }
                }
            }
        }
        // With no fields present, the result is a new, empty story instance.
        if (obj == null) {
            obj = new UpdateStoryMissionRes();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the four raid-only fields. Called from the story Write inside the field-14042
    /// sub-message, so its field numbers 1 to 4 live in their own numbering space and do not clash
    /// with the story fields.
    /// </summary>
    private static void Write(UpdateRaidMissionRes obj, ProtoWriter writer) {
        // UpdateRaidMissionRes has no further subtypes in this model, so only that exact type is
        // accepted.
        if (obj.GetType() != typeof(UpdateRaidMissionRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UpdateRaidMissionRes), obj.GetType());
        }
        // Each value is written only when non-zero or true, matching the reader's defaults.
        int attackHP = obj.AttackHP;
        if (attackHP != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(attackHP, writer);
        }
        int remainHP = obj.RemainHP;
        if (remainHP != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(remainHP, writer);
        }
        int getPoint = obj.GetPoint;
        if (getPoint != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(getPoint, writer);
        }
        bool clear = obj.Clear;
        if (clear) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(clear, writer);
        }
    }

    /// <summary>
    /// Reads the raid sub-message. Fields 1 to 4 fill AttackHP, RemainHP, GetPoint and Clear, and
    /// anything else is skipped.
    /// </summary>
    private static UpdateRaidMissionRes Read(UpdateRaidMissionRes obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            int value;
            bool flag;
            if (field == 1) {
                if (obj == null) {
                    obj = new UpdateRaidMissionRes();
                    ProtoReader.NoteObject(obj, reader);
                }
                // Given a null target, as when the story Read had no object yet, the first field
                // creates and registers the instance.
                value = reader.ReadInt32();
                obj.AttackHP = value;
            } else if (field == 2) {
                if (obj == null) {
                    obj = new UpdateRaidMissionRes();
                    ProtoReader.NoteObject(obj, reader);
                }
                value = reader.ReadInt32();
                obj.RemainHP = value;
            } else if (field == 3) {
                if (obj == null) {
                    obj = new UpdateRaidMissionRes();
                    ProtoReader.NoteObject(obj, reader);
                }
                value = reader.ReadInt32();
                obj.GetPoint = value;
            } else if (field == 4) {
                if (obj == null) {
                    obj = new UpdateRaidMissionRes();
                    ProtoReader.NoteObject(obj, reader);
                }
                flag = reader.ReadBoolean();
                obj.Clear = flag;
            } else {
                // Unknown fields are discarded according to their wire type; the instance is still
                // created first.
                if (obj == null) {
                    obj = new UpdateRaidMissionRes();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
            }
        }
        // An empty raid sub-message yields a default instance, so the caller's cast and assignment
        // always receive an object.
        if (obj == null) {
            obj = new UpdateRaidMissionRes();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the daily-mission response. Its numbering differs from the story type (ResultGainItem
    /// is 3 here, not 1), so the two layouts are not interchangeable.
    /// </summary>
    private static void Write(UpdateDailyMissionRes obj, ProtoWriter writer) {
        // The daily type accepts no further subtypes; anything derived from it throws here.
        if (obj.GetType() != typeof(UpdateDailyMissionRes)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(UpdateDailyMissionRes), obj.GetType());
        }
        // DailyMissionList is written as repeated field-1 sub-messages, one header for each
        // element, in list order.
        List<DailyMissionData> dailyMissionList = obj.DailyMissionList;
        if (dailyMissionList != null) {
            List<DailyMissionData> dailyMissions = dailyMissionList;
            foreach (DailyMissionData data in dailyMissions) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // DropObjectToCheck is written as field 2 only when true.
        bool dropObjectToCheck = obj.DropObjectToCheck;
        if (dropObjectToCheck) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(dropObjectToCheck, writer);
        }
        // The fields shared with the story response shift here to numbers 3 to 11 and 13 to 17.
        List<ResultGainItem> resultGainItem = obj.ResultGainItem;
        if (resultGainItem != null) {
            List<ResultGainItem> gainItems = resultGainItem;
            foreach (ResultGainItem item in gainItems) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token2 = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
        }
        ResultPlayer resultPlayerData = obj.ResultPlayerData;
        if (resultPlayerData != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token4 = ProtoWriter.StartSubItem(resultPlayerData, writer);
            Write(resultPlayerData, writer);
            ProtoWriter.EndSubItem(token4, writer);
        }
        List<ResultUnit> resultUnits = obj.ResultUnits;
        if (resultUnits != null) {
            List<ResultUnit> units = resultUnits;
            foreach (ResultUnit unit in units) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                SubItemToken token5 = ProtoWriter.StartSubItem(unit, writer);
                Write(unit, writer);
                ProtoWriter.EndSubItem(token5, writer);
            }
        }
        int characterExpUp = obj.CharacterExpUp;
        if (characterExpUp != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(characterExpUp, writer);
        }
        int playerExpUp = obj.PlayerExpUp;
        if (playerExpUp != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(playerExpUp, writer);
        }
        int materialUp = obj.MaterialUp;
        if (materialUp != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(materialUp, writer);
        }
        bool occurMaterialFever = obj.OccurMaterialFever;
        if (occurMaterialFever) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(occurMaterialFever, writer);
        }
        int gainMaterial = obj.GainMaterial;
        if (gainMaterial != 0) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(gainMaterial, writer);
        }
        short restFuel = obj.RestFuel;
        if (restFuel != 0) {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt16(restFuel, writer);
        }
        // MaxFuel exists only in this layout, as field 12, and is omitted when zero.
        short maxFuel = obj.MaxFuel;
        if (maxFuel != 0) {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt16(maxFuel, writer);
        }
        // As in the story Write, the date is always emitted, here under field 13.
        DateTime nextCharge = obj.NextCharge;
        ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
        BclHelpers.WriteDateTime(nextCharge, writer);
        short unitSlot = obj.UnitSlot;
        if (unitSlot != 0) {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt16(unitSlot, writer);
        }
        short partsSlot = obj.PartsSlot;
        if (partsSlot != 0) {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt16(partsSlot, writer);
        }
        // RewardObject moves to field 16 (0x10) here, where the story layout uses field 9.
        List<RewardObjectData> rewardObject = obj.RewardObject;
        if (rewardObject != null) {
            List<RewardObjectData> rewards = rewardObject;
            foreach (RewardObjectData reward in rewards) {
                ProtoWriter.WriteFieldHeader(0x10, WireType.String, writer);
                SubItemToken token6 = ProtoWriter.StartSubItem(reward, writer);
                Write(reward, writer);
                ProtoWriter.EndSubItem(token6, writer);
            }
        }
        // Rank is field 17 (0x11), a varint written only when non-zero.
        byte rank = obj.Rank;
        if (rank != 0) {
            ProtoWriter.WriteFieldHeader(0x11, WireType.Variant, writer);
            ProtoWriter.WriteByte(rank, writer);
        }
    }
}
