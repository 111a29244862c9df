public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel {
    private static void Write(ShopItemBuyRes obj, global::ProtoBuf.ProtoWriter dest) {
        // The check uses the exact runtime type, so a derived instance makes
        // ThrowUnexpectedSubtype throw instead of being written without its extra members. obj
        // must not be null, because calling GetType on a null reference throws
        // NullReferenceException before any byte is written.
        if (((object) obj).GetType() != typeof(ShopItemBuyRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ShopItemBuyRes), ((object) obj).GetType());
        // When PriceObjectData is null, field 1 is left out of the output entirely. A reader then
        // leaves whatever PriceObjectData the target object already holds, so null on the wire
        // means unchanged, not cleared.
        RewardObjectData scratch0 = obj.PriceObjectData;
        if (scratch0 != null) {
            // WireType.String is the protobuf length-delimited wire type, which is how a nested
            // message is framed.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // StartSubItem opens a length-prefixed block and returns a token. The nested Write
            // must run between it and the matching EndSubItem with that token, which closes the
            // block and settles the length. Reordering or skipping either call would leave a
            // malformed prefix.
            global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoWriter.StartSubItem(scratch0, dest);
            Write(scratch0, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
        }
        // Each int field is written only when nonzero. For example, RemainPaidTamahagane = 0
        // produces no bytes, while 150 produces a field-2 Variant header followed by its varint.
        int scratch1 = obj.RemainPaidTamahagane;
        if (scratch1 != 0) {
            // Under the protobuf int32 varint encoding, a negative value still takes the full
            // ten-byte form, so negatives are legal but larger on the wire.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(scratch1, dest);
        }
        int scratch2 = obj.RemainFreeTamahagane;
        if (scratch2 != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(scratch2, dest);
        }
        // Field numbers jump from 3 to 6 here; no field 4 or 5 is written, and a reader of this
        // type sends those numbers to SkipField.
        int scratch3 = obj.RemainBuyCount;
        if (scratch3 != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(scratch3, dest);
        }
        // A repeated field is written as one field-7 header plus one length-delimited block per
        // element, not as a packed block. A null list and an empty list both produce no bytes, so
        // the reader cannot tell them apart.
        System.Collections.Generic.List<InventoryData> scratch4 = obj.Inventory;
        if (scratch4 != null) {
            // The enumerator is disposed in the finally block even if a nested Write throws.
            // Changing the list while this loop runs makes MoveNext throw
            // InvalidOperationException.
            System.Collections.Generic.List<InventoryData>.Enumerator iter0 = scratch4.GetEnumerator();
            try {
                while (iter0.MoveNext()) {
                    InventoryData loopVar0 = iter0.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoWriter.StartSubItem(loopVar0, dest);
                    // Overload resolution picks the nested Write by the static element type. Each
                    // element should be non-null, since that nested Write starts by calling
                    // GetType on its argument.
                    Write(loopVar0, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token1, dest);
                }
            } finally {
                ((global::System.IDisposable) iter0).Dispose();
            }
        }
        // Same pattern for EventBuff under field 8: one header and one sub-message per element, in
        // list order.
        System.Collections.Generic.List<EventBuffData> scratch5 = obj.EventBuff;
        if (scratch5 != null) {
            System.Collections.Generic.List<EventBuffData>.Enumerator iter1 = scratch5.GetEnumerator();
            try {
                while (iter1.MoveNext()) {
                    EventBuffData loopVar1 = iter1.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(loopVar1, dest);
                    Write(loopVar1, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
                }
            } finally {
                ((global::System.IDisposable) iter1).Dispose();
            }
        }
        // Parts uses field 9, written element by element in list order.
        System.Collections.Generic.List<PartsData> scratch6 = obj.Parts;
        if (scratch6 != null) {
            System.Collections.Generic.List<PartsData>.Enumerator iter2 = scratch6.GetEnumerator();
            try {
                while (iter2.MoveNext()) {
                    PartsData loopVar2 = iter2.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(loopVar2, dest);
                    Write(loopVar2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                }
            } finally {
                ((global::System.IDisposable) iter2).Dispose();
            }
        }
        // Unit uses field 10, framed the same way as the other repeated sub-message fields.
        System.Collections.Generic.List<UnitData> scratch7 = obj.Unit;
        if (scratch7 != null) {
            System.Collections.Generic.List<UnitData>.Enumerator iter3 = scratch7.GetEnumerator();
            try {
                while (iter3.MoveNext()) {
                    UnitData loopVar3 = iter3.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoWriter.StartSubItem(loopVar3, dest);
                    Write(loopVar3, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
                }
            } finally {
                ((global::System.IDisposable) iter3).Dispose();
            }
        }
        // ObjectData is a list under field 11, separate from the single PriceObjectData under
        // field 1, although both hold RewardObjectData.
        System.Collections.Generic.List<RewardObjectData> scratch8 = obj.ObjectData;
        if (scratch8 != null) {
            System.Collections.Generic.List<RewardObjectData>.Enumerator iter4 = scratch8.GetEnumerator();
            try {
                while (iter4.MoveNext()) {
                    RewardObjectData loopVar4 = iter4.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoWriter.StartSubItem(loopVar4, dest);
                    Write(loopVar4, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
                }
            } finally {
                ((global::System.IDisposable) iter4).Dispose();
            }
        }
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns zero or less, meaning the current message or
    /// sub-item has ended. If obj is passed in, values are merged into it; otherwise an instance is
    /// created the first time any field, known or unknown, is seen.
    /// </summary>
    private static ShopItemBuyRes Read(ShopItemBuyRes obj, global::ProtoBuf.ProtoReader source) {
        int num;
        // Fields may arrive in any order and may repeat. Each pass handles one header, or one run
        // of equal headers for a list, and then returns here for the next.
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                {
                    // The instance is created lazily in every case. NoteObject registers it with
                    // the reader as soon as it exists, before any of its fields are filled in.
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // The existing PriceObjectData is handed to the nested Read, so its fields
                    // merge into that object. If field 1 appears twice, the second occurrence
                    // merges into the result of the first rather than replacing it.
                    RewardObjectData scratch0 = obj.PriceObjectData;
                    global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
                    RewardObjectData scratch1 = Read(scratch0, source);
                    ProtoBuf.ProtoReader.EndSubItem(token0, source);
                    RewardObjectData val0 = scratch1;
                    // Assignment happens only for a non-null result, so an existing
                    // PriceObjectData is never cleared here.
                    if (val0 != null) obj.PriceObjectData = val0;
                    break;
                }
                case 2:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // When field 2 occurs more than once, the last value wins. An explicit zero on
                    // the wire does overwrite the property, even though Write never emits a zero.
                    int t0 = source.ReadInt32();
                    obj.RemainPaidTamahagane = t0;
                    break;
                }
                case 3:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    int t1 = source.ReadInt32();
                    obj.RemainFreeTamahagane = t1;
                    break;
                }
                case 6:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // RemainBuyCount is read from field 6, matching the number used by Write;
                    // fields 4 and 5 fall to the default case.
                    int t2 = source.ReadInt32();
                    obj.RemainBuyCount = t2;
                    break;
                }
                case 7:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // The current list is kept in two variables: val1 may be replaced by a new
                    // list, while scratch2 remembers the original reference for the comparison
                    // after the loop.
                    System.Collections.Generic.List<InventoryData> val1 = obj.Inventory;
                    System.Collections.Generic.List<InventoryData> scratch2 = val1;
                    if (val1 == null)
                        val1 = new System.Collections.Generic.List<InventoryData>();
                    // The field number is captured so the loop below can consume a run of
                    // consecutive field-7 entries in one pass.
                    int scratch3 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<InventoryData> scratch4 = val1;
                        global::ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element is read with a null target, so every entry becomes a fresh
                        // InventoryData and never merges into an element already in the list.
                        InventoryData scratch5 = Read((InventoryData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token1, source);
                        scratch4.Add(scratch5);
                    } while (source.TryReadFieldHeader(scratch3));
                    // When the property already held a list, the elements were appended to it in
                    // place, the references match, and no assignment is made. Example: Inventory
                    // is null and three consecutive field-7 entries arrive. A new list is made,
                    // three items are added, the references differ, and that list is assigned. A
                    // later field-7 run then appends to it.
                    System.Collections.Generic.List<InventoryData> scratch6 = ((object) scratch2 == (object) val1 ? null : val1);
                    if (scratch6 != null) obj.Inventory = scratch6;
                    break;
                }
                case 8:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // EventBuff follows the same append-or-create rule under field 8, so runs
                    // split by other fields accumulate in one list.
                    System.Collections.Generic.List<EventBuffData> val2 = obj.EventBuff;
                    System.Collections.Generic.List<EventBuffData> scratch7 = val2;
                    if (val2 == null)
                        val2 = new System.Collections.Generic.List<EventBuffData>();
                    int scratch8 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<EventBuffData> scratch9 = val2;
                        global::ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        EventBuffData scratch10 = Read((EventBuffData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        scratch9.Add(scratch10);
                    } while (source.TryReadFieldHeader(scratch8));
                    System.Collections.Generic.List<EventBuffData> scratch11 = ((object) scratch7 == (object) val2 ? null : val2);
                    if (scratch11 != null) obj.EventBuff = scratch11;
                    break;
                }
                case 9:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // Parts accumulates field-9 entries; existing contents of a passed-in object
                    // are kept and the new entries are added after them.
                    System.Collections.Generic.List<PartsData> val3 = obj.Parts;
                    System.Collections.Generic.List<PartsData> scratch12 = val3;
                    if (val3 == null)
                        val3 = new System.Collections.Generic.List<PartsData>();
                    int scratch13 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<PartsData> scratch14 = val3;
                        global::ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
                        PartsData scratch15 = Read((PartsData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        scratch14.Add(scratch15);
                    } while (source.TryReadFieldHeader(scratch13));
                    System.Collections.Generic.List<PartsData> scratch16 = ((object) scratch12 == (object) val3 ? null : val3);
                    if (scratch16 != null) obj.Parts = scratch16;
                    break;
                }
                case 10:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // Unit collects field-10 entries, each read into a fresh UnitData.
                    System.Collections.Generic.List<UnitData> val4 = obj.Unit;
                    System.Collections.Generic.List<UnitData> scratch17 = val4;
                    if (val4 == null)
                        val4 = new System.Collections.Generic.List<UnitData>();
                    int scratch18 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<UnitData> scratch19 = val4;
                        global::ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(source);
                        UnitData scratch20 = Read((UnitData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token4, source);
                        scratch19.Add(scratch20);
                    } while (source.TryReadFieldHeader(scratch18));
                    System.Collections.Generic.List<UnitData> scratch21 = ((object) scratch17 == (object) val4 ? null : val4);
                    if (scratch21 != null) obj.Unit = scratch21;
                    break;
                }
                case 11:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // ObjectData gathers field-11 entries. It never merges with PriceObjectData,
                    // even though both carry the same element type.
                    System.Collections.Generic.List<RewardObjectData> val5 = obj.ObjectData;
                    System.Collections.Generic.List<RewardObjectData> scratch22 = val5;
                    if (val5 == null)
                        val5 = new System.Collections.Generic.List<RewardObjectData>();
                    int scratch23 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<RewardObjectData> scratch24 = val5;
                        global::ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(source);
                        RewardObjectData scratch25 = Read((RewardObjectData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token5, source);
                        scratch24.Add(scratch25);
                    } while (source.TryReadFieldHeader(scratch23));
                    System.Collections.Generic.List<RewardObjectData> scratch26 = ((object) scratch22 == (object) val5 ? null : val5);
                    if (scratch26 != null) obj.ObjectData = scratch26;
                    break;
                }
                default:
                {
                    // Unknown field numbers, including 4 and 5, still cause the instance to be
                    // created. A message that holds only unknown fields therefore yields an
                    // object, not null.
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
                    }
                    // SkipField consumes the unread payload of the current field according to its
                    // wire type, so the next ReadFieldHeader starts at a field boundary.
                    source.SkipField();
                    break;
                }
            }
        // An empty message never enters the loop. This final step makes the method return a
        // default instance, or the passed-in object, instead of null.
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new ShopItemBuyRes(), source);
        }
        return obj;
    }

    /// <summary>
    /// This request type has no serialized members. After the exact-type check, the message is
    /// written as zero bytes.
    /// </summary>
    private static void Write(EventBuffSkillReq obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(EventBuffSkillReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EventBuffSkillReq), ((object) obj).GetType());
    }
    /// <summary>
    /// Every incoming field goes to the default case and is skipped. The result is the passed-in
    /// object or a new one, so empty and unknown-only payloads both succeed.
    /// </summary>
    private static EventBuffSkillReq Read(EventBuffSkillReq obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new EventBuffSkillReq(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new EventBuffSkillReq(), source);
        }
        return obj;
    }

    /// <summary>
    /// The only content is EventBuffList under field 1. A null or empty list yields an empty
    /// message, which reads back with the list left as constructed.
    /// </summary>
    private static void Write(EventBuffSkillRes obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(EventBuffSkillRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EventBuffSkillRes), ((object) obj).GetType());
        System.Collections.Generic.List<EventBuffData> scratch0 = obj.EventBuffList;
        if (scratch0 != null) {
            System.Collections.Generic.List<EventBuffData>.Enumerator iter = scratch0.GetEnumerator();
            try {
                while (iter.MoveNext()) {
                    EventBuffData loopVar = iter.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoWriter.StartSubItem(loopVar, dest);
                    // The EventBuffData overload writes each element inside the length block
                    // opened just above it.
                    Write(loopVar, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
                }
            } finally {
                ((global::System.IDisposable) iter).Dispose();
            }
        }
    }
    /// <summary>
    /// Mirrors the write side: field 1 entries are appended to EventBuffList, and everything else
    /// is skipped.
    /// </summary>
    private static EventBuffSkillRes Read(EventBuffSkillRes obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new EventBuffSkillRes(), source);
                    }
                    System.Collections.Generic.List<EventBuffData> val0 = obj.EventBuffList;
                    System.Collections.Generic.List<EventBuffData> scratch0 = val0;
                    if (val0 == null)
                        val0 = new System.Collections.Generic.List<EventBuffData>();
                    // Consecutive field-1 entries are read in one pass; a separate later run of
                    // field 1 comes back through case 1 and appends to the same list.
                    int scratch1 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<EventBuffData> scratch2 = val0;
                        global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        EventBuffData scratch3 = Read((EventBuffData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token0, source);
                        scratch2.Add(scratch3);
                    } while (source.TryReadFieldHeader(scratch1));
                    // The list is assigned only when it was newly created here; an existing list
                    // has already been extended in place.
                    System.Collections.Generic.List<EventBuffData> scratch4 = ((object) scratch0 == (object) val0 ? null : val0);
                    if (scratch4 != null) obj.EventBuffList = scratch4;
                    break;
                }
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new EventBuffSkillRes(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new EventBuffSkillRes(), source);
        }
        return obj;
    }
    /// <summary>
    /// Like the other empty request types, this one writes no fields, only the exact-type check.
    /// </summary>
    private static void Write(CheckShopBuyCountReq obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(CheckShopBuyCountReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CheckShopBuyCountReq), ((object) obj).GetType());
    }
    /// <summary>
    /// Any field present on the wire is skipped, so adding fields on the sending side does not
    /// break this reader.
    /// </summary>
    private static CheckShopBuyCountReq Read(CheckShopBuyCountReq obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new CheckShopBuyCountReq(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new CheckShopBuyCountReq(), source);
        }
        return obj;
    }

    /// <summary>
    /// ShopBuyCountList entries are each written as a separate field-1 sub-message in list order,
    /// so the reader sees them in the same order.
    /// </summary>
    private static void Write(CheckShopBuyCountRes obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(CheckShopBuyCountRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CheckShopBuyCountRes), ((object) obj).GetType());
        System.Collections.Generic.List<BuyCountData> scratch0 = obj.ShopBuyCountList;
        if (scratch0 != null) {
            System.Collections.Generic.List<BuyCountData>.Enumerator iter = scratch0.GetEnumerator();
            try {
                while (iter.MoveNext()) {
                    BuyCountData loopVar = iter.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoWriter.StartSubItem(loopVar, dest);
                    Write(loopVar, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
                }
            } finally {
                ((global::System.IDisposable) iter).Dispose();
            }
        }
    }
    /// <summary>
    /// Reads BuyCountData entries from field 1 into ShopBuyCountList, creating the list only when
    /// the property was null.
    /// </summary>
    private static CheckShopBuyCountRes Read(CheckShopBuyCountRes obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new CheckShopBuyCountRes(), source);
                    }
                    System.Collections.Generic.List<BuyCountData> val0 = obj.ShopBuyCountList;
                    System.Collections.Generic.List<BuyCountData> scratch0 = val0;
                    if (val0 == null)
                        val0 = new System.Collections.Generic.List<BuyCountData>();
                    int scratch1 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<BuyCountData> scratch2 = val0;
                        global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // A null target is passed, so each BuyCountData is a fresh object and
                        // never a merge into an earlier one.
                        BuyCountData scratch3 = Read((BuyCountData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token0, source);
                        scratch2.Add(scratch3);
                    } while (source.TryReadFieldHeader(scratch1));
                    // Reference equality decides whether to assign. Example: a passed-in object
                    // whose list already holds 2 items gains 3 more in place and ends with 5, with
                    // no setter call.
                    System.Collections.Generic.List<BuyCountData> scratch4 = ((object) scratch0 == (object) val0 ? null : val0);
                    if (scratch4 != null) obj.ShopBuyCountList = scratch4;
                    break;
                }
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new CheckShopBuyCountRes(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new CheckShopBuyCountRes(), source);
        }
        return obj;
    }
    /// <summary>
    /// The group list request carries no members and serializes to an empty payload.
    /// </summary>
    private static void Write(BonusGatyaGroupListReq obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(BonusGatyaGroupListReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BonusGatyaGroupListReq), ((object) obj).GetType());
    }
    /// <summary>
    /// Accepts any payload by skipping every field; a zero-length input returns a new instance.
    /// </summary>
    private static BonusGatyaGroupListReq Read(BonusGatyaGroupListReq obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaGroupListReq(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaGroupListReq(), source);
        }
        return obj;
    }

    /// <summary>
    /// GroupList is written as repeated field 1, one length-delimited BonusGatyaGroupData per
    /// element.
    /// </summary>
    private static void Write(BonusGatyaGroupListRes obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(BonusGatyaGroupListRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BonusGatyaGroupListRes), ((object) obj).GetType());
        System.Collections.Generic.List<BonusGatyaGroupData> scratch0 = obj.GroupList;
        if (scratch0 != null) {
            System.Collections.Generic.List<BonusGatyaGroupData>.Enumerator iter = scratch0.GetEnumerator();
            try {
                while (iter.MoveNext()) {
                    BonusGatyaGroupData loopVar = iter.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoWriter.StartSubItem(loopVar, dest);
                    Write(loopVar, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
                }
            } finally {
                ((global::System.IDisposable) iter).Dispose();
            }
        }
    }
    /// <summary>
    /// Appends field-1 entries to GroupList, following the same create-or-extend rule as the other
    /// list readers here.
    /// </summary>
    private static BonusGatyaGroupListRes Read(BonusGatyaGroupListRes obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaGroupListRes(), source);
                    }
                    System.Collections.Generic.List<BonusGatyaGroupData> val0 = obj.GroupList;
                    System.Collections.Generic.List<BonusGatyaGroupData> scratch0 = val0;
                    if (val0 == null)
                        val0 = new System.Collections.Generic.List<BonusGatyaGroupData>();
                    int scratch1 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<BonusGatyaGroupData> scratch2 = val0;
                        global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        BonusGatyaGroupData scratch3 = Read((BonusGatyaGroupData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token0, source);
                        scratch2.Add(scratch3);
                    } while (source.TryReadFieldHeader(scratch1));
                    // A newly created list is assigned here; an existing one was extended in place
                    // and needs no setter call.
                    System.Collections.Generic.List<BonusGatyaGroupData> scratch4 = ((object) scratch0 == (object) val0 ? null : val0);
                    if (scratch4 != null) obj.GroupList = scratch4;
                    break;
                }
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaGroupListRes(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaGroupListRes(), source);
        }
        return obj;
    }
    /// <summary>
    /// The only member is GroupID, sent as a field-1 varint. A GroupID of 0 writes nothing, so the
    /// payload is empty, the same as the no-field requests.
    /// </summary>
    private static void Write(BonusGatyaListReq obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(BonusGatyaListReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BonusGatyaListReq), ((object) obj).GetType());
        int scratch0 = obj.GroupID;
        if (scratch0 != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(scratch0, dest);
        }
    }
    /// <summary>
    /// A missing field 1 leaves GroupID at whatever the instance already holds, which is how a zero
    /// sent by Write arrives on this side.
    /// </summary>
    private static BonusGatyaListReq Read(BonusGatyaListReq obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaListReq(), source);
                    }
                    // Repeated occurrences of field 1 each overwrite GroupID, so the last one on
                    // the wire is kept.
                    int t0 = source.ReadInt32();
                    obj.GroupID = t0;
                    break;
                }
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaListReq(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaListReq(), source);
        }
        return obj;
    }

    /// <summary>
    /// BonusGatyaList is written as repeated field 1 with one sub-message per element.
    /// </summary>
    private static void Write(BonusGatyaListRes obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(BonusGatyaListRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BonusGatyaListRes), ((object) obj).GetType());
        System.Collections.Generic.List<BonusGatyaData> scratch0 = obj.BonusGatyaList;
        if (scratch0 != null) {
            System.Collections.Generic.List<BonusGatyaData>.Enumerator iter = scratch0.GetEnumerator();
            try {
                while (iter.MoveNext()) {
                    BonusGatyaData loopVar = iter.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoWriter.StartSubItem(loopVar, dest);
                    Write(loopVar, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
                }
            } finally {
                ((global::System.IDisposable) iter).Dispose();
            }
        }
    }
    /// <summary>
    /// Collects field-1 entries into BonusGatyaList, reading each element fresh and appending it in
    /// wire order.
    /// </summary>
    private static BonusGatyaListRes Read(BonusGatyaListRes obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaListRes(), source);
                    }
                    System.Collections.Generic.List<BonusGatyaData> val0 = obj.BonusGatyaList;
                    System.Collections.Generic.List<BonusGatyaData> scratch0 = val0;
                    if (val0 == null)
                        val0 = new System.Collections.Generic.List<BonusGatyaData>();
                    int scratch1 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<BonusGatyaData> scratch2 = val0;
                        global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        BonusGatyaData scratch3 = Read((BonusGatyaData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token0, source);
                        scratch2.Add(scratch3);
                    } while (source.TryReadFieldHeader(scratch1));
                    // Assignment only replaces a null property with the newly built list.
                    System.Collections.Generic.List<BonusGatyaData> scratch4 = ((object) scratch0 == (object) val0 ? null : val0);
                    if (scratch4 != null) obj.BonusGatyaList = scratch4;
                    break;
                }
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaListRes(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaListRes(), source);
        }
        return obj;
    }
    /// <summary>
    /// BonusGatyaId is the only member, written as a field-1 varint and omitted when it is zero.
    /// </summary>
    private static void Write(BonusGatyaLevelListReq obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(BonusGatyaLevelListReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BonusGatyaLevelListReq), ((object) obj).GetType());
        int scratch0 = obj.BonusGatyaId;
        if (scratch0 != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(scratch0, dest);
        }
    }
    /// <summary>
    /// Reads field 1 into BonusGatyaId, with the last occurrence winning; any other field number is
    /// skipped.
    /// </summary>
    private static BonusGatyaLevelListReq Read(BonusGatyaLevelListReq obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaLevelListReq(), source);
                    }
                    int t0 = source.ReadInt32();
                    obj.BonusGatyaId = t0;
                    break;
                }
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaLevelListReq(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaLevelListReq(), source);
        }
        return obj;
    }

    /// <summary>
    /// Each BonusGatyaLevelData in BonusGatyaLevelList is written as its own field-1 sub-message.
    /// </summary>
    private static void Write(BonusGatyaLevelListRes obj, global::ProtoBuf.ProtoWriter dest) {
        if (((object) obj).GetType() != typeof(BonusGatyaLevelListRes)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BonusGatyaLevelListRes), ((object) obj).GetType());
        System.Collections.Generic.List<BonusGatyaLevelData> scratch0 = obj.BonusGatyaLevelList;
        if (scratch0 != null) {
            System.Collections.Generic.List<BonusGatyaLevelData>.Enumerator iter = scratch0.GetEnumerator();
            try {
                while (iter.MoveNext()) {
                    BonusGatyaLevelData loopVar = iter.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoWriter.StartSubItem(loopVar, dest);
                    Write(loopVar, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
                }
            } finally {
                ((global::System.IDisposable) iter).Dispose();
            }
        }
    }
    /// <summary>
    /// Builds or extends BonusGatyaLevelList from field-1 entries and skips any other field.
    /// </summary>
    private static BonusGatyaLevelListRes Read(BonusGatyaLevelListRes obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaLevelListRes(), source);
                    }
                    System.Collections.Generic.List<BonusGatyaLevelData> val0 = obj.BonusGatyaLevelList;
                    System.Collections.Generic.List<BonusGatyaLevelData> scratch0 = val0;
                    if (val0 == null)
                        val0 = new System.Collections.Generic.List<BonusGatyaLevelData>();
                    int scratch1 = source.FieldNumber;
                    do {
                        System.Collections.Generic.List<BonusGatyaLevelData> scratch2 = val0;
                        global::ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Reading into a null target returns a new BonusGatyaLevelData for each
                        // entry.
                        BonusGatyaLevelData scratch3 = Read((BonusGatyaLevelData) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token0, source);
                        scratch2.Add(scratch3);
                    } while (source.TryReadFieldHeader(scratch1));
                    // An existing list is kept and appended to; a list created in this case is
                    // assigned here.
                    System.Collections.Generic.List<BonusGatyaLevelData> scratch4 = ((object) scratch0 == (object) val0 ? null : val0);
                    if (scratch4 != null) obj.BonusGatyaLevelList = scratch4;
                    break;
                }
                default:
                {
                    if (obj == null) {
                        ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaLevelListRes(), source);
                    }
                    source.SkipField();
                    break;
                }
            }
        // With no fields at all, a fresh BonusGatyaLevelListRes is returned, or the passed-in
        // object unchanged.
        if (obj == null) {
            ProtoBuf.ProtoReader.NoteObject(obj = new BonusGatyaLevelListRes(), source);
        }
        return obj;
    }
}
