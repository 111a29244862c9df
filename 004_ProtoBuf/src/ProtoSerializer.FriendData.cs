/*
 * Encodes and decodes three message types, ForcedTeamData, FreeMissionData and FriendData, in the
 * protobuf wire format through pairs of static Write and Read methods on the partial
 * ProtoSerializer type model. Each Write first rejects any subclass instance. It then emits fields
 * in ascending field-number order and leaves out scalars equal to zero, the Commander enum value,
 * and null strings, arrays and lists, so unset values cost no bytes; the FriendData date is the
 * one value written unconditionally. Each Read loops over field headers and dispatches on the
 * field number. It creates the target object the first time it is needed, registers it with the
 * reader, and skips any field number it does not recognise. Repeated fields are written with one
 * header per element, but they are read in both that form and the packed length-delimited form.
 * Read values are appended to whatever the object already holds, so reading into an existing
 * object merges rather than replaces.
 */
#pragma warning disable 1591

using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Handles fields 1 to 19 of ForcedTeamData, with the same field numbers the Read below
    /// dispatches on. Changing a number here without changing the matching case there breaks round
    /// trips.
    /// </summary>
    private static void Write(ForcedTeamData obj, ProtoBuf.ProtoWriter writer)
    {
        // Exact-type check: an instance of a class derived from ForcedTeamData is rejected through
        // ThrowUnexpectedSubtype instead of being written with only its base-type fields.
        if(obj.GetType() != typeof(ForcedTeamData)) TypeModel.ThrowUnexpectedSubtype(typeof(ForcedTeamData), obj.GetType());
        {
            byte val = obj.TeamNumber;
            // Zero is the field's default, so it is skipped and costs nothing. For example,
            // TeamNumber 0 writes no bytes, while TeamNumber 3 writes header byte 0x08 (field 1
            // shifted left three bits, wire type 0) followed by 0x03.
            if(((byte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(val, writer);
            }
        }
        {
            // TeamState is signed, so a negative value such as -1 is non-zero and is still
            // written, through WriteSByte.
            sbyte val = obj.TeamState;
            if(((sbyte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteSByte(val, writer);
            }
        }
        {
            int val = obj.WeaponPartsId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            byte val = obj.WeaponTexture;
            if(((byte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(val, writer);
            }
        }
        {
            int val = obj.TopPartsId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            byte val = obj.TopTexture;
            if(((byte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(val, writer);
            }
        }
        {
            int val = obj.LegPartsId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            byte val = obj.LegTexture;
            if(((byte)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(val, writer);
            }
        }
        {
            int val = obj.CommanderUnitId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.AttackerUnitId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.DriverUnitId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            global::System.Int32 val = obj.SkillId1;
            if(((global::System.Int32)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // The enum is left out when it is Commander, the member the switch below maps to wire
            // value 0, so a zero never has to be sent for this field.
            UnitType val = obj.SkillUnitType1;
            if(val != UnitType.Commander) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
// Each enum member is mapped to an explicit wire number rather than cast, so the wire values stay
// 0 to 3 whatever the enum's underlying values are. Any value outside the four named members goes
// to ThrowEnumException.
switch((UnitType)val) {
case UnitType.Commander:
    ProtoBuf.ProtoWriter.WriteInt32((int)0, writer); break;
case UnitType.Attacker:
    ProtoBuf.ProtoWriter.WriteInt32((int)1, writer); break;
case UnitType.Driver:
    ProtoBuf.ProtoWriter.WriteInt32((int)2, writer); break;
case UnitType.Enemy:
    ProtoBuf.ProtoWriter.WriteInt32((int)3, writer); break;
default:
    ProtoBuf.ProtoWriter.ThrowEnumException(writer, (UnitType)val); break;
}
            }
        }
        {
            global::System.Int32 val = obj.SkillId2;
            if(((global::System.Int32)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            UnitType val = obj.SkillUnitType2;
            if(val != UnitType.Commander) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
// Same member-to-number mapping as field 13; both skill slots must match the decoding at cases 13
// and 15 of Read.
switch((UnitType)val) {
case UnitType.Commander:
    ProtoBuf.ProtoWriter.WriteInt32((int)0, writer); break;
case UnitType.Attacker:
    ProtoBuf.ProtoWriter.WriteInt32((int)1, writer); break;
case UnitType.Driver:
    ProtoBuf.ProtoWriter.WriteInt32((int)2, writer); break;
case UnitType.Enemy:
    ProtoBuf.ProtoWriter.WriteInt32((int)3, writer); break;
default:
    ProtoBuf.ProtoWriter.ThrowEnumException(writer, (UnitType)val); break;
}
            }
        }
        {
            // Written unpacked: every element, zeros included, gets its own field-16 header, and a
            // null or empty array writes nothing. For [4, 0] the output is header 0x80 0x01, value
            // 4, header 0x80 0x01, value 0, because field 16 shifted left three bits is 128, which
            // needs two varint bytes.
            global::System.Int32[] arr = obj.CommanderUnitPerk;
            if(arr != null) {
                global::System.Int32[] vals = arr;
for(global::System.Int32 i = 0; i < vals.Length; i++) {
global::System.Int32 val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
}
            }
        }
        {
            // Same unpacked layout as CommanderUnitPerk, under field 17.
            global::System.Int32[] arr = obj.AttackerUnitPerk;
            if(arr != null) {
                global::System.Int32[] vals = arr;
for(global::System.Int32 i = 0; i < vals.Length; i++) {
global::System.Int32 val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
}
            }
        }
        {
            // Same unpacked layout again, under field 18.
            global::System.Int32[] arr = obj.DriverUnitPerk;
            if(arr != null) {
                global::System.Int32[] vals = arr;
for(global::System.Int32 i = 0; i < vals.Length; i++) {
global::System.Int32 val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
}
            }
        }
        {
            // TeamSn is a 64-bit value written with WriteInt64 and skipped only when it is exactly
            // 0L.
            long val = obj.TeamSn;
            if(((long)val) != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
    }
    /// <summary>
    /// When obj is null, a new instance is built as soon as any field arrives, known or not. When
    /// obj is supplied, it is updated in place: scalar fields overwrite and the three perk arrays
    /// are extended.
    /// </summary>
    private static ForcedTeamData Read(ForcedTeamData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader yields the next field number, and a result of zero or less ends the loop
        // at the end of the message.
        while((num = reader.ReadFieldHeader()) > 0)
        switch(num) {
        case 1: {
            // This lazy creation is repeated in every case so that whichever field comes first
            // builds the object. NoteObject tells the reader about the instance as soon as it
            // exists, before its fields are filled.
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            byte val = reader.ReadByte();
            obj.TeamNumber = val;
        } break;
        case 2: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            sbyte val = reader.ReadSByte();
            obj.TeamState = val;
        } break;
        case 3: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.WeaponPartsId = val;
        } break;
        case 4: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            byte val = reader.ReadByte();
            obj.WeaponTexture = val;
        } break;
        case 5: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.TopPartsId = val;
        } break;
        case 6: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            byte val = reader.ReadByte();
            obj.TopTexture = val;
        } break;
        case 7: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.LegPartsId = val;
        } break;
        case 8: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            byte val = reader.ReadByte();
            obj.LegTexture = val;
        } break;
        case 9: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.CommanderUnitId = val;
        } break;
        case 10: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.AttackerUnitId = val;
        } break;
        case 11: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.DriverUnitId = val;
        } break;
        case 12: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::System.Int32 val = reader.ReadInt32();
            obj.SkillId1 = val;
        } break;
        case 13: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Wire numbers 0 to 3 map back to the same four members the writer uses. Any other
            // number goes to ThrowEnumException; the default assignment on that path only gives
            // val a value on every branch so the method compiles.
            int rawValue = reader.ReadInt32();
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
    reader.ThrowEnumException(typeof(UnitType), rawValue);
    val = default(UnitType); break;
}
            obj.SkillUnitType1 = val;
        } break;
        case 14: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::System.Int32 val = reader.ReadInt32();
            obj.SkillId2 = val;
        } break;
        case 15: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Same decoding as field 13, for the second skill slot.
            int rawValue = reader.ReadInt32();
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
    reader.ThrowEnumException(typeof(UnitType), rawValue);
    val = default(UnitType); break;
}
            obj.SkillUnitType2 = val;
        } break;
        case 16: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // The perk arrays merge: elements already in CommanderUnitPerk are kept and newly read
            // ones are appended after them, because a repeated field may arrive split over several
            // runs.
            int[] oldArr = obj.CommanderUnitPerk;
            System.Collections.Generic.List<int> vals = new System.Collections.Generic.List<int>();
            // The wire type shows which encoding arrived. A varint type means one element per
            // header; String means a packed, length-prefixed block of varints. Both are accepted,
            // so data from either kind of writer reads the same.
            if(reader.WireType != ProtoBuf.WireType.String) {
    // TryReadFieldHeader consumes the next header only when it carries this same field number, so
    // a run of adjacent unpacked elements is gathered in one pass. A later, non-adjacent element
    // re-enters case 16 and is appended to the array built here.
    int field = reader.FieldNumber;
    do {
        int item = reader.ReadInt32();
        vals.Add(item);
} while (reader.TryReadFieldHeader(field));

            } else {
    // StartSubItem limits reading to the packed block's length, HasSubValue reports false at its
    // end, and EndSubItem must receive the same token to return to the enclosing message.
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
        int item = reader.ReadInt32();
        vals.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, reader);
            }
            // Example: an existing array [5, 6] and new values 7 and 8 give oldLen 2, a new array
            // of length 4, and the result [5, 6, 7, 8]. With no existing array, oldLen is 0 and
            // the result holds only the new values.
            int oldLen = oldArr == null ? 0 : oldArr.Length;
            int[] val = new int[oldLen + vals.Count];
          if(oldLen > 0) oldArr.CopyTo(val, 0);
          vals.CopyTo(val, oldLen);
            if(val != null) obj.CommanderUnitPerk = val;
        } break;
        case 17: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Same merge-and-append logic as case 16, for AttackerUnitPerk.
            int[] oldArr = obj.AttackerUnitPerk;
            System.Collections.Generic.List<int> vals = new System.Collections.Generic.List<int>();
            if(reader.WireType != ProtoBuf.WireType.String) {
    int field = reader.FieldNumber;
    do {
        int item = reader.ReadInt32();
        vals.Add(item);
} while (reader.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
        int item = reader.ReadInt32();
        vals.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, reader);
            }
            int oldLen = oldArr == null ? 0 : oldArr.Length;
            int[] val = new int[oldLen + vals.Count];
          if(oldLen > 0) oldArr.CopyTo(val, 0);
          vals.CopyTo(val, oldLen);
            if(val != null) obj.AttackerUnitPerk = val;
        } break;
        case 18: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Same merge-and-append logic as case 16, for DriverUnitPerk.
            int[] oldArr = obj.DriverUnitPerk;
            System.Collections.Generic.List<int> vals = new System.Collections.Generic.List<int>();
            if(reader.WireType != ProtoBuf.WireType.String) {
    int field = reader.FieldNumber;
    do {
        int item = reader.ReadInt32();
        vals.Add(item);
} while (reader.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
        int item = reader.ReadInt32();
        vals.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, reader);
            }
            int oldLen = oldArr == null ? 0 : oldArr.Length;
            int[] val = new int[oldLen + vals.Count];
          if(oldLen > 0) oldArr.CopyTo(val, 0);
          vals.CopyTo(val, oldLen);
            if(val != null) obj.DriverUnitPerk = val;
        } break;
        case 19: {
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            long val = reader.ReadInt64();
            obj.TeamSn = val;
        } break;
        // An unknown field number is skipped according to its wire type, so messages carrying
        // extra fields still read. The object is created first, so a message made only of unknown
        // fields still yields an instance.
        default:
            if((object)obj == null) {
                obj = new ForcedTeamData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.SkipField();
            break;
        }
        // Reached when the message had no fields at all, so an empty message returns a fresh
        // object rather than null.
        if((object)obj == null) {
            obj = new ForcedTeamData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes fields 1, 2, 3 and 5; this message has no field 4. A field 4 produced by some other
    /// writer falls to the default case of Read and is skipped.
    /// </summary>
    private static void Write(FreeMissionData obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(FreeMissionData)) TypeModel.ThrowUnexpectedSubtype(typeof(FreeMissionData), obj.GetType());
        {
            global::System.Int32 val = obj.EpisodeId;
            if(((global::System.Int32)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // Rank is written unpacked, one field-2 header per byte, and a null list writes
            // nothing. For example, [1, 3] writes header 0x10, 1, header 0x10, 3.
            global::System.Collections.Generic.List<byte> list = obj.Rank;
            if(list != null) {
                global::System.Collections.Generic.List<byte> vals = list;



for(global::System.Int32 i = 0; i < vals.Count; i++) {
    global::System.Byte val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(val, writer);
}

            }
        }
        {
            // ConsumeFuel is a 16-bit value written through WriteInt16 and skipped when it is 0.
            short val = obj.ConsumeFuel;
            if(((short)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
            // Every flag, false included, gets its own field-5 header (0x28) and a 0 or 1 value,
            // so the list keeps its length and order through a round trip.
            global::System.Collections.Generic.List<bool> list = obj.ClearState;
            if(list != null) {
                global::System.Collections.Generic.List<bool> vals = list;



for(global::System.Int32 i = 0; i < vals.Count; i++) {
    global::System.Boolean val = vals[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
}

            }
        }
    }
    /// <summary>
    /// Follows the same loop, lazy creation and skip rules as the ForcedTeamData reader. The two
    /// list fields differ in that the existing list is extended in place rather than replaced with
    /// a copy.
    /// </summary>
    private static FreeMissionData Read(FreeMissionData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        switch(num) {
        case 1: {
            if((object)obj == null) {
                obj = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            global::System.Int32 val = reader.ReadInt32();
            obj.EpisodeId = val;
        } break;
        case 2: {
            if((object)obj == null) {
                obj = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // The list already on the object is reused and added to directly; a new list is
            // created only when the property is null.
            var oldVal = obj.Rank; var val = oldVal;
            if(oldVal == null) {
                val = new global::System.Collections.Generic.List<byte>();
            }
            // Accepts both unpacked runs, gathered through TryReadFieldHeader, and a packed block
            // bounded by StartSubItem and EndSubItem, as for the perk arrays.
            if(reader.WireType != ProtoBuf.WireType.String) {
int field = reader.FieldNumber;
do {
    global::System.Byte item = reader.ReadByte();
    val.Add(item);
} while (reader.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
        global::System.Byte item = reader.ReadByte();
        val.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, reader);
            }
            // The setter runs only when a new list was created. When the existing list was
            // extended in place, it already holds the items.
            if((object)oldVal != (object)val) {
            obj.Rank = val;
            }
        } break;
        case 3: {
            if((object)obj == null) {
                obj = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            short val = reader.ReadInt16();
            obj.ConsumeFuel = val;
        } break;
        case 5: {
            if((object)obj == null) {
                obj = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Same reuse-or-create rule as Rank, applied to ClearState.
            var oldVal = obj.ClearState; var val = oldVal;
            if(oldVal == null) {
                val = new global::System.Collections.Generic.List<bool>();
            }
            if(reader.WireType != ProtoBuf.WireType.String) {
int field = reader.FieldNumber;
do {
    // Each element is read as a varint boolean, matching the WriteBoolean calls in the writer.
    global::System.Boolean item = reader.ReadBoolean();
    val.Add(item);
} while (reader.TryReadFieldHeader(field));

            } else {
    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
        global::System.Boolean item = reader.ReadBoolean();
        val.Add(item);
    }
    ProtoBuf.ProtoReader.EndSubItem(token, reader);
            }
            if((object)oldVal != (object)val) {
            obj.ClearState = val;
            }
        } break;
        default:
            if((object)obj == null) {
                obj = new FreeMissionData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.SkipField();
            break;
        }
        if((object)obj == null) {
            obj = new FreeMissionData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// All values except the date follow the rule that zero or null is left out. LastLoginDate is
    /// written every time.
    /// </summary>
    private static void Write(FriendData obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(FriendData)) TypeModel.ThrowUnexpectedSubtype(typeof(FriendData), obj.GetType());
        {
            long val = obj.FriendSn;
            if(((long)val) != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            long val = obj.Suid;
            if(((long)val) != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
        }
        {
            // Only null is left out. Any non-null Name is written length-prefixed under the String
            // wire type, whatever its length.
            string val = obj.Name;
            if(((string)val) != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            int val = obj.Level;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.TitleId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.CommanderUnitId;
            if(((int)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // CommanderImageId is 16-bit and uses WriteInt16, paired with ReadInt16 in case 7 of
            // Read.
            short val = obj.CommanderImageId;
            if(((short)val) != 0) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt16(val, writer);
            }
        }
        {
           // With no default check, field 8 appears in every FriendData message. BclHelpers writes
           // the DateTime as a nested length-delimited value, which is why its header uses the
           // String wire type.
           System.DateTime val = obj.LastLoginDate;
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(val, writer);
            }
        }
    }
    /// <summary>
    /// Same loop, lazy creation and unknown-field skipping as the other readers. Every field here
    /// is a single value, so a repeated field number simply overwrites the earlier value.
    /// </summary>
    private static FriendData Read(FriendData obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        switch(num) {
        case 1: {
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            long val = reader.ReadInt64();
            obj.FriendSn = val;
        } break;
        case 2: {
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            long val = reader.ReadInt64();
            obj.Suid = val;
        } break;
        case 3: {
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // A null result leaves any existing Name untouched; a non-null result replaces it.
            string val = reader.ReadString();
            if((object)val != null) {
            obj.Name = val;
            }
        } break;
        case 4: {
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.Level = val;
        } break;
        case 5: {
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.TitleId = val;
        } break;
        case 6: {
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int val = reader.ReadInt32();
            obj.CommanderUnitId = val;
        } break;
        case 7: {
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            short val = reader.ReadInt16();
            obj.CommanderImageId = val;
        } break;
        case 8: {
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // ReadDateTime decodes the nested value produced by BclHelpers.WriteDateTime in the
            // writer, so the two calls must stay paired for field 8.
            System.DateTime val = ProtoBuf.BclHelpers.ReadDateTime(reader);
            obj.LastLoginDate = val;
        } break;
        // Unknown field numbers are skipped here as in the other readers, after the object has
        // been created.
        default:
            if((object)obj == null) {
                obj = new FriendData();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.SkipField();
            break;
        }
        // Covers an empty message, so a FriendData instance is always returned.
        if((object)obj == null) {
            obj = new FriendData();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

}
