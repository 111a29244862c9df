/*
 * Static Write/Read pairs that turn several message types and one enum into protobuf wire data and
 * back. Each message writer first throws if handed a subclass, then emits every field whose value
 * is not zero as a varint under its own field number. Each reader loops over field headers until
 * the message ends, creates its object on first need and registers it with NoteObject, assigns the
 * known fields and skips any others. A reader and writer for the same type agree only through
 * these field numbers, so changing a number on one side alone breaks round trips.
 */
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges fields into the given instance, or into a new one if null: 1 UnitSn (int64), 2
    /// UnitId, 3 Level, 4 Exp, 5 LevelRaise (byte), 6 to 8 PerkId1 to PerkId3. Fields missing from
    /// the stream keep whatever value the passed instance already held, so reading into an existing
    /// object merges rather than resets.
    /// </summary>
    private static UnitLevelData Read(UnitLevelData instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader yields the next field number and returns zero at the end of the current
        // message, which ends the loop.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            long longValue;
            if (fieldNumber == 1)
            {
                // The object is created only when the caller passed null, and it is recorded with
                // the reader through NoteObject before any field is set; each branch repeats this
                // check because any field may arrive first.
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
                // Field 1 is the only 64-bit field here, so it uses ReadInt64 while the others use
                // ReadInt32 or ReadByte.
                longValue = reader.ReadInt64();
                instance.UnitSn = longValue;
                continue;
            }
            int intValue;
            if (fieldNumber == 2)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
                intValue = reader.ReadInt32();
                instance.UnitId = intValue;
                continue;
            }
            if (fieldNumber == 3)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
                intValue = reader.ReadInt32();
                instance.Level = intValue;
                continue;
            }
            if (fieldNumber == 4)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
                intValue = reader.ReadInt32();
                instance.Exp = intValue;
                continue;
            }
            if (fieldNumber == 5)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
                // LevelRaise is held as a byte, unlike the int fields around it, so it is read
                // with ReadByte.
                byte byteValue = reader.ReadByte();
                instance.LevelRaise = byteValue;
                continue;
            }
            if (fieldNumber == 6)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
                intValue = reader.ReadInt32();
                instance.PerkId1 = intValue;
                continue;
            }
            if (fieldNumber == 7)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
                intValue = reader.ReadInt32();
                instance.PerkId2 = intValue;
                continue;
            }
            if (fieldNumber == 8)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
                intValue = reader.ReadInt32();
                instance.PerkId3 = intValue;
                continue;
            }
            // Unknown field numbers still get an object created, and SkipField consumes their
            // payload so the next ReadFieldHeader starts on a real header instead of leftover
            // value bytes.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
            reader.SkipField();
        }
        // A message with no fields never enters any branch, so the object is created here; the
        // method never returns null.
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitLevelData(), reader);
        return instance;
    }

    /// <summary>
    /// The exact type check rejects subclasses, since only the two base fields, PerkId as 1 and
    /// PosIndex as 2, would be written and any extra data would be lost silently.
    /// </summary>
    private static void Write(UnitPerkData instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(UnitPerkData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitPerkData), instance.GetType());
        int perkId = instance.PerkId;
        // Zero is treated as the default and not written; a reader building a new object leaves it
        // at zero. Example: PerkId 0 and PosIndex 3 emit only field 2, header (2 << 3) | 0 = 0x10
        // followed by 0x03.
        if (perkId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(perkId, writer);
        }
        int posIndex = instance.PosIndex;
        if (posIndex != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(posIndex, writer);
        }
    }

    /// <summary>
    /// Mirrors the UnitPerkData writer: field 1 to PerkId, field 2 to PosIndex, anything else
    /// skipped.
    /// </summary>
    private static UnitPerkData Read(UnitPerkData instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            int intValue;
            if (fieldNumber == 1)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitPerkData(), reader);
                intValue = reader.ReadInt32();
                instance.PerkId = intValue;
                continue;
            }
            if (fieldNumber == 2)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitPerkData(), reader);
                intValue = reader.ReadInt32();
                instance.PosIndex = intValue;
                continue;
            }
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitPerkData(), reader);
            reader.SkipField();
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitPerkData(), reader);
        return instance;
    }

    /// <summary>
    /// Writes UnitSn as field 1 (int64), PerkNumber as field 2 (byte) and PerkId as field 3, each
    /// omitted when zero.
    /// </summary>
    private static void Write(UnitSuccessionData instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(UnitSuccessionData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitSuccessionData), instance.GetType());
        long unitSn = instance.UnitSn;
        if (unitSn != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(unitSn, writer);
        }
        // A byte still goes out as a varint, so values from 128 to 255 take two bytes on the wire.
        byte perkNumber = instance.PerkNumber;
        if (perkNumber != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteByte(perkNumber, writer);
        }
        int perkId = instance.PerkId;
        if (perkId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(perkId, writer);
        }
    }

    /// <summary>
    /// Reads the three UnitSuccessionData fields using the same numbers and widths as its writer.
    /// </summary>
    private static UnitSuccessionData Read(UnitSuccessionData instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (fieldNumber == 1)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitSuccessionData(), reader);
                long unitSn = reader.ReadInt64();
                instance.UnitSn = unitSn;
                continue;
            }
            if (fieldNumber == 2)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitSuccessionData(), reader);
                byte perkNumber = reader.ReadByte();
                instance.PerkNumber = perkNumber;
                continue;
            }
            if (fieldNumber == 3)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitSuccessionData(), reader);
                int perkId = reader.ReadInt32();
                instance.PerkId = perkId;
                continue;
            }
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitSuccessionData(), reader);
            reader.SkipField();
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnitSuccessionData(), reader);
        return instance;
    }

    /// <summary>
    /// All three UnlockSetting fields are bytes. Example: Genre 0, RemainCount 2, MaxCount 5 writes
    /// only fields 2 and 3, so a reader sees Genre as its default zero.
    /// </summary>
    private static void Write(UnlockSetting instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(UnlockSetting)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnlockSetting), instance.GetType());
        byte genre = instance.Genre;
        if (genre != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteByte(genre, writer);
        }
        byte remainCount = instance.RemainCount;
        if (remainCount != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteByte(remainCount, writer);
        }
        byte maxCount = instance.MaxCount;
        if (maxCount != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteByte(maxCount, writer);
        }
    }

    /// <summary>
    /// Reads fields 1 to 3 into Genre, RemainCount and MaxCount; the byteValue local is shared
    /// across the branches.
    /// </summary>
    private static UnlockSetting Read(UnlockSetting instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            byte byteValue;
            if (fieldNumber == 1)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnlockSetting(), reader);
                byteValue = reader.ReadByte();
                instance.Genre = byteValue;
                continue;
            }
            if (fieldNumber == 2)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnlockSetting(), reader);
                byteValue = reader.ReadByte();
                instance.RemainCount = byteValue;
                continue;
            }
            if (fieldNumber == 3)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnlockSetting(), reader);
                byteValue = reader.ReadByte();
                instance.MaxCount = byteValue;
                continue;
            }
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnlockSetting(), reader);
            reader.SkipField();
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnlockSetting(), reader);
        return instance;
    }

    /// <summary>
    /// This type uses field numbers 2 and 3; nothing is written under number 1.
    /// </summary>
    private static void Write(UnverifiedGoodsData instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(UnverifiedGoodsData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnverifiedGoodsData), instance.GetType());
        int goodsId = instance.GoodsId;
        if (goodsId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(goodsId, writer);
        }
        int goodsCount = instance.GoodsCount;
        if (goodsCount != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(goodsCount, writer);
        }
    }

    /// <summary>
    /// Only fields 2 and 3 are recognised, so any field 1 in the stream reaches SkipField like any
    /// other unknown number.
    /// </summary>
    private static UnverifiedGoodsData Read(UnverifiedGoodsData instance, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            int intValue;
            if (fieldNumber == 2)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnverifiedGoodsData(), reader);
                intValue = reader.ReadInt32();
                instance.GoodsId = intValue;
                continue;
            }
            if (fieldNumber == 3)
            {
                if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnverifiedGoodsData(), reader);
                intValue = reader.ReadInt32();
                instance.GoodsCount = intValue;
                continue;
            }
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnverifiedGoodsData(), reader);
            reader.SkipField();
        }
        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new UnverifiedGoodsData(), reader);
        return instance;
    }

    /// <summary>
    /// Unlike the message writers, the enum is written even when its value is zero, always as field
    /// 1 with a varint of its int value.
    /// </summary>
    private static void Write(AchievementState value, ProtoBuf.ProtoWriter writer)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32((int)value, writer);
    }

    /// <summary>
    /// The incoming value is ignored and no field header is read here, only the varint itself. The
    /// checked narrowing to sbyte throws OverflowException outside -128 to 127: a read of -1 gives
    /// AchievementState -1, while 200 throws.
    /// </summary>
    private static AchievementState Read(AchievementState value, ProtoBuf.ProtoReader reader)
    {
        return (AchievementState)checked((sbyte)reader.ReadInt32());
    }
}
