#pragma warning disable 1591

using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    private static void Write(ForcedTeamData a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact type is accepted; a subclass throws, because this writer knows only the
        // base fields and would silently drop the rest.
        if(a.GetType() != typeof(ForcedTeamData)) TypeModel.ThrowUnexpectedSubtype(typeof(ForcedTeamData), a.GetType());
        {
            byte val = a.TeamNumber;
            // Zero is the protobuf default, so it is omitted, and the reader leaves the property
            // at zero when the field is absent. Every scalar below follows this rule.
            if(((byte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteByte(val, b);
            }
        }
        {
            sbyte val = a.TeamState;
            if(((sbyte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteSByte(val, b);
            }
        }
        {
            int val = a.WeaponPartsId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            byte val = a.WeaponTexture;
            if(((byte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteByte(val, b);
            }
        }
        {
            int val = a.TopPartsId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            byte val = a.TopTexture;
            if(((byte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteByte(val, b);
            }
        }
        {
            int val = a.LegPartsId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            byte val = a.LegTexture;
            if(((byte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteByte(val, b);
            }
        }
        {
            int val = a.CommanderUnitId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            int val = a.AttackerUnitId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            int val = a.DriverUnitId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            global::System.Int32 val = a.SkillId1;
            if(((global::System.Int32)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            // Commander maps to wire value 0, so it is the default and is left out. A reader that
            // finds no field 13 leaves SkillUnitType1 at its default, which must stay Commander
            // for the round trip to hold.
            UnitType val = a.SkillUnitType1;
            if(val != UnitType.Commander) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, b);
// The enum is written through an explicit mapping rather than a cast, so the wire numbers stay 0
// to 3 even if the enum's underlying values change. Any value outside the four members throws
// instead of writing an unreadable number.
switch((UnitType)val) {
case UnitType.Commander:
    ProtoBuf.ProtoWriter.WriteInt32((int)0, b); break;
case UnitType.Attacker:
    ProtoBuf.ProtoWriter.WriteInt32((int)1, b); break;
case UnitType.Driver:
    ProtoBuf.ProtoWriter.WriteInt32((int)2, b); break;
case UnitType.Enemy:
    ProtoBuf.ProtoWriter.WriteInt32((int)3, b); break;
default:
    ProtoBuf.ProtoWriter.ThrowEnumException(b, (UnitType)val); break;
}
            }
        }
        {
            global::System.Int32 val = a.SkillId2;
            if(((global::System.Int32)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            UnitType val = a.SkillUnitType2;
            if(val != UnitType.Commander) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, b);
switch((UnitType)val) {
case UnitType.Commander:
    ProtoBuf.ProtoWriter.WriteInt32((int)0, b); break;
case UnitType.Attacker:
    ProtoBuf.ProtoWriter.WriteInt32((int)1, b); break;
case UnitType.Driver:
    ProtoBuf.ProtoWriter.WriteInt32((int)2, b); break;
case UnitType.Enemy:
    ProtoBuf.ProtoWriter.WriteInt32((int)3, b); break;
default:
    ProtoBuf.ProtoWriter.ThrowEnumException(b, (UnitType)val); break;
}
            }
        }
        {
            global::System.Int32[] arr = a.CommanderUnitPerk;
            // A null array writes nothing, and so does an empty one. Both read back as null unless
            // the target already held an array, so null and empty do not round-trip as distinct
            // values.
            if(arr != null) {
                global::System.Int32[] vals = arr;
// Each element gets its own header, which is the unpacked repeated form. Zero elements are written
// too, since the default-value skip applies only to scalar fields.
for(global::System.Int32 i = 0; i < vals.Length; i++) {
global::System.Int32 val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
}
            }
        }
        {
            global::System.Int32[] arr = a.AttackerUnitPerk;
            if(arr != null) {
                global::System.Int32[] vals = arr;
for(global::System.Int32 i = 0; i < vals.Length; i++) {
global::System.Int32 val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
}
            }
        }
        {
            global::System.Int32[] arr = a.DriverUnitPerk;
            if(arr != null) {
                global::System.Int32[] vals = arr;
for(global::System.Int32 i = 0; i < vals.Length; i++) {
global::System.Int32 val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
}
            }
        }
        {
            long val = a.TeamSn;
            // TeamSn is written as a plain varint, so a negative value takes ten bytes on the
            // wire.
            if(((long)val) != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(val, b);
            }
        }
    }
    /// <summary>
    /// Fields may arrive in any order, and a repeated scalar field overwrites the earlier value, so
    /// the last occurrence wins. A null target is created lazily on the first field seen.
    /// </summary>
    private static ForcedTeamData Read(ForcedTeamData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while((num = b.ReadFieldHeader()) > 0)
        switch(num) {
        case 1: {
            // NoteObject registers the new instance with the reader right after creation and
            // before any field is stored. This happens in every case, so each branch creates the
            // object the same way.
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            byte val = b.ReadByte();
            a.TeamNumber = val;
        } break;
        case 2: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            sbyte val = b.ReadSByte();
            a.TeamState = val;
        } break;
        case 3: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.WeaponPartsId = val;
        } break;
        case 4: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            byte val = b.ReadByte();
            a.WeaponTexture = val;
        } break;
        case 5: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.TopPartsId = val;
        } break;
        case 6: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            byte val = b.ReadByte();
            a.TopTexture = val;
        } break;
        case 7: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.LegPartsId = val;
        } break;
        case 8: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            byte val = b.ReadByte();
            a.LegTexture = val;
        } break;
        case 9: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.CommanderUnitId = val;
        } break;
        case 10: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.AttackerUnitId = val;
        } break;
        case 11: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.DriverUnitId = val;
        } break;
        case 12: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::System.Int32 val = b.ReadInt32();
            a.SkillId1 = val;
        } break;
        case 13: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int rawValue = b.ReadInt32();
            UnitType val;
// Only wire values 0 to 3 are accepted; anything else throws. The assignment after the throw
// exists only to satisfy definite assignment.
switch(rawValue) {
case (int)0:
    val = UnitType.Commander; break;
case (int)1:
    val = UnitType.Attacker; break;
case (int)2:
    val = UnitType.Driver; break;
case (int)3:
    val = UnitType.Enemy; break;
default:
    b.ThrowEnumException(typeof(UnitType), rawValue);
    val = default(UnitType); break;
}
            a.SkillUnitType1 = val;
        } break;
        case 14: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::System.Int32 val = b.ReadInt32();
            a.SkillId2 = val;
        } break;
        case 15: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int rawValue = b.ReadInt32();
            UnitType val;
