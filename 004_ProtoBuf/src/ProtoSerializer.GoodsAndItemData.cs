/*
 * Converts a set of plain data types to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, with one static Write and one static Read overload per type. Each
 * Write first rejects derived types, then emits each property under a fixed field number. It skips
 * zero numbers, null strings and enum zero values, but always emits DateTime values. Each Read
 * loops over field headers until none remain, dispatches on the field number, creates the target
 * lazily and registers it with the reader, and skips unknown fields. A Write and its Read must
 * agree on field numbers and wire types for data to round-trip.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

    public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes BuffType as varint field 1, BuffRate as varint field 2 and EndDate as field 3.
        /// Example: BuffType 0, BuffRate 5 and any EndDate emits only fields 2 and 3, so after Read
        /// the BuffType is whatever the target object already held.
        /// </summary>
        private static void Write(global::GMEventBuffData obj, global::ProtoBuf.ProtoWriter dest) {
            // Compares the exact runtime type by reference, so an instance of a subclass is
            // refused with an error instead of being written with only the base properties.
            if((object)obj.GetType()!=(object)typeof(global::GMEventBuffData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GMEventBuffData), obj.GetType());
            int num2 = obj.BuffType;
            // Zero is the protobuf default and is left out. Read then does not touch the property,
            // so its value after a round trip depends on the object Read fills.
            if(num2 != default(int)) {
                // The header pairs field number 1 with the Variant wire type, which tells a reader
                // that a varint follows. The case 1 branch in the matching Read must use the same
                // number.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num2, dest);
            }
            // Follows the same zero-skip rule as BuffType. A negative BuffRate such as -1 is still
            // written, and the Variant wire type sign-extends it to a ten-byte varint.
            int num3 = obj.BuffRate;
            if(num3 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num3, dest);
            }
            // EndDate has no default check, so it is written even when it equals
            // default(DateTime). The whole message is never empty for this type.
            global::System.DateTime val = obj.EndDate;
            // BclHelpers writes the DateTime as a length-delimited nested value, which is why this
            // header uses WireType.String and not Variant.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(val, dest);
        }
        /// <summary>
        /// Fills obj when one is passed in; otherwise a new instance is built on the first field
        /// read. If a field number repeats in the input, the later value overwrites the earlier
        /// one, because each case assigns directly.
        /// </summary>
        private static global::GMEventBuffData Read(global::GMEventBuffData obj, global::ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader returns the next field number. A result of zero or less means the
            // message has ended and stops the loop.
            while((num = source.ReadFieldHeader())>0) {
                int num2;
                switch(num) {
                    case 1:
                        // The instance is created on demand and handed to NoteObject, so the
                        // reader records it as the object under construction before any value is
                        // stored into it.
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GMEventBuffData(), source);
                        num2 = source.ReadInt32();
                        obj.BuffType = num2;
                        break;
                    case 2:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GMEventBuffData(), source);
                        num2 = source.ReadInt32();
                        obj.BuffRate = num2;
                        break;
                    case 3:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GMEventBuffData(), source);
                        // ReadDateTime consumes the nested value that BclHelpers.WriteDateTime
                        // produced for field 3.
                        global::System.DateTime num4 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                        obj.EndDate = num4;
                        break;
                    // Unknown field numbers are consumed with SkipField, so the reader lines up on
                    // the next header. This lets input that carries extra fields still load.
                    default:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GMEventBuffData(), source);
                        source.SkipField();
                        break;
                    }
            }
            // An empty message reaches this point with obj still null. Creating the instance here
            // means Read never returns null.
            if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GMEventBuffData(), source);
            return obj;
        }
        /// <summary>
        /// Writes Id, Price and Num as varint fields 1 to 3 and Info as length-delimited field 4.
        /// Example: Id 7, Price 0, Num 2 and Info null emits only fields 1 and 3.
        /// </summary>
        private static void Write(global::GoodsData obj, global::ProtoBuf.ProtoWriter dest) {
            if((object)obj.GetType()!=(object)typeof(global::GoodsData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GoodsData), obj.GetType());
            int num2 = obj.Id;
            if(num2 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num2, dest);
            }
            // A negative Price such as -1 is not zero, so it is written, and as an int32 varint it
            // takes ten bytes on the wire.
            int num3 = obj.Price;
            if(num3 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num3, dest);
            }
            int num4 = obj.Num;
            if(num4 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num4, dest);
            }
            // A null Info is left out entirely. An empty string is not null, so it is still
            // written as a zero-length field 4.
            string num5 = obj.Info;
            if(num5 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(num5, dest);
            }
        }
        /// <summary>
        /// Maps fields 1 to 4 back onto Id, Price, Num and Info, using the same loop-and-dispatch
        /// steps as the other Read overloads.
        /// </summary>
        private static global::GoodsData Read(global::GoodsData obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader())>0) {
                int num2;
                switch(num) {
                    case 1:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsData(), source);
                        num2 = source.ReadInt32();
                        obj.Id = num2;
                        break;
                    case 2:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsData(), source);
                        num2 = source.ReadInt32();
                        obj.Price = num2;
                        break;
                    case 3:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsData(), source);
                        num2 = source.ReadInt32();
                        obj.Num = num2;
                        break;
                    case 4:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsData(), source);
                        string num4 = source.ReadString();
                        // Only a non-null result is assigned, so an Info already set on a
                        // passed-in obj is never replaced by null.
                        if(num4 != null) obj.Info = num4;
                        break;
                    default:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsData(), source);
                        source.SkipField();
                        break;
                    }
            }
            if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsData(), source);
            return obj;
        }
        /// <summary>
        /// Writes ProductId and ProductName as length-delimited fields 1 and 2 and ProductPrice as
        /// varint field 3. If both strings are null and the price is 0, nothing is written for this
        /// object.
        /// </summary>
        private static void Write(global::GoodsInfo obj, global::ProtoBuf.ProtoWriter dest) {
            if((object)obj.GetType()!=(object)typeof(global::GoodsInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::GoodsInfo), obj.GetType());
            string num2 = obj.ProductId;
            // A null ProductId is left out. Read then keeps whatever ProductId the target already
            // held.
            if(num2 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(num2, dest);
            }
            string num3 = obj.ProductName;
            if(num3 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(num3, dest);
            }
            // ProductPrice travels as a plain int and is left out when zero.
            int num4 = obj.ProductPrice;
            if(num4 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num4, dest);
            }
        }
        /// <summary>
        /// Restores ProductId, ProductName and ProductPrice from fields 1 to 3. The local num3 is
        /// shared by both string cases, and num2 holds the price.
        /// </summary>
        private static global::GoodsInfo Read(global::GoodsInfo obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader())>0) {
                int num2;
                switch(num) {
                    case 1:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsInfo(), source);
                        string num3 = source.ReadString();
                        // Assigns only non-null strings, so a missing or null ProductId never
                        // clears an existing value.
                        if(num3 != null) obj.ProductId = num3;
                        break;
                    case 2:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsInfo(), source);
                        num3 = source.ReadString();
                        if(num3 != null) obj.ProductName = num3;
                        break;
                    case 3:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsInfo(), source);
                        num2 = source.ReadInt32();
                        obj.ProductPrice = num2;
                        break;
                    default:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsInfo(), source);
                        source.SkipField();
                        break;
                    }
            }
            if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::GoodsInfo(), source);
            return obj;
        }
        /// <summary>
        /// Writes ItemId as varint field 1, which is left out when zero, and EndTime as field 2,
        /// which is always written. Example: ItemId 0 emits field 2 alone.
        /// </summary>
        private static void Write(global::HeadlineItemData obj, global::ProtoBuf.ProtoWriter dest) {
            if((object)obj.GetType()!=(object)typeof(global::HeadlineItemData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::HeadlineItemData), obj.GetType());
            int num2 = obj.ItemId;
            if(num2 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num2, dest);
            }
            // EndTime has no default check, so every message of this type carries field 2, even
            // one where EndTime is default(DateTime).
            global::System.DateTime val = obj.EndTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(val, dest);
        }
        /// <summary>
        /// Restores ItemId from field 1 and EndTime from field 2. Any other field number is
        /// skipped.
        /// </summary>
        private static global::HeadlineItemData Read(global::HeadlineItemData obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader())>0) {
                switch(num) {
                    case 1:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::HeadlineItemData(), source);
                        int num2 = source.ReadInt32();
                        obj.ItemId = num2;
                        break;
                    case 2:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::HeadlineItemData(), source);
                        // Reads the nested DateTime value that WriteDateTime produced under field
                        // 2.
                        global::System.DateTime num4 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                        obj.EndTime = num4;
                        break;
                    default:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::HeadlineItemData(), source);
                        source.SkipField();
                        break;
                    }
            }
            if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::HeadlineItemData(), source);
            return obj;
        }
        /// <summary>
        /// Writes Headline and Link as length-delimited fields 1 and 2. When both are null, nothing
        /// at all is written, and Read of that empty message returns a fresh instance with no
        /// properties set by Read.
        /// </summary>
        private static void Write(global::HeadlineLinkData obj, global::ProtoBuf.ProtoWriter dest) {
            if((object)obj.GetType()!=(object)typeof(global::HeadlineLinkData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::HeadlineLinkData), obj.GetType());
            string num2 = obj.Headline;
            if(num2 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(num2, dest);
            }
            // Link is handled on its own and is left out only when null. Headline and Link can
            // each be present or absent independently.
            string num3 = obj.Link;
            if(num3 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(num3, dest);
            }
        }
        /// <summary>
        /// Restores Headline from field 1 and Link from field 2, reusing one string local for both.
        /// </summary>
        private static global::HeadlineLinkData Read(global::HeadlineLinkData obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader())>0) {
                switch(num) {
                    case 1:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::HeadlineLinkData(), source);
                        string num2 = source.ReadString();
                        if(num2 != null) obj.Headline = num2;
                        break;
                    case 2:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::HeadlineLinkData(), source);
                        num2 = source.ReadString();
                        // A null read result leaves the existing Link in place.
                        if(num2 != null) obj.Link = num2;
                        break;
                    default:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::HeadlineLinkData(), source);
                        source.SkipField();
                        break;
                    }
            }
            if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::HeadlineLinkData(), source);
            return obj;
        }
        /// <summary>
        /// Writes InventorySn as field 1 using WriteInt64, so values beyond int range keep all 64
        /// bits. ItemId, ItemCount and TotalCount follow as int varints in fields 2 to 4, each left
        /// out when zero.
        /// </summary>
        private static void Write(global::InventoryData obj, global::ProtoBuf.ProtoWriter dest) {
            if((object)obj.GetType()!=(object)typeof(global::InventoryData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::InventoryData), obj.GetType());
            // InventorySn is compared against default(long), so a serial number of 0 is never
            // written.
            long num2 = obj.InventorySn;
            if(num2 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64((long)num2, dest);
            }
            int num3 = obj.ItemId;
            if(num3 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num3, dest);
            }
            int num4 = obj.ItemCount;
            if(num4 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num4, dest);
            }
            int num5 = obj.TotalCount;
            if(num5 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num5, dest);
            }
        }
        /// <summary>
        /// Reads field 1 with ReadInt64 to match WriteInt64 in the writer. Fields 2 to 4 are read
        /// as ints into the shared local num3.
        /// </summary>
        private static global::InventoryData Read(global::InventoryData obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader())>0) {
                long num2;
                switch(num) {
                    case 1:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::InventoryData(), source);
                        // Reading this field as Int32 instead would cut off the high bits of any
                        // serial above int range, so the long read here must match the writer.
                        num2 = source.ReadInt64();
                        obj.InventorySn = num2;
                        break;
                    case 2:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::InventoryData(), source);
                        int num3 = source.ReadInt32();
                        obj.ItemId = num3;
                        break;
                    case 3:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::InventoryData(), source);
                        num3 = source.ReadInt32();
                        obj.ItemCount = num3;
                        break;
                    case 4:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::InventoryData(), source);
                        num3 = source.ReadInt32();
                        obj.TotalCount = num3;
                        break;
                    default:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::InventoryData(), source);
                        source.SkipField();
                        break;
                    }
            }
            if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::InventoryData(), source);
            return obj;
        }
        /// <summary>
        /// Uses the same layout as HeadlineItemData: ItemId as varint field 1, left out when zero,
        /// and EndTime as field 2, always written.
        /// </summary>
        private static void Write(global::ItemEffectData obj, global::ProtoBuf.ProtoWriter dest) {
            if((object)obj.GetType()!=(object)typeof(global::ItemEffectData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ItemEffectData), obj.GetType());
            int num2 = obj.ItemId;
            if(num2 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num2, dest);
            }
            // EndTime is written even at its default value, so field 2 is always present.
            global::System.DateTime val = obj.EndTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(val, dest);
        }
        /// <summary>
        /// Restores ItemId from field 1 and EndTime from field 2 and skips all other field numbers.
        /// </summary>
        private static global::ItemEffectData Read(global::ItemEffectData obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader())>0) {
                switch(num) {
                    case 1:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemEffectData(), source);
                        int num2 = source.ReadInt32();
                        obj.ItemId = num2;
                        break;
                    case 2:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemEffectData(), source);
                        global::System.DateTime num4 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                        obj.EndTime = num4;
                        break;
                    default:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemEffectData(), source);
                        source.SkipField();
                        break;
                    }
            }
            if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemEffectData(), source);
            return obj;
        }
        /// <summary>
        /// Field numbering starts at 2 here. ItemSlot1 to ItemSlot5 use fields 2 to 6, and
        /// ItemSlotState1 to ItemSlotState5 use fields 7 to 11. Field 1 is never written, and Read
        /// skips it if it appears.
        /// </summary>
        private static void Write(global::ItemSlotData obj, global::ProtoBuf.ProtoWriter dest) {
            if((object)obj.GetType()!=(object)typeof(global::ItemSlotData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ItemSlotData), obj.GetType());
            // Each slot integer is left out when zero. Example: ItemSlot1 12 and ItemSlot2 0 emits
            // field 2 with 12 and no field 3.
            int num2 = obj.ItemSlot1;
            if(num2 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num2, dest);
            }
            int num3 = obj.ItemSlot2;
            if(num3 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num3, dest);
            }
            int num4 = obj.ItemSlot3;
            if(num4 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num4, dest);
            }
            int num5 = obj.ItemSlot4;
            if(num5 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num5, dest);
            }
            int num6 = obj.ItemSlot5;
            if(num6 != default(int)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int)num6, dest);
            }
            // A state equal to default(ItemSlotState), the enum's zero value, is left out. Read
            // then keeps the target's existing state for that slot.
            global::ItemSlotState num7 = obj.ItemSlotState1;
            if(num7 != default(global::ItemSlotState)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                // Each member maps to an explicit wire number (Empty 0, Lock 1, UnUsed 2, Exist
                // 3), not to its underlying value. Example: ItemSlotState1 set to Lock is written
                // as field 7 with value 1.
                switch(num7) {
                    case global::ItemSlotState.Empty:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                        break;
                    case global::ItemSlotState.Lock:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                        break;
                    case global::ItemSlotState.UnUsed:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                        break;
                    case global::ItemSlotState.Exist:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                        break;
                    // Any value outside the four named members, such as an integer cast to the
                    // enum, raises an error through ThrowEnumException. The header has already
                    // been written at that point, so the output is left incomplete.
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, num7);
                        break;
                    }
            }
            // Slots 2 to 5 repeat the same mapping and differ only in their field numbers, 8 to
            // 11.
            global::ItemSlotState num8 = obj.ItemSlotState2;
            if(num8 != default(global::ItemSlotState)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                switch(num8) {
                    case global::ItemSlotState.Empty:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                        break;
                    case global::ItemSlotState.Lock:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                        break;
                    case global::ItemSlotState.UnUsed:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                        break;
                    case global::ItemSlotState.Exist:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, num8);
                        break;
                    }
            }
            global::ItemSlotState num9 = obj.ItemSlotState3;
            if(num9 != default(global::ItemSlotState)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                switch(num9) {
                    case global::ItemSlotState.Empty:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                        break;
                    case global::ItemSlotState.Lock:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                        break;
                    case global::ItemSlotState.UnUsed:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                        break;
                    case global::ItemSlotState.Exist:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, num9);
                        break;
                    }
            }
            global::ItemSlotState num10 = obj.ItemSlotState4;
            if(num10 != default(global::ItemSlotState)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                switch(num10) {
                    case global::ItemSlotState.Empty:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                        break;
                    case global::ItemSlotState.Lock:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                        break;
                    case global::ItemSlotState.UnUsed:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                        break;
                    case global::ItemSlotState.Exist:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, num10);
                        break;
                    }
            }
            global::ItemSlotState num11 = obj.ItemSlotState5;
            if(num11 != default(global::ItemSlotState)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                switch(num11) {
                    case global::ItemSlotState.Empty:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                        break;
                    case global::ItemSlotState.Lock:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                        break;
                    case global::ItemSlotState.UnUsed:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                        break;
                    case global::ItemSlotState.Exist:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, num11);
                        break;
                    }
            }
        }
        /// <summary>
        /// Works as the mirror of the writer. Fields 2 to 6 go into ItemSlot1 to ItemSlot5, and
        /// fields 7 to 11 are decoded through a switch into the five states.
        /// </summary>
        private static global::ItemSlotData Read(global::ItemSlotData obj, global::ProtoBuf.ProtoReader source) {
            // val is shared by all state cases and starts at the enum default. Each case sets it
            // in the switch before assigning, so one slot's state does not carry over into the
            // next.
            global::ItemSlotState val = default(global::ItemSlotState);
            int num;
            while((num = source.ReadFieldHeader())>0) {
                int num3;
                switch(num) {
                    case 2:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        int num2 = source.ReadInt32();
                        obj.ItemSlot1 = num2;
                        break;
                    case 3:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        obj.ItemSlot2 = num3;
                        break;
                    case 4:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        obj.ItemSlot3 = num3;
                        break;
                    case 5:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        obj.ItemSlot4 = num3;
                        break;
                    case 6:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        obj.ItemSlot5 = num3;
                        break;
                    case 7:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        // Turns the wire number back into a member. For example, 3 becomes Exist
                        // and is stored in ItemSlotState1. Values outside 0 to 3 raise an error
                        // through ThrowEnumException, so an unknown state stops the read instead
                        // of being skipped.
                        switch(num3) {
                            case 0:
                                val = global::ItemSlotState.Empty;
                                break;
                            case 1:
                                val = global::ItemSlotState.Lock;
                                break;
                            case 2:
                                val = global::ItemSlotState.UnUsed;
                                break;
                            case 3:
                                val = global::ItemSlotState.Exist;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::ItemSlotState), num3);
                                break;
                            }
                        obj.ItemSlotState1 = val;
                        break;
                    case 8:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        // Uses the same wire-number table as field 7, and the result goes into
                        // ItemSlotState2.
                        switch(num3) {
                            case 0:
                                val = global::ItemSlotState.Empty;
                                break;
                            case 1:
                                val = global::ItemSlotState.Lock;
                                break;
                            case 2:
                                val = global::ItemSlotState.UnUsed;
                                break;
                            case 3:
                                val = global::ItemSlotState.Exist;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::ItemSlotState), num3);
                                break;
                            }
                        obj.ItemSlotState2 = val;
                        break;
                    case 9:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        switch(num3) {
                            case 0:
                                val = global::ItemSlotState.Empty;
                                break;
                            case 1:
                                val = global::ItemSlotState.Lock;
                                break;
                            case 2:
                                val = global::ItemSlotState.UnUsed;
                                break;
                            case 3:
                                val = global::ItemSlotState.Exist;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::ItemSlotState), num3);
                                break;
                            }
                        obj.ItemSlotState3 = val;
                        break;
                    case 10:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        switch(num3) {
                            case 0:
                                val = global::ItemSlotState.Empty;
                                break;
                            case 1:
                                val = global::ItemSlotState.Lock;
                                break;
                            case 2:
                                val = global::ItemSlotState.UnUsed;
                                break;
                            case 3:
                                val = global::ItemSlotState.Exist;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::ItemSlotState), num3);
                                break;
                            }
                        obj.ItemSlotState4 = val;
                        break;
                    case 11:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        num3 = source.ReadInt32();
                        switch(num3) {
                            case 0:
                                val = global::ItemSlotState.Empty;
                                break;
                            case 1:
                                val = global::ItemSlotState.Lock;
                                break;
                            case 2:
                                val = global::ItemSlotState.UnUsed;
                                break;
                            case 3:
                                val = global::ItemSlotState.Exist;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::ItemSlotState), num3);
                                break;
                            }
                        obj.ItemSlotState5 = val;
                        break;
                    // Also catches field 1, which this type never writes, so input carrying it
                    // still loads.
                    default:
                        if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
                        source.SkipField();
                        break;
                    }
            }
            // Returns a fresh instance for an empty message, so the caller never receives null.
            if(obj==null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::ItemSlotData(), source);
            return obj;
        }
        /// <summary>
        /// Writes Name and Chat as length-delimited fields 1 and 4, ImageId and ImaageId as short
        /// varints in fields 2 and 3, and ChatDate as field 5, always written. Example: Name set,
        /// both ids 0 and Chat null emits fields 1 and 5 only.
        /// </summary>
        private static void Write(global::LegionChatData obj, global::ProtoBuf.ProtoWriter dest) {
            if((object)obj.GetType()!=(object)typeof(global::LegionChatData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::LegionChatData), obj.GetType());
            string num2 = obj.Name;
            if(num2 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(num2, dest);
            }
            // ImageId and ImaageId are separate properties with separate field numbers. Each is
            // written on its own when non-zero.
            short num3 = obj.ImageId;
            if(num3 != default(short)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // WriteInt16 still uses a varint on the wire. A negative short is sign-extended
                // and takes ten bytes, like a negative int.
                global::ProtoBuf.ProtoWriter.WriteInt16((short)num3, dest);
            }
            short num4 = obj.ImaageId;
            if(num4 != default(short)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt16((short)num4, dest);
            }
            // A null Chat is left out, while an empty string is still written as a zero-length
            // field 4.
            string num5 = obj.Chat;
            if(num5 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(num5, dest);
            }
            // ChatDate has no default check, so every message of this type carries field 5.
            global::System.DateTime val = obj.ChatDate;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(val, dest);
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
