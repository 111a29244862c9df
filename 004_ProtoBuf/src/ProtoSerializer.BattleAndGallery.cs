/*
 * Converts protobuf-net wire data to and from a set of login-bonus, battle, fuel, friend-list,
 * gallery, server-time and raid-invite message objects, with one static Read or Write overload per
 * message type. C# overload resolution on the first argument's static type picks the matching
 * method. Each Write first rejects subclasses and then emits the object's fields in field-number
 * order, leaving most zero, false or null values out. Each Read loops over field headers until the
 * current message or sub-item ends, creating the target object only when it is first needed and
 * merging fields into an object the caller passes in. Nested and repeated members are framed with
 * StartSubItem and EndSubItem and handed to the Read or Write overload for their own type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

#pragma warning disable 1591, 0612, 3021
public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Decodes a GetLoginBonusRes from the reader, merging into obj when it is non-null and
    /// otherwise building a new instance. Fields 1, 2 and 6 are scalars, fields 3, 4 and 7 are
    /// repeated sub-messages, and field 5 is one nested message. A field that is absent from the
    /// input leaves whatever value obj already held.
    /// </summary>
    private static GetLoginBonusRes Read(GetLoginBonusRes obj, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, or 0 once the current message or sub-item
        // has no more data, so a result of 0 ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The cast to object forces a reference comparison, so any == operator the
                    // message type overloads is bypassed. The instance is created only when the
                    // first field arrives. Every case and the code after the loop repeat this
                    // check, because any of them may be the first to run.
                    if ((object)obj == null)
                    {
                        GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
                        // NoteObject registers the new instance with the reader before its fields
                        // are filled in, so the reader knows which object this message maps to.
                        ProtoReader.NoteObject(getLoginBonusRes, reader);
                        obj = getLoginBonusRes;
                    }
                    // ReadSByte stores the count in a signed byte, so the value must lie between
                    // -128 and 127.
                    obj.ConsecutiveLoginCount = reader.ReadSByte();
                    break;
                case 2:
                    if ((object)obj == null)
                    {
                        GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
                        ProtoReader.NoteObject(getLoginBonusRes, reader);
                        obj = getLoginBonusRes;
                    }
                    // The total count is stored as a 16-bit value, with a range of -32768 to
                    // 32767, which is wider than the sbyte used for field 1.
                    obj.ConsecutiveLoginTotalCount = reader.ReadInt16();
                    break;
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
                            ProtoReader.NoteObject(getLoginBonusRes, reader);
                            obj = getLoginBonusRes;
                        }
                        // Elements are appended to any list obj already holds rather than
                        // replacing it. value keeps the original reference so the code can tell
                        // afterwards whether a new list had to be created.
                        List<LoginRewardData> todayRewards = obj.TodayRewards;
                        List<LoginRewardData> value = todayRewards;
                        if (todayRewards == null)
                        {
                            todayRewards = new List<LoginRewardData>();
                        }
                        // The outer loop has already consumed the first field-3 header, so the
                        // do-while reads at least one element. fieldNumber records which header
                        // number to keep accepting.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<LoginRewardData> list = todayRewards;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Passing null makes each element a fresh instance rather than a merge
                            // into an earlier one. The cast picks the LoginRewardData overload of
                            // Read.
                            LoginRewardData item = Read((LoginRewardData)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The property is set only when a new list was created here. An existing
                        // list was filled in place, so it needs no reassignment.
                        if (value != todayRewards)
                        {
                            obj.TodayRewards = todayRewards;
                        }
                        break;
                    }
                case 4:
                    {
                        if ((object)obj == null)
                        {
                            GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
                            ProtoReader.NoteObject(getLoginBonusRes, reader);
                            obj = getLoginBonusRes;
                        }
                        // TomorrowRewards follows the same append-and-reassign rule as field 3 but
                        // keeps a separate list. Interleaved field-3 and field-4 headers each keep
                        // their own arrival order.
                        List<LoginRewardData> list = obj.TomorrowRewards;
                        List<LoginRewardData> value;
                        if ((value = list) == null)
                        {
                            list = new List<LoginRewardData>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<LoginRewardData> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            LoginRewardData item = Read((LoginRewardData)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        if (value != list)
                        {
                            obj.TomorrowRewards = list;
                        }
                        break;
                    }
                case 5:
                    {
                        if ((object)obj == null)
                        {
                            GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
                            ProtoReader.NoteObject(getLoginBonusRes, reader);
                            obj = getLoginBonusRes;
                        }
                        // A single nested message is merged into the existing ConsecutiveLoginData
                        // when one is present, rather than replaced. Repeated field-5 occurrences
                        // therefore accumulate into one object.
                        LoginRewardData item = obj.ConsecutiveLoginData;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        LoginRewardData loginRewardData = Read(item, reader);
                        ProtoReader.EndSubItem(token, reader);
                        item = loginRewardData;
                        // The property is overwritten only when the nested Read returns a non-null
                        // object.
                        if (item != null)
                        {
                            obj.ConsecutiveLoginData = item;
                        }
                        break;
                    }
                case 6:
                    if ((object)obj == null)
                    {
                        GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
                        ProtoReader.NoteObject(getLoginBonusRes, reader);
                        obj = getLoginBonusRes;
                    }
                    // BclHelpers.ReadDateTime decodes protobuf-net's own length-delimited DateTime
                    // layout rather than a plain integer.
                    obj.CurrentDate = BclHelpers.ReadDateTime(reader);
                    break;
                case 7:
                    {
                        if ((object)obj == null)
                        {
                            GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
                            ProtoReader.NoteObject(getLoginBonusRes, reader);
                            obj = getLoginBonusRes;
                        }
                        // Event rewards use the same repeated-field pattern as fields 3 and 4,
                        // with each element decoded by the EventLoginRewardData overload.
                        List<EventLoginRewardData> list = obj.EventRewardList;
                        List<EventLoginRewardData> value;
                        if ((value = list) == null)
                        {
                            list = new List<EventLoginRewardData>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<EventLoginRewardData> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            EventLoginRewardData item = Read((EventLoginRewardData)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        if (value != list)
                        {
                            obj.EventRewardList = list;
                        }
                        break;
                    }
                // An unknown field number is skipped according to its wire type, so input from a
                // newer schema still decodes. The object is created here as well, so a message
                // made up only of unknown fields still yields an instance.
                default:
                    if ((object)obj == null)
                    {
                        GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
                        ProtoReader.NoteObject(getLoginBonusRes, reader);
                        obj = getLoginBonusRes;
                    }
                    reader.SkipField();
                    break;
            }
        }
        // Empty input reaches this point with obj still null when no object was passed in.
        // Creating it here guarantees a non-null return value: a zero-length message decodes to a
        // default instance.
        if ((object)obj == null)
        {
            GetLoginBonusRes getLoginBonusRes = new GetLoginBonusRes();
            ProtoReader.NoteObject(getLoginBonusRes, reader);
            obj = getLoginBonusRes;
        }
        return obj;
    }

    /// <summary>
    /// Only the exact-type check runs, so a valid object produces an empty message body.
    /// </summary>
    private static void Write(BattleContinueReq obj, ProtoWriter writer)
    {
        // Only the exact type passes; a subclass instance makes ThrowUnexpectedSubtype throw. A
        // null obj fails earlier, because GetType on null throws NullReferenceException, so
        // callers must pass a non-null object.
        if (obj.GetType() != typeof(BattleContinueReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(BattleContinueReq), obj.GetType());
        }
    }

    /// <summary>
    /// No field numbers are handled, so every incoming field is skipped. The result is always an
    /// instance with nothing read into it.
    /// </summary>
    private static BattleContinueReq Read(BattleContinueReq obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if ((object)obj == null)
            {
                BattleContinueReq battleContinueReq = new BattleContinueReq();
                ProtoReader.NoteObject(battleContinueReq, reader);
                obj = battleContinueReq;
            }
            reader.SkipField();
        }
        if ((object)obj == null)
        {
            BattleContinueReq battleContinueReq = new BattleContinueReq();
            ProtoReader.NoteObject(battleContinueReq, reader);
            obj = battleContinueReq;
        }
        return obj;
    }

    /// <summary>
    /// Encodes a BattleContinueRes as up to two varint fields.
    /// </summary>
    private static void Write(BattleContinueRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BattleContinueRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(BattleContinueRes), obj.GetType());
        }
        int continueItemCount = obj.ContinueItemCount;
        // A zero count is left out of the output, and a reader that sees no field 1 keeps its
        // default. For example, ContinueItemCount = 300 writes the tag byte 0x08 ((1 << 3) | 0)
        // followed by the varint bytes 0xAC 0x02.
        if (continueItemCount != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(continueItemCount, writer);
        }
        // FreeContinueCount is an sbyte, and field 2 is omitted when it is zero in the same way.
        sbyte freeContinueCount = obj.FreeContinueCount;
        if (freeContinueCount != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteSByte(freeContinueCount, writer);
        }
    }

    /// <summary>
    /// Decodes a BattleContinueRes. When a caller passes an existing object, any field missing from
    /// the input keeps its previous value instead of resetting to zero.
    /// </summary>
    private static BattleContinueRes Read(BattleContinueRes obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        BattleContinueRes battleContinueRes = new BattleContinueRes();
                        ProtoReader.NoteObject(battleContinueRes, reader);
                        obj = battleContinueRes;
                    }
                    // The Read and Write sides must agree on width. Here field 1 is read as Int32
                    // to match WriteInt32, and field 2 as SByte to match WriteSByte.
                    obj.ContinueItemCount = reader.ReadInt32();
                    break;
                case 2:
                    if ((object)obj == null)
                    {
                        BattleContinueRes battleContinueRes = new BattleContinueRes();
                        ProtoReader.NoteObject(battleContinueRes, reader);
                        obj = battleContinueRes;
                    }
                    obj.FreeContinueCount = reader.ReadSByte();
                    break;
                default:
                    if ((object)obj == null)
                    {
                        BattleContinueRes battleContinueRes = new BattleContinueRes();
                        ProtoReader.NoteObject(battleContinueRes, reader);
                        obj = battleContinueRes;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            BattleContinueRes battleContinueRes = new BattleContinueRes();
            ProtoReader.NoteObject(battleContinueRes, reader);
            obj = battleContinueRes;
        }
        return obj;
    }

    /// <summary>
    /// Encodes a FuelTankUseReq as a 64-bit inventory serial number and a 32-bit count, each
    /// omitted when zero.
    /// </summary>
    private static void Write(FuelTankUseReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(FuelTankUseReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(FuelTankUseReq), obj.GetType());
        }
        long inventorySn = obj.InventorySn;
        // A 64-bit value is compared with 0L and written as Int64, so large serial numbers pass
        // through without being narrowed.
        if (inventorySn != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(inventorySn, writer);
        }
        int count = obj.Count;
        if (count != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(count, writer);
        }
    }

    /// <summary>
    /// Decodes a FuelTankUseReq. Field 1 is read back as Int64 and field 2 as Int32, matching the
    /// writer.
    /// </summary>
    private static FuelTankUseReq Read(FuelTankUseReq obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        FuelTankUseReq fuelTankUseReq = new FuelTankUseReq();
                        ProtoReader.NoteObject(fuelTankUseReq, reader);
                        obj = fuelTankUseReq;
                    }
                    obj.InventorySn = reader.ReadInt64();
                    break;
                case 2:
                    if ((object)obj == null)
                    {
                        FuelTankUseReq fuelTankUseReq = new FuelTankUseReq();
                        ProtoReader.NoteObject(fuelTankUseReq, reader);
                        obj = fuelTankUseReq;
                    }
                    obj.Count = reader.ReadInt32();
                    break;
                default:
                    if ((object)obj == null)
                    {
                        FuelTankUseReq fuelTankUseReq = new FuelTankUseReq();
                        ProtoReader.NoteObject(fuelTankUseReq, reader);
                        obj = fuelTankUseReq;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            FuelTankUseReq fuelTankUseReq = new FuelTankUseReq();
            ProtoReader.NoteObject(fuelTankUseReq, reader);
            obj = fuelTankUseReq;
        }
        return obj;
    }

    /// <summary>
    /// Encodes a FuelTankUseRes with a nested FuelData at field 1, a DateTime at field 2 and a
    /// nested InventoryData at field 6. No fields 3 to 5 are written.
    /// </summary>
    private static void Write(FuelTankUseRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(FuelTankUseRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(FuelTankUseRes), obj.GetType());
        }
        FuelData fuel = obj.Fuel;
        // A null Fuel is left out entirely, so a reader that never sees field 1 keeps its previous
        // Fuel.
        if (fuel != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem opens a length-delimited frame, and EndSubItem closes it once the
            // nested Write has emitted its fields. The pair must always be called together, in
            // this order, around the nested Write.
            SubItemToken token = ProtoWriter.StartSubItem(fuel, writer);
            Write(fuel, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        DateTime nextCharge = obj.NextCharge;
        // Unlike the numeric fields, NextCharge is written with no default check, so field 2 is
        // present even for a default DateTime. Its tag byte is 0x12 ((2 << 3) | 2).
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        BclHelpers.WriteDateTime(nextCharge, writer);
        InventoryData remainFuelTank = obj.RemainFuelTank;
        if (remainFuelTank != null)
        {
            // Field 6 with wire type String gives the tag byte 0x32 ((6 << 3) | 2).
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(remainFuelTank, writer);
            Write(remainFuelTank, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Decodes a FuelTankUseRes. Only field numbers 1, 2 and 6 are recognised, so headers 3 to 5 or
    /// any others fall through to SkipField.
    /// </summary>
    private static FuelTankUseRes Read(FuelTankUseRes obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            FuelTankUseRes fuelTankUseRes = new FuelTankUseRes();
                            ProtoReader.NoteObject(fuelTankUseRes, reader);
                            obj = fuelTankUseRes;
                        }
                        FuelData fuel = obj.Fuel;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The existing Fuel is passed in, so the nested fields are merged into
                        // that object instead of building a new one.
                        FuelData fuelData = Read(fuel, reader);
                        ProtoReader.EndSubItem(token, reader);
                        fuel = fuelData;
                        if (fuel != null)
                        {
                            obj.Fuel = fuel;
                        }
                        break;
                    }
                case 2:
                    if ((object)obj == null)
                    {
                        FuelTankUseRes fuelTankUseRes = new FuelTankUseRes();
                        ProtoReader.NoteObject(fuelTankUseRes, reader);
                        obj = fuelTankUseRes;
                    }
                    obj.NextCharge = BclHelpers.ReadDateTime(reader);
                    break;
                case 6:
                    {
                        if ((object)obj == null)
                        {
                            FuelTankUseRes fuelTankUseRes = new FuelTankUseRes();
                            ProtoReader.NoteObject(fuelTankUseRes, reader);
                            obj = fuelTankUseRes;
                        }
                        InventoryData remainFuelTank = obj.RemainFuelTank;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // RemainFuelTank is merged the same way and assigned back only when the
                        // nested Read returns non-null.
                        InventoryData inventoryData = Read(remainFuelTank, reader);
                        ProtoReader.EndSubItem(token, reader);
                        remainFuelTank = inventoryData;
                        if (remainFuelTank != null)
                        {
                            obj.RemainFuelTank = remainFuelTank;
                        }
                        break;
                    }
                default:
                    if ((object)obj == null)
                    {
                        FuelTankUseRes fuelTankUseRes = new FuelTankUseRes();
                        ProtoReader.NoteObject(fuelTankUseRes, reader);
                        obj = fuelTankUseRes;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            FuelTankUseRes fuelTankUseRes = new FuelTankUseRes();
            ProtoReader.NoteObject(fuelTankUseRes, reader);
            obj = fuelTankUseRes;
        }
        return obj;
    }

    /// <summary>
    /// Encodes a GetBattleFriendListReq as a single byte-sized party type.
    /// </summary>
    private static void Write(GetBattleFriendListReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GetBattleFriendListReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GetBattleFriendListReq), obj.GetType());
        }
        byte partyType = obj.PartyType;
        // A party type of 0 writes nothing, so 0 and an absent field decode the same way.
        if (partyType != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteByte(partyType, writer);
        }
    }

    /// <summary>
    /// Decodes a GetBattleFriendListReq. The party type is read as a Byte, with a range of 0 to
    /// 255.
    /// </summary>
    private static GetBattleFriendListReq Read(GetBattleFriendListReq obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        GetBattleFriendListReq getBattleFriendListReq = new GetBattleFriendListReq();
                        ProtoReader.NoteObject(getBattleFriendListReq, reader);
                        obj = getBattleFriendListReq;
                    }
                    obj.PartyType = reader.ReadByte();
                    break;
                default:
                    if ((object)obj == null)
                    {
                        GetBattleFriendListReq getBattleFriendListReq = new GetBattleFriendListReq();
                        ProtoReader.NoteObject(getBattleFriendListReq, reader);
                        obj = getBattleFriendListReq;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            GetBattleFriendListReq getBattleFriendListReq = new GetBattleFriendListReq();
            ProtoReader.NoteObject(getBattleFriendListReq, reader);
            obj = getBattleFriendListReq;
        }
        return obj;
    }

    /// <summary>
    /// Encodes a GetBattleFriendListRes with a repeated list at field 1, one nested message at
    /// field 2 and an Int32 at field 3.
    /// </summary>
    private static void Write(GetBattleFriendListRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GetBattleFriendListRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GetBattleFriendListRes), obj.GetType());
        }
        List<BattleFriendDetailData> teamFourList = obj.TeamFourList;
        // A null list and an empty list both produce no field-1 output, so the two cannot be told
        // apart after a round trip.
        if (teamFourList != null)
        {
            List<BattleFriendDetailData> list = teamFourList;
            // Each element gets its own field-1 header and length-delimited frame, so a list of
            // three entries writes three separate field-1 records in list order.
            foreach (BattleFriendDetailData item in list)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        BattleFriendDetailData teamFiveData = obj.TeamFiveData;
        // TeamFiveData is written once as field 2 only when it is non-null.
        if (teamFiveData != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(teamFiveData, writer);
            Write(teamFiveData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        int weaponType = obj.WeaponType;
        // A WeaponType of 0 is omitted, just like the other numeric defaults.
        if (weaponType != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(weaponType, writer);
        }
    }

    /// <summary>
    /// Decodes a GetBattleFriendListRes, appending to any TeamFourList already on obj and merging
    /// into any TeamFiveData already present.
    /// </summary>
    private static GetBattleFriendListRes Read(GetBattleFriendListRes obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            GetBattleFriendListRes getBattleFriendListRes = new GetBattleFriendListRes();
                            ProtoReader.NoteObject(getBattleFriendListRes, reader);
                            obj = getBattleFriendListRes;
                        }
                        List<BattleFriendDetailData> teamFourList = obj.TeamFourList;
                        List<BattleFriendDetailData> value = teamFourList;
                        if (teamFourList == null)
                        {
                            teamFourList = new List<BattleFriendDetailData>();
                        }
                        // The header number is captured so that consecutive field-1 records are
                        // read in one pass. Each record becomes a new BattleFriendDetailData,
                        // because null is passed as the target.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<BattleFriendDetailData> list = teamFourList;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            BattleFriendDetailData item = Read((BattleFriendDetailData)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        if (value != teamFourList)
                        {
                            obj.TeamFourList = teamFourList;
                        }
                        break;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            GetBattleFriendListRes getBattleFriendListRes = new GetBattleFriendListRes();
                            ProtoReader.NoteObject(getBattleFriendListRes, reader);
                            obj = getBattleFriendListRes;
                        }
                        BattleFriendDetailData item = obj.TeamFiveData;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Passing the current TeamFiveData lets repeated field-2 records merge
                        // into one object rather than the last one winning outright.
                        BattleFriendDetailData battleFriendDetailData = Read(item, reader);
                        ProtoReader.EndSubItem(token, reader);
                        item = battleFriendDetailData;
                        if (item != null)
                        {
                            obj.TeamFiveData = item;
                        }
                        break;
                    }
                case 3:
                    if ((object)obj == null)
                    {
                        GetBattleFriendListRes getBattleFriendListRes = new GetBattleFriendListRes();
                        ProtoReader.NoteObject(getBattleFriendListRes, reader);
                        obj = getBattleFriendListRes;
                    }
                    obj.WeaponType = reader.ReadInt32();
                    break;
                default:
                    if ((object)obj == null)
                    {
                        GetBattleFriendListRes getBattleFriendListRes = new GetBattleFriendListRes();
                        ProtoReader.NoteObject(getBattleFriendListRes, reader);
                        obj = getBattleFriendListRes;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            GetBattleFriendListRes getBattleFriendListRes = new GetBattleFriendListRes();
            ProtoReader.NoteObject(getBattleFriendListRes, reader);
            obj = getBattleFriendListRes;
        }
        return obj;
    }

    /// <summary>
    /// The body is empty after the type check, so the request carries no fields on the wire.
    /// </summary>
    private static void Write(GetGalleryListReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GetGalleryListReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GetGalleryListReq), obj.GetType());
        }
    }

    /// <summary>
    /// Decodes a GetGalleryListReq by skipping every field. It returns obj, or a new instance when
    /// obj is null.
    /// </summary>
    private static GetGalleryListReq Read(GetGalleryListReq obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if ((object)obj == null)
            {
                GetGalleryListReq getGalleryListReq = new GetGalleryListReq();
                ProtoReader.NoteObject(getGalleryListReq, reader);
                obj = getGalleryListReq;
            }
            reader.SkipField();
        }
        if ((object)obj == null)
        {
            GetGalleryListReq getGalleryListReq = new GetGalleryListReq();
            ProtoReader.NoteObject(getGalleryListReq, reader);
            obj = getGalleryListReq;
        }
        return obj;
    }

    /// <summary>
    /// Encodes a GetGalleryListRes as three Int16 fields, numbered 1 to 3 in this order, each left
    /// out when zero.
    /// </summary>
    private static void Write(GetGalleryListRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GetGalleryListRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GetGalleryListRes), obj.GetType());
        }
        short storyId = obj.StoryId;
        // WriteInt16 takes a short, so StoryId lies between -32768 and 32767.
        if (storyId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt16(storyId, writer);
        }
        short eventId = obj.EventId;
        if (eventId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt16(eventId, writer);
        }
        short dentanId = obj.DentanId;
        if (dentanId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt16(dentanId, writer);
        }
    }

    /// <summary>
    /// Decodes a GetGalleryListRes. Each of the three fields is read with ReadInt16 to match the
    /// writer, and any other header is skipped.
    /// </summary>
    private static GetGalleryListRes Read(GetGalleryListRes obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        GetGalleryListRes getGalleryListRes = new GetGalleryListRes();
                        ProtoReader.NoteObject(getGalleryListRes, reader);
                        obj = getGalleryListRes;
                    }
                    obj.StoryId = reader.ReadInt16();
                    break;
                case 2:
                    if ((object)obj == null)
                    {
                        GetGalleryListRes getGalleryListRes = new GetGalleryListRes();
                        ProtoReader.NoteObject(getGalleryListRes, reader);
                        obj = getGalleryListRes;
                    }
                    obj.EventId = reader.ReadInt16();
                    break;
                case 3:
                    if ((object)obj == null)
                    {
                        GetGalleryListRes getGalleryListRes = new GetGalleryListRes();
                        ProtoReader.NoteObject(getGalleryListRes, reader);
                        obj = getGalleryListRes;
                    }
                    obj.DentanId = reader.ReadInt16();
                    break;
                default:
                    if ((object)obj == null)
                    {
                        GetGalleryListRes getGalleryListRes = new GetGalleryListRes();
                        ProtoReader.NoteObject(getGalleryListRes, reader);
                        obj = getGalleryListRes;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            GetGalleryListRes getGalleryListRes = new GetGalleryListRes();
            ProtoReader.NoteObject(getGalleryListRes, reader);
            obj = getGalleryListRes;
        }
        return obj;
    }

    /// <summary>
    /// Encodes a GetGalleryUnitFlagReq as a single Int32 unit id at field 1, omitted when zero.
    /// </summary>
    private static void Write(GetGalleryUnitFlagReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GetGalleryUnitFlagReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GetGalleryUnitFlagReq), obj.GetType());
        }
        int unitId = obj.UnitId;
        if (unitId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(unitId, writer);
        }
    }

    /// <summary>
    /// Decodes a GetGalleryUnitFlagReq, keeping a previously set UnitId when field 1 is absent.
    /// </summary>
    private static GetGalleryUnitFlagReq Read(GetGalleryUnitFlagReq obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        GetGalleryUnitFlagReq getGalleryUnitFlagReq = new GetGalleryUnitFlagReq();
                        ProtoReader.NoteObject(getGalleryUnitFlagReq, reader);
                        obj = getGalleryUnitFlagReq;
                    }
                    obj.UnitId = reader.ReadInt32();
                    break;
                default:
                    if ((object)obj == null)
                    {
                        GetGalleryUnitFlagReq getGalleryUnitFlagReq = new GetGalleryUnitFlagReq();
                        ProtoReader.NoteObject(getGalleryUnitFlagReq, reader);
                        obj = getGalleryUnitFlagReq;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            GetGalleryUnitFlagReq getGalleryUnitFlagReq = new GetGalleryUnitFlagReq();
            ProtoReader.NoteObject(getGalleryUnitFlagReq, reader);
            obj = getGalleryUnitFlagReq;
        }
        return obj;
    }

    /// <summary>
    /// Encodes four boolean flags as fields 1 to 4.
    /// </summary>
    private static void Write(GetGalleryUnitFlagRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GetGalleryUnitFlagRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GetGalleryUnitFlagRes), obj.GetType());
        }
        bool aikataUnitFlag = obj.AikataUnitFlag;
        // A flag is written only when it is true. When the input lacks a field, a freshly created
        // object keeps its default, and an object passed in keeps whatever it held before.
        if (aikataUnitFlag)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(aikataUnitFlag, writer);
        }
        bool battleUnitFlag = obj.BattleUnitFlag;
        if (battleUnitFlag)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(battleUnitFlag, writer);
        }
        bool adjutantUnitFlag = obj.AdjutantUnitFlag;
        if (adjutantUnitFlag)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(adjutantUnitFlag, writer);
        }
        bool evolutionUnitFlag = obj.EvolutionUnitFlag;
        if (evolutionUnitFlag)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(evolutionUnitFlag, writer);
        }
    }

    /// <summary>
    /// Decodes a GetGalleryUnitFlagRes. Each of fields 1 to 4 sets one flag through ReadBoolean,
    /// and fields can arrive in any order because the switch dispatches on the header number.
    /// </summary>
    private static GetGalleryUnitFlagRes Read(GetGalleryUnitFlagRes obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        GetGalleryUnitFlagRes getGalleryUnitFlagRes = new GetGalleryUnitFlagRes();
                        ProtoReader.NoteObject(getGalleryUnitFlagRes, reader);
                        obj = getGalleryUnitFlagRes;
                    }
                    obj.AikataUnitFlag = reader.ReadBoolean();
                    break;
                case 2:
                    if ((object)obj == null)
                    {
                        GetGalleryUnitFlagRes getGalleryUnitFlagRes = new GetGalleryUnitFlagRes();
                        ProtoReader.NoteObject(getGalleryUnitFlagRes, reader);
                        obj = getGalleryUnitFlagRes;
                    }
                    obj.BattleUnitFlag = reader.ReadBoolean();
                    break;
                case 3:
                    if ((object)obj == null)
                    {
                        GetGalleryUnitFlagRes getGalleryUnitFlagRes = new GetGalleryUnitFlagRes();
                        ProtoReader.NoteObject(getGalleryUnitFlagRes, reader);
                        obj = getGalleryUnitFlagRes;
                    }
                    obj.AdjutantUnitFlag = reader.ReadBoolean();
                    break;
                case 4:
                    if ((object)obj == null)
                    {
                        GetGalleryUnitFlagRes getGalleryUnitFlagRes = new GetGalleryUnitFlagRes();
                        ProtoReader.NoteObject(getGalleryUnitFlagRes, reader);
                        obj = getGalleryUnitFlagRes;
                    }
                    obj.EvolutionUnitFlag = reader.ReadBoolean();
                    break;
                default:
                    if ((object)obj == null)
                    {
                        GetGalleryUnitFlagRes getGalleryUnitFlagRes = new GetGalleryUnitFlagRes();
                        ProtoReader.NoteObject(getGalleryUnitFlagRes, reader);
                        obj = getGalleryUnitFlagRes;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            GetGalleryUnitFlagRes getGalleryUnitFlagRes = new GetGalleryUnitFlagRes();
            ProtoReader.NoteObject(getGalleryUnitFlagRes, reader);
            obj = getGalleryUnitFlagRes;
        }
        return obj;
    }

    /// <summary>
    /// Writes no fields, so a valid ServerTimeReq produces an empty message body.
    /// </summary>
    private static void Write(ServerTimeReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(ServerTimeReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ServerTimeReq), obj.GetType());
        }
    }

    /// <summary>
    /// Decodes a ServerTimeReq. Every incoming field is skipped, and an instance is still returned
    /// for empty input.
    /// </summary>
    private static ServerTimeReq Read(ServerTimeReq obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if ((object)obj == null)
            {
                ServerTimeReq serverTimeReq = new ServerTimeReq();
                ProtoReader.NoteObject(serverTimeReq, reader);
                obj = serverTimeReq;
            }
            reader.SkipField();
        }
        if ((object)obj == null)
        {
            ServerTimeReq serverTimeReq = new ServerTimeReq();
            ProtoReader.NoteObject(serverTimeReq, reader);
            obj = serverTimeReq;
        }
        return obj;
    }

    /// <summary>
    /// Encodes the server's current time as field 1.
    /// </summary>
    private static void Write(ServerTimeRes obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(ServerTimeRes))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ServerTimeRes), obj.GetType());
        }
        DateTime currentTime = obj.CurrentTime;
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // CurrentTime is always written, even when it holds the default DateTime, so field 1 is
        // present in every ServerTimeRes.
        BclHelpers.WriteDateTime(currentTime, writer);
    }

    /// <summary>
    /// Decodes a ServerTimeRes. If field 1 occurs more than once, the last value read is the one
    /// kept.
    /// </summary>
    private static ServerTimeRes Read(ServerTimeRes obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        ServerTimeRes serverTimeRes = new ServerTimeRes();
                        ProtoReader.NoteObject(serverTimeRes, reader);
                        obj = serverTimeRes;
                    }
                    obj.CurrentTime = BclHelpers.ReadDateTime(reader);
                    break;
                default:
                    if ((object)obj == null)
                    {
                        ServerTimeRes serverTimeRes = new ServerTimeRes();
                        ProtoReader.NoteObject(serverTimeRes, reader);
                        obj = serverTimeRes;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            ServerTimeRes serverTimeRes = new ServerTimeRes();
            ProtoReader.NoteObject(serverTimeRes, reader);
            obj = serverTimeRes;
        }
        return obj;
    }

    /// <summary>
    /// Encodes a RaidInviteListReq as a single Int64 mission serial number at field 1, omitted when
    /// zero.
    /// </summary>
    private static void Write(RaidInviteListReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(RaidInviteListReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RaidInviteListReq), obj.GetType());
        }
        long raidMissionSn = obj.RaidMissionSn;
        if (raidMissionSn != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(raidMissionSn, writer);
        }
    }

    /// <summary>
    /// Decodes a RaidInviteListReq, reading field 1 with ReadInt64 to match the 64-bit writer and
    /// skipping any other field number.
    /// </summary>
    private static RaidInviteListReq Read(RaidInviteListReq obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        RaidInviteListReq raidInviteListReq = new RaidInviteListReq();
                        ProtoReader.NoteObject(raidInviteListReq, reader);
                        obj = raidInviteListReq;
                    }
                    obj.RaidMissionSn = reader.ReadInt64();
                    break;
                default:
                    if ((object)obj == null)
                    {
                        RaidInviteListReq raidInviteListReq = new RaidInviteListReq();
                        ProtoReader.NoteObject(raidInviteListReq, reader);
                        obj = raidInviteListReq;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if ((object)obj == null)
        {
            RaidInviteListReq raidInviteListReq = new RaidInviteListReq();
            ProtoReader.NoteObject(raidInviteListReq, reader);
            obj = raidInviteListReq;
        }
        return obj;
    }
}
#pragma warning restore 1591, 0612, 3021