switch(rawValue) {
case (int)0:
    val = UnitType.Commander; break;
case (int)1:
    val = UnitType.Attacker; break;
case (int)2:
    val = UnitType.Driver; break;
case (int)3:
    val = UnitType.Enemy; break;
default:
    b.ThrowEnumException(typeof(UnitType), rawValue);
    val = default(UnitType); break;
}
            a.SkillUnitType2 = val;
        } break;
        case 16: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // Repeated occurrences of field 16 append to the existing array rather than replace
            // it, so a message that splits the perks across several runs, or merges two messages,
            // yields their concatenation. For example, an old array of 2 items followed by 3 read
            // values gives a new array of 5.
            int[] oldArr = a.CommanderUnitPerk;
            System.Collections.Generic.List<int> vals = new System.Collections.Generic.List<int>();
            // The writer emits each perk as its own Varint field, but the reader also accepts the
            // packed form (one length-delimited block of varints). Both forms must stay accepted
            // so either encoding decodes to the same array.
            if(b.WireType != ProtoBuf.WireType.String) {
    int field = b.FieldNumber;
    // The first value's header has already been consumed by ReadFieldHeader, so the loop reads a
    // value before checking for the next header. TryReadFieldHeader only consumes a header
    // carrying the same field number, which leaves any other field for the outer loop.
    do {
        int item = b.ReadInt32();
        vals.Add(item);
} while (b.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b)) {
        int item = b.ReadInt32();
        vals.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, b);
            }
            int oldLen = oldArr == null ? 0 : oldArr.Length;
            // A fresh array is always allocated, so the caller's previous array instance is never
            // modified in place.
            int[] val = new int[oldLen + vals.Count];
          if(oldLen > 0) oldArr.CopyTo(val, 0);
          vals.CopyTo(val, oldLen);
            if(val != null) a.CommanderUnitPerk = val;
        } break;
        case 17: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int[] oldArr = a.AttackerUnitPerk;
            System.Collections.Generic.List<int> vals = new System.Collections.Generic.List<int>();
            if(b.WireType != ProtoBuf.WireType.String) {
    int field = b.FieldNumber;
    do {
        int item = b.ReadInt32();
        vals.Add(item);
} while (b.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b)) {
        int item = b.ReadInt32();
        vals.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, b);
            }
            int oldLen = oldArr == null ? 0 : oldArr.Length;
            int[] val = new int[oldLen + vals.Count];
          if(oldLen > 0) oldArr.CopyTo(val, 0);
          vals.CopyTo(val, oldLen);
            if(val != null) a.AttackerUnitPerk = val;
        } break;
        case 18: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int[] oldArr = a.DriverUnitPerk;
            System.Collections.Generic.List<int> vals = new System.Collections.Generic.List<int>();
            if(b.WireType != ProtoBuf.WireType.String) {
    int field = b.FieldNumber;
    do {
        int item = b.ReadInt32();
        vals.Add(item);
} while (b.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b)) {
        int item = b.ReadInt32();
        vals.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, b);
            }
            int oldLen = oldArr == null ? 0 : oldArr.Length;
            int[] val = new int[oldLen + vals.Count];
          if(oldLen > 0) oldArr.CopyTo(val, 0);
          vals.CopyTo(val, oldLen);
            if(val != null) a.DriverUnitPerk = val;
        } break;
        case 19: {
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            long val = b.ReadInt64();
            a.TeamSn = val;
        } break;
        // Unknown field numbers are skipped, not rejected, so data written with extra fields still
        // loads.
        default:
            if((object)a == null) {
                a = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
        }
        // A message with no fields still yields a new instance rather than null.
        if((object)a == null) {
            a = new ForcedTeamData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }

    /// <summary>
    /// Fields 1, 2, 3 and 5 are written in ascending order. Number 4 is not used.
    /// </summary>
    private static void Write(FreeMissionData a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(FreeMissionData)) TypeModel.ThrowUnexpectedSubtype(typeof(FreeMissionData), a.GetType());
        {
            global::System.Int32 val = a.EpisodeId;
            if(((global::System.Int32)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            // Each rank is written as an unpacked Varint entry. A null list writes nothing.
            global::System.Collections.Generic.List<byte> list = a.Rank;
            if(list != null) {
                global::System.Collections.Generic.List<byte> vals = list;



for(global::System.Int32 i = 0; i < vals.Count; i++) {
    global::System.Byte val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteByte(val, b);
}

            }
        }
        {
            short val = a.ConsumeFuel;
            if(((short)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt16(val, b);
            }
        }
        {
            global::System.Collections.Generic.List<bool> list = a.ClearState;
            if(list != null) {
                global::System.Collections.Generic.List<bool> vals = list;



for(global::System.Int32 i = 0; i < vals.Count; i++) {
    // Every flag is written, including false ones, so list positions are kept. Dropping false
    // entries would shift the meaning of later indices.
    global::System.Boolean val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(val, b);
}

            }
        }
    }
    /// <summary>
    /// Field numbers match the writer: 1 is EpisodeId, 2 is Rank, 3 is ConsumeFuel and 5 is
    /// ClearState.
    /// </summary>
    private static FreeMissionData Read(FreeMissionData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while((num = b.ReadFieldHeader()) > 0)
        switch(num) {
        case 1: {
            if((object)a == null) {
                a = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::System.Int32 val = b.ReadInt32();
            a.EpisodeId = val;
        } break;
        case 2: {
            if((object)a == null) {
                a = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // An existing list on the target is reused and appended to, not cleared. Reading into
            // a populated object therefore keeps its earlier ranks.
            var oldVal = a.Rank; var val = oldVal;
            if(oldVal == null) {
                val = new global::System.Collections.Generic.List<byte>();
            }
            // As with the perk arrays, both the unpacked and the packed encodings are accepted for
            // this list.
            if(b.WireType != ProtoBuf.WireType.String) {
int field = b.FieldNumber;
do {
    global::System.Byte item = b.ReadByte();
    val.Add(item);
} while (b.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b)) {
        global::System.Byte item = b.ReadByte();
        val.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, b);
            }
            // The property setter runs only when a new list had to be created. When the existing
            // list was reused, it is filled in place.
            if((object)oldVal != (object)val) {
            a.Rank = val;
            }
        } break;
        case 3: {
            if((object)a == null) {
                a = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // ReadInt16 takes a varint. A value outside the short range does not fit into
            // ConsumeFuel.
            short val = b.ReadInt16();
            a.ConsumeFuel = val;
        } break;
        // There is no case for field 4, so any field 4 on the wire reaches the default branch and
        // is skipped.
        case 5: {
            if((object)a == null) {
                a = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            var oldVal = a.ClearState; var val = oldVal;
            if(oldVal == null) {
                val = new global::System.Collections.Generic.List<bool>();
            }
            if(b.WireType != ProtoBuf.WireType.String) {
int field = b.FieldNumber;
do {
    global::System.Boolean item = b.ReadBoolean();
    val.Add(item);
} while (b.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b)) {
        global::System.Boolean item = b.ReadBoolean();
        val.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, b);
            }
            if((object)oldVal != (object)val) {
            a.ClearState = val;
            }
        } break;
        default:
            if((object)a == null) {
                a = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
        }
        if((object)a == null) {
            a = new FreeMissionData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }

    /// <summary>
    /// FriendData uses fields 1 to 8 in order. The string and the date are the only
    /// length-delimited fields.
    /// </summary>
    private static void Write(FriendData a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(FriendData)) TypeModel.ThrowUnexpectedSubtype(typeof(FriendData), a.GetType());
        {
            long val = a.FriendSn;
            if(((long)val) != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(val, b);
            }
        }
        {
            long val = a.Suid;
            if(((long)val) != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(val, b);
            }
        }
        {
            string val = a.Name;
            // Only null is left out, so an empty name is still written as a zero-length field and
            // reads back as empty. Null and empty therefore stay distinct.
            if(((string)val) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(val, b);
            }
        }
        {
            int val = a.Level;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            int val = a.TitleId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            int val = a.CommanderUnitId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(val, b);
            }
        }
        {
            short val = a.CommanderImageId;
            if(((short)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt16(val, b);
            }
        }
        {
           // Unlike the other fields, LastLoginDate has no default check, so field 8 is written
           // even for DateTime.MinValue. It is encoded by the protobuf-net BCL helper as a
           // length-delimited sub-message, which is why the wire type is String.
           System.DateTime val = a.LastLoginDate;
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, b);
                ProtoBuf.BclHelpers.WriteDateTime(val, b);
            }
        }
    }
    /// <summary>
    /// This follows the same pattern as the other readers: the last value wins, unknown fields are
    /// skipped, and an empty message gives a default instance.
    /// </summary>
    private static FriendData Read(FriendData a, ProtoBuf.ProtoReader b)
    {
        int num;
        while((num = b.ReadFieldHeader()) > 0)
        switch(num) {
        case 1: {
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            long val = b.ReadInt64();
            a.FriendSn = val;
        } break;
        case 2: {
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            long val = b.ReadInt64();
            a.Suid = val;
        } break;
        case 3: {
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            string val = b.ReadString();
            // A null result leaves any name already on the target in place.
            if((object)val != null) {
            a.Name = val;
            }
        } break;
        case 4: {
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.Level = val;
        } break;
        case 5: {
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.TitleId = val;
        } break;
        case 6: {
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int val = b.ReadInt32();
            a.CommanderUnitId = val;
        } break;
        case 7: {
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            short val = b.ReadInt16();
            a.CommanderImageId = val;
        } break;
        case 8: {
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // The date is decoded with the same BclHelpers format that the writer uses. Both sides
            // have to keep that helper for the value to round-trip.
            System.DateTime val = ProtoBuf.BclHelpers.ReadDateTime(b);
            a.LastLoginDate = val;
        } break;
        default:
            if((object)a == null) {
                a = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
        }
        if((object)a == null) {
            a = new FriendData();
            ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }

}
