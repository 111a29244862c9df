using System;
using System.Collections.Generic;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
    {        private static FGatyaRes Read(FGatyaRes a, ProtoBuf.ProtoReader b)
        {
            // ReadFieldHeader returns zero at the end of the message, or at the end of the current
            // sub-message when called inside one, and that ends the loop. Fields may arrive in any
            // order, and a field that repeats overwrites or appends, depending on its case.
            int key = b.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: ProtoBuf.SubItemToken token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            // NoteObject registers the new instance with the reader before any of
                            // its fields are read, as the library's object tracking expects. The
                            // instance is created by the first field seen, known or not.
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        // The current value is passed in so that a second occurrence of field 1
                        // merges into the existing object instead of replacing it. The property is
                        // only reassigned when the nested Read returns non-null.
                        RewardObjectData subitem = a.PriceObjectData;
                        // StartSubItem and EndSubItem must stay paired around the nested read. The
                        // token limits the reader to the sub-message's length prefix, so the
                        // nested loop stops at its end and not at the end of the outer message.
                        token = ProtoBuf.ProtoReader.StartSubItem(b);
                        subitem = Read(subitem, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        if (subitem != null) a.PriceObjectData = subitem;
                        break;
                    case 2: List<FGatyaResultData> OldList;
                        List<FGatyaResultData> NewList;
                        int fieldNumber;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        OldList = a.ResultList;
                        NewList = OldList;
                        if (OldList == null)
                        {
                            NewList = new List<FGatyaResultData>();
                        }
                        // The field number is captured before the loop so TryReadFieldHeader
                        // compares against this field and not whatever header comes next.
                        fieldNumber = b.FieldNumber;
                        // The do/while consumes one run of consecutive entries with the same field
                        // number, each a length-prefixed sub-message. TryReadFieldHeader only
                        // advances when the next header matches; otherwise it leaves that header
                        // for the outer loop. Each element is read from null, so every entry
                        // becomes a new instance.
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList.Add(Read((FGatyaResultData)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        // When the list already existed, items were appended to it in place, so
                        // the setter is skipped and only a freshly created list is assigned. A
                        // repeated field split into non-adjacent runs re-enters its case and keeps
                        // appending to the same list, so elements accumulate across runs rather
                        // than replace each other.
                        if (object.ReferenceEquals(NewList, OldList)) NewList = null;
                        if (NewList != null) a.ResultList = NewList;
                        break;
                    case 3: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.RemainBuyCount = fieldNumber;
                        break;
                    case 4: List<InventoryData> OldList0;
                        List<InventoryData> NewList0;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        OldList0 = a.Inventory;
                        NewList0 = OldList0;
                        if (OldList0 == null)
                        {
                            NewList0 = new List<InventoryData>();
                        }
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList0.Add(Read((InventoryData)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList0, OldList0)) NewList0 = null;
                        if (NewList0 != null) a.Inventory = NewList0;
                        break;
                    case 5: List<EventBuffData> OldList1;
                        List<EventBuffData> NewList1;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        OldList1 = a.EventBuff;
                        NewList1 = OldList1;
                        if (OldList1 == null)
                        {
                            NewList1 = new List<EventBuffData>();
                        }
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList1.Add(Read((EventBuffData)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList1, OldList1)) NewList1 = null;
                        if (NewList1 != null) a.EventBuff = NewList1;
                        break;
                    case 6: List<PartsData> OldList2;
                        List<PartsData> NewList2;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        OldList2 = a.Parts;
                        NewList2 = OldList2;
                        if (OldList2 == null)
                        {
                            NewList2 = new List<PartsData>();
                        }
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList2.Add(Read((PartsData)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList2, OldList2)) NewList2 = null;
                        if (NewList2 != null) a.Parts = NewList2;
                        break;
                    case 7: List<UnitData> OldList3;
                        List<UnitData> NewList3;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        OldList3 = a.Unit;
                        NewList3 = OldList3;
                        if (OldList3 == null)
                        {
                            NewList3 = new List<UnitData>();
                        }
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList3.Add(Read((UnitData)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList3, OldList3)) NewList3 = null;
                        if (NewList3 != null) a.Unit = NewList3;
                        break;
                    case 8: List<RewardObjectData> OldList4;
                        List<RewardObjectData> NewList4;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        OldList4 = a.ObjectData;
                        NewList4 = OldList4;
                        if (OldList4 == null)
                        {
                            NewList4 = new List<RewardObjectData>();
                        }
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList4.Add(Read((RewardObjectData)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList4, OldList4)) NewList4 = null;
                        if (NewList4 != null) a.ObjectData = NewList4;
                        break;
                    // Unknown field numbers are skipped and dropped, so extra fields from a sender
                    // do not break this reader. They are not kept and will not be written back
                    // out.
                    default: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
                        }
                        b.SkipField();
                        break;
                }
                key = b.ReadFieldHeader();
            }
            // A message with no fields at all still yields an empty instance, never null.
            if (a == null)
            {
                ProtoBuf.ProtoReader.NoteObject(a = new FGatyaRes(), b);
            }
            return a;
        }
        /// <summary>
        /// The request carries no fields, so after the type check nothing is written and its
        /// encoding is zero bytes long.
        /// </summary>
        private static void Write(GetGatyaSetting2Req a, ProtoBuf.ProtoWriter b)
        {
            // Only the exact type is accepted. A derived instance throws, because this method
            // writes only the fields of this type.
            if (((object)a).GetType() != typeof(GetGatyaSetting2Req))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetGatyaSetting2Req), ((object)a).GetType());
            }
        }
        /// <summary>
        /// Every incoming field is skipped because the type has none. The result is the instance
        /// passed in, or a new empty one.
        /// </summary>
        private static GetGatyaSetting2Req Read(GetGatyaSetting2Req a, ProtoBuf.ProtoReader b)
        {
            int key = b.ReadFieldHeader();
            while (key > 0)
            {
                // Any field, even an unknown one, creates the instance before it is skipped.
                if (a == null)
                {
                    ProtoBuf.ProtoReader.NoteObject(a = new GetGatyaSetting2Req(), b);
                }
                b.SkipField();
                key = b.ReadFieldHeader();
            }
            if (a == null)
            {
                ProtoBuf.ProtoReader.NoteObject(a = new GetGatyaSetting2Req(), b);
            }
            return a;
        }
        /// <summary>
        /// Writes the settings reply: UnlockSetting as field 1, then UnlockFlag, OpenFlag and
        /// EventFlag as fields 2 to 4. Fields go out in ascending number order.
        /// </summary>
        private static void Write(GetGatyaSetting2Res a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(GetGatyaSetting2Res))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetGatyaSetting2Res), ((object)a).GetType());
            }
            ProtoBuf.SubItemToken token;
            UnlockSetting subitem = a.UnlockSetting;
            if (subitem != null)
            {
                // Sub-messages use wire type String, which means length-delimited. For field 1 the
                // tag byte is (1 << 3) | 2 = 0x0A, followed by the length and the body.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(subitem, b);
                Write(subitem, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            // A null list and an empty list both write nothing. A reader then leaves the property
            // at its initial value, so an empty list does not survive a round trip as such. Each
            // element gets its own field header, and the elements are not packed.
            List<GatyaUnlockFlag> subitem0 = a.UnlockFlag;
            if (subitem0 != null)
            {
                List<GatyaUnlockFlag>.Enumerator enumerator = subitem0.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    GatyaUnlockFlag item = enumerator.Current;
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                        token = ProtoBuf.ProtoWriter.StartSubItem(item, b);
                        Write(item, b);
                        ProtoBuf.ProtoWriter.EndSubItem(token, b);
                    }
                }
            }
            List<GatyaUnlockFlag> OldList5 = a.OpenFlag;
            List<GatyaUnlockFlag> list5 = OldList5;
            if (OldList5 != null)
            {
                List<GatyaUnlockFlag>.Enumerator enumerator = list5.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    GatyaUnlockFlag item6 = enumerator.Current;
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                        token = ProtoBuf.ProtoWriter.StartSubItem(item6, b);
                        Write(item6, b);
                        ProtoBuf.ProtoWriter.EndSubItem(token, b);
                    }
                }
            }
            List<GatyaUnlockFlag> OldList = a.EventFlag;
            List<GatyaUnlockFlag> list = OldList;
            if (OldList != null)
            {
                List<GatyaUnlockFlag>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    GatyaUnlockFlag item0 = enumerator.Current;
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
                        token = ProtoBuf.ProtoWriter.StartSubItem(item0, b);
                        Write(item0, b);
                        ProtoBuf.ProtoWriter.EndSubItem(token, b);
                    }
                }
            }
        }
        /// <summary>
        /// Fields 2, 3 and 4 share the element type GatyaUnlockFlag and are told apart only by
        /// field number, so the case numbers must match the ones used in Write.
        /// </summary>
        private static GetGatyaSetting2Res Read(GetGatyaSetting2Res a, ProtoBuf.ProtoReader b)
        {
            int key = b.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: ProtoBuf.SubItemToken token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new GetGatyaSetting2Res(), b);
                        }
                        UnlockSetting subitem = a.UnlockSetting;
                        token = ProtoBuf.ProtoReader.StartSubItem(b);
                        subitem = Read(subitem, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        if (subitem != null) a.UnlockSetting = subitem;
                        break;
                    case 2: List<GatyaUnlockFlag> OldList;
                        List<GatyaUnlockFlag> NewList;
                        int fieldNumber;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new GetGatyaSetting2Res(), b);
                        }
                        OldList = a.UnlockFlag;
                        NewList = OldList;
                        if (OldList == null)
                        {
                            NewList = new List<GatyaUnlockFlag>();
                        }
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList.Add(Read((GatyaUnlockFlag)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList, OldList)) NewList = null;
                        if (NewList != null) a.UnlockFlag = NewList;
                        break;
                    case 3: List<GatyaUnlockFlag> OldList0;
                        List<GatyaUnlockFlag> NewList0;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new GetGatyaSetting2Res(), b);
                        }
                        OldList0 = a.OpenFlag;
                        NewList0 = OldList0;
                        if (OldList0 == null)
                        {
                            NewList0 = new List<GatyaUnlockFlag>();
                        }
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList0.Add(Read((GatyaUnlockFlag)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList0, OldList0)) NewList0 = null;
                        if (NewList0 != null) a.OpenFlag = NewList0;
                        break;
                    case 4: List<GatyaUnlockFlag> OldList1;
                        List<GatyaUnlockFlag> NewList1;
                        token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new GetGatyaSetting2Res(), b);
                        }
                        OldList1 = a.EventFlag;
                        NewList1 = OldList1;
                        if (OldList1 == null)
                        {
                            NewList1 = new List<GatyaUnlockFlag>();
                        }
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList1.Add(Read((GatyaUnlockFlag)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList1, OldList1)) NewList1 = null;
                        if (NewList1 != null) a.EventFlag = NewList1;
                        break;
                    default: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new GetGatyaSetting2Res(), b);
                        }
                        b.SkipField();
                        break;
                }
                key = b.ReadFieldHeader();
            }
            if (a == null)
            {
                ProtoBuf.ProtoReader.NoteObject(a = new GetGatyaSetting2Res(), b);
            }
            return a;
        }
        /// <summary>
        /// Writes the paid recruit request. Both fields are omitted when they hold their default
        /// value.
        /// </summary>
        private static void Write(UnitRecruitPaid2Req a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(UnitRecruitPaid2Req))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitRecruitPaid2Req), ((object)a).GetType());
            }
            // Zero is not written, so a GatyaId of 0 and an absent field read back the same way.
            // As a varint field 1 the tag byte is 0x08, and a value of 300 then follows as the two
            // bytes 0xAC 0x02.
            int subitem = a.GatyaId;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            PaymentType value = a.PaymentType;
            // The enum's default value is never written. The reader then leaves PaymentType at
            // whatever the constructor set.
            if (value != default(PaymentType))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                // Wire numbers are listed explicitly here rather than cast from the enum. Each
                // free variant sits ten above its paid counterpart (1 and 11, 2 and 12, 3 and 13),
                // and TAMAHAGANE_FP uses 101. This table must stay in step with the one in Read.
                switch (value)
                {
                    case PaymentType.TAMAHAGANE:
                        ProtoBuf.ProtoWriter.WriteInt32(1, b);
                        break;
                    case PaymentType.FREE_TAMAHAGANE:
                        ProtoBuf.ProtoWriter.WriteInt32(11, b);
                        break;
                    case PaymentType.FP:
                        ProtoBuf.ProtoWriter.WriteInt32(2, b);
                        break;
                    case PaymentType.FREE_FP:
                        ProtoBuf.ProtoWriter.WriteInt32(12, b);
                        break;
                    case PaymentType.GATYA_TICKET:
                        ProtoBuf.ProtoWriter.WriteInt32(3, b);
                        break;
                    case PaymentType.FREE_GATYA_TICKET:
                        ProtoBuf.ProtoWriter.WriteInt32(13, b);
                        break;
                    case PaymentType.SSR_GATYA_TICKET:
                        ProtoBuf.ProtoWriter.WriteInt32(4, b);
                        break;
                    case PaymentType.TAMAHAGANE_FP:
                        ProtoBuf.ProtoWriter.WriteInt32(101, b);
                        break;
                    // Any other value, such as an undefined number cast to the enum, throws
                    // instead of being sent.
                    default:
                        ProtoBuf.ProtoWriter.ThrowEnumException(b, value);
                        break;
                }
            }
        }
        /// <summary>
        /// Reads the paid recruit request. PaymentType is only assigned when field 2 is present.
        /// </summary>
        private static UnitRecruitPaid2Req Read(UnitRecruitPaid2Req a, ProtoBuf.ProtoReader b)
        {
            // The decoded enum lives outside the loop. If field 2 appears more than once, the last
            // occurrence wins.
            PaymentType value = default(PaymentType);
            int key = b.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: int subitem;
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Req(), b);
                        }
                        subitem = b.ReadInt32();
                        a.GatyaId = subitem;
                        break;
                    case 2: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Req(), b);
                        }
                        subitem = b.ReadInt32();
                        // Must mirror the table in Write: 1, 11, 2, 12, 3, 13, 4 and 101.
                        switch (subitem)
                        {
                            case 1:
                                value = PaymentType.TAMAHAGANE;
                                break;
                            case 11:
                                value = PaymentType.FREE_TAMAHAGANE;
                                break;
                            case 2:
                                value = PaymentType.FP;
                                break;
                            case 12:
                                value = PaymentType.FREE_FP;
                                break;
                            case 3:
                                value = PaymentType.GATYA_TICKET;
                                break;
                            case 13:
                                value = PaymentType.FREE_GATYA_TICKET;
                                break;
                            case 4:
                                value = PaymentType.SSR_GATYA_TICKET;
                                break;
                            case 101:
                                value = PaymentType.TAMAHAGANE_FP;
                                break;
                            // An unrecognised wire number throws rather than being skipped, so a
                            // payment code outside this table fails the whole read.
                            default:
                                b.ThrowEnumException(typeof(PaymentType), subitem);
                                break;
                        }
                        a.PaymentType = value;
                        break;
                    default: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Req(), b);
                        }
                        b.SkipField();
                        break;
                }
                key = b.ReadFieldHeader();
            }
            if (a == null)
            {
                ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Req(), b);
            }
            return a;
        }
        /// <summary>
        /// Writes the recruit result: the received units as field 1, then the updated balances and
        /// counters as fields 2 to 11.
        /// </summary>
        private static void Write(UnitRecruitPaid2Res a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(UnitRecruitPaid2Res))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitRecruitPaid2Res), ((object)a).GetType());
            }
            // Each UnitData is written as its own length-delimited field 1 entry. A null or empty
            // list writes nothing.
            List<UnitData> OldList = a.GetUnits;
            List<UnitData> list = OldList;
            if (OldList != null)
            {
                List<UnitData>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    UnitData item = enumerator.Current;
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, b);
                        Write(item, b);
                        ProtoBuf.ProtoWriter.EndSubItem(token, b);
                    }
                }
            }
            // Balances equal to zero are left off the wire and are not assigned on read. On a
            // fresh instance they therefore come back as the property's initial value.
            int subitem = a.CurrentPaidTamahagane;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            subitem = a.CurrentFreeTamahagane;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            subitem = a.CurrentFP;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            subitem = a.CurrentGatyaTicket;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            subitem = a.CurrentSSRGatyaTicket;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            subitem = a.CurrentFame;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            // SSRCount is a byte but travels as an ordinary varint. Values from 128 to 255 take
            // two bytes.
            byte byte0 = a.SSRCount;
            if (byte0 != default(byte))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteByte(byte0, b);
            }
            subitem = a.BuyCount;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            subitem = a.GatyaId;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
            // False is never written, and only true appears on the wire. As field 11 varint its
            // tag byte is (11 << 3) | 0 = 0x58.
            bool boolean = a.GatyaUpdateFlag;
            if (boolean)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(boolean, b);
            }
        }
        /// <summary>
        /// Reads the recruit result. Fields 2 to 11 are scalars and simply overwrite the property
        /// each time they appear.
        /// </summary>
        private static UnitRecruitPaid2Res Read(UnitRecruitPaid2Res a, ProtoBuf.ProtoReader b)
        {
            int key = b.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: List<UnitData> OldList;
                        List<UnitData> NewList;
                        int fieldNumber;
                        ProtoBuf.SubItemToken token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        OldList = a.GetUnits;
                        NewList = OldList;
                        if (OldList == null)
                        {
                            NewList = new List<UnitData>();
                        }
                        // Consecutive field 1 entries are read in one pass, and later runs append
                        // to the same list, as in FGatyaRes.
                        fieldNumber = b.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(b);
                            NewList.Add(Read((UnitData)null, b));
                            ProtoBuf.ProtoReader.EndSubItem(token, b);
                        } while (b.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList, OldList)) NewList = null;
                        if (NewList != null) a.GetUnits = NewList;
                        break;
                    case 2: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.CurrentPaidTamahagane = fieldNumber;
                        break;
                    case 3: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.CurrentFreeTamahagane = fieldNumber;
                        break;
                    case 4: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.CurrentFP = fieldNumber;
                        break;
                    case 5: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.CurrentGatyaTicket = fieldNumber;
                        break;
                    case 6: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.CurrentSSRGatyaTicket = fieldNumber;
                        break;
                    case 7: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.CurrentFame = fieldNumber;
                        break;
                    case 8: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        // Field 8 is read back as a byte, matching WriteByte on the writing side.
                        byte ret;
                        ret = b.ReadByte();
                        a.SSRCount = ret;
                        break;
                    case 9: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.BuyCount = fieldNumber;
                        break;
                    case 10: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        fieldNumber = b.ReadInt32();
                        a.GatyaId = fieldNumber;
                        break;
                    case 11: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        bool ret0;
                        ret0 = b.ReadBoolean();
                        a.GatyaUpdateFlag = ret0;
                        break;
                    default: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
                        }
                        b.SkipField();
                        break;
                }
                key = b.ReadFieldHeader();
            }
            if (a == null)
            {
                ProtoBuf.ProtoReader.NoteObject(a = new UnitRecruitPaid2Res(), b);
            }
            return a;
        }
        /// <summary>
        /// Writes the item use request: the unit serial, the inventory serial and the count. Each
        /// is omitted when zero.
        /// </summary>
        private static void Write(UseItemUnit2Req a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(UseItemUnit2Req))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UseItemUnit2Req), ((object)a).GetType());
            }
            // The serials are 64-bit varints. Zero is omitted, and a negative value takes ten
            // bytes on the wire.
            long _UnitSn = a.UnitSn;
            if (_UnitSn != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(_UnitSn, b);
            }
            long _InventorySn = a.InventorySn;
            if (_InventorySn != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt64(_InventorySn, b);
            }
            // A count of zero is omitted, so a reader cannot tell zero from absent.
            int subitem = a.ItemCount;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, b);
            }
        }
        /// <summary>
        /// Reads the item use request. Fields 1 and 2 are read as 64-bit and field 3 as 32-bit,
        /// matching Write.
        /// </summary>
        private static UseItemUnit2Req Read(UseItemUnit2Req a, ProtoBuf.ProtoReader b)
        {
            int key = b.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UseItemUnit2Req(), b);
                        }
                        long subitem;
                        subitem = b.ReadInt64();
                        a.UnitSn = subitem;
                        break;
                    case 2: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UseItemUnit2Req(), b);
                        }
                        subitem = b.ReadInt64();
                        a.InventorySn = subitem;
                        break;
                    case 3: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UseItemUnit2Req(), b);
                        }
                        int itemCount = b.ReadInt32();
                        a.ItemCount = itemCount;
                        break;
                    default: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UseItemUnit2Req(), b);
                        }
                        b.SkipField();
                        break;
                }
                key = b.ReadFieldHeader();
            }
            if (a == null)
            {
                ProtoBuf.ProtoReader.NoteObject(a = new UseItemUnit2Req(), b);
            }
            return a;
        }
        /// <summary>
        /// Writes the item use reply. The only field is the updated UnitData, and it is left out
        /// entirely when null.
        /// </summary>
        private static void Write(UseItemUnit2Res a, ProtoBuf.ProtoWriter b)
        {
            if (((object)a).GetType() != typeof(UseItemUnit2Res))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UseItemUnit2Res), ((object)a).GetType());
            }
            ProtoBuf.SubItemToken token;
            UnitData subitem = a.UnitData;
            if (subitem != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(subitem, b);
                Write(subitem, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        /// <summary>
        /// Reads the item use reply. A missing field 1 leaves UnitData at its initial value.
        /// </summary>
        private static UseItemUnit2Res Read(UseItemUnit2Res a, ProtoBuf.ProtoReader b)
        {
            int key = b.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: ProtoBuf.SubItemToken token = default(ProtoBuf.SubItemToken);
                        if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UseItemUnit2Res(), b);
                        }
                        // The existing UnitData is passed in, so a repeated field 1 merges into
                        // it. The property is only set when the nested Read returns non-null.
                        UnitData subitem = a.UnitData;
                        token = ProtoBuf.ProtoReader.StartSubItem(b);
                        subitem = Read(subitem, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        if (subitem != null) a.UnitData = subitem;
                        break;
                    default: if (a == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(a = new UseItemUnit2Res(), b);
                        }
                        b.SkipField();
                        break;
                }
                key = b.ReadFieldHeader();
            }
            if (a == null)
            {
                ProtoBuf.ProtoReader.NoteObject(a = new UseItemUnit2Res(), b);
            }
            return a;
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
