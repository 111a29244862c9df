/*
 * Reads and writes a set of game data types in the protobuf binary format through protobuf-net's
 * ProtoReader and ProtoWriter. Each Read method loops over field headers, picks a property by
 * field number, creates the target object the first time any field arrives and registers it with
 * NoteObject, and skips unknown fields. Each Write method first rejects any subclass of the exact
 * type, then emits only fields holding a non-default value, except DateTime fields, which are
 * always written. Nested FriendUnitData messages are read by calling another Read overload between
 * StartSubItem and EndSubItem, so the inner loop stops at the nested message's length boundary.
 */
using System;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges one BattleFriendDetailData message into value, or into a new instance if value is
    /// null, and returns the result. Fields absent from the stream keep whatever value already
    /// holds, so passing an existing object updates it in place. A message with no fields at all
    /// still yields a fresh default instance.
    /// </summary>
    private static global::BattleFriendDetailData Read(global::BattleFriendDetailData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 both at the end of the stream and at the end of an enclosing
        // sub-item's length, so the same loop serves top-level and nested reads. A positive result
        // is the field number; the wire type is kept inside the reader for the following Read
        // call.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                // Every case repeats this lazy creation, so whichever field comes first on the
                // wire builds the object. NoteObject registers it with the reader before any of
                // its fields are filled, which protobuf-net needs for reference tracking to point
                // at this instance.
                if (value == null)
                {
                    global::BattleFriendDetailData obj3 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                // The varint is decoded as a signed 64-bit value, for example the bytes 0xAC 0x02
                // after header 0x08 give Suid = 300.
                long num6 = source.ReadInt64();
                value.Suid = num6;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj4 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                string text = source.ReadString();
                // Only a non-null string replaces Name. A zero-length string on the wire still
                // arrives as "" and overwrites the current value.
                if (text != null)
                {
                    value.Name = text;
                }
                continue;
            }
            case 3:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj5 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                    value = obj5;
                }
                int num7 = source.ReadInt32();
                value.Level = num7;
                continue;
            }
            case 4:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj6 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                    value = obj6;
                }
                int num8 = source.ReadInt32();
                value.TopPartsId = num8;
                continue;
            }
            case 5:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj7 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
                    value = obj7;
                }
                // The texture fields arrive as varints and are narrowed to a byte by ReadByte,
                // unlike the parts ids beside them, which are read as Int32.
                byte num9 = source.ReadByte();
                value.TopTexture = num9;
                continue;
            }
            case 6:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj8 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
                    value = obj8;
                }
                int num10 = source.ReadInt32();
                value.WeaponPartsId = num10;
                continue;
            }
            case 7:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj9 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj9, source);
                    value = obj9;
                }
                byte num11 = source.ReadByte();
                value.WeaponTexture = num11;
                continue;
            }
            case 8:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj10 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj10, source);
                    value = obj10;
                }
                int num12 = source.ReadInt32();
                value.LegPartsId = num12;
                continue;
            }
            case 9:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj11 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj11, source);
                    value = obj11;
                }
                byte num13 = source.ReadByte();
                value.LegTexture = num13;
                continue;
            }
            case 10:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj12 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj12, source);
                    value = obj12;
                }
                int num14 = source.ReadInt32();
                value.SetPartsId = num14;
                continue;
            }
            case 11:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj13 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj13, source);
                    value = obj13;
                }
                byte num15 = source.ReadByte();
                value.SetTexture = num15;
                continue;
            }
            case 12:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj14 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj14, source);
                    value = obj14;
                }
                // The existing Commander is handed to the nested Read so that its fields are
                // merged into it instead of being replaced. When Commander is null, the nested
                // Read is the one that decides whether a new object is created.
                global::FriendUnitData commander = value.Commander;
                // StartSubItem reads the length prefix of the nested message and limits the reader
                // to it. The token must be passed back to EndSubItem after the nested Read, which
                // restores the outer bounds so this loop continues with the next field of
                // BattleFriendDetailData.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::FriendUnitData friendUnitData = ProtoSerializer.Read(commander, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::FriendUnitData friendUnitData2 = friendUnitData;
                // A null result leaves the current Commander untouched and does not clear it.
                if (friendUnitData2 != null)
                {
                    value.Commander = friendUnitData2;
                }
                continue;
            }
            case 13:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj15 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj15, source);
                    value = obj15;
                }
                // Attacker follows the same merge-through-sub-item pattern as Commander, only
                // under field number 13.
                global::FriendUnitData attacker = value.Attacker;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::FriendUnitData friendUnitData3 = ProtoSerializer.Read(attacker, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::FriendUnitData friendUnitData4 = friendUnitData3;
                if (friendUnitData4 != null)
                {
                    value.Attacker = friendUnitData4;
                }
                continue;
            }
            case 14:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj16 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj16, source);
                    value = obj16;
                }
                // Driver uses the same pattern under field number 14. The three FriendUnitData
                // fields all go through the same Read overload.
                global::FriendUnitData driver = value.Driver;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::FriendUnitData friendUnitData5 = ProtoSerializer.Read(driver, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::FriendUnitData friendUnitData6 = friendUnitData5;
                if (friendUnitData6 != null)
                {
                    value.Driver = friendUnitData6;
                }
                continue;
            }
            // Field numbers jump from 14 to 24 here. Fields 15 through 23, and any others not
            // listed, fall out of the switch and are consumed by SkipField below.
            case 24:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj17 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj17, source);
                    value = obj17;
                }
                bool flag = source.ReadBoolean();
                value.FriendFlag = flag;
                continue;
            }
            case 25:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj18 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj18, source);
                    value = obj18;
                }
                int num16 = source.ReadInt32();
                value.TitleId = num16;
                continue;
            }
            case 26:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj19 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj19, source);
                    value = obj19;
                }
                int num17 = source.ReadInt32();
                value.SkillId1 = num17;
                continue;
            }
            case 27:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj20 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj20, source);
                    value = obj20;
                }
                int num18 = source.ReadInt32();
                value.SkillId2 = num18;
                continue;
            }
            case 28:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj21 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj21, source);
                    value = obj21;
                }
                int num19 = source.ReadInt32();
                value.SkillUnitId1 = num19;
                continue;
            }
            case 29:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj22 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj22, source);
                    value = obj22;
                }
                int num20 = source.ReadInt32();
                value.SkillUnitId2 = num20;
                continue;
            }
            case 30:
            {
                if (value == null)
                {
                    global::BattleFriendDetailData obj23 = new global::BattleFriendDetailData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj23, source);
                    value = obj23;
                }
                string text2 = source.ReadString();
                if (text2 != null)
                {
                    value.PartyName = text2;
                }
                continue;
            }
            }
            // An unknown field still forces the object to exist, so a message made only of
            // unrecognised fields returns a new instance instead of null.
            if (value == null)
            {
                global::BattleFriendDetailData obj24 = new global::BattleFriendDetailData();
                global::ProtoBuf.ProtoReader.NoteObject(obj24, source);
                value = obj24;
            }
            // SkipField uses the wire type of the header just read to consume exactly that field's
            // payload: a varint, a fixed 4 or 8 bytes, or a length-prefixed block.
            source.SkipField();
        }
        // This covers an empty message or an empty sub-item, where the loop body never ran;
        // together with the checks above it means this method never returns null.
        if (value == null)
        {
            global::BattleFriendDetailData obj26 = new global::BattleFriendDetailData();
            global::ProtoBuf.ProtoReader.NoteObject(obj26, source);
            value = obj26;
        }
        return value;
    }

    /// <summary>
    /// Serialises a BattleItem into dest as two fields: SlotNumber as field 1 and UseTime as field
    /// 2. obj must not be null, since GetType is called on it before anything is written.
    /// </summary>
    private static void Write(global::BattleItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only an object whose runtime type is exactly BattleItem is accepted; an instance of a
        // derived class makes ThrowUnexpectedSubtype throw before any bytes are written.
        if (obj.GetType() != typeof(global::BattleItem))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BattleItem), obj.GetType());
        }
        byte slotNumber = obj.SlotNumber;
        // A zero SlotNumber is left off the wire, and a reader then leaves the slot at its
        // default. For example, slot 3 writes header 0x08 followed by 0x03.
        if (slotNumber != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteByte(slotNumber, dest);
        }
        // UseTime has no default check, so every BattleItem carries field 2, even when UseTime is
        // default(DateTime). The header (2 << 3) | 2 = 0x12 marks a length-prefixed block, and
        // BclHelpers.WriteDateTime fills it with protobuf-net's nested encoding of the date.
        global::System.DateTime useTime = obj.UseTime;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.BclHelpers.WriteDateTime(useTime, dest);
    }

    /// <summary>
    /// Merges a BattleItem message into value or into a new instance, using the same lazy creation,
    /// unknown-field skipping and non-null return as the other Read methods in this class.
    /// </summary>
    private static global::BattleItem Read(global::BattleItem value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (value == null)
                {
                    global::BattleItem obj3 = new global::BattleItem();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                byte num3 = source.ReadByte();
                value.SlotNumber = num3;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::BattleItem obj4 = new global::BattleItem();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                // ReadDateTime consumes the whole length-prefixed nested block written by
                // WriteDateTime and returns the decoded DateTime.
                global::System.DateTime dateTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                value.UseTime = dateTime;
                continue;
            }
            }
            if (value == null)
            {
                global::BattleItem obj5 = new global::BattleItem();
                global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                value = obj5;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::BattleItem obj7 = new global::BattleItem();
            global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
            value = obj7;
        }
        return value;
    }

    /// <summary>
    /// Writes up to three fields for a BonusGatyaData, leaving out a zero id and false flags. For
    /// example, BonusGatyaId 5 with OpenFlag true and NewFlag false gives the bytes 08 05 10 01;
    /// NewFlag adds nothing.
    /// </summary>
    private static void Write(global::BonusGatyaData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::BonusGatyaData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BonusGatyaData), obj.GetType());
        }
        int bonusGatyaId = obj.BonusGatyaId;
        if (bonusGatyaId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(bonusGatyaId, dest);
        }
        bool openFlag = obj.OpenFlag;
        // A false flag is never written, so a reader that starts from a fresh object sees false,
        // but a reader merging into an existing object keeps that object's current flag.
        if (openFlag)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(openFlag, dest);
        }
        bool newFlag = obj.NewFlag;
        if (newFlag)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(newFlag, dest);
        }
    }

    /// <summary>
    /// Reads the three BonusGatyaData fields. Fields missing from the stream, including flags left
    /// off because they were false, keep their current values in a passed-in object.
    /// </summary>
    private static global::BonusGatyaData Read(global::BonusGatyaData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (value == null)
                {
                    global::BonusGatyaData obj3 = new global::BonusGatyaData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                int num2 = source.ReadInt32();
                value.BonusGatyaId = num2;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::BonusGatyaData obj4 = new global::BonusGatyaData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                bool flag = source.ReadBoolean();
                value.OpenFlag = flag;
                continue;
            }
            case 3:
            {
                if (value == null)
                {
                    global::BonusGatyaData obj5 = new global::BonusGatyaData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                    value = obj5;
                }
                bool flag2 = source.ReadBoolean();
                value.NewFlag = flag2;
                continue;
            }
            }
            if (value == null)
            {
                global::BonusGatyaData obj6 = new global::BonusGatyaData();
                global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                value = obj6;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::BonusGatyaData obj8 = new global::BonusGatyaData();
            global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
            value = obj8;
        }
        return value;
    }

    /// <summary>
    /// Writes BonusGatyaGroupData with the same field numbers and wire types as BonusGatyaData
    /// (int32 at 1, booleans at 2 and 3). The two encodings are therefore byte-for-byte identical
    /// for equal values, and the type is known only from context.
    /// </summary>
    private static void Write(global::BonusGatyaGroupData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::BonusGatyaGroupData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BonusGatyaGroupData), obj.GetType());
        }
        int groupID = obj.GroupID;
        // GroupID 0 is omitted. A negative GroupID is written as a ten-byte varint, because
        // protobuf int32 values are sign-extended to 64 bits on the wire.
        if (groupID != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(groupID, dest);
        }
        bool openFlag = obj.OpenFlag;
        if (openFlag)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(openFlag, dest);
        }
        bool newFlag = obj.NewFlag;
        if (newFlag)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(newFlag, dest);
        }
    }

    /// <summary>
    /// Mirrors the writer above. GroupID is field 1 and the two booleans are fields 2 and 3; any
    /// other field number is skipped.
    /// </summary>
    private static global::BonusGatyaGroupData Read(global::BonusGatyaGroupData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (value == null)
                {
                    global::BonusGatyaGroupData obj3 = new global::BonusGatyaGroupData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                int num2 = source.ReadInt32();
                value.GroupID = num2;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::BonusGatyaGroupData obj4 = new global::BonusGatyaGroupData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                bool flag = source.ReadBoolean();
                value.OpenFlag = flag;
                continue;
            }
            case 3:
            {
                if (value == null)
                {
                    global::BonusGatyaGroupData obj5 = new global::BonusGatyaGroupData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                    value = obj5;
                }
                bool flag2 = source.ReadBoolean();
                value.NewFlag = flag2;
                continue;
            }
            }
            if (value == null)
            {
                global::BonusGatyaGroupData obj6 = new global::BonusGatyaGroupData();
                global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                value = obj6;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::BonusGatyaGroupData obj8 = new global::BonusGatyaGroupData();
            global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
            value = obj8;
        }
        return value;
    }

    /// <summary>
    /// Writes BonusGatyaLevelData as Level (1) and RemainedCount (2), both int32, plus OpenFlag (3)
    /// as a boolean. Each one is dropped when it is zero or false.
    /// </summary>
    private static void Write(global::BonusGatyaLevelData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::BonusGatyaLevelData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BonusGatyaLevelData), obj.GetType());
        }
        int level = obj.Level;
        if (level != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(level, dest);
        }
        int remainedCount = obj.RemainedCount;
        // RemainedCount 0 is not written, so it cannot be told apart from a missing field. For
        // example, Level 2 with RemainedCount 0 and OpenFlag true produces 08 02 18 01.
        if (remainedCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(remainedCount, dest);
        }
        bool openFlag = obj.OpenFlag;
        if (openFlag)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(openFlag, dest);
        }
    }

    /// <summary>
    /// Reads BonusGatyaLevelData, merging into value when one is supplied. A RemainedCount that was
    /// omitted because it was 0 therefore leaves any previous count in place.
    /// </summary>
    private static global::BonusGatyaLevelData Read(global::BonusGatyaLevelData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (value == null)
                {
                    global::BonusGatyaLevelData obj3 = new global::BonusGatyaLevelData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                int num2 = source.ReadInt32();
                value.Level = num2;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::BonusGatyaLevelData obj4 = new global::BonusGatyaLevelData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                int num3 = source.ReadInt32();
                value.RemainedCount = num3;
                continue;
            }
            case 3:
            {
                if (value == null)
                {
                    global::BonusGatyaLevelData obj5 = new global::BonusGatyaLevelData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                    value = obj5;
                }
                bool flag = source.ReadBoolean();
                value.OpenFlag = flag;
                continue;
            }
            }
            if (value == null)
            {
                global::BonusGatyaLevelData obj6 = new global::BonusGatyaLevelData();
                global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                value = obj6;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::BonusGatyaLevelData obj8 = new global::BonusGatyaLevelData();
            global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
            value = obj8;
        }
        return value;
    }

    /// <summary>
    /// Writes BuffData using field numbers 2, 3 and 4; field 1 is not used by this writer. BuffId
    /// is dropped when zero, but both dates are always emitted as length-prefixed DateTime blocks.
    /// </summary>
    private static void Write(global::BuffData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::BuffData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BuffData), obj.GetType());
        }
        int buffId = obj.BuffId;
        if (buffId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(buffId, dest);
        }
        global::System.DateTime startDate = obj.StartDate;
        // StartDate and EndDate are written unconditionally, so even default(DateTime) values cost
        // two nested blocks on the wire and come back as explicit values on read.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.BclHelpers.WriteDateTime(startDate, dest);
        global::System.DateTime endDate = obj.EndDate;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.BclHelpers.WriteDateTime(endDate, dest);
    }

    /// <summary>
    /// Reads BuffData. Only fields 2 to 4 are recognised, so a field 1 in the stream is treated as
    /// unknown and skipped by SkipField.
    /// </summary>
    private static global::BuffData Read(global::BuffData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 2:
            {
                if (value == null)
                {
                    global::BuffData obj3 = new global::BuffData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                int num3 = source.ReadInt32();
                value.BuffId = num3;
                continue;
            }
            case 3:
            {
                if (value == null)
                {
                    global::BuffData obj4 = new global::BuffData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                global::System.DateTime dateTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                value.StartDate = dateTime;
                continue;
            }
            case 4:
            {
                if (value == null)
                {
                    global::BuffData obj5 = new global::BuffData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                    value = obj5;
                }
                global::System.DateTime dateTime2 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                value.EndDate = dateTime2;
                continue;
            }
            }
            if (value == null)
            {
                global::BuffData obj6 = new global::BuffData();
                global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                value = obj6;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::BuffData obj8 = new global::BuffData();
            global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
            value = obj8;
        }
        return value;
    }

    /// <summary>
    /// Writes BuyCountData as ShopId (1) and PlayerBuyCnt (2), both as int32 varints that are left
    /// out when zero. For example, shop 7 with count 0 yields just 08 07.
    /// </summary>
    private static void Write(global::BuyCountData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::BuyCountData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::BuyCountData), obj.GetType());
        }
        int shopId = obj.ShopId;
        if (shopId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(shopId, dest);
        }
        int playerBuyCnt = obj.PlayerBuyCnt;
        if (playerBuyCnt != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(playerBuyCnt, dest);
        }
    }

    /// <summary>
    /// Reads BuyCountData; a zero count that was omitted by the writer leaves PlayerBuyCnt at its
    /// default or at the passed-in object's value.
    /// </summary>
    private static global::BuyCountData Read(global::BuyCountData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (value == null)
                {
                    global::BuyCountData obj3 = new global::BuyCountData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                int num2 = source.ReadInt32();
                value.ShopId = num2;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::BuyCountData obj4 = new global::BuyCountData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                int num3 = source.ReadInt32();
                value.PlayerBuyCnt = num3;
                continue;
            }
            }
            if (value == null)
            {
                global::BuyCountData obj5 = new global::BuyCountData();
                global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                value = obj5;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::BuyCountData obj7 = new global::BuyCountData();
            global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
            value = obj7;
        }
        return value;
    }

    /// <summary>
    /// Writes CardData with seven fields in ascending field order: Sid as int64, five int32 fields,
    /// and Point as a 32-bit float. Every field is dropped when it equals zero.
    /// </summary>
    private static void Write(global::CardData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::CardData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::CardData), obj.GetType());
        }
        long sid = obj.Sid;
        // Sid is compared against 0L and written as a 64-bit varint. For example, Sid 300 becomes
        // header 0x08 then 0xAC 0x02.
        if (sid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(sid, dest);
        }
        int cardId = obj.CardId;
        if (cardId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(cardId, dest);
        }
        int exp = obj.Exp;
        if (exp != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(exp, dest);
        }
        int property = obj.Property;
        if (property != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(property, dest);
        }
        float point = obj.Point;
        // The float comparison also drops -0f, since -0f == 0f, while NaN compares unequal and is
        // written. Point uses a fixed 4-byte encoding: header (5 << 3) | 5 = 0x2D, then for 1.5f
        // the little-endian bytes 00 00 C0 3F.
        if (point != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(point, dest);
        }
        int protection = obj.Protection;
        if (protection != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(protection, dest);
        }
        // NewFlag is an int here, not a bool as in the bonus gatya types, so any non-zero value is
        // written in full as field 7.
        int newFlag = obj.NewFlag;
        if (newFlag != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(newFlag, dest);
        }
    }

    /// <summary>
    /// Reads CardData, matching each field number to the wire type the writer uses: varints for 1
    /// to 4, 6 and 7, and a fixed 32-bit float for 5.
    /// </summary>
    private static global::CardData Read(global::CardData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (value == null)
                {
                    global::CardData obj3 = new global::CardData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                long num4 = source.ReadInt64();
                value.Sid = num4;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::CardData obj4 = new global::CardData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                int num5 = source.ReadInt32();
                value.CardId = num5;
                continue;
            }
            case 3:
            {
                if (value == null)
                {
                    global::CardData obj5 = new global::CardData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                    value = obj5;
                }
                int num6 = source.ReadInt32();
                value.Exp = num6;
                continue;
            }
            case 4:
            {
                if (value == null)
                {
                    global::CardData obj6 = new global::CardData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                    value = obj6;
                }
                int num7 = source.ReadInt32();
                value.Property = num7;
                continue;
            }
            case 5:
            {
                if (value == null)
                {
                    global::CardData obj7 = new global::CardData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
                    value = obj7;
                }
                // ReadSingle takes the four little-endian bytes of field 5 and returns them as an
                // IEEE 754 float, the counterpart of WriteSingle in the writer.
                float num8 = source.ReadSingle();
                value.Point = num8;
                continue;
            }
            case 6:
            {
                if (value == null)
                {
                    global::CardData obj8 = new global::CardData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
                    value = obj8;
                }
                int num9 = source.ReadInt32();
                value.Protection = num9;
                continue;
            }
            case 7:
            {
                if (value == null)
                {
                    global::CardData obj9 = new global::CardData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj9, source);
                    value = obj9;
                }
                int num10 = source.ReadInt32();
                value.NewFlag = num10;
                continue;
            }
            }
            if (value == null)
            {
                global::CardData obj10 = new global::CardData();
                global::ProtoBuf.ProtoReader.NoteObject(obj10, source);
                value = obj10;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::CardData obj12 = new global::CardData();
            global::ProtoBuf.ProtoReader.NoteObject(obj12, source);
            value = obj12;
        }
        return value;
    }

    /// <summary>
    /// Writes CardExpData as CardSid (1, int64) and Exp (2, int32), each left out when zero. For
    /// example, CardSid 1 with Exp 50 gives 08 01 10 32.
    /// </summary>
    private static void Write(global::CardExpData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::CardExpData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::CardExpData), obj.GetType());
        }
        long cardSid = obj.CardSid;
        if (cardSid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(cardSid, dest);
        }
        int exp = obj.Exp;
        if (exp != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(exp, dest);
        }
    }

    /// <summary>
    /// Reads CardExpData. CardSid is read as Int64, matching the 64-bit varint written for it, and
    /// Exp as Int32.
    /// </summary>
    private static global::CardExpData Read(global::CardExpData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (value == null)
                {
                    global::CardExpData obj3 = new global::CardExpData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                long num2 = source.ReadInt64();
                value.CardSid = num2;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::CardExpData obj4 = new global::CardExpData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                int num3 = source.ReadInt32();
                value.Exp = num3;
                continue;
            }
            }
            if (value == null)
            {
                global::CardExpData obj5 = new global::CardExpData();
                global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                value = obj5;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::CardExpData obj7 = new global::CardExpData();
            global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
            value = obj7;
        }
        return value;
    }

    /// <summary>
    /// Writes CardKindData as CardSid (1, int64 varint) and KindId (2, length-prefixed string).
    /// </summary>
    private static void Write(global::CardKindData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::CardKindData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::CardKindData), obj.GetType());
        }
        long cardSid = obj.CardSid;
        if (cardSid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(cardSid, dest);
        }
        string kindId = obj.KindId;
        // Only a null KindId is left out. An empty string is still written as header 0x12 with
        // length 0, and the reader then sets KindId to "".
        if (kindId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(kindId, dest);
        }
    }

    /// <summary>
    /// Reads CardKindData with the same merge semantics as the other Read methods. A null result
    /// from ReadString leaves KindId unchanged, while any actual string, empty or not, replaces it.
    /// </summary>
    private static global::CardKindData Read(global::CardKindData value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (value == null)
                {
                    global::CardKindData obj3 = new global::CardKindData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                    value = obj3;
                }
                long num2 = source.ReadInt64();
                value.CardSid = num2;
                continue;
            }
            case 2:
            {
                if (value == null)
                {
                    global::CardKindData obj4 = new global::CardKindData();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                    value = obj4;
                }
                string text = source.ReadString();
                if (text != null)
                {
                    value.KindId = text;
                }
                continue;
            }
            }
            if (value == null)
            {
                global::CardKindData obj5 = new global::CardKindData();
                global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                value = obj5;
            }
            source.SkipField();
        }
        if (value == null)
        {
            global::CardKindData obj7 = new global::CardKindData();
            global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
            value = obj7;
        }
        return value;
    }
}
