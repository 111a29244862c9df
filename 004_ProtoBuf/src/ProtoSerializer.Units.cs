public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a UnitLevelRaiseRes from the current message in source, merging into value when one is
    /// passed in. The instance is created lazily, on the first field header or after the loop when
    /// there are none, so the result is never null; an empty message returns a freshly constructed
    /// object with no property assigned.
    /// </summary>
    private static global::UnitLevelRaiseRes Read(global::UnitLevelRaiseRes value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message, or at the end of the
        // enclosing sub-item's length, which ends the loop; a nested call therefore stops at its
        // own boundary instead of consuming the parent's remaining fields.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // Each case repeats the lazy creation because any field may be the first one
                    // read; NoteObject registers the new instance with the reader right after
                    // construction, before any of its fields or nested data are read.
                    if (value == null) { value = new global::UnitLevelRaiseRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // A scalar field simply overwrites the property, so if field 1 appears twice
                    // the last occurrence wins: entries 5 then 7 leave RemainFP at 7.
                    value.RemainFP = source.ReadInt32();
                    break;
                case 2:
                    if (value == null) { value = new global::UnitLevelRaiseRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.RemainFame = source.ReadInt32();
                    break;
                case 3:
                    if (value == null) { value = new global::UnitLevelRaiseRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the nested Read sees the end of the UnitData as the end of its
                    // input; EndSubItem must follow to restore the outer limit, or the rest of
                    // this message would be unreadable.
                    ProtoBuf.SubItemToken token_Data = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Passing the existing LevelRaiseUnit makes a repeated field 3 merge into the
                    // same UnitData instead of replacing it.
                    global::UnitData val_Data = global::ProtoSerializer.Read(value.LevelRaiseUnit, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_Data, source);
                    // Only a non-null result is stored, so reading this field can never clear an
                    // already set LevelRaiseUnit.
                    if (val_Data != null) value.LevelRaiseUnit = val_Data;
                    break;
                default:
                    if (value == null) { value = new global::UnitLevelRaiseRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Unknown field numbers are skipped according to their wire type, so a message
                    // carrying extra fields still parses; the object is still created, keeping the
                    // result non-null.
                    source.SkipField();
                    break;
            }
        }
        // Covers the empty message: when no header was read, no case ran and value may still be
        // null here.
        if (value == null) { value = new global::UnitLevelRaiseRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a UnitBreakReq as a sequence of field-1 varints, one per serial number; there is no
    /// length or count field.
    /// </summary>
    private static void Write(global::UnitBreakReq obj, ProtoBuf.ProtoWriter dest)
    {
        // Requires the exact type: a derived instance makes ThrowUnexpectedSubtype throw instead
        // of writing only the fields this method knows.
        if (obj.GetType() != typeof(global::UnitBreakReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnitBreakReq), obj.GetType());
        System.Collections.Generic.List<System.Int64> tmp_UnitSns = obj.UnitSns;
        // Elements are written unpacked, each with its own header: a list of 10 and 20 becomes
        // header(1, varint) 10, header(1, varint) 20. A null list and an empty list both write
        // nothing, so a reader cannot tell them apart.
        if (tmp_UnitSns != null) foreach (var item in tmp_UnitSns)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(item, dest);
            }
    }

    /// <summary>
    /// Reads a UnitBreakReq, appending every field-1 value to UnitSns; the list is reused when the
    /// passed-in value already has one.
    /// </summary>
    private static global::UnitBreakReq Read(global::UnitBreakReq value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UnitBreakReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // tmp_UnitSns keeps the original reference so the code below can tell whether
                    // a new list had to be created.
                    System.Collections.Generic.List<System.Int64> val_UnitSns = value.UnitSns; var tmp_UnitSns = val_UnitSns;
                    if (val_UnitSns == null) val_UnitSns = new System.Collections.Generic.List<System.Int64>();
                    // Both encodings of field 1 are accepted: a length-delimited packed block
                    // (WireType.String), or, in the else branch, one varint per header as the
                    // Write above produces.
                    if (source.WireType == ProtoBuf.WireType.String)
                    {
                        // In the packed form HasSubValue stays true while bytes remain in the
                        // block, and each pass reads one varint Int64, so a block holding 1, 2, 3
                        // adds three elements; the block is closed with EndSubItem before
                        // returning to the outer loop.
                        ProtoBuf.SubItemToken token_UnitSns = ProtoBuf.ProtoReader.StartSubItem(source); while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) val_UnitSns.Add(source.ReadInt64()); ProtoBuf.ProtoReader.EndSubItem(token_UnitSns, source);
                    }
                    else { int field = source.FieldNumber; do { val_UnitSns.Add(source.ReadInt64()); } while (source.TryReadFieldHeader(field)); }
                    // The property is set only when a new list was created; an existing list has
                    // already been appended to in place, so existing [1] plus stream values 2 and
                    // 3 gives [1, 2, 3].
                    if ((object)tmp_UnitSns != (object)val_UnitSns) value.UnitSns = val_UnitSns;
                    break;
                default:
                    // Skipping still forces creation, so a message holding only unknown fields
                    // returns an empty UnitBreakReq rather than null.
                    if (value == null) { value = new global::UnitBreakReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        // Reached with value still null only when the message had no fields at all.
        if (value == null) { value = new global::UnitBreakReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a UnitBreakRes; zero scalars are omitted, and each UnitData in BreakUnits becomes its
    /// own length-delimited field-3 entry.
    /// </summary>
    private static void Write(global::UnitBreakRes obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UnitBreakRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnitBreakRes), obj.GetType());
        System.Int32 tmp_CurrentFame = obj.CurrentFame;
        // A zero CurrentFame writes nothing, so on reading the property keeps whatever value the
        // constructor or the passed-in object gives it.
        if (tmp_CurrentFame != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_CurrentFame, dest); }
        System.Int32 tmp_CurrentFp = obj.CurrentFp;
        if (tmp_CurrentFp != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_CurrentFp, dest); }
        System.Collections.Generic.List<global::UnitData> tmp_BreakUnits = obj.BreakUnits;
        // Null BreakUnits writes no field 3 at all, which a reader sees the same as an empty list.
        if (tmp_BreakUnits != null) foreach (var item in tmp_BreakUnits)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                // StartSubItem reserves room for the length prefix and EndSubItem fills it in
                // after the nested Write, so the three calls must stay paired and in this order.
                ProtoBuf.SubItemToken token_Data = ProtoBuf.ProtoWriter.StartSubItem(item, dest); global::ProtoSerializer.Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(token_Data, dest);
            }
    }

    /// <summary>
    /// Reads a UnitBreakRes; scalar fields overwrite, and field 3 appends UnitData messages to the
    /// BreakUnits list.
    /// </summary>
    private static global::UnitBreakRes Read(global::UnitBreakRes value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UnitBreakRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.CurrentFame = source.ReadInt32();
                    break;
                case 2:
                    if (value == null) { value = new global::UnitBreakRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.CurrentFp = source.ReadInt32();
                    break;
                case 3:
                    if (value == null) { value = new global::UnitBreakRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    System.Collections.Generic.List<global::UnitData> val_BreakUnits = value.BreakUnits; var tmp_BreakUnits = val_BreakUnits;
                    // The current field number is captured so the do-while below only keeps
                    // consuming headers for this same field.
                    if (val_BreakUnits == null) val_BreakUnits = new System.Collections.Generic.List<global::UnitData>(); int field = source.FieldNumber;
                    // The loop body runs at least once because the first element's header was
                    // already read by the outer loop; TryReadFieldHeader advances only when the
                    // next header is field 3 again, otherwise it leaves that header for the outer
                    // loop. Each element is read with a null seed, so every entry is a new
                    // UnitData rather than a merge.
                    do { ProtoBuf.SubItemToken token_Data = ProtoBuf.ProtoReader.StartSubItem(source); global::UnitData val_Data = global::ProtoSerializer.Read((global::UnitData)null, source); ProtoBuf.ProtoReader.EndSubItem(token_Data, source); val_BreakUnits.Add(val_Data); } while (source.TryReadFieldHeader(field));
                    // Same reference check as above: a reused list was filled in place and needs
                    // no reassignment, so field-3 runs separated by other fields still accumulate
                    // into one list.
                    if ((object)tmp_BreakUnits != (object)val_BreakUnits) value.BreakUnits = val_BreakUnits;
                    break;
                default:
                    if (value == null) { value = new global::UnitBreakRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::UnitBreakRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a UnitLockReq as two optional varints: UnitSn in field 1 and Lock in field 2.
    /// </summary>
    private static void Write(global::UnitLockReq obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UnitLockReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnitLockReq), obj.GetType());
        System.Int64 tmp_UnitSn = obj.UnitSn;
        if (tmp_UnitSn != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt64(tmp_UnitSn, dest); }
        System.Boolean tmp_Lock = obj.Lock;
        // Only true is written; false is represented by the field being absent.
        if (tmp_Lock) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteBoolean(tmp_Lock, dest); }
    }

    /// <summary>
    /// Reads a UnitLockReq; fields 1 and 2 overwrite UnitSn and Lock, and an absent Lock leaves the
    /// property at its existing value.
    /// </summary>
    private static global::UnitLockReq Read(global::UnitLockReq value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UnitLockReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.UnitSn = source.ReadInt64();
                    break;
                case 2:
                    if (value == null) { value = new global::UnitLockReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.Lock = source.ReadBoolean();
                    break;
                default:
                    if (value == null) { value = new global::UnitLockReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::UnitLockReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a UnitLockRes with the same field numbers and wire types as UnitLockReq, so the bytes
    /// produced by either can be parsed as the other.
    /// </summary>
    private static void Write(global::UnitLockRes obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UnitLockRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnitLockRes), obj.GetType());
        System.Int64 tmp_UnitSn = obj.UnitSn;
        if (tmp_UnitSn != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt64(tmp_UnitSn, dest); }
        System.Boolean tmp_Lock = obj.Lock;
        if (tmp_Lock) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteBoolean(tmp_Lock, dest); }
    }

    /// <summary>
    /// Reads a UnitLockRes in the same way as UnitLockReq: last occurrence of each field wins and
    /// unknown fields are skipped.
    /// </summary>
    private static global::UnitLockRes Read(global::UnitLockRes value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UnitLockRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.UnitSn = source.ReadInt64();
                    break;
                case 2:
                    if (value == null) { value = new global::UnitLockRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.Lock = source.ReadBoolean();
                    break;
                default:
                    if (value == null) { value = new global::UnitLockRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::UnitLockRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a UnitSuccessionReq: two optional nested UnitSuccessionData messages in fields 1 and
    /// 2, then UseItemId in field 3 when non-zero.
    /// </summary>
    private static void Write(global::UnitSuccessionReq obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UnitSuccessionReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnitSuccessionReq), obj.GetType());
        global::UnitSuccessionData tmp_BaseUnit = obj.BaseUnit;
        if (tmp_BaseUnit != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // A null BaseUnit writes no field 1; otherwise the nested message is wrapped so its
            // length prefix is filled in once the nested Write finishes.
            ProtoBuf.SubItemToken token_BaseUnit = ProtoBuf.ProtoWriter.StartSubItem(tmp_BaseUnit, dest); global::ProtoSerializer.Write(tmp_BaseUnit, dest); ProtoBuf.ProtoWriter.EndSubItem(token_BaseUnit, dest);
        }
        global::UnitSuccessionData tmp_MaterialUnit = obj.MaterialUnit;
        if (tmp_MaterialUnit != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_MaterialUnit = ProtoBuf.ProtoWriter.StartSubItem(tmp_MaterialUnit, dest); global::ProtoSerializer.Write(tmp_MaterialUnit, dest); ProtoBuf.ProtoWriter.EndSubItem(token_MaterialUnit, dest);
        }
        System.Int32 tmp_UseItemId = obj.UseItemId;
        if (tmp_UseItemId != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_UseItemId, dest); }
    }

    /// <summary>
    /// Reads a UnitSuccessionReq; one token variable serves both nested fields because each case
    /// starts and ends its own sub-item before leaving.
    /// </summary>
    private static global::UnitSuccessionReq Read(global::UnitSuccessionReq value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber; ProtoBuf.SubItemToken token;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UnitSuccessionReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing BaseUnit is passed as the seed, so a repeated field 1 merges
                    // into the same UnitSuccessionData.
                    global::UnitSuccessionData val_BaseUnit = global::ProtoSerializer.Read(value.BaseUnit, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val_BaseUnit != null) value.BaseUnit = val_BaseUnit;
                    break;
                case 2:
                    if (value == null) { value = new global::UnitSuccessionReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // MaterialUnit is read in the same way as BaseUnit; the two differ only in
                    // field number, so swapping 1 and 2 on either side would swap the units.
                    global::UnitSuccessionData val_MaterialUnit = global::ProtoSerializer.Read(value.MaterialUnit, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val_MaterialUnit != null) value.MaterialUnit = val_MaterialUnit;
                    break;
                case 3:
                    if (value == null) { value = new global::UnitSuccessionReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // UseItemId is a plain varint and overwrites any earlier value.
                    value.UseItemId = source.ReadInt32();
                    break;
                default:
                    if (value == null) { value = new global::UnitSuccessionReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::UnitSuccessionReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a UnitSuccessionRes: two flags written only when true, an optional nested UnitData,
    /// and each InventoryData as its own field-4 entry.
    /// </summary>
    private static void Write(global::UnitSuccessionRes obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UnitSuccessionRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnitSuccessionRes), obj.GetType());
        System.Boolean tmp_ResultSuccession = obj.ResultSuccession;
        if (tmp_ResultSuccession) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteBoolean(tmp_ResultSuccession, dest); }
        global::UnitData tmp_BaseUnit = obj.BaseUnit;
        if (tmp_BaseUnit != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_BaseUnit = ProtoBuf.ProtoWriter.StartSubItem(tmp_BaseUnit, dest); global::ProtoSerializer.Write(tmp_BaseUnit, dest); ProtoBuf.ProtoWriter.EndSubItem(token_BaseUnit, dest);
        }
        System.Boolean tmp_ResultDestroyUnit = obj.ResultDestroyUnit;
        if (tmp_ResultDestroyUnit) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteBoolean(tmp_ResultDestroyUnit, dest); }
        System.Collections.Generic.List<global::InventoryData> tmp_Inventory = obj.Inventory;
        if (tmp_Inventory != null) foreach (var item in tmp_Inventory)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                // Each inventory item gets its own header and length prefix; a null Inventory
                // writes no field 4.
                ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem(item, dest); global::ProtoSerializer.Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(token_, dest);
            }
    }

    /// <summary>
    /// Reads a UnitSuccessionRes; flags overwrite, BaseUnit merges into any existing instance, and
    /// Inventory entries are appended.
    /// </summary>
    private static global::UnitSuccessionRes Read(global::UnitSuccessionRes value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber; ProtoBuf.SubItemToken token;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UnitSuccessionRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.ResultSuccession = source.ReadBoolean();
                    break;
                case 2:
                    if (value == null) { value = new global::UnitSuccessionRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Seeding with the current BaseUnit means a second field 2 updates the same
                    // object instead of replacing it.
                    global::UnitData val_BaseUnit = global::ProtoSerializer.Read(value.BaseUnit, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val_BaseUnit != null) value.BaseUnit = val_BaseUnit;
                    break;
                case 3:
                    if (value == null) { value = new global::UnitSuccessionRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.ResultDestroyUnit = source.ReadBoolean();
                    break;
                case 4:
                    if (value == null) { value = new global::UnitSuccessionRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    System.Collections.Generic.List<global::InventoryData> val_Inventory = value.Inventory; var tmp_Inventory = val_Inventory;
                    // The current field number is captured so the do-while consumes only
                    // consecutive field-4 headers.
                    if (val_Inventory == null) val_Inventory = new System.Collections.Generic.List<global::InventoryData>(); int field = source.FieldNumber;
                    // token_2 is separate from the method-level token; each element is read from a
                    // null seed into a new InventoryData and appended, and the loop stops at the
                    // first header that is not field 4.
                    do { ProtoBuf.SubItemToken token_2 = ProtoBuf.ProtoReader.StartSubItem(source); global::InventoryData val_Data = global::ProtoSerializer.Read((global::InventoryData)null, source); ProtoBuf.ProtoReader.EndSubItem(token_2, source); val_Inventory.Add(val_Data); } while (source.TryReadFieldHeader(field));
                    // Reassigns only when a new list was created; otherwise items were added to
                    // the list the object already held.
                    if ((object)tmp_Inventory != (object)val_Inventory) value.Inventory = val_Inventory;
                    break;
                default:
                    if (value == null) { value = new global::UnitSuccessionRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::UnitSuccessionRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a UnitRecruitPaidReq as a single optional varint in field 1; a zero GatyaId produces
    /// an empty message.
    /// </summary>
    private static void Write(global::UnitRecruitPaidReq obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UnitRecruitPaidReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnitRecruitPaidReq), obj.GetType());
        System.Int32 tmp_GatyaId = obj.GatyaId;
        if (tmp_GatyaId != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_GatyaId, dest); }
    }

    /// <summary>
    /// Reads a UnitRecruitPaidReq; an empty message yields a new instance with GatyaId left as
    /// constructed.
    /// </summary>
    private static global::UnitRecruitPaidReq Read(global::UnitRecruitPaidReq value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UnitRecruitPaidReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.GatyaId = source.ReadInt32();
                    break;
                default:
                    if (value == null) { value = new global::UnitRecruitPaidReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::UnitRecruitPaidReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes a UnitRecruitPaidRes: GetUnits as repeated field 1, then six scalars in fields 4 to
    /// 9, each written only when non-zero. Field numbers 2 and 3 are not written here, and the Read
    /// below sends them to the skip branch.
    /// </summary>
    private static void Write(global::UnitRecruitPaidRes obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UnitRecruitPaidRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnitRecruitPaidRes), obj.GetType());
        System.Collections.Generic.List<global::UnitData> tmp_GetUnits = obj.GetUnits;
        if (tmp_GetUnits != null) foreach (var item in tmp_GetUnits)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_Data = ProtoBuf.ProtoWriter.StartSubItem(item, dest); global::ProtoSerializer.Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(token_Data, dest);
            }
        System.Int16 tmp_CurrentUnitSlot = obj.CurrentUnitSlot;
        // CurrentUnitSlot is a short but is written as a varint with an ordinary field-4 header,
        // read back with ReadInt16.
        if (tmp_CurrentUnitSlot != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt16(tmp_CurrentUnitSlot, dest); }
        System.Int32 tmp_CurrentPaidTamahagane = obj.CurrentPaidTamahagane;
        if (tmp_CurrentPaidTamahagane != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_CurrentPaidTamahagane, dest); }
        System.Int32 tmp_CurrentFreeTamahagane = obj.CurrentFreeTamahagane;
        if (tmp_CurrentFreeTamahagane != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_CurrentFreeTamahagane, dest); }
        System.Int32 tmp_CurrentFP = obj.CurrentFP;
        // CurrentFP and CurrentFame share this varint pattern; a zero in any of them is omitted,
        // so a reader cannot tell zero from absent.
        if (tmp_CurrentFP != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_CurrentFP, dest); }
        System.Int32 tmp_CurrentGatyaTicket = obj.CurrentGatyaTicket;
        if (tmp_CurrentGatyaTicket != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_CurrentGatyaTicket, dest); }
        System.Int32 tmp_CurrentFame = obj.CurrentFame;
        if (tmp_CurrentFame != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(tmp_CurrentFame, dest); }
    }

    /// <summary>
    /// Reads a UnitRecruitPaidRes; GetUnits entries are appended and every scalar overwrites its
    /// property.
    /// </summary>
    private static global::UnitRecruitPaidRes Read(global::UnitRecruitPaidRes value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    System.Collections.Generic.List<global::UnitData> val_GetUnits = value.GetUnits; var tmp_GetUnits = val_GetUnits;
                    if (val_GetUnits == null) val_GetUnits = new System.Collections.Generic.List<global::UnitData>(); int field = source.FieldNumber;
                    // Each UnitData is read from a null seed into a fresh object;
                    // TryReadFieldHeader keeps the loop going only while the next header is field
                    // 1.
                    do { ProtoBuf.SubItemToken token_Data = ProtoBuf.ProtoReader.StartSubItem(source); global::UnitData val_Data = global::ProtoSerializer.Read((global::UnitData)null, source); ProtoBuf.ProtoReader.EndSubItem(token_Data, source); val_GetUnits.Add(val_Data); } while (source.TryReadFieldHeader(field));
                    // Reassignment happens only if the list was created here; an existing GetUnits
                    // list grows in place.
                    if ((object)tmp_GetUnits != (object)val_GetUnits) value.GetUnits = val_GetUnits;
                    break;
                case 4:
                    if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The short is read back with ReadInt16, matching WriteInt16 in the writer.
                    value.CurrentUnitSlot = source.ReadInt16();
                    break;
                case 5:
                    if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.CurrentPaidTamahagane = source.ReadInt32();
                    break;
                case 6:
                    if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.CurrentFreeTamahagane = source.ReadInt32();
                    break;
                case 7:
                    if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.CurrentFP = source.ReadInt32();
                    break;
                case 8:
                    if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.CurrentGatyaTicket = source.ReadInt32();
                    break;
                case 9:
                    if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.CurrentFame = source.ReadInt32();
                    break;
                default:
                    if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::UnitRecruitPaidRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes an UpdateUnitImageReq: UnitSn as an Int64 varint in field 1 and ImageId as an Int16
    /// varint in field 2, each omitted when zero.
    /// </summary>
    private static void Write(global::UpdateUnitImageReq obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UpdateUnitImageReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UpdateUnitImageReq), obj.GetType());
        System.Int64 tmp_UnitSn = obj.UnitSn;
        if (tmp_UnitSn != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt64(tmp_UnitSn, dest); }
        System.Int16 tmp_ImageId = obj.ImageId;
        if (tmp_ImageId != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt16(tmp_ImageId, dest); }
    }

    /// <summary>
    /// Reads an UpdateUnitImageReq; both fields overwrite, and unknown fields are skipped.
    /// </summary>
    private static global::UpdateUnitImageReq Read(global::UpdateUnitImageReq value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UpdateUnitImageReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.UnitSn = source.ReadInt64();
                    break;
                case 2:
                    if (value == null) { value = new global::UpdateUnitImageReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // ImageId is read with ReadInt16, matching the WriteInt16 in the writer above.
                    value.ImageId = source.ReadInt16();
                    break;
                default:
                    if (value == null) { value = new global::UpdateUnitImageReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        if (value == null) { value = new global::UpdateUnitImageReq(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }

    /// <summary>
    /// Writes an UpdateUnitImageRes holding at most one nested UnitData in field 1; a null Unit
    /// gives an empty message.
    /// </summary>
    private static void Write(global::UpdateUnitImageRes obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::UpdateUnitImageRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UpdateUnitImageRes), obj.GetType());
        global::UnitData tmp_Unit = obj.Unit;
        if (tmp_Unit != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_Unit = ProtoBuf.ProtoWriter.StartSubItem(tmp_Unit, dest); global::ProtoSerializer.Write(tmp_Unit, dest); ProtoBuf.ProtoWriter.EndSubItem(token_Unit, dest);
        }
    }

    /// <summary>
    /// Reads an UpdateUnitImageRes, merging field 1 into the existing Unit when the passed-in value
    /// has one.
    /// </summary>
    private static global::UpdateUnitImageRes Read(global::UpdateUnitImageRes value, ProtoBuf.ProtoReader source)
    {
        int fieldNumber; ProtoBuf.SubItemToken token;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) { value = new global::UpdateUnitImageRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing Unit is the seed, so a repeated field 1 merges into the same
                    // UnitData; EndSubItem must follow before any outer field is read.
                    global::UnitData val_Unit = global::ProtoSerializer.Read(value.Unit, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // A null result never overwrites an already set Unit.
                    if (val_Unit != null) value.Unit = val_Unit;
                    break;
                default:
                    if (value == null) { value = new global::UpdateUnitImageRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.SkipField();
                    break;
            }
        }
        // Guarantees a non-null result even when the message was empty.
        if (value == null) { value = new global::UpdateUnitImageRes(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
}
