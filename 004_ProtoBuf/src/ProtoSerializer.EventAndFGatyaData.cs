/*
 * Encodes and decodes six message types to and from the protocol-buffers wire format using
 * protobuf-net's ProtoWriter and ProtoReader, with one static Write and Read overload pair per
 * type inside this part of the ProtoSerializer model. Each Write first accepts only the exact
 * declared type. It then emits fields in ascending field-number order and omits zeros, false and
 * null, so default values cost no bytes. Each Read loops over field headers until the current
 * message or sub-item ends, creates its target lazily, registers it with NoteObject, and skips
 * field numbers it does not know. Nested messages are bracketed by StartSubItem and EndSubItem
 * around a recursive call to the matching overload, and the token from each Start call must go
 * back to its End call.
 */
#pragma warning disable CS1591, CS0612, NU1701
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Field 1 carries Target as an int32 varint, and fields 2 to 15 carry the remaining properties
    /// as int16 varints. For example, Damage = 5 with every other property at 0 produces just the
    /// bytes 0x10 0x05, where the tag is computed as (2 &lt;&lt; 3) | 0. An all-zero value writes
    /// nothing at all. The value must be non-null, because GetType on null throws before any byte
    /// is written.
    /// </summary>
    private static void Write(EventBuffValue value, ProtoWriter writer)
    {
        // Only the exact type is accepted; a derived instance is passed to ThrowUnexpectedSubtype
        // together with the expected type.
        if (value.GetType() != typeof(EventBuffValue))
        {
            ThrowUnexpectedSubtype(typeof(EventBuffValue), value.GetType());
        }
        int target = value.Target;
        // Zero is skipped, so when reading, the property keeps whatever value the EventBuffValue
        // constructor gave it. A round trip restores 0 only if that constructor default is 0.
        if (target != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(target, writer);
        }
        short damage = value.Damage;
        if (damage != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt16(damage, writer);
        }
        short damageReduction = value.DamageReduction;
        if (damageReduction != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt16(damageReduction, writer);
        }
        short attack = value.Attack;
        if (attack != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt16(attack, writer);
        }
        short critical = value.Crtitical;
        if (critical != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt16(critical, writer);
        }
        short charge = value.Charge;
        if (charge != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt16(charge, writer);
        }
        short accuracy = value.Accuracy;
        if (accuracy != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt16(accuracy, writer);
        }
        short weaponRange = value.WeaponRange;
        if (weaponRange != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt16(weaponRange, writer);
        }
        short health = value.Health;
        if (health != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt16(health, writer);
        }
        short visibility = value.Visibillity;
        if (visibility != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt16(visibility, writer);
        }
        short acceleration = value.Acceieration;
        if (acceleration != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt16(acceleration, writer);
        }
        short hitstopReduction = value.HitstopReduction;
        if (hitstopReduction != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt16(hitstopReduction, writer);
        }
        short speed = value.Speed;
        if (speed != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt16(speed, writer);
        }
        short rotation = value.Rotation;
        if (rotation != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt16(rotation, writer);
        }
        short reliability = value.Reliability;
        if (reliability != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt16(reliability, writer);
        }
    }

    /// <summary>
    /// When the caller passes an existing instance, the fields present in the stream overwrite its
    /// properties and absent fields keep their old values. If a field number appears twice, the
    /// later value wins, because each case simply assigns.
    /// </summary>
    private static EventBuffValue Read(EventBuffValue value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created only once a field header has been read, and it is registered
            // with NoteObject immediately after construction so the reader's object tracking knows
            // about it.
            if (value == null)
            {
                value = new EventBuffValue();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.Target = reader.ReadInt32();
                    break;
                case 2:
                    value.Damage = reader.ReadInt16();
                    break;
                case 3:
                    value.DamageReduction = reader.ReadInt16();
                    break;
                case 4:
                    value.Attack = reader.ReadInt16();
                    break;
                case 5:
                    value.Crtitical = reader.ReadInt16();
                    break;
                case 6:
                    value.Charge = reader.ReadInt16();
                    break;
                case 7:
                    value.Accuracy = reader.ReadInt16();
                    break;
                case 8:
                    value.WeaponRange = reader.ReadInt16();
                    break;
                case 9:
                    value.Health = reader.ReadInt16();
                    break;
                case 10:
                    value.Visibillity = reader.ReadInt16();
                    break;
                case 11:
                    value.Acceieration = reader.ReadInt16();
                    break;
                case 12:
                    value.HitstopReduction = reader.ReadInt16();
                    break;
                case 13:
                    value.Speed = reader.ReadInt16();
                    break;
                case 14:
                    value.Rotation = reader.ReadInt16();
                    break;
                case 15:
                    value.Reliability = reader.ReadInt16();
                    break;
                // An unknown number, such as 16 from a larger schema, is skipped whole, so the
                // next header is read from the correct position.
                default:
                    reader.SkipField();
                    break;
            }
        }
        // Input with no fields at all still yields a new instance, so this method never returns
        // null.
        if (value == null)
        {
            value = new EventBuffValue();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Field 3 holds RewardObject as a length-delimited sub-message. The LoginRewardData overload
    /// writes its body between StartSubItem and EndSubItem, and EndSubItem uses the token to
    /// complete the length prefix.
    /// </summary>
    private static void Write(EventLoginRewardData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(EventLoginRewardData))
        {
            ThrowUnexpectedSubtype(typeof(EventLoginRewardData), value.GetType());
        }
        int loginCategory = value.LoginCategory;
        if (loginCategory != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(loginCategory, writer);
        }
        // The flag is written as an unsigned varint, so even the largest uint takes at most five
        // bytes.
        uint getDayFlag = value.GetDayFlag;
        if (getDayFlag != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(getDayFlag, writer);
        }
        LoginRewardData rewardObject = value.RewardObject;
        // A null RewardObject writes no field 3, and on reading, the property stays as
        // constructed.
        if (rewardObject != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(rewardObject, writer);
            Write(rewardObject, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    private static EventLoginRewardData Read(EventLoginRewardData value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new EventLoginRewardData();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.LoginCategory = reader.ReadInt32();
                    break;
                case 2:
                    value.GetDayFlag = reader.ReadUInt32();
                    break;
                case 3:
                    {
                        // The current RewardObject is passed in, so a second occurrence of field 3
                        // merges into the object built from the first one instead of replacing it.
                        LoginRewardData existing = value.RewardObject;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        LoginRewardData rewardObject = Read(existing, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // The property is assigned only for a non-null result; otherwise the
                        // existing object stays in place.
                        if (rewardObject != null)
                        {
                            value.RewardObject = rewardObject;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new EventLoginRewardData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// The three scalar lists are written unpacked, with one field header per element. Each
    /// GMBuffDiffList entry becomes its own length-delimited sub-message under field 9. A null list
    /// and an empty list both write nothing, so they cannot be told apart on the wire.
    /// </summary>
    private static void Write(EventMissionData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(EventMissionData))
        {
            ThrowUnexpectedSubtype(typeof(EventMissionData), value.GetType());
        }
        int episodeId = value.EpisodeId;
        if (episodeId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(episodeId, writer);
        }
        List<byte> rank = value.Rank;
        if (rank != null)
        {
            // List elements are written even when they are 0 or false, because the per-field
            // default skip applies only to single values. For example, Rank [3, 0] becomes 0x10
            // 0x03 0x10 0x00.
            foreach (byte item in rank)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteByte(item, writer);
            }
        }
        List<bool> clearState = value.ClearState;
        if (clearState != null)
        {
            foreach (bool item in clearState)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(item, writer);
            }
        }
        // The booleans are written only when true, so false and absent read back the same way.
        bool openFlag = value.OpenFlag;
        if (openFlag)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(openFlag, writer);
        }
        List<short> needFuel = value.NeedFuel;
        if (needFuel != null)
        {
            foreach (short item in needFuel)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt16(item, writer);
            }
        }
        int totalCount = value.TotalCount;
        if (totalCount != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(totalCount, writer);
        }
        bool allClearRewardFlag = value.AllClearRewardFlag;
        if (allClearRewardFlag)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(allClearRewardFlag, writer);
        }
        bool allSRankClearRewardFlag = value.AllSRankClearRewardFlag;
        if (allSRankClearRewardFlag)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(allSRankClearRewardFlag, writer);
        }
        List<GMBuffDiffList> buffDiffs = value.GMBuffDiffList;
        if (buffDiffs != null)
        {
            // Each element gets its own header and its own sub-item token, so the reader sees one
            // field-9 entry per list item.
            foreach (GMBuffDiffList item in buffDiffs)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Repeated fields append to any list already present on the instance. Reading into a populated
    /// object therefore extends Rank, ClearState, NeedFuel and GMBuffDiffList instead of replacing
    /// them.
    /// </summary>
    private static EventMissionData Read(EventMissionData value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new EventMissionData();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.EpisodeId = reader.ReadInt32();
                    break;
                case 2:
                    {
                        // A list is created only when the field actually appears, so Rank stays as
                        // constructed if field 2 is absent.
                        List<byte> existing = value.Rank;
                        List<byte> list = existing ?? new List<byte>();
                        // Both repeated encodings are accepted. Unpacked elements arrive as
                        // separate varint fields, which is the form the Write method produces.
                        // Packed elements arrive as one length-delimited block; for example, [3,
                        // 1] packed is 0x12 0x02 0x03 0x01.
                        if (reader.WireType != WireType.String)
                        {
                            // TryReadFieldHeader consumes the next header only when it has the
                            // same field number, and otherwise leaves it for the outer while loop.
                            // Runs of adjacent elements are therefore read here in one pass, and a
                            // later non-adjacent run comes back through case 2 and appends to the
                            // same list.
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadByte());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // HasSubValue stays true while bytes remain inside the packed block,
                            // and EndSubItem then checks that the block was consumed exactly.
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list.Add(reader.ReadByte());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        // The property is reassigned only when a new list was created; an existing
                        // list was already extended in place.
                        if (!ReferenceEquals(existing, list))
                        {
                            value.Rank = list;
                        }
                        break;
                    }
                case 3:
                    {
                        // ClearState uses the same two-way decoding as Rank, with each varint read
                        // as a boolean.
                        List<bool> existing = value.ClearState;
                        List<bool> list = existing ?? new List<bool>();
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadBoolean());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list.Add(reader.ReadBoolean());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        if (!ReferenceEquals(existing, list))
                        {
                            value.ClearState = list;
                        }
                        break;
                    }
                case 4:
                    value.OpenFlag = reader.ReadBoolean();
                    break;
                case 5:
                    {
                        // NeedFuel follows the same pattern, with each varint read as an int16.
                        List<short> existing = value.NeedFuel;
                        List<short> list = existing ?? new List<short>();
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt16());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt16());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        if (!ReferenceEquals(existing, list))
                        {
                            value.NeedFuel = list;
                        }
                        break;
                    }
                case 6:
                    value.TotalCount = reader.ReadInt32();
                    break;
                case 7:
                    value.AllClearRewardFlag = reader.ReadBoolean();
                    break;
                case 8:
                    value.AllSRankClearRewardFlag = reader.ReadBoolean();
                    break;
                // Entries of field 9 always arrive as sub-messages, so there is no packed branch
                // here.
                case 9:
                    {
                        List<GMBuffDiffList> existing = value.GMBuffDiffList;
                        List<GMBuffDiffList> list = existing ?? new List<GMBuffDiffList>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Passing null makes each entry a fresh object, so consecutive entries
                            // become separate list items rather than being merged into one
                            // another.
                            GMBuffDiffList item = Read((GMBuffDiffList)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (!ReferenceEquals(existing, list))
                        {
                            value.GMBuffDiffList = list;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new EventMissionData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// ItemId and Num are both written as int32 varints. For example, ItemId 100 and Num 3 produce
    /// 0x08 0x64 0x10 0x03, while ItemId 0 and Num 0 produce an empty message.
    /// </summary>
    private static void Write(ExpendItemData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(ExpendItemData))
        {
            ThrowUnexpectedSubtype(typeof(ExpendItemData), value.GetType());
        }
        int itemId = value.ItemId;
        if (itemId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(itemId, writer);
        }
        int num = value.Num;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
    }

    /// <summary>
    /// This follows the same lazy-create and merge loop as the other Read overloads. Unknown fields
    /// are skipped, and an empty message yields a default instance.
    /// </summary>
    private static ExpendItemData Read(ExpendItemData value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new ExpendItemData();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.ItemId = reader.ReadInt32();
                    break;
                case 2:
                    value.Num = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new ExpendItemData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Field 1 holds FGatyaId as an int32 and field 2 holds RemainRound as an int16. For example,
    /// RemainRound 300 needs two varint bytes after its 0x10 tag, 0xAC 0x02, because 300 is split
    /// into 7-bit groups with the low group first.
    /// </summary>
    private static void Write(FGatyaData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(FGatyaData))
        {
            ThrowUnexpectedSubtype(typeof(FGatyaData), value.GetType());
        }
        int gatyaId = value.FGatyaId;
        if (gatyaId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(gatyaId, writer);
        }
        short remainRound = value.RemainRound;
        if (remainRound != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt16(remainRound, writer);
        }
    }

    /// <summary>
    /// Missing fields leave the instance's properties as constructed, so a RemainRound of 0 that
    /// was never written reads back as the constructor value.
    /// </summary>
    private static FGatyaData Read(FGatyaData value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new FGatyaData();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.FGatyaId = reader.ReadInt32();
                    break;
                case 2:
                    value.RemainRound = reader.ReadInt16();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new FGatyaData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// FIndex is written only when nonzero, so index 0 and a missing index look identical on the
    /// wire. ItemBoxFlag likewise appears only when true.
    /// </summary>
    private static void Write(FGatyaResultData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(FGatyaResultData))
        {
            ThrowUnexpectedSubtype(typeof(FGatyaResultData), value.GetType());
        }
        int index = value.FIndex;
        if (index != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(index, writer);
        }
        bool itemBoxFlag = value.ItemBoxFlag;
        if (itemBoxFlag)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(itemBoxFlag, writer);
        }
    }

    /// <summary>
    /// A repeated field 1 or 2 overwrites the earlier value. With no fields present, the result is
    /// a new default FGatyaResultData rather than null.
    /// </summary>
    private static FGatyaResultData Read(FGatyaResultData value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new FGatyaResultData();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.FIndex = reader.ReadInt32();
                    break;
                case 2:
                    value.ItemBoxFlag = reader.ReadBoolean();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new FGatyaResultData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
}

#pragma warning restore CS1591, CS0612, NU1701
