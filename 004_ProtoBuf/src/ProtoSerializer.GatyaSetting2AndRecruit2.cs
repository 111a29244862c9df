/*
 * Converts several request and response messages to and from the protobuf wire format for a
 * protobuf-net type model. Each Write first rejects subtypes, then emits only fields holding
 * non-default values, tagging each with its field number and wire type. Nested messages and list
 * elements are wrapped in StartSubItem/EndSubItem pairs and passed to the Write overload for their
 * type. Each Read loops over field headers until the reader reports zero, creates its target only
 * when needed, registers it with NoteObject and skips unknown fields. Repeated fields are appended
 * to any list already on the object, and PaymentType is mapped to fixed wire numbers in both
 * directions.
 */
using System;
using System.Collections.Generic;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
    {        private static FGatyaRes Read(FGatyaRes obj, ProtoBuf.ProtoReader reader)
        {
            // Reads an FGatyaRes from the current message or sub-item. ReadFieldHeader returns the
            // next field number, or 0 once the end of the enclosing message is reached, which ends
            // the loop. Each switch arm consumes exactly one field's payload, so the next call
            // lands on a header.
            int key = reader.ReadFieldHeader();
            while (key > 0)
            {
                // Field numbers must match the ones the writing side uses for this message; a
                // number with no case falls to default and is skipped.
                switch (key)
                {
                    // Field 1 is a single nested message. The current PriceObjectData is passed
                    // in, so a value already on obj is filled in rather than replaced. The
                    // StartSubItem token must be handed back to EndSubItem so the reader returns
                    // to the outer message's limits.
                    case 1: ProtoBuf.SubItemToken token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            // The target is only created once a field arrives. NoteObject
                            // registers it with the reader as soon as it exists, before any of its
                            // fields are read.
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        RewardObjectData subitem = obj.PriceObjectData;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        subitem = Read(subitem, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // The property is only assigned when the nested Read produced an object,
                        // so a value already present stays as the same instance.
                        if (subitem != null) obj.PriceObjectData = subitem;
                        break;
                    // Field 2 is a repeated nested message, read as one length-delimited entry per
                    // header. Entries are appended to the existing ResultList when there is one.
                    // For example, if obj already holds 2 results and 3 entries arrive, the list
                    // ends with 5.
                    case 2: List<FGatyaResultData> OldList;
                        List<FGatyaResultData> NewList;
                        int fieldNumber;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        OldList = obj.ResultList;
                        NewList = OldList;
                        if (OldList == null)
                        {
                            // A new list is made only when the property is null; otherwise the
                            // existing list is filled in place.
                            NewList = new List<FGatyaResultData>();
                        }
                        // fieldNumber remembers the number of the header just read, so the
                        // do/while keeps consuming entries while the following headers repeat it.
                        // TryReadFieldHeader leaves a header with a different number in place for
                        // the ReadFieldHeader call at the end of the outer loop.
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A null target makes each element a fresh instance rather than
                            // reusing an earlier one.
                            NewList.Add(Read((FGatyaResultData)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // When the list was extended in place, the setter is not called again;
                        // only a newly created list is assigned. Example: ResultList is null and
                        // three entries arrive, so a new 3-item list is set on obj.
                        if (object.ReferenceEquals(NewList, OldList)) NewList = null;
                        if (NewList != null) obj.ResultList = NewList;
                        break;
                    case 3: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        // fieldNumber is reused here as a plain int holder. Switch sections share
                        // one scope, so the variable declared for field 2 is visible here, and it
                        // is assigned before use.
                        fieldNumber = reader.ReadInt32();
                        obj.RemainBuyCount = fieldNumber;
                        break;
                    // Field 4 follows the same append-or-create rule as field 2, applied to
                    // Inventory entries.
                    case 4: List<InventoryData> OldList0;
                        List<InventoryData> NewList0;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        OldList0 = obj.Inventory;
                        NewList0 = OldList0;
                        if (OldList0 == null)
                        {
                            NewList0 = new List<InventoryData>();
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            NewList0.Add(Read((InventoryData)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList0, OldList0)) NewList0 = null;
                        if (NewList0 != null) obj.Inventory = NewList0;
                        break;
                    // Field 5 applies the same rule to EventBuff.
                    case 5: List<EventBuffData> OldList1;
                        List<EventBuffData> NewList1;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        OldList1 = obj.EventBuff;
                        NewList1 = OldList1;
                        if (OldList1 == null)
                        {
                            NewList1 = new List<EventBuffData>();
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            NewList1.Add(Read((EventBuffData)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList1, OldList1)) NewList1 = null;
                        if (NewList1 != null) obj.EventBuff = NewList1;
                        break;
                    // Field 6 applies the same rule to Parts.
                    case 6: List<PartsData> OldList2;
                        List<PartsData> NewList2;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        OldList2 = obj.Parts;
                        NewList2 = OldList2;
                        if (OldList2 == null)
                        {
                            NewList2 = new List<PartsData>();
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            NewList2.Add(Read((PartsData)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList2, OldList2)) NewList2 = null;
                        if (NewList2 != null) obj.Parts = NewList2;
                        break;
                    // Field 7 applies the same rule to Unit.
                    case 7: List<UnitData> OldList3;
                        List<UnitData> NewList3;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        OldList3 = obj.Unit;
                        NewList3 = OldList3;
                        if (OldList3 == null)
                        {
                            NewList3 = new List<UnitData>();
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            NewList3.Add(Read((UnitData)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList3, OldList3)) NewList3 = null;
                        if (NewList3 != null) obj.Unit = NewList3;
                        break;
                    // Field 8 has the same element type as field 1 but is a list. Each entry is
                    // read into a fresh RewardObjectData and appended to ObjectData.
                    case 8: List<RewardObjectData> OldList4;
                        List<RewardObjectData> NewList4;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        OldList4 = obj.ObjectData;
                        NewList4 = OldList4;
                        if (OldList4 == null)
                        {
                            NewList4 = new List<RewardObjectData>();
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            NewList4.Add(Read((RewardObjectData)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList4, OldList4)) NewList4 = null;
                        if (NewList4 != null) obj.ObjectData = NewList4;
                        break;
                    // Unknown field numbers are skipped by wire type, so a message carrying fields
                    // this model does not know still loads. The object is still created, so such a
                    // message yields an instance rather than null.
                    default: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
                        }
                        reader.SkipField();
                        break;
                }
                // The next header is read after each field is handled. Any header a repeated-field
                // loop declined to consume is picked up here and dispatched.
                key = reader.ReadFieldHeader();
            }
            // An empty message with no fields still returns a new FGatyaRes. A non-null obj passed
            // in is returned as is, so this Read never returns null.
            if (obj == null)
            {
                ProtoBuf.ProtoReader.NoteObject(obj = new FGatyaRes(), reader);
            }
            return obj;
        }
        /// <summary>
        /// GetGatyaSetting2Req carries no fields. Writing it only checks the exact runtime type and
        /// emits nothing, which gives an empty message body.
        /// </summary>
        private static void Write(GetGatyaSetting2Req obj, ProtoBuf.ProtoWriter writer)
        {
            // The comparison is on the exact type, so a subclass instance is rejected through
            // ThrowUnexpectedSubtype rather than written with the base type's empty layout.
            if (((object)obj).GetType() != typeof(GetGatyaSetting2Req))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetGatyaSetting2Req), ((object)obj).GetType());
            }
        }
        /// <summary>
        /// Every incoming field is skipped, but an instance is still created and registered. Both
        /// an empty body and one with unexpected fields produce a GetGatyaSetting2Req.
        /// </summary>
        private static GetGatyaSetting2Req Read(GetGatyaSetting2Req obj, ProtoBuf.ProtoReader reader)
        {
            int key = reader.ReadFieldHeader();
            while (key > 0)
            {
                if (obj == null)
                {
                    ProtoBuf.ProtoReader.NoteObject(obj = new GetGatyaSetting2Req(), reader);
                }
                // SkipField uses the wire type carried in the header to step over the payload,
                // whatever the field number is.
                reader.SkipField();
                key = reader.ReadFieldHeader();
            }
            if (obj == null)
            {
                ProtoBuf.ProtoReader.NoteObject(obj = new GetGatyaSetting2Req(), reader);
            }
            return obj;
        }
        /// <summary>
        /// Writes up to four fields: the UnlockSetting sub-message as field 1, and three lists of
        /// GatyaUnlockFlag as fields 2, 3 and 4. A null property writes nothing, and so does an
        /// empty list. When read into a new object, both come back as whatever that object holds by
        /// default.
        /// </summary>
        private static void Write(GetGatyaSetting2Res obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(GetGatyaSetting2Res))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GetGatyaSetting2Res), ((object)obj).GetType());
            }
            // One token local serves every sub-message below, because each StartSubItem is closed
            // by its EndSubItem before the next one opens.
            ProtoBuf.SubItemToken token;
            UnlockSetting subitem = obj.UnlockSetting;
            if (subitem != null)
            {
                // WireType.String marks a length-delimited field. StartSubItem opens a
                // length-prefixed block, the nested Write fills it, and EndSubItem closes it, so
                // the three calls must stay paired and in this order.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                Write(subitem, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            List<GatyaUnlockFlag> subitem0 = obj.UnlockFlag;
            if (subitem0 != null)
            {
                // Each element is written as its own field-2 entry with a header, not as one
                // combined block. The reader's do/while over TryReadFieldHeader takes them back
                // one by one, in list order.
                List<GatyaUnlockFlag>.Enumerator enumerator = subitem0.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    GatyaUnlockFlag item = enumerator.Current;
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                        token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // Field 3 writes OpenFlag with the same per-element layout as field 2.
            List<GatyaUnlockFlag> OldList5 = obj.OpenFlag;
            List<GatyaUnlockFlag> list5 = OldList5;
            if (OldList5 != null)
            {
                List<GatyaUnlockFlag>.Enumerator enumerator = list5.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    GatyaUnlockFlag item6 = enumerator.Current;
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                        token = ProtoBuf.ProtoWriter.StartSubItem(item6, writer);
                        Write(item6, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // Field 4 writes EventFlag with the same per-element layout.
            List<GatyaUnlockFlag> OldList = obj.EventFlag;
            List<GatyaUnlockFlag> list = OldList;
            if (OldList != null)
            {
                List<GatyaUnlockFlag>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    GatyaUnlockFlag item0 = enumerator.Current;
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                        token = ProtoBuf.ProtoWriter.StartSubItem(item0, writer);
                        Write(item0, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the layout written above. Field 1 merges into the existing UnlockSetting, fields 2
        /// to 4 append to existing lists or create new ones, and any other field is skipped.
        /// </summary>
        private static GetGatyaSetting2Res Read(GetGatyaSetting2Res obj, ProtoBuf.ProtoReader reader)
        {
            int key = reader.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: ProtoBuf.SubItemToken token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new GetGatyaSetting2Res(), reader);
                        }
                        // Passing the current UnlockSetting lets the nested Read fill that
                        // instance instead of needing a new one.
                        UnlockSetting subitem = obj.UnlockSetting;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        subitem = Read(subitem, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (subitem != null) obj.UnlockSetting = subitem;
                        break;
                    case 2: List<GatyaUnlockFlag> OldList;
                        List<GatyaUnlockFlag> NewList;
                        int fieldNumber;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new GetGatyaSetting2Res(), reader);
                        }
                        OldList = obj.UnlockFlag;
                        NewList = OldList;
                        if (OldList == null)
                        {
                            NewList = new List<GatyaUnlockFlag>();
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            NewList.Add(Read((GatyaUnlockFlag)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // Same rule as the other lists: the property is reassigned only when the
                        // list was created in this call.
                        if (object.ReferenceEquals(NewList, OldList)) NewList = null;
                        if (NewList != null) obj.UnlockFlag = NewList;
                        break;
                    case 3: List<GatyaUnlockFlag> OldList0;
                        List<GatyaUnlockFlag> NewList0;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new GetGatyaSetting2Res(), reader);
                        }
                        OldList0 = obj.OpenFlag;
                        NewList0 = OldList0;
                        if (OldList0 == null)
                        {
                            NewList0 = new List<GatyaUnlockFlag>();
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            NewList0.Add(Read((GatyaUnlockFlag)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList0, OldList0)) NewList0 = null;
                        if (NewList0 != null) obj.OpenFlag = NewList0;
                        break;
                    case 4: List<GatyaUnlockFlag> OldList1;
                        List<GatyaUnlockFlag> NewList1;
                        token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new GetGatyaSetting2Res(), reader);
                        }
                        OldList1 = obj.EventFlag;
                        NewList1 = OldList1;
                        if (OldList1 == null)
                        {
                            NewList1 = new List<GatyaUnlockFlag>();
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            NewList1.Add(Read((GatyaUnlockFlag)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList1, OldList1)) NewList1 = null;
                        if (NewList1 != null) obj.EventFlag = NewList1;
                        break;
                    default: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new GetGatyaSetting2Res(), reader);
                        }
                        reader.SkipField();
                        break;
                }
                key = reader.ReadFieldHeader();
            }
            if (obj == null)
            {
                ProtoBuf.ProtoReader.NoteObject(obj = new GetGatyaSetting2Res(), reader);
            }
            return obj;
        }
        /// <summary>
        /// Writes GatyaId as field 1 and PaymentType as field 2, both as varints. Either field is
        /// left out when it equals its type's default, so a GatyaId of 0 sends nothing for field 1.
        /// </summary>
        private static void Write(UnitRecruitPaid2Req obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(UnitRecruitPaid2Req))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitRecruitPaid2Req), ((object)obj).GetType());
            }
            int subitem = obj.GatyaId;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            PaymentType value = obj.PaymentType;
            // The enum goes through an explicit member-to-number table rather than a cast. For
            // example, PaymentType.FP is written as 2 and TAMAHAGANE_FP as 101. Any member not
            // listed reaches ThrowEnumException.
            if (value != default(PaymentType))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                switch (value)
                {
                    case PaymentType.TAMAHAGANE:
                        ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case PaymentType.FREE_TAMAHAGANE:
                        ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                        break;
                    case PaymentType.FP:
                        ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case PaymentType.FREE_FP:
                        ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                        break;
                    case PaymentType.GATYA_TICKET:
                        ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    case PaymentType.FREE_GATYA_TICKET:
                        ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                        break;
                    case PaymentType.SSR_GATYA_TICKET:
                        ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    case PaymentType.TAMAHAGANE_FP:
                        ProtoBuf.ProtoWriter.WriteInt32(101, writer);
                        break;
                    default:
                        ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                        break;
                }
            }
        }
        /// <summary>
        /// Reads GatyaId and PaymentType. The payment number is turned back into a member with the
        /// inverse of the table in Write, so a value written as 12 reads back as FREE_FP.
        /// </summary>
        private static UnitRecruitPaid2Req Read(UnitRecruitPaid2Req obj, ProtoBuf.ProtoReader reader)
        {
            // value is declared outside the loop and set only by the field-2 case, each time just
            // before it is stored on obj.
            PaymentType value = default(PaymentType);
            int key = reader.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: int subitem;
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Req(), reader);
                        }
                        subitem = reader.ReadInt32();
                        obj.GatyaId = subitem;
                        break;
                    case 2: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Req(), reader);
                        }
                        // subitem, declared in the field-1 section, is reused here for the raw
                        // wire number, since switch sections share one scope.
                        subitem = reader.ReadInt32();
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
                            // A wire number with no matching member, such as 5, raises
                            // ThrowEnumException rather than being stored as an unnamed enum
                            // value.
                            default:
                                reader.ThrowEnumException(typeof(PaymentType), subitem);
                                break;
                        }
                        // The mapped member is stored right away, so if field 2 appears twice the
                        // property holds the last one read.
                        obj.PaymentType = value;
                        break;
                    default: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Req(), reader);
                        }
                        reader.SkipField();
                        break;
                }
                key = reader.ReadFieldHeader();
            }
            if (obj == null)
            {
                ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Req(), reader);
            }
            return obj;
        }
        /// <summary>
        /// Writes the GetUnits list as repeated field 1, then ten scalar fields numbered 2 to 11.
        /// Each scalar is skipped when it is 0, or false for the flag, so a reader finds no field
        /// and keeps its default.
        /// </summary>
        private static void Write(UnitRecruitPaid2Res obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(UnitRecruitPaid2Res))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitRecruitPaid2Res), ((object)obj).GetType());
            }
            // GetUnits is written element by element as field 1, each UnitData in its own
            // length-delimited block. A null or empty list writes nothing.
            List<UnitData> OldList = obj.GetUnits;
            List<UnitData> list = OldList;
            if (OldList != null)
            {
                List<UnitData>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    UnitData item = enumerator.Current;
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // One int local carries each int field in turn and is reloaded from obj before every
            // check. The order of these blocks only decides the order the fields appear on the
            // wire.
            int subitem = obj.CurrentPaidTamahagane;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            subitem = obj.CurrentFreeTamahagane;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            subitem = obj.CurrentFP;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            subitem = obj.CurrentGatyaTicket;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            subitem = obj.CurrentSSRGatyaTicket;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            subitem = obj.CurrentFame;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            // SSRCount is a byte, written as a varint through WriteByte. A value of 0 is omitted,
            // like the ints.
            byte byte0 = obj.SSRCount;
            if (byte0 != default(byte))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteByte(byte0, writer);
            }
            subitem = obj.BuyCount;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            subitem = obj.GatyaId;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
            // The flag is only written when true; false is the default and is represented by the
            // field being absent.
            bool boolean = obj.GatyaUpdateFlag;
            if (boolean)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(boolean, writer);
            }
        }
        /// <summary>
        /// Reads the GetUnits list, appending to an existing one, and the ten scalar fields. Each
        /// scalar case overwrites its property, so a field that appears twice keeps its second
        /// value.
        /// </summary>
        private static UnitRecruitPaid2Res Read(UnitRecruitPaid2Res obj, ProtoBuf.ProtoReader reader)
        {
            int key = reader.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: List<UnitData> OldList;
                        List<UnitData> NewList;
                        int fieldNumber;
                        ProtoBuf.SubItemToken token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        OldList = obj.GetUnits;
                        NewList = OldList;
                        if (OldList == null)
                        {
                            NewList = new List<UnitData>();
                        }
                        // Consecutive field-1 entries are all taken by the do/while before the
                        // outer loop resumes.
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each UnitData is read into a fresh instance and appended.
                            NewList.Add(Read((UnitData)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        if (object.ReferenceEquals(NewList, OldList)) NewList = null;
                        if (NewList != null) obj.GetUnits = NewList;
                        break;
                    case 2: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        // fieldNumber, declared for field 1, is reused as the int holder for each
                        // scalar case below.
                        fieldNumber = reader.ReadInt32();
                        obj.CurrentPaidTamahagane = fieldNumber;
                        break;
                    case 3: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        fieldNumber = reader.ReadInt32();
                        obj.CurrentFreeTamahagane = fieldNumber;
                        break;
                    case 4: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        fieldNumber = reader.ReadInt32();
                        obj.CurrentFP = fieldNumber;
                        break;
                    case 5: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        fieldNumber = reader.ReadInt32();
                        obj.CurrentGatyaTicket = fieldNumber;
                        break;
                    case 6: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        fieldNumber = reader.ReadInt32();
                        obj.CurrentSSRGatyaTicket = fieldNumber;
                        break;
                    case 7: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        fieldNumber = reader.ReadInt32();
                        obj.CurrentFame = fieldNumber;
                        break;
                    case 8: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        byte ret;
                        // ReadByte reads the varint into a byte for SSRCount, matching WriteByte
                        // on the writing side.
                        ret = reader.ReadByte();
                        obj.SSRCount = ret;
                        break;
                    case 9: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        fieldNumber = reader.ReadInt32();
                        obj.BuyCount = fieldNumber;
                        break;
                    case 10: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        fieldNumber = reader.ReadInt32();
                        obj.GatyaId = fieldNumber;
                        break;
                    case 11: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        bool ret0;
                        ret0 = reader.ReadBoolean();
                        obj.GatyaUpdateFlag = ret0;
                        break;
                    default: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
                        }
                        reader.SkipField();
                        break;
                }
                key = reader.ReadFieldHeader();
            }
            if (obj == null)
            {
                ProtoBuf.ProtoReader.NoteObject(obj = new UnitRecruitPaid2Res(), reader);
            }
            return obj;
        }
        /// <summary>
        /// Writes UnitSn and InventorySn as 64-bit varints in fields 1 and 2, and ItemCount as a
        /// 32-bit varint in field 3. Each one is omitted when it is 0.
        /// </summary>
        private static void Write(UseItemUnit2Req obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(UseItemUnit2Req))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UseItemUnit2Req), ((object)obj).GetType());
            }
            long _UnitSn = obj.UnitSn;
            if (_UnitSn != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                // The header's Variant wire type must agree with how the reading side decodes the
                // field; ReadInt64 takes this value back.
                ProtoBuf.ProtoWriter.WriteInt64(_UnitSn, writer);
            }
            long _InventorySn = obj.InventorySn;
            if (_InventorySn != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(_InventorySn, writer);
            }
            int subitem = obj.ItemCount;
            if (subitem != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(subitem, writer);
            }
        }
        /// <summary>
        /// Reads the layout written above. The long local declared in the field-1 section is reused
        /// for field 2, while field 3 uses its own int.
        /// </summary>
        private static UseItemUnit2Req Read(UseItemUnit2Req obj, ProtoBuf.ProtoReader reader)
        {
            int key = reader.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UseItemUnit2Req(), reader);
                        }
                        long subitem;
                        subitem = reader.ReadInt64();
                        obj.UnitSn = subitem;
                        break;
                    case 2: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UseItemUnit2Req(), reader);
                        }
                        subitem = reader.ReadInt64();
                        obj.InventorySn = subitem;
                        break;
                    case 3: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UseItemUnit2Req(), reader);
                        }
                        int itemCount = reader.ReadInt32();
                        obj.ItemCount = itemCount;
                        break;
                    default: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UseItemUnit2Req(), reader);
                        }
                        reader.SkipField();
                        break;
                }
                key = reader.ReadFieldHeader();
            }
            if (obj == null)
            {
                ProtoBuf.ProtoReader.NoteObject(obj = new UseItemUnit2Req(), reader);
            }
            return obj;
        }
        /// <summary>
        /// Writes the single UnitData sub-message as field 1 when it is not null; a null UnitData
        /// yields an empty body.
        /// </summary>
        private static void Write(UseItemUnit2Res obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(UseItemUnit2Res))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UseItemUnit2Res), ((object)obj).GetType());
            }
            ProtoBuf.SubItemToken token;
            UnitData subitem = obj.UnitData;
            if (subitem != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                Write(subitem, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Reads field 1 into the existing UnitData when there is one, keeps that instance if the
        /// nested Read returns null, and skips every other field.
        /// </summary>
        private static UseItemUnit2Res Read(UseItemUnit2Res obj, ProtoBuf.ProtoReader reader)
        {
            int key = reader.ReadFieldHeader();
            while (key > 0)
            {
                switch (key)
                {
                    case 1: ProtoBuf.SubItemToken token = default(ProtoBuf.SubItemToken);
                        if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UseItemUnit2Res(), reader);
                        }
                        UnitData subitem = obj.UnitData;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The nested Read receives the current UnitData, so values from the stream
                        // are written onto that instance.
                        subitem = Read(subitem, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (subitem != null) obj.UnitData = subitem;
                        break;
                    default: if (obj == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(obj = new UseItemUnit2Res(), reader);
                        }
                        reader.SkipField();
                        break;
                }
                key = reader.ReadFieldHeader();
            }
            if (obj == null)
            {
                ProtoBuf.ProtoReader.NoteObject(obj = new UseItemUnit2Res(), reader);
            }
            return obj;
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
