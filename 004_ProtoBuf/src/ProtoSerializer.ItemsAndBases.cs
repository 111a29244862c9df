public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes a UseItemBattleReq message from the reader, merging into the passed instance or
    /// creating one when it is null. It reads field headers until the end of the current message.
    /// Fields 1 and 2 go to EpisodeId and RaidMissionSn. Fields 3 and 5 go to the byte properties
    /// Difficulty and PartyNo. Field 4 appends nested BattleItem messages to UsedItemList. Any
    /// other field number is skipped. The result is never null, even when the input has no fields
    /// at all.
    /// </summary>
    private static UseItemBattleReq Read(UseItemBattleReq value, ProtoBuf.ProtoReader source)
    {
        // Holds the field number of each header; ReadFieldHeader returns 0 at the end of the
        // message or the current sub-item, which ends the loop.
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // The instance is created lazily, on the first field that arrives, so a caller
                    // that passes an existing object has the fields merged into it rather than
                    // replaced; the same guard is repeated in every case because any field may
                    // come first.
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemBattleReq();
                        // The new object is registered with the reader before any of its fields
                        // are filled in, and only then is it used as the target of the remaining
                        // reads.
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemBattleReq)__newdef;
                    }
                    {
                        // A repeated scalar field simply overwrites the property, so when field 1
                        // appears twice the last value read wins.
                        global::System.Int32 __val = source.ReadInt32();
                        value.EpisodeId = __val;
                    }
                    break;
                case 2:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemBattleReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemBattleReq)__newdef;
                    }
                    {
                        // Read as a 64-bit varint; a value written as int32 on the other side
                        // still decodes here, since both use the same varint encoding for
                        // non-negative numbers.
                        global::System.Int64 __val = source.ReadInt64();
                        value.RaidMissionSn = __val;
                    }
                    break;
                case 3:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemBattleReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemBattleReq)__newdef;
                    }
                    {
                        // ReadByte stores the decoded varint in a Byte, so Difficulty holds 0 to
                        // 255.
                        global::System.Byte __val = source.ReadByte();
                        value.Difficulty = __val;
                    }
                    break;
                case 4:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemBattleReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemBattleReq)__newdef;
                    }
                    {
                        // The existing list is reused, so items decoded here are appended after
                        // any items the passed instance already held; nothing is cleared first.
                        global::System.Collections.Generic.List<BattleItem> __list = value.UsedItemList;
                        // Kept only to detect whether a new list had to be created, which decides
                        // the assignment at the end of this case.
                        global::System.Collections.Generic.List<BattleItem> __original = __list;
                        if (__list == null) __list = new global::System.Collections.Generic.List<BattleItem>();
                        {
                            // Captures the current field number so the inner loop continues only
                            // while the very next header is again field 4.
                            int num2 = source.FieldNumber;
                                // A do-while is needed because the header for the first element
                                // has already been consumed by ReadFieldHeader in the outer loop.
                                do
                                {
                                    // Each element is length-delimited; StartSubItem limits the
                                    // reader to that element's bytes, so the nested Read stops at
                                    // its end, and EndSubItem closes that limit before the next
                                    // header is read.
                                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(source);
                                    // Passing null makes the nested Read create a fresh BattleItem
                                    // for every element rather than merging into an earlier one.
                                    BattleItem __item = Read((BattleItem)null, source);
                                    ProtoBuf.ProtoReader.EndSubItem(__token, source);
                                    __list.Add(__item);
                                } while (source.TryReadFieldHeader(num2));
                        }
                        // Assigns back only when the list was newly created. Example: input field
                        // 4, field 4, field 5, field 4 gives two items from the first run, PartyNo
                        // set, then the outer loop re-enters case 4, finds the now non-null list
                        // and appends a third.
                        if ((object)__original != (object)__list) value.UsedItemList = __list;
                    }
                    break;
                case 5:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemBattleReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemBattleReq)__newdef;
                    }
                    {
                        global::System.Byte __val = source.ReadByte();
                        // Stored like Difficulty, as a single byte taken from the varint.
                        value.PartyNo = __val;
                    }
                    break;
                // Unknown field numbers still force the instance into existence, and SkipField
                // consumes the whole field whatever its wire type, so newer senders with extra
                // fields do not break reading.
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemBattleReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemBattleReq)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        // Reached when the message had no fields at all; a null input then still yields a new,
        // empty instance.
        if ((object)value == null)
        {
            global::System.Object __newdef = new UseItemBattleReq();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (UseItemBattleReq)__newdef;
        }
        return value;
    }
    /// <summary>
    /// UseItemBattleRes has no serialised fields, so after the type check nothing is written and
    /// the encoded body is empty.
    /// </summary>
    private static void Write(UseItemBattleRes value, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type passes; a subclass instance throws through ThrowUnexpectedSubtype,
        // and value must be non-null because GetType is called on it.
        if (((object)(((object)value)).GetType() != typeof(UseItemBattleRes))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UseItemBattleRes), ((object)value).GetType());
    }

    /// <summary>
    /// With no known fields, every header falls to the default case and is skipped; the method only
    /// ensures a non-null instance is returned.
    /// </summary>
    private static UseItemBattleRes Read(UseItemBattleRes value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemBattleRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemBattleRes)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new UseItemBattleRes();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (UseItemBattleRes)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes ItemSlotUnlockReq as at most one field: SlotNumber as field 1.
    /// </summary>
    private static void Write(ItemSlotUnlockReq value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(ItemSlotUnlockReq))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ItemSlotUnlockReq), ((object)value).GetType());
        {
            global::System.Byte __val = value.SlotNumber;
            // A zero value is omitted entirely; a reader that creates a new instance then leaves
            // SlotNumber at whatever the constructor gives it, so 0 only round-trips if that
            // starting value is 0.
            if (__val != ((global::System.Byte)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // Written as a varint: 0 to 127 take one byte, 128 to 255 take two, since each
                // varint byte carries seven bits.
                ProtoBuf.ProtoWriter.WriteByte(__val, dest);
            }
        }
    }

    /// <summary>
    /// Decodes ItemSlotUnlockReq: field 1 sets SlotNumber, anything else is skipped, and a non-null
    /// instance is always returned.
    /// </summary>
    private static ItemSlotUnlockReq Read(ItemSlotUnlockReq value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new ItemSlotUnlockReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (ItemSlotUnlockReq)__newdef;
                    }
                    {
                        // The varint is narrowed to a byte, matching how Write emits it with
                        // WriteByte.
                        global::System.Byte __val = source.ReadByte();
                        value.SlotNumber = __val;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new ItemSlotUnlockReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (ItemSlotUnlockReq)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new ItemSlotUnlockReq();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (ItemSlotUnlockReq)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes the three scalar fields in ascending field order 1, 2, 3, each only when non-zero;
    /// an instance with all three at zero writes nothing.
    /// </summary>
    private static void Write(ItemSlotUnlockRes value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(ItemSlotUnlockRes))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ItemSlotUnlockRes), ((object)value).GetType());
        {
            global::System.Int32 __val = value.CurrentPaidTamahagane;
            // Same zero-omission rule as the other scalar fields; the reader cannot tell an
            // omitted field from a zero it never received.
            if (__val != ((global::System.Int32)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // An int32 varint takes one byte for 0 to 127 and two for 128 to 16383; 300, for
                // example, encodes as two bytes, while a negative value is sign-extended and takes
                // ten bytes.
                ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }
        {
            global::System.Int32 __val = value.CurrentFreeTamahagane;
            if (__val != ((global::System.Int32)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }
        {
            // Field 3 is the only byte field here; CurrentPaidTamahagane and CurrentFreeTamahagane
            // use the Int32 path.
            global::System.Byte __val = value.SlotNumber;
            if (__val != ((global::System.Byte)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteByte(__val, dest);
            }
        }
    }

    /// <summary>
    /// Decodes ItemSlotUnlockRes, mapping fields 1 and 2 to the two Int32 properties and field 3 to
    /// SlotNumber; fields may arrive in any order and each overwrites its property.
    /// </summary>
    private static ItemSlotUnlockRes Read(ItemSlotUnlockRes value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new ItemSlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (ItemSlotUnlockRes)__newdef;
                    }
                    {
                        global::System.Int32 __val = source.ReadInt32();
                        // Read into the property named CurrentPaidTamahagane; field 2 below fills
                        // CurrentFreeTamahagane the same way.
                        value.CurrentPaidTamahagane = __val;
                    }
                    break;
                case 2:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new ItemSlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (ItemSlotUnlockRes)__newdef;
                    }
                    {
                        global::System.Int32 __val = source.ReadInt32();
                        value.CurrentFreeTamahagane = __val;
                    }
                    break;
                case 3:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new ItemSlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (ItemSlotUnlockRes)__newdef;
                    }
                    {
                        global::System.Byte __val = source.ReadByte();
                        // Narrowed to a byte, matching WriteByte on the writing side.
                        value.SlotNumber = __val;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new ItemSlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (ItemSlotUnlockRes)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new ItemSlotUnlockRes();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (ItemSlotUnlockRes)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Same shape as the ItemSlotUnlockReq encoder: SlotNumber is written as field 1 only when it
    /// is non-zero.
    /// </summary>
    private static void Write(PartySlotUnlockReq value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(PartySlotUnlockReq))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PartySlotUnlockReq), ((object)value).GetType());
        {
            global::System.Byte __val = value.SlotNumber;
            if (__val != ((global::System.Byte)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteByte(__val, dest);
            }
        }
    }

    /// <summary>
    /// Mirrors the ItemSlotUnlockReq reader for PartySlotUnlockReq: field 1 sets SlotNumber, others
    /// are skipped, and an instance is always returned.
    /// </summary>
    private static PartySlotUnlockReq Read(PartySlotUnlockReq value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new PartySlotUnlockReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (PartySlotUnlockReq)__newdef;
                    }
                    {
                        global::System.Byte __val = source.ReadByte();
                        value.SlotNumber = __val;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new PartySlotUnlockReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (PartySlotUnlockReq)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new PartySlotUnlockReq();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (PartySlotUnlockReq)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes the same three scalar fields as ItemSlotUnlockRes, plus a nested PartyData message
    /// as field 4 when Party is set.
    /// </summary>
    private static void Write(PartySlotUnlockRes value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(PartySlotUnlockRes))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PartySlotUnlockRes), ((object)value).GetType());
        {
            global::System.Int32 __val = value.CurrentPaidTamahagane;
            if (__val != ((global::System.Int32)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }
        {
            global::System.Int32 __val = value.CurrentFreeTamahagane;
            if (__val != ((global::System.Int32)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }
        {
            global::System.Byte __val = value.SlotNumber;
            if (__val != ((global::System.Byte)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteByte(__val, dest);
            }
        }
        {
            PartyData __val = value.Party;
            // A null Party omits field 4 completely; unlike the scalars, there is no zero check
            // here, so a PartyData whose fields are all default still writes a header and an empty
            // body.
            if (__val != null)
            {
                // The header with the String wire type must come before StartSubItem; StartSubItem
                // reserves space for the length prefix and EndSubItem fills it in once the nested
                // bytes are known.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken __token_Party = ProtoBuf.ProtoWriter.StartSubItem(__val, dest);
                // Resolves to the PartyData overload of Write by the static type of __val, so the
                // nested message uses that type's own field layout and type check.
                Write(__val, dest);
                ProtoBuf.ProtoWriter.EndSubItem(__token_Party, dest);
            }
        }
    }

    /// <summary>
    /// Decodes PartySlotUnlockRes: the three scalar fields as in ItemSlotUnlockRes, plus field 4
    /// decoded into Party through a nested Read.
    /// </summary>
    private static PartySlotUnlockRes Read(PartySlotUnlockRes value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new PartySlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (PartySlotUnlockRes)__newdef;
                    }
                    {
                        global::System.Int32 __val = source.ReadInt32();
                        value.CurrentPaidTamahagane = __val;
                    }
                    break;
                case 2:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new PartySlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (PartySlotUnlockRes)__newdef;
                    }
                    {
                        global::System.Int32 __val = source.ReadInt32();
                        value.CurrentFreeTamahagane = __val;
                    }
                    break;
                case 3:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new PartySlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (PartySlotUnlockRes)__newdef;
                    }
                    {
                        global::System.Byte __val = source.ReadByte();
                        value.SlotNumber = __val;
                    }
                    break;
                case 4:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new PartySlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (PartySlotUnlockRes)__newdef;
                    }
                    {
                        // The current Party is passed in so a second field 4 in the same input
                        // merges into the existing object instead of replacing it; when it is
                        // null, the nested Read creates one.
                        PartyData __val = value.Party;
                        ProtoBuf.SubItemToken __token_Party = ProtoBuf.ProtoReader.StartSubItem(source);
                        // StartSubItem bounds the reader to the nested bytes, so this call returns
                        // at the end of the PartyData message rather than consuming the rest of
                        // the outer one.
                        __val = Read(__val, source);
                        ProtoBuf.ProtoReader.EndSubItem(__token_Party, source);
                        // Assigns only a non-null result, which leaves any existing Party
                        // reference in place.
                        if (__val != null) value.Party = __val;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new PartySlotUnlockRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (PartySlotUnlockRes)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new PartySlotUnlockRes();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (PartySlotUnlockRes)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes UseItemReq as at most one field, InventorySn as a 64-bit varint in field 1, omitted
    /// when zero.
    /// </summary>
    private static void Write(UseItemReq value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(UseItemReq))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UseItemReq), ((object)value).GetType());
        {
            global::System.Int64 __val = value.InventorySn;
            if (__val != ((global::System.Int64)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // Non-negative values use as many seven-bit groups as they need; a negative Int64
                // always takes ten bytes.
                ProtoBuf.ProtoWriter.WriteInt64(__val, dest);
            }
        }
    }

    /// <summary>
    /// Decodes UseItemReq: field 1 sets InventorySn, others are skipped, and an instance is always
    /// returned.
    /// </summary>
    private static UseItemReq Read(UseItemReq value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemReq)__newdef;
                    }
                    {
                        global::System.Int64 __val = source.ReadInt64();
                        value.InventorySn = __val;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemReq)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new UseItemReq();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (UseItemReq)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes InventorySn as field 1 and then every EventBuff entry as a separate field 2 record,
    /// in list order.
    /// </summary>
    private static void Write(UseItemRes value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(UseItemRes))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UseItemRes), ((object)value).GetType());
        {
            global::System.Int64 __val = value.InventorySn;
            if (__val != ((global::System.Int64)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(__val, dest);
            }
        }
        {
            global::System.Collections.Generic.List<EventBuffData> __vals = value.EventBuff;
            // A null list and an empty list both produce no field 2 bytes, so a reader cannot tell
            // them apart.
            if (__vals != null)
            {
                // The count is read once before the loop, so the number of records written is
                // fixed at the list's size at that moment.
                global::System.Int32 i = 0, count = __vals.Count;
                while (i < count)
                {
                    EventBuffData __val = __vals[i];
                    // Each element gets its own header rather than one packed block; a list of
                    // three buffs writes three field 2 records, which the reader's do-while
                    // collects back into one list.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken __token_EventBuff = ProtoBuf.ProtoWriter.StartSubItem(__val, dest);
                    // Resolves to the EventBuffData overload, whose layout decides the nested
                    // bytes between the two sub-item calls.
                    Write(__val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__token_EventBuff, dest);
                    i++;
                }
            }
        }
    }

    /// <summary>
    /// Decodes UseItemRes: field 1 sets InventorySn and each run of field 2 records is appended to
    /// EventBuff as new EventBuffData objects.
    /// </summary>
    private static UseItemRes Read(UseItemRes value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemRes)__newdef;
                    }
                    {
                        global::System.Int64 __val = source.ReadInt64();
                        value.InventorySn = __val;
                    }
                    break;
                case 2:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemRes)__newdef;
                    }
                    {
                        // As with UsedItemList, existing entries are kept and new ones appended;
                        // the list is replaced only when it was null.
                        global::System.Collections.Generic.List<EventBuffData> __list = value.EventBuff;
                        global::System.Collections.Generic.List<EventBuffData> __original = __list;
                        if (__list == null) __list = new global::System.Collections.Generic.List<EventBuffData>();
                        {
                            // Stops the inner loop as soon as the next header is any field other
                            // than 2; a later field 2 re-enters this case and appends to the same
                            // list.
                            int num2 = source.FieldNumber;
                                do
                                {
                                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(source);
                                    EventBuffData __item = Read((EventBuffData)null, source);
                                    ProtoBuf.ProtoReader.EndSubItem(__token, source);
                                    __list.Add(__item);
                                } while (source.TryReadFieldHeader(num2));
                        }
                        // Assigns only the newly created list; an existing list was filled in
                        // place and needs no assignment.
                        if ((object)__original != (object)__list) value.EventBuff = __list;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new UseItemRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (UseItemRes)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new UseItemRes();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (UseItemRes)__newdef;
        }
        return value;
    }
    /// <summary>
    /// BaseListReq has no serialised fields; only the exact-type check runs, and the body is empty.
    /// </summary>
    private static void Write(BaseListReq value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(BaseListReq))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BaseListReq), ((object)value).GetType());
    }

    /// <summary>
    /// Skips every field present and returns an instance, creating one when none was passed.
    /// </summary>
    private static BaseListReq Read(BaseListReq value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new BaseListReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (BaseListReq)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new BaseListReq();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (BaseListReq)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes CurrentBaseId as field 1 when non-zero, then each entry of Bases as a separate
    /// nested BaseData record in field 2.
    /// </summary>
    private static void Write(BaseListRes value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(BaseListRes))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BaseListRes), ((object)value).GetType());
        {
            global::System.Int32 __val = value.CurrentBaseId;
            if (__val != ((global::System.Int32)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }
        {
            // Null or empty Bases writes nothing for field 2.
            global::System.Collections.Generic.List<BaseData> __vals = value.Bases;
            if (__vals != null)
            {
                global::System.Int32 i = 0, count = __vals.Count;
                while (i < count)
                {
                    BaseData __val = __vals[i];
                    // One header per element, followed by its length-delimited BaseData body.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken __token_Bases = ProtoBuf.ProtoWriter.StartSubItem(__val, dest);
                    Write(__val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__token_Bases, dest);
                    i++;
                }
            }
        }
    }

    /// <summary>
    /// Decodes BaseListRes: field 1 sets CurrentBaseId and field 2 records are appended to Bases.
    /// </summary>
    private static BaseListRes Read(BaseListRes value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new BaseListRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (BaseListRes)__newdef;
                    }
                    {
                        global::System.Int32 __val = source.ReadInt32();
                        value.CurrentBaseId = __val;
                    }
                    break;
                case 2:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new BaseListRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (BaseListRes)__newdef;
                    }
                    {
                        // Reuses the existing list, so decoding into an instance that already
                        // holds bases adds to them rather than replacing them.
                        global::System.Collections.Generic.List<BaseData> __list = value.Bases;
                        global::System.Collections.Generic.List<BaseData> __original = __list;
                        if (__list == null) __list = new global::System.Collections.Generic.List<BaseData>();
                        {
                            // Keeps reading BaseData elements while consecutive headers carry the
                            // same field number.
                            int num2 = source.FieldNumber;
                                do
                                {
                                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(source);
                                    BaseData __item = Read((BaseData)null, source);
                                    ProtoBuf.ProtoReader.EndSubItem(__token, source);
                                    __list.Add(__item);
                                } while (source.TryReadFieldHeader(num2));
                        }
                        // The list is written back only when a new list was created.
                        if ((object)__original != (object)__list) value.Bases = __list;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new BaseListRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (BaseListRes)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new BaseListRes();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (BaseListRes)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes BaseUpdateReq as CurrentBaseId in field 1, omitted when zero.
    /// </summary>
    private static void Write(BaseUpdateReq value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(BaseUpdateReq))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BaseUpdateReq), ((object)value).GetType());
        {
            global::System.Int32 __val = value.CurrentBaseId;
            if (__val != ((global::System.Int32)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }
    }

    /// <summary>
    /// Decodes BaseUpdateReq: field 1 sets CurrentBaseId, others are skipped, and an instance is
    /// always returned.
    /// </summary>
    private static BaseUpdateReq Read(BaseUpdateReq value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new BaseUpdateReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (BaseUpdateReq)__newdef;
                    }
                    {
                        global::System.Int32 __val = source.ReadInt32();
                        value.CurrentBaseId = __val;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new BaseUpdateReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (BaseUpdateReq)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new BaseUpdateReq();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (BaseUpdateReq)__newdef;
        }
        return value;
    }
    /// <summary>
    /// BaseUpdateRes carries no fields; only the exact-type check is performed and nothing is
    /// written.
    /// </summary>
    private static void Write(BaseUpdateRes value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(BaseUpdateRes))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BaseUpdateRes), ((object)value).GetType());
    }

    /// <summary>
    /// Every field is skipped; the method only ensures a non-null instance is returned.
    /// </summary>
    private static BaseUpdateRes Read(BaseUpdateRes value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new BaseUpdateRes();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (BaseUpdateRes)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new BaseUpdateRes();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (BaseUpdateRes)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes Hash as an Int64 in field 1 and CountryType as an Int32 in field 2, each omitted
    /// when zero.
    /// </summary>
    private static void Write(NoticeListReq value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(NoticeListReq))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NoticeListReq), ((object)value).GetType());
        {
            global::System.Int64 __val = value.Hash;
            if (__val != ((global::System.Int64)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(__val, dest);
            }
        }
        {
            global::System.Int32 __val = value.CountryType;
            if (__val != ((global::System.Int32)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }
    }

    /// <summary>
    /// Decodes NoticeListReq: field 1 sets Hash, field 2 sets CountryType, and any other field is
    /// skipped.
    /// </summary>
    private static NoticeListReq Read(NoticeListReq value, ProtoBuf.ProtoReader source)
    {
        global::System.Int32 num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new NoticeListReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (NoticeListReq)__newdef;
                    }
                    {
                        global::System.Int64 __val = source.ReadInt64();
                        value.Hash = __val;
                    }
                    break;
                case 2:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new NoticeListReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (NoticeListReq)__newdef;
                    }
                    {
                        global::System.Int32 __val = source.ReadInt32();
                        value.CountryType = __val;
                    }
                    break;
                default:
                    if ((object)value == null)
                    {
                        global::System.Object __newdef = new NoticeListReq();
                        ProtoBuf.ProtoReader.NoteObject(__newdef, source);
                        value = (NoticeListReq)__newdef;
                    }
                    source.SkipField();
                    break;
            }
        if ((object)value == null)
        {
            global::System.Object __newdef = new NoticeListReq();
            ProtoBuf.ProtoReader.NoteObject(__newdef, source);
            value = (NoticeListReq)__newdef;
        }
        return value;
    }
    /// <summary>
    /// Encodes two repeated NoticeData lists, told apart only by their field numbers 1 and 2,
    /// followed by Hash in field 3 and nine Int16 counters in fields 4 to 12, each written only
    /// when non-zero.
    /// </summary>
    private static void Write(NoticeListRes value, ProtoBuf.ProtoWriter dest)
    {
        if (((object)(((object)value)).GetType() != typeof(NoticeListRes))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NoticeListRes), ((object)value).GetType());
        {
            // NoticeList goes to field 1; a null or empty list writes no bytes for it.
            global::System.Collections.Generic.List<NoticeData> __vals = value.NoticeList;
            if (__vals != null)
            {
                global::System.Int32 i = 0, count = __vals.Count;
                while (i < count)
                {
                    NoticeData __val = __vals[i];
                    // Every element gets its own field 1 header and length-delimited body.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken __token_NoticeList = ProtoBuf.ProtoWriter.StartSubItem(__val, dest);
                    Write(__val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__token_NoticeList, dest);
                    i++;
                }
            }
        }
        {
            // PlayNoticeList holds the same element type but uses field 2, so swapping the field
            // numbers would move the entries into the other list on reading.
            global::System.Collections.Generic.List<NoticeData> __vals = value.PlayNoticeList;
            if (__vals != null)
            {
                global::System.Int32 i = 0, count = __vals.Count;
                while (i < count)
                {
                    NoticeData __val = __vals[i];
                    // Header first, then the sub-item, exactly as for field 1.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken __token_PlayNoticeList = ProtoBuf.ProtoWriter.StartSubItem(__val, dest);
                    Write(__val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__token_PlayNoticeList, dest);
                    i++;
                }
            }
        }
        {
            // Hash is written after both lists; field order in the output follows these blocks,
            // not the property declarations.
            global::System.Int64 __val = value.Hash;
            if (__val != ((global::System.Int64)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(__val, dest);
            }
        }
        {
            // Int16 values are written as varints like the wider integers; zero is omitted, so a
            // counter of zero produces no bytes.
            global::System.Int16 __val = value.MailBoxCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
        {
            // NewMailBoxCount is field 5, the next number after MailBoxCount; each counter in this
            // group is paired the same way with its New counterpart.
            global::System.Int16 __val = value.NewMailBoxCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
        {
            // AchievementCount and NewAchievementCount take fields 6 and 7.
            global::System.Int16 __val = value.AchievementCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
        {
            global::System.Int16 __val = value.NewAchievementCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
        {
            // QuestCount and NewQuestCount take fields 8 and 9.
            global::System.Int16 __val = value.QuestCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
        {
            global::System.Int16 __val = value.NewQuestCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
        {
            // FriendReqCount and NewFriendReqCount take fields 10 and 11.
            global::System.Int16 __val = value.FriendReqCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
        {
            global::System.Int16 __val = value.NewFriendReqCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
        {
            // NotRewardRaidCount is the last field, 12; when every counter, Hash and both lists
            // are empty, the whole message body is empty.
            global::System.Int16 __val = value.NotRewardRaidCount;
            if (__val != ((global::System.Int16)default))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt16(__val, dest);
            }
        }
    }
}
