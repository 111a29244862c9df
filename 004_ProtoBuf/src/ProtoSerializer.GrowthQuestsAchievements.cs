/*
 * Protobuf-net read and write routines for growth, quest, achievement and friend messages, each
 * mapping one message type's properties to fixed field numbers. Each Write first checks the exact
 * runtime type. It then emits only non-zero integers and non-null nested messages or lists,
 * framing each nested message with StartSubItem/EndSubItem and handing its body to the Write
 * overload for that element type. Each Read loops over field headers until the reader reports
 * zero, creates its target lazily and registers it with NoteObject, and skips unknown fields, so
 * it returns an instance even for empty input. Reads merge into a passed-in object: scalars are
 * overwritten, nested messages are read into the existing value, repeated fields append to an
 * existing list, and a typed null picks the right overload for each new element.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : TypeModel
{

    /// <summary>
    /// Reads field 1 as a 32-bit integer into BaseId. A message with no fields still yields an
    /// instance whose BaseId keeps its default. Passing an existing obj turns the call into a
    /// merge, so when field 1 appears twice the last value read wins.
    /// </summary>
    private static GetGrowthObjectReq Read(GetGrowthObjectReq obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop. Valid field numbers are positive, so the > 0 test only excludes that end
        // marker.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    // The instance is created only when the first field arrives. NoteObject
                    // registers it with the reader for object tracking before any property is set,
                    // so the tracked object is the same one that is filled and returned.
                    if (obj == null)
                    {
                        var instance = new GetGrowthObjectReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    // ReadInt32 decodes the varint and the value is stored even when it is zero,
                    // so an explicit zero on the wire overwrites a BaseId already present in a
                    // passed-in obj.
                    int baseId = reader.ReadInt32();
                    obj.BaseId = baseId;
                    break;
                // Unknown field numbers are skipped according to their wire type rather than
                // rejected, so input carrying extra fields still parses. The object is created
                // here too, so input made only of unknown fields still returns an instance.
                default:
                    if (obj == null)
                    {
                        var instance = new GetGrowthObjectReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        // Reached only when the input held no fields at all. Together with the per-case creation
        // this means the method never returns null.
        if (obj == null)
        {
            var instance = new GetGrowthObjectReq();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes every element of Facilities as its own field 1 entry, length-delimited, in list
    /// order. A null list and an empty list both write no bytes, so a reader cannot tell them
    /// apart.
    /// </summary>
    private static void Write(GetGrowthObjectRes obj, ProtoWriter writer)
    {
        // Exact-type check: an instance of a subclass goes to ThrowUnexpectedSubtype instead of
        // being written with only the base type's fields.
        if (obj.GetType() != typeof (GetGrowthObjectRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (GetGrowthObjectRes), obj.GetType());
        }

        List<BaseFacilityData> facilities = obj.Facilities;
        if (facilities != null)
        {
            List<BaseFacilityData> items = facilities;
            foreach (BaseFacilityData item in items)
            {
                // The header for field 1 with wire type String is the byte 0x0A, from (1 << 3) |
                // 2. The repeated field is not packed, so this header is written again before
                // every element.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem reserves room for the length prefix and EndSubItem fills it in once
                // the nested Write has finished. The token must go back to the same writer, after
                // the nested Write and in this order.
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads repeated field 1 as BaseFacilityData entries into Facilities and skips every other
    /// field. Runs of adjacent entries are consumed inside the case, and entries split by other
    /// fields are appended on later passes.
    /// </summary>
    private static GetGrowthObjectRes Read(GetGrowthObjectRes obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new GetGrowthObjectRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    // The existing list is reused, so reading into an object that already has
                    // facilities appends to it rather than replacing it. A new list is created
                    // only when the property is null.
                    List<BaseFacilityData> list = obj.Facilities;
                    List<BaseFacilityData> original = list;
                    if (list == null)
                    {
                        list = new List<BaseFacilityData>();
                    }
                    // The field number is captured because TryReadFieldHeader below consumes the
                    // next header only when it matches that number, so a run of adjacent field 1
                    // entries is read in one pass.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<BaseFacilityData> target = list;
                        var token = ProtoReader.StartSubItem(reader);
                        // A typed null selects the BaseFacilityData overload and lets it build a
                        // fresh element, so no two entries share an instance.
                        BaseFacilityData item = Read((BaseFacilityData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Each element is added only after EndSubItem has closed its
                        // length-delimited span. The loop stops at the first header with a
                        // different number and leaves it for the outer while loop, and a later
                        // field 1 comes back into this case.
                        target.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // Reference comparison. If the list already belonged to obj, the items were
                    // appended in place and nothing is assigned. Only a newly created list is
                    // stored. For example, a null Facilities plus three entries assigns a new
                    // three-item list, while an existing two-item list simply grows to five.
                    original = (object)original == (object)list ? null : list;
                    if (original != null)
                    {
                        obj.Facilities = original;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new GetGrowthObjectRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new GetGrowthObjectRes();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes BaseId, FacilityId and GoodsCount as varint fields 1, 2 and 3 in ascending order,
    /// leaving out any that equal zero. A zero value and a missing field therefore decode to the
    /// same default.
    /// </summary>
    private static void Write(GrowthObjectUpgradeReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (GrowthObjectUpgradeReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (GrowthObjectUpgradeReq), obj.GetType());
        }

        int baseId = obj.BaseId;
        if (baseId != 0)
        {
            // The field 1 varint header is the byte 0x08. A BaseId of 5 becomes 0x08 0x05. A
            // negative value is sign-extended by WriteInt32 to a ten-byte varint.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(baseId, writer);
        }
        int facilityId = obj.FacilityId;
        if (facilityId != 0)
        {
            // The field 2 varint header is 0x10, from (2 << 3) | 0.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(facilityId, writer);
        }
        int goodsCount = obj.GoodsCount;
        if (goodsCount != 0)
        {
            // The field 3 varint header is 0x18. A GoodsCount of 300 needs two varint bytes, 0xAC
            // 0x02.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(goodsCount, writer);
        }
    }
    /// <summary>
    /// Fills the three integers by field number. Fields may arrive in any order, and a repeated
    /// number overwrites the earlier value. Fields that are absent keep whatever value obj already
    /// had, or the default on a new instance.
    /// </summary>
    private static GrowthObjectUpgradeReq Read(GrowthObjectUpgradeReq obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // One scratch variable is shared by the three integer cases. Each case assigns it
            // before using it.
            int value;
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new GrowthObjectUpgradeReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    value = reader.ReadInt32();
                    obj.BaseId = value;
                    break;
                case 2:
                    if (obj == null)
                    {
                        var instance = new GrowthObjectUpgradeReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    value = reader.ReadInt32();
                    obj.FacilityId = value;
                    break;
                case 3:
                    if (obj == null)
                    {
                        var instance = new GrowthObjectUpgradeReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    value = reader.ReadInt32();
                    obj.GoodsCount = value;
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new GrowthObjectUpgradeReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new GrowthObjectUpgradeReq();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes BaseData as the length-delimited field 1 only when it is not null. The nested bytes
    /// come from the BaseFacilityData overload between the sub-item calls.
    /// </summary>
    private static void Write(GrowthObjectUpgradeRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (GrowthObjectUpgradeRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (GrowthObjectUpgradeRes), obj.GetType());
        }

        BaseFacilityData baseData = obj.BaseData;
        if (baseData != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(baseData, writer);
            Write(baseData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads the single nested BaseData message from field 1 and skips every other field.
    /// </summary>
    private static GrowthObjectUpgradeRes Read(GrowthObjectUpgradeRes obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new GrowthObjectUpgradeRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    // The current BaseData is passed in, so a repeated field 1 merges into the
                    // object already read, following protobuf's merge rule for singular message
                    // fields, instead of replacing it.
                    BaseFacilityData current = obj.BaseData;
                    var token = ProtoReader.StartSubItem(reader);
                    BaseFacilityData read = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    BaseFacilityData baseData = read;
                    // The property is assigned only when the nested read returns an object. A null
                    // result leaves the previous BaseData in place.
                    if (baseData != null)
                    {
                        obj.BaseData = baseData;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new GrowthObjectUpgradeRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new GrowthObjectUpgradeRes();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// The message has no fields, so after the exact-type check nothing is written and the encoded
    /// payload is empty.
    /// </summary>
    private static void Write(QuestListReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (QuestListReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (QuestListReq), obj.GetType());
        }
    }
    /// <summary>
    /// Every incoming field is unknown to this message, so the loop only skips. The result is
    /// either a new instance or the passed-in obj unchanged.
    /// </summary>
    private static QuestListReq Read(QuestListReq obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    if (obj == null)
                    {
                        var instance = new QuestListReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new QuestListReq();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Uses the same repeated-message layout as the facilities list. Each QuestData becomes one
    /// field 1 entry with its own length prefix, and a null or empty list writes nothing.
    /// </summary>
    private static void Write(QuestListRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (QuestListRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (QuestListRes), obj.GetType());
        }

        List<QuestData> questList = obj.QuestList;
        if (questList != null)
        {
            List<QuestData> items = questList;
            foreach (QuestData item in items)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Mirrors the facilities reader for QuestList. It appends decoded QuestData entries to an
    /// existing list, or assigns a new list when the property was null.
    /// </summary>
    private static QuestListRes Read(QuestListRes obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new QuestListRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    List<QuestData> list = obj.QuestList;
                    List<QuestData> original = list;
                    if (list == null)
                    {
                        list = new List<QuestData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<QuestData> target = list;
                        var token = ProtoReader.StartSubItem(reader);
                        // Each quest is read from a typed null, so every entry is a new QuestData
                        // even when obj was passed in already filled.
                        QuestData item = Read((QuestData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        target.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // A list taken from obj has already received the entries in place. Only a list
                    // created above is assigned to QuestList.
                    original = (object)original == (object)list ? null : list;
                    if (original != null)
                    {
                        obj.QuestList = original;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new QuestListRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new QuestListRes();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes QuestId as varint field 1 only when it is non-zero. An id of zero yields an empty
    /// payload.
    /// </summary>
    private static void Write(QuestRewardReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (QuestRewardReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (QuestRewardReq), obj.GetType());
        }

        int questId = obj.QuestId;
        if (questId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(questId, writer);
        }
    }
    /// <summary>
    /// Reads QuestId from field 1. A later field 1 overwrites an earlier one, and all other numbers
    /// are skipped.
    /// </summary>
    private static QuestRewardReq Read(QuestRewardReq obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new QuestRewardReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    int questId = reader.ReadInt32();
                    obj.QuestId = questId;
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new QuestRewardReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new QuestRewardReq();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Emits QuestRewards as repeated field 2 and Quest as field 8, in that order. No other field
    /// numbers are written, and the reader below matches the same two numbers.
    /// </summary>
    private static void Write(QuestRewardRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (QuestRewardRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (QuestRewardRes), obj.GetType());
        }

        List<RewardObjectData> rewards = obj.QuestRewards;
        if (rewards != null)
        {
            List<RewardObjectData> items = rewards;
            foreach (RewardObjectData item in items)
            {
                // Field 2 with wire type String gives the header byte 0x12, from (2 << 3) | 2.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        QuestData quest = obj.Quest;
        if (quest != null)
        {
            // Field 8 gives (8 << 3) | 2 = 66, the byte 0x42. It still fits in one header byte
            // because 66 is below 128.
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(quest, writer);
            Write(quest, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Handles the repeated rewards in field 2 and the nested quest in field 8. A field 1 or any
    /// other number falls through to the default branch and is skipped.
    /// </summary>
    private static QuestRewardRes Read(QuestRewardRes obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 2:
                    if (obj == null)
                    {
                        var instance = new QuestRewardRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    List<RewardObjectData> list = obj.QuestRewards;
                    List<RewardObjectData> original = list;
                    if (list == null)
                    {
                        list = new List<RewardObjectData>();
                    }
                    // The number captured here is 2, so the do loop keeps reading only while the
                    // next header is another reward entry.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<RewardObjectData> target = list;
                        var token = ProtoReader.StartSubItem(reader);
                        RewardObjectData item = Read((RewardObjectData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        target.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    original = (object)original == (object)list ? null : list;
                    if (original != null)
                    {
                        obj.QuestRewards = original;
                    }
                    break;
                case 8:
                    if (obj == null)
                    {
                        var instance = new QuestRewardRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    // The existing Quest is merged into, so a second field 8 adds to the quest
                    // already read instead of discarding it.
                    QuestData currentQuest = obj.Quest;
                    // A distinct token name is required here. Locals in switch sections share the
                    // switch block's scope, and the rewards case already declares a token in a
                    // nested block.
                    var questToken = ProtoReader.StartSubItem(reader);
                    QuestData readQuest = Read(currentQuest, reader);
                    ProtoReader.EndSubItem(questToken, reader);
                    QuestData quest = readQuest;
                    if (quest != null)
                    {
                        obj.Quest = quest;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new QuestRewardRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new QuestRewardRes();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes each AchievementData in AchievementList as a length-delimited field 1 entry. A null
    /// list writes nothing.
    /// </summary>
    private static void Write(AchievementListRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (AchievementListRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (AchievementListRes), obj.GetType());
        }

        List<AchievementData> achievementList = obj.AchievementList;
        if (achievementList != null)
        {
            List<AchievementData> items = achievementList;
            foreach (AchievementData item in items)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads repeated field 1 into AchievementList, appending to an existing list or assigning a
    /// newly built one, and skips every other field.
    /// </summary>
    private static AchievementListRes Read(AchievementListRes obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new AchievementListRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    List<AchievementData> list = obj.AchievementList;
                    List<AchievementData> original = list;
                    if (list == null)
                    {
                        list = new List<AchievementData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<AchievementData> target = list;
                        var token = ProtoReader.StartSubItem(reader);
                        // A typed null selects the AchievementData overload, and each entry gets
                        // its own instance.
                        AchievementData item = Read((AchievementData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        target.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    original = (object)original == (object)list ? null : list;
                    if (original != null)
                    {
                        obj.AchievementList = original;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new AchievementListRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new AchievementListRes();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes AchievementId as varint field 1 only when it is non-zero.
    /// </summary>
    private static void Write(AchievementRewardReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (AchievementRewardReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (AchievementRewardReq), obj.GetType());
        }

        int achievementId = obj.AchievementId;
        if (achievementId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(achievementId, writer);
        }
    }
    /// <summary>
    /// Reads AchievementId from field 1. A repeated field leaves the last value, and unknown fields
    /// are skipped.
    /// </summary>
    private static AchievementRewardReq Read(AchievementRewardReq obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new AchievementRewardReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    int achievementId = reader.ReadInt32();
                    obj.AchievementId = achievementId;
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new AchievementRewardReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new AchievementRewardReq();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes the rewards as repeated field 1, Achievement as field 2 and TitleId as varint field
    /// 3. The reward list here uses field 1, whereas QuestRewardRes uses field 2.
    /// </summary>
    private static void Write(AchievementRewardRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (AchievementRewardRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (AchievementRewardRes), obj.GetType());
        }

        List<RewardObjectData> rewards = obj.AchievementRewards;
        if (rewards != null)
        {
            List<RewardObjectData> items = rewards;
            foreach (RewardObjectData item in items)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        AchievementData achievement = obj.Achievement;
        if (achievement != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(achievement, writer);
            Write(achievement, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        int titleId = obj.TitleId;
        if (titleId != 0)
        {
            // The field 3 varint header is 0x18. A TitleId of 0 is left out and reads back as the
            // default.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(titleId, writer);
        }
    }
    /// <summary>
    /// Handles the rewards list in field 1, the nested achievement in field 2 and the integer
    /// TitleId in field 3. These are the same numbers the writer above emits.
    /// </summary>
    private static AchievementRewardRes Read(AchievementRewardRes obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new AchievementRewardRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    List<RewardObjectData> list = obj.AchievementRewards;
                    List<RewardObjectData> original = list;
                    if (list == null)
                    {
                        list = new List<RewardObjectData>();
                    }
                    // The captured value is 1, so consecutive reward entries are drained until a
                    // field 2 or field 3 header appears.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<RewardObjectData> target = list;
                        var token = ProtoReader.StartSubItem(reader);
                        RewardObjectData item = Read((RewardObjectData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        target.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    original = (object)original == (object)list ? null : list;
                    if (original != null)
                    {
                        obj.AchievementRewards = original;
                    }
                    break;
                case 2:
                    if (obj == null)
                    {
                        var instance = new AchievementRewardRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    // Merges into the current Achievement so that a repeated field 2 combines with
                    // the earlier one, as in the quest case.
                    AchievementData currentAchievement = obj.Achievement;
                    // A separate token name is needed for the same reason as in QuestRewardRes,
                    // because switch sections share one scope.
                    var achievementToken = ProtoReader.StartSubItem(reader);
                    AchievementData readAchievement = Read(currentAchievement, reader);
                    ProtoReader.EndSubItem(achievementToken, reader);
                    AchievementData achievement = readAchievement;
                    if (achievement != null)
                    {
                        obj.Achievement = achievement;
                    }
                    break;
                case 3:
                    if (obj == null)
                    {
                        var instance = new AchievementRewardRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    // TitleId is overwritten by each field 3 read, including an explicit zero.
                    int titleId = reader.ReadInt32();
                    obj.TitleId = titleId;
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new AchievementRewardRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new AchievementRewardRes();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Like QuestListReq, this message has no fields. Only the exact-type check runs and the
    /// payload is empty.
    /// </summary>
    private static void Write(FriendListReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (FriendListReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (FriendListReq), obj.GetType());
        }
    }
    /// <summary>
    /// There are no known fields, so all input is skipped. It returns a new instance or the given
    /// obj unchanged.
    /// </summary>
    private static FriendListReq Read(FriendListReq obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    if (obj == null)
                    {
                        var instance = new FriendListReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new FriendListReq();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes Friends as repeated length-delimited field 1, one header and length prefix per
    /// FriendData.
    /// </summary>
    private static void Write(FriendListRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (FriendListRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (FriendListRes), obj.GetType());
        }

        List<FriendData> friends = obj.Friends;
        if (friends != null)
        {
            List<FriendData> items = friends;
            foreach (FriendData item in items)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads repeated field 1 into Friends using the same append-or-assign rule as the other list
    /// readers.
    /// </summary>
    private static FriendListRes Read(FriendListRes obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new FriendListRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    List<FriendData> list = obj.Friends;
                    List<FriendData> original = list;
                    if (list == null)
                    {
                        list = new List<FriendData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<FriendData> target = list;
                        var token = ProtoReader.StartSubItem(reader);
                        // A typed null selects the FriendData overload, so each friend entry is a
                        // fresh object.
                        FriendData item = Read((FriendData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        target.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    original = (object)original == (object)list ? null : list;
                    if (original != null)
                    {
                        obj.Friends = original;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new FriendListRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new FriendListRes();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Like FriendListReq, this message has no fields, and after the type check nothing is written.
    /// </summary>
    private static void Write(FriendInvitationsReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (FriendInvitationsReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (FriendInvitationsReq), obj.GetType());
        }
    }
    /// <summary>
    /// Skips every field and returns an instance, either new or the passed-in one.
    /// </summary>
    private static FriendInvitationsReq Read(FriendInvitationsReq obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    if (obj == null)
                    {
                        var instance = new FriendInvitationsReq();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new FriendInvitationsReq();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Uses the same layout as FriendListRes: Friends as repeated field 1. The same list therefore
    /// encodes to identical bytes under either message type.
    /// </summary>
    private static void Write(FriendInvitationsRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (FriendInvitationsRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (FriendInvitationsRes), obj.GetType());
        }

        List<FriendData> friends = obj.Friends;
        if (friends != null)
        {
            List<FriendData> items = friends;
            foreach (FriendData item in items)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads Friends from repeated field 1, appending to an existing list or storing a newly
    /// created one, and skips other fields.
    /// </summary>
    private static FriendInvitationsRes Read(FriendInvitationsRes obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                    {
                        var instance = new FriendInvitationsRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    List<FriendData> list = obj.Friends;
                    List<FriendData> original = list;
                    if (list == null)
                    {
                        list = new List<FriendData>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<FriendData> target = list;
                        var token = ProtoReader.StartSubItem(reader);
                        FriendData item = Read((FriendData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        target.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    original = (object)original == (object)list ? null : list;
                    if (original != null)
                    {
                        obj.Friends = original;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        var instance = new FriendInvitationsRes();
                        ProtoReader.NoteObject(instance, reader);
                        obj = instance;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var instance = new FriendInvitationsRes();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
        }
        return obj;
    }
    /// <summary>
    /// Writes ToSuid as a 64-bit varint in field 1 only when it is non-zero. WriteInt64 keeps the
    /// full long range, so a value above int.MaxValue just takes more varint bytes, up to ten.
    /// </summary>
    private static void Write(FriendRequestReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof (FriendRequestReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof (FriendRequestReq), obj.GetType());
        }

        long toSuid = obj.ToSuid;
        // The comparison is against 0L, so only a non-zero id costs any bytes. A zero ToSuid
        // writes an empty payload and reads back as the default.
        if (toSuid != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(toSuid, writer);
        }
    }
}
