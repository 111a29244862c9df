/*
 * Encodes and decodes training-result, training-unit, tutorial and unit records to and from the
 * protobuf wire format by hand, with one static Write and Read overload per record type inside the
 * ProtoSerializer type model. Each Write checks that the instance is exactly the expected type. It
 * then emits every scalar property whose value differs from its default as a field header plus a
 * varint, in ascending field-number order. Each Read loops over field headers until the reader
 * reports none left, assigns the matching property, skips unknown numbers and creates the target
 * lazily, so even an empty message yields an instance. TrainingResultUnit nests a UnitData as a
 * length-delimited sub-message, reusing the UnitData Write and Read overloads between paired
 * StartSubItem and EndSubItem calls.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using pbc=global::ProtoBuf.Compiler;
using pbr=global::ProtoBuf.Serializers;


public sealed partial class ProtoSerializer : TypeModel
{
    #region Class TrainingResultUnit
    /// <summary>
    /// Serializes a TrainingResultUnit into the current message of dest. obj must not be null,
    /// because GetType is called on it first. Fields 1 to 10 are scalars and field 11 is the nested
    /// UnitData.
    /// </summary>
    private static void Write(TrainingResultUnit obj, ProtoWriter dest)
    {
        // Only the exact type is accepted. The writer emits only this type's own properties, so a
        // derived instance would lose its extra data; ThrowUnexpectedSubtype stops with an
        // exception instead.
        Type type = obj.GetType();
        if(type != typeof(global::TrainingResultUnit)) ThrowUnexpectedSubtype(typeof(global::TrainingResultUnit), type);

        // Zero values are left out entirely, so a SlotNumber of 0 produces no bytes and a reader
        // keeps whatever SlotNumber its target already had. For a SlotNumber of 5, the output is
        // the tag byte 8 ((1 << 3) | 0 for Variant) followed by the varint 5.
        byte SlotNumber = obj.SlotNumber;
        if(SlotNumber != (byte)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteByte(SlotNumber, dest);
        }

        // UnitSn is a long written with WriteInt64. Values up to 127 take one varint byte after
        // the tag, and larger values grow by one byte per further 7 bits.
        long UnitSn = obj.UnitSn;
        if(UnitSn != (long)0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(UnitSn, dest);
        }

        // The local is named Exp but holds BeforeLevel, which is field 3. The locals Exp2 to Exp8
        // that follow map in the same way to fields 4 through 10, in the order they are declared.
        int Exp = obj.BeforeLevel;
        if(Exp != (int)0)
        {
            // Only 0 is treated as the default, so negative values are written. Under the protobuf
            // int32 varint encoding, a value such as -1 takes ten bytes rather than one.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp, dest);
        }

        int Exp2 = obj.BeforeExp;
        if(Exp2 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp2, dest);
        }

        int Exp3 = obj.AfterLevel;
        if(Exp3 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp3, dest);
        }

        int Exp4 = obj.AfterExp;
        if(Exp4 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp4, dest);
        }

        int Exp5 = obj.BeforeNextLevelUpExp;
        if(Exp5 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp5, dest);
        }

        int Exp6 = obj.AfterNextLevelUpExp;
        if(Exp6 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp6, dest);
        }

        int Exp7 = obj.CurrentLevelMinExp;
        if(Exp7 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp7, dest);
        }

        int Exp8 = obj.BeforeLevelMinExp;
        if(Exp8 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp8, dest);
        }
        // UnitInfo is written only when it is set. A null UnitInfo leaves field 11 out, and a
        // reader then keeps the UnitInfo its target already had.
        UnitData UnitInfo = obj.UnitInfo;
        if (UnitInfo != null) {
            // WireType.String marks a length-delimited field, so the tag is (11 << 3) | 2 = 90.
            // StartSubItem opens the nested message and EndSubItem closes it and supplies its byte
            // length. The two calls must pair up around the nested Write, and the token ties them
            // together.
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            SubItemToken token_UnitInfo = ProtoWriter.StartSubItem(UnitInfo, dest);
            // The static type of UnitInfo selects the UnitData overload of Write, which repeats
            // the exact-type check for the nested object.
            ProtoSerializer.Write(UnitInfo, dest);
            ProtoWriter.EndSubItem(token_UnitInfo, dest);
        }
    }
    /// <summary>
    /// Fills obj from the current message in source, or a new TrainingResultUnit if obj is null,
    /// and returns the instance that was filled. Passing an existing object merges into it: only
    /// fields present in the stream overwrite its properties.
    /// </summary>
    private static global::TrainingResultUnit Read(global::TrainingResultUnit obj, ProtoReader source)
    {
        int num;
    // ReadFieldHeader returns the next field number, or 0 at the end of the input or of the
    // enclosing sub-message, which ends the loop. A field repeated in the stream is assigned each
    // time, so its last occurrence wins.
    while((num = source.ReadFieldHeader()) > 0)
    {
    switch(num)
    {
        case 1:
        {
            // The object is created on the first field seen rather than up front, so a
            // caller-supplied obj is reused. NoteObject registers each newly created instance with
            // the reader right after construction.
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            byte b = source.ReadByte();
            obj.SlotNumber = b;
            break;
        }
        case 2:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            long l = source.ReadInt64();
            obj.UnitSn = l;
            break;
        }
        case 3:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            int num2 = source.ReadInt32();
            obj.BeforeLevel = num2;
            break;
        }
        case 4:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            int num2 = source.ReadInt32();
            obj.BeforeExp = num2;
            break;
        }
        case 5:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            int num2 = source.ReadInt32();
            obj.AfterLevel = num2;
            break;
        }
        case 6:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            int num2 = source.ReadInt32();
            obj.AfterExp = num2;
            break;
        }
        case 7:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            int num2 = source.ReadInt32();
            obj.BeforeNextLevelUpExp = num2;
            break;
        }
        case 8:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            int num2 = source.ReadInt32();
            obj.AfterNextLevelUpExp = num2;
            break;
        }
        case 9:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            int num2 = source.ReadInt32();
            obj.CurrentLevelMinExp = num2;
            break;
        }
        case 10:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            int num2 = source.ReadInt32();
            obj.BeforeLevelMinExp = num2;
            break;
        }
        case 11:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            // The current UnitInfo is passed in so that the nested message merges into an existing
            // UnitData instead of replacing it. When none is set, the UnitData Read creates one.
            global::UnitData oldValUnitInfo = obj.UnitInfo;
            // StartSubItem reads the length prefix and bounds the reader to it. The nested Read
            // loop therefore sees field number 0 at the end of the sub-message instead of
            // consuming outer fields, and EndSubItem then resumes the outer message.
            SubItemToken token = ProtoReader.StartSubItem(source);
            global::UnitData newValUnitInfo = Read(oldValUnitInfo, source);
            ProtoReader.EndSubItem(token, source);
            // The result is stored only when non-null. The UnitData Read creates an instance
            // before returning if none exists, so a present field 11 leaves UnitInfo set even for
            // an empty sub-message.
            if(newValUnitInfo != null) obj.UnitInfo = newValUnitInfo;
            break;
        }
        default:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

            // Unknown field numbers are skipped according to their wire type, so messages carrying
            // fields this code does not map still read; their contents are discarded.
            source.SkipField();
            break;
        }
    }
    }
    // This is reached with obj still null when the message had no fields at all, for example zero
    // bytes of input. A new default instance is returned instead of null.
    if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingResultUnit(), source);

        return obj;
    }

    #endregion

    #region Class TrainingUnit
    /// <summary>
    /// UnitSn is field 1 and SlotNumber is field 2, the reverse of their numbering in
    /// TrainingResultUnit and TrainingUnitData. The numbers, not the names, tie each value to its
    /// reader.
    /// </summary>
    private static void Write(TrainingUnit obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if(type != typeof(global::TrainingUnit)) ThrowUnexpectedSubtype(typeof(global::TrainingUnit), type);

        // Both values default to 0 and are then omitted, so a TrainingUnit with both values at
        // zero encodes to an empty message.
        long UnitSn = obj.UnitSn;
        if(UnitSn != (long)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(UnitSn, dest);
        }

        byte SlotNumber = obj.SlotNumber;
        if(SlotNumber != (byte)0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            // SlotNumber is a byte on the object but travels as a varint, so a single byte of
            // value may take two bytes on the wire: 200 encodes as 0xC8 0x01.
            ProtoWriter.WriteByte(SlotNumber, dest);
        }
    }
    /// <summary>
    /// Reads fields 1 and 2 back into UnitSn and SlotNumber and skips any other field number. An
    /// empty message returns either a new instance or obj unchanged.
    /// </summary>
    private static global::TrainingUnit Read(global::TrainingUnit obj, ProtoReader source)
    {
        int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
    switch(num)
    {
        case 1:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnit(), source);

            long l = source.ReadInt64();
            obj.UnitSn = l;
            break;
        }
        case 2:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnit(), source);

            byte b = source.ReadByte();
            obj.SlotNumber = b;
            break;
        }
        default:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnit(), source);

            source.SkipField();
            break;
        }
    }
    }
    if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnit(), source);

        return obj;
    }

    #endregion

    #region Class TrainingUnitData
    /// <summary>
    /// Writes SlotNumber as field 1 and UnitSn as field 2, the same numbers as in
    /// TrainingResultUnit, plus UnitExp as field 3. Each is a varint that is omitted when zero.
    /// </summary>
    private static void Write(TrainingUnitData obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if(type != typeof(global::TrainingUnitData)) ThrowUnexpectedSubtype(typeof(global::TrainingUnitData), type);

        byte SlotNumber = obj.SlotNumber;
        if(SlotNumber != (byte)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteByte(SlotNumber, dest);
        }

        long UnitSn = obj.UnitSn;
        if(UnitSn != (long)0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(UnitSn, dest);
        }

        int UnitExp = obj.UnitExp;
        if(UnitExp != (int)0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(UnitExp, dest);
        }
    }
    /// <summary>
    /// Decodes fields 1 to 3 into SlotNumber, UnitSn and UnitExp. Properties whose fields are
    /// absent keep their current values.
    /// </summary>
    private static global::TrainingUnitData Read(global::TrainingUnitData obj, ProtoReader source)
    {
        int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
    switch(num)
    {
        case 1:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnitData(), source);

            byte b = source.ReadByte();
            obj.SlotNumber = b;
            break;
        }
        case 2:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnitData(), source);

            long l = source.ReadInt64();
            obj.UnitSn = l;
            break;
        }
        case 3:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnitData(), source);

            int i = source.ReadInt32();
            obj.UnitExp = i;
            break;
        }
        default:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnitData(), source);

            source.SkipField();
            break;
        }
    }
    }
    if(obj == null) ProtoReader.NoteObject(obj = new global::TrainingUnitData(), source);

        return obj;
    }

    #endregion

    #region Class TutorialData
    /// <summary>
    /// Numbering starts at 2, with TutorialId as field 2 and Status as field 3, and no field 1 is
    /// ever written. A reader of this message maps values by these numbers.
    /// </summary>
    private static void Write(TutorialData obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if(type != typeof(global::TutorialData)) ThrowUnexpectedSubtype(typeof(global::TutorialData), type);

        int TutorialId = obj.TutorialId;
        if(TutorialId != (int)0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(TutorialId, dest);
        }

        // Status is a short written as a varint by WriteInt16. A Status of 3 becomes tag 24 ((3 <<
        // 3) | 0) followed by the byte 3.
        short Status = obj.Status;
        if(Status != (short)0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt16(Status, dest);
        }
    }
    /// <summary>
    /// Only fields 2 and 3 are mapped, so a field 1 in the input falls to the default branch and is
    /// skipped.
    /// </summary>
    private static global::TutorialData Read(global::TutorialData obj, ProtoReader source)
    {
        int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
    switch(num)
    {
        case 2:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TutorialData(), source);

            int num2 = source.ReadInt32();
            obj.TutorialId = num2;
            break;
        }
        case 3:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TutorialData(), source);

            short num3 = source.ReadInt16();
            obj.Status = num3;
            break;
        }
        default:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::TutorialData(), source);

            source.SkipField();
            break;
        }
    }
    }
    if(obj == null) ProtoReader.NoteObject(obj = new global::TutorialData(), source);

        return obj;
    }

    #endregion

    #region Class UnitData
    /// <summary>
    /// Writes a UnitData as up to 23 varint fields, numbered 1 and 3 through 24. Number 2 is
    /// unused, so the tags go from 8 for UnitSn straight to 24 for UnitId. This overload also
    /// serves the nested UnitInfo of TrainingResultUnit.
    /// </summary>
    private static void Write(UnitData obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if(type != typeof(global::UnitData)) ThrowUnexpectedSubtype(typeof(global::UnitData), type);

        long UnitSn = obj.UnitSn;
        if(UnitSn != (long)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(UnitSn, dest);
        }
        int UnitId = obj.UnitId;
        if(UnitId != (int)0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(UnitId, dest);
        }

        int Level = obj.Level;
        if(Level != (int)0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Level, dest);
        }

        int Exp = obj.Exp;
        if(Exp != (int)0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp, dest);
        }

        int PerkId1 = obj.PerkId1;
        if(PerkId1 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(PerkId1, dest);
        }

        int PerkId2 = obj.PerkId2;
        if(PerkId2 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(PerkId2, dest);
        }

        int PerkId3 = obj.PerkId3;
        if(PerkId3 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(PerkId3, dest);
        }

        // sbyte values are signed and only 0 counts as the default, so a negative LevelRaise such
        // as -1 is still written.
        sbyte LevelRaise = obj.LevelRaise;
        if(LevelRaise != (sbyte)0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteSByte(LevelRaise, dest);
        }

        // Booleans are emitted only when true. A false value produces nothing and a reader leaves
        // the property as it was; true is written as tag 80 ((10 << 3) | 0) followed by the byte
        // 1.
        bool EvolutionFlag = obj.EvolutionFlag;
        if(EvolutionFlag) 
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(EvolutionFlag, dest);
        }

        sbyte EvolutionCurrentCount = obj.EvolutionCurrentCount;
        if(EvolutionCurrentCount != (sbyte)0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteSByte(EvolutionCurrentCount, dest);
        }

        short FriendShipPoint = obj.FriendShipPoint;
        if(FriendShipPoint != (short)0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt16(FriendShipPoint, dest);
        }

        sbyte PartnerFlag = obj.PartnerFlag;
        if(PartnerFlag != (sbyte)0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            ProtoWriter.WriteSByte(PartnerFlag, dest);
        }

        short ImageId = obj.ImageId;
        if(ImageId != (short)0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteInt16(ImageId, dest);
        }

        bool ImageEvolutionFlag = obj.ImageEvolutionFlag;
        if(ImageEvolutionFlag)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(ImageEvolutionFlag, dest);
        }

        // Lock is a byte stored as field 16. From field 16 upward every tag needs two varint
        // bytes: 16 << 3 = 128 encodes as 0x80 0x01.
        byte Lock = obj.Lock;
        if(Lock != (byte)0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
            ProtoWriter.WriteByte(Lock, dest);
        }

        short Rairity = obj.Rairity;
        if(Rairity != (short)0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
            ProtoWriter.WriteInt16(Rairity, dest);
        }

        sbyte ParameterType = obj.ParameterType;
        if(ParameterType != (sbyte)0)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
            ProtoWriter.WriteSByte(ParameterType, dest);
        }

        int NextLevelUpExp = obj.NextLevelUpExp;
        if(NextLevelUpExp != (int)0)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
            ProtoWriter.WriteInt32(NextLevelUpExp, dest);
        }

        int CurrentLevelMinExp = obj.CurrentLevelMinExp;
        if(CurrentLevelMinExp != (int)0)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
            ProtoWriter.WriteInt32(CurrentLevelMinExp, dest);
        }

        int SkillId1 = obj.SkillId1;
        if(SkillId1 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
            ProtoWriter.WriteInt32(SkillId1, dest);
        }

        int SkillId2 = obj.SkillId2;
        if(SkillId2 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
            ProtoWriter.WriteInt32(SkillId2, dest);
        }

        // The bool local named TrainingUnit holds the UnitData property of that name, not the
        // TrainingUnit type, and is written as field 23.
        bool TrainingUnit = obj.TrainingUnit;
        if(TrainingUnit)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(TrainingUnit, dest);
        }

        bool KeepFlag = obj.KeepFlag;
        if(KeepFlag)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(KeepFlag, dest);
        }
    }
    /// <summary>
    /// Handles both top-level UnitData messages and the nested ones reached through
    /// TrainingResultUnit field 11, which are bounded by a sub-item. In both cases the loop stops
    /// when ReadFieldHeader returns 0.
    /// </summary>
    private static global::UnitData Read(global::UnitData obj, ProtoReader source)
    {
        int num;
    while((num = source.ReadFieldHeader()) > 0)
    {
    switch(num)
    {
        case 1:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            long l = source.ReadInt64();
            obj.UnitSn = l;
            break;
        }
        // There is no case for field 2, matching the writer, so a field 2 found in the input is
        // skipped by the default branch.
        case 3:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int i = source.ReadInt32();
            obj.UnitId = i;
            break;
        }
        case 4:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int i = source.ReadInt32();
            obj.Level = i;
            break;
        }
        case 5:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int i = source.ReadInt32();
            obj.Exp = i;
            break;
        }
        case 6:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int i = source.ReadInt32();
            obj.PerkId1 = i;
            break;
        }
        case 7:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int i = source.ReadInt32();
            obj.PerkId2 = i;
            break;
        }
        case 8:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int i = source.ReadInt32();
            obj.PerkId3 = i;
            break;
        }
        case 9:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            // ReadSByte turns the varint back into a signed byte, so a LevelRaise written as -1
            // reads back as -1.
            sbyte b = source.ReadSByte();
            obj.LevelRaise = b;
            break;
        }
        case 10:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            // The writer emits field 10 only when it is true, so with that writer's output this
            // case only ever sets EvolutionFlag to true. A false flag comes from the constructor
            // or from the obj passed in.
            bool flag = source.ReadBoolean();
            obj.EvolutionFlag = flag;
            break;
        }
        case 11:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            sbyte b = source.ReadSByte();
            obj.EvolutionCurrentCount = b;
            break;
        }
        case 12:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            short num2 = source.ReadInt16();
            obj.FriendShipPoint = num2;
            break;
        }
        case 13:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            sbyte b = source.ReadSByte();
            obj.PartnerFlag = b;
            break;
        }
        case 14:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            short num2 = source.ReadInt16();
            obj.ImageId = num2;
            break;
        }
        case 15:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            bool flag = source.ReadBoolean();
            obj.ImageEvolutionFlag = flag;
            break;
        }
        case 16:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            byte b2 = source.ReadByte();
            obj.Lock = b2;
            break;
        }
        case 17:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            short num2 = source.ReadInt16();
            obj.Rairity = num2;
            break;
        }
        case 18:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            sbyte b = source.ReadSByte();
            obj.ParameterType = b;
            break;
        }
        case 19:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int num3 = source.ReadInt32();
            obj.NextLevelUpExp = num3;
            break;
        }
        case 20:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int num3 = source.ReadInt32();
            obj.CurrentLevelMinExp = num3;
            break;
        }
        case 21:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int num3 = source.ReadInt32();
            obj.SkillId1 = num3;
            break;
        }
        case 22:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            int num3 = source.ReadInt32();
            obj.SkillId2 = num3;
            break;
        }
        case 23:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            bool flag2 = source.ReadBoolean();
            obj.TrainingUnit = flag2;
            break;
        }
        case 24:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            bool flag2 = source.ReadBoolean();
            obj.KeepFlag = flag2;
            break;
        }
        default:
        {
            if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

            source.SkipField();
            break;
        }
    }
    }
    // An empty UnitData sub-message of length 0 reaches this point with no fields read. It still
    // returns a new instance, which the TrainingResultUnit Read then stores.
    if(obj == null) ProtoReader.NoteObject(obj = new global::UnitData(), source);

        return obj;
    }

    #endregion

    #region Class UnitLevelData
    /// <summary>
    /// Writes a UnitLevelData as up to eight varint fields numbered 1 to 8, with UnitId as field 2
    /// and LevelRaise as field 5. UnitData puts the same property names at different numbers
    /// (UnitId 3, LevelRaise 9), so the two messages do not line up field for field on the wire.
    /// </summary>
    private static void Write(UnitLevelData obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if(type != typeof(global::UnitLevelData)) ThrowUnexpectedSubtype(typeof(global::UnitLevelData), type);

        long UnitSn = obj.UnitSn;
        if(UnitSn != (long)0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(UnitSn, dest);
        }

        int UnitId = obj.UnitId;
        if(UnitId != (int)0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(UnitId, dest);
        }

        int Level = obj.Level;
        if(Level != (int)0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Level, dest);
        }

        int Exp = obj.Exp;
        if(Exp != (int)0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(Exp, dest);
        }

        // LevelRaise here is an unsigned byte written with WriteByte, unlike the sbyte LevelRaise
        // of UnitData. Its values run from 0 to 255, and only 0 is omitted.
        byte LevelRaise = obj.LevelRaise;
        if(LevelRaise != (byte)0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteByte(LevelRaise, dest);
        }

        int PerkId1 = obj.PerkId1;
        if(PerkId1 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(PerkId1, dest);
        }

        int PerkId2 = obj.PerkId2;
        if(PerkId2 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(PerkId2, dest);
        }

        int PerkId3 = obj.PerkId3;
        if(PerkId3 != (int)0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(PerkId3, dest);
        }
    }
    #endregion
}
